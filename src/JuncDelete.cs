using UnityEngine;

public class JuncDelete : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Every junction removes itself nine seconds after it starts.
		Destroy(gameObject,9f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
