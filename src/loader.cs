using UnityEngine;

public class loader : MonoBehaviour {
	// Use this for initialization
	void Start () {
	 
	 // Switches to the GamePlay scene as soon as this scene starts.
	 Application.LoadLevel("GamePlay");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
