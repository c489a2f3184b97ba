/*
 * Gives the object a random local rotation once, then moves it along its own axis every frame.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
	Vector3 dir;
	public float speed = 30;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;


	// Use this for initialization
	void Start () 
	{
		dir = new Vector3 (
			Random.Range (0f, 360f), 
			Random.Range (0f, 360f), 
			Random.Range (0f, 360f));
		// rotation masks which angles get randomized; the default forward keeps only z, so the
		// object turns about its local z.
		dir.Scale (rotation);
		transform.localEulerAngles = dir;
	}

	// Update is called once per frame
	void Update ()
	{
		transform.Translate (axis * speed * Time.deltaTime,Space.Self);
	}
}
