using UnityEngine;
using System.Collections.Generic;

public class PathGen : MonoBehaviour {
	// Ground pieces, each tagged "ground" with a Ground; the first one lays the starting path.
	public GameObject[] paths;
	// Bonus pickups, named as User.PowerReset looks them up.
	public GameObject[] bonuses;
	public float pathLength = 30f;
	public int pathCount = 6;
	public bool initialize;

	private List<GameObject> laid = new List<GameObject>();
	private Vector3 end;
	private int heading;
	// Lane centres handed to User and not yet taken by updateCurrentGround.
	private int queued;
	private User user;

	// Use this for initialization
	void Start () {
		user = GameObject.Find("User").GetComponent<User>();
		// User.Start has queued 0 for the piece it starts on.
		queued = 1;
		layStart(1);
		user.StartGame();
		initialize = true;
	}

	void layStart(int handFrom)
	{
		end = Vector3.zero;
		heading = 0;
		for(int i=0; i<pathCount; i++) lay(paths[0], i >= handFrom);
	}

	// Lays a piece at the far end in the path's heading; a piece with a junction turns the path.
	void lay(GameObject prefab, bool hand)
	{
		GameObject piece = (GameObject)Instantiate(prefab, end, Quaternion.Euler(0, heading, 0));
		piece.name = prefab.name;
		laid.Add(piece);
		if(hand)
		{
			user.addNewGroundWidth(heading % 180 == 0 ? end.x : end.z);
			user.updateNext(piece.name);
			queued++;
		}
		foreach(Transform t in prefab.GetComponentsInChildren<Transform>(true))
		{
			if(t.tag == "LeftJunction") heading += 270;
			if(t.tag == "RightJunction") heading += 90;
		}
		heading %= 360;
		end += Quaternion.Euler(0, heading, 0) * Vector3.forward * pathLength;
	}

	// Ground.CreatNewPath takes the new piece's lane centre right after this.
	public void recycle(GameObject ground)
	{
		lay(paths[Random.Range(0, paths.Length)], true);
		queued--;
	}

	public void DestroyLastpath()
	{
		Destroy(laid[0]);
		laid.RemoveAt(0);
	}

	public void resetGame()
	{
		foreach(GameObject piece in laid) Destroy(piece);
		laid.Clear();
		for(; queued > 0; queued--) user.updateCurrentGround();
		layStart(0);
	}

	public void CaveBonus()
	{
		GameObject prefab = bonuses[Random.Range(0, bonuses.Length)];
		Vector3 ahead = Quaternion.Euler(0, user.getRunDirection(), 0) * Vector3.forward * 20f;
		GameObject bonus = (GameObject)Instantiate(prefab, user.transform.position + ahead, Quaternion.identity);
		bonus.name = prefab.name;
	}
}
