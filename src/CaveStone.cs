using UnityEngine;

public class CaveStone : MonoBehaviour {
	private float x;

	// Use this for initialization
	void Start () {
		x = Random.Range(-5f,5f);
		print("NewPosition");
		// Shifts only X, by up to five units either way, once at start.
		transform.position = new Vector3(transform.position.x+x, transform.position.y, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
