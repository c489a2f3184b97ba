/*
 * Moves this object each frame toward named scene markers and pins its height to y 0. For one
 * second after start it heads back toward InitialGhostPlace. After that, the public flags fetch,
 * DeadPosition and back each pick a target, and each one sets call while it is active.
 */
using UnityEngine;

public class followingEnemy : MonoBehaviour {
	public bool fetch;
	public bool DeadPosition;
	public bool call;
	public bool back;
	bool initialize;


	// Use this for initialization
	void Start () {
	 // StopSet clears initialize after one second, which ends the fast return of 0.4 units per
	 // frame done by Set.
	 Invoke("StopSet",1.0f);
	 initialize = true;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x, 0.0f, transform.position.z);
		if(initialize){
			Set();
		}
		if(fetch){
			call = true;
			transform.position = Vector3.MoveTowards(transform.position,GameObject.Find("GhostPlace").transform.position, 0.1f);
		}
		if(DeadPosition){
			transform.localScale = new Vector3(3.5f,3.5f,3.5f);
			call = true;
			transform.position = Vector3.MoveTowards(transform.position,GameObject.Find("GhostDead").transform.position, 0.1f);
		}
		if(back){
			call = true;
			transform.position = Vector3.MoveTowards(transform.position,GameObject.Find("InitialGhostPlace").transform.position, 0.2f);
		}
	}

	void Stop(){
		fetch = false;
		back = false;
		call = false;
		DeadPosition = false;
	}

	void Set(){
		transform.position = Vector3.MoveTowards(transform.position,GameObject.Find("InitialGhostPlace").transform.position, 0.4f);
	}

	void StopSet(){
	 initialize = false;
	}
}
