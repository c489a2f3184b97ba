using UnityEngine;

public class BatSound : MonoBehaviour {
	private AudioSource[] allAudios;

	// Use this for initialization
	void Start () {
		allAudios = Camera.main.gameObject.GetComponents<AudioSource>();
		// Plays the same sound one and three seconds after start. Index 6 needs at least seven
		// sources on the main camera.
		Invoke("MakeSound",1f);
		Invoke("MakeSound",3f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void MakeSound()
	{
		allAudios[6].Play();
	}
}
