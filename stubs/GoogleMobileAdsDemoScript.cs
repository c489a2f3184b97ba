// Stand-in for the mobile ads demo component on the main camera: an ad service is not rebuilt, so it
// shows no ad and only prints that an interstitial is shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public int cnt;

	public void ShowInterstitial ()
	{
		print ("Interstitial ad shown");
	}
}
