/*
 * Moves a coin toward the User while the magnet power is active and the coin is within range. Once
 * the coin touches the User, it flies to the CoinBag. On arrival it adds to the User's coin count
 * and destroys itself. Magnet pull works only in the window between the two timed Find calls.
 */
using UnityEngine;

public class CoinDistance : MonoBehaviour {

	private GameObject Target;
	private GameObject Bag;
	private bool finding;
	public bool TowardBag;
	private int cnt;


	// Use this for initialization
	void Start () {
		Target = GameObject.Find("User").gameObject;
		Bag = GameObject.Find("CoinBag").gameObject;
		// Find sets finding to true at 2 seconds (cnt 1) and back to false at 6 seconds (cnt 2),
		// which limits magnet pull to that span.
		Invoke("Find",2f);
		Invoke("Find",6f);
	}


	
	// Update is called once per frame
	void Update () {
		if (finding && Target && Target.GetComponent<User>().MagnetPower)
		{
			if (Target && Vector3.Distance(transform.position, Target.transform.position) < 10)
			{
				transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, 50 * Time.deltaTime);
				// Sent every frame the coin is pulled.
				Target.SendMessage("GemsTimeMagnet");
			}
			if (Target && Vector3.Distance(transform.position, Target.transform.position) < 0.5)
			{
				// Once TowardBag is set, the coin keeps going to the bag even after finding turns
				// off.
				TowardBag = true;

			}
		}
		if (TowardBag)
		{
			if (Bag && Vector3.Distance(transform.position, Bag.transform.position) > 0.1f)
			{
				transform.position = Vector3.MoveTowards(transform.position, Bag.transform.position, 75 * Time.deltaTime);
			}
			if (Bag && Vector3.Distance(transform.position, Bag.transform.position) < 0.1f)
			{
				CoinAdd();
				Destroy(gameObject);
			}
		}
	}

	void CoinAdd()
	{
		if (Target)
		{
			// With DoubleCoin, each coin counts as 2; otherwise it counts as 1.
			if (Target.GetComponent<User>().DoubleCoin) Target.GetComponent<User>().CointCollect+=2;
			else Target.GetComponent<User>().CointCollect+=1;
		}
	}

	void Find()
	{ cnt++;
	  if(cnt == 2) finding = false;
	  else finding = true;
	}
}
