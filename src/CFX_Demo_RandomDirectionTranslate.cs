/*
 * Moves the object every frame along a direction picked at random once in Start, optionally adding
 * gravity as extra displacement.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	Vector3 dir;
	public float speed = 30;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;
	
	
	// Use this for initialization
	void Start () 
	{
		dir = new Vector3 (
			Random.Range (0f, 360f), 
			Random.Range (0f, 360f), 
			Random.Range (0f, 360f)).normalized;
		// Scale masks the random unit vector per component; with the default axis (0,0,1) only its
		// z part survives before baseDir is added.
		dir.Scale (axis);
		dir += baseDir;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate (dir * speed * Time.deltaTime);
		if (gravity)
		{
			transform.Translate (Physics.gravity * Time.deltaTime);
		}
	}
}
