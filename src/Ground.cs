/*
 * Lets a ground piece trigger path generation once: it removes the last path, recycles itself
 * through PathGen and updates the User's current ground.
 */
using UnityEngine;

public class Ground : MonoBehaviour {
	private GameObject groundControl;
	private bool userEnter;
	
	// Use this for initialization
	void Start () {
		groundControl = GameObject.Find("GroundControl");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CreatNewPath()
	{
          // userEnter makes every later call on this instance do nothing.
          if(!userEnter)
		  {
			PathGen script = groundControl.GetComponent<PathGen>();
			script.DestroyLastpath();
			script.recycle(gameObject);
			GameObject.Find("User").GetComponent<User>().updateCurrentGround();
            userEnter = true;
		  }
	}
}
