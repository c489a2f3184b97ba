using UnityEngine;

public class Last : MonoBehaviour {
	/// <summary>
	/// Nothing in this script reads or sets activate.
	/// </summary>
	public bool activate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
