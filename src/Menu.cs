/*
 * Handles UI buttons and menu input. OnClick picks its action from this GameObject's name, so each
 * button carries its own copy of the script. It pauses and resumes by switching Time.timeScale and
 * the User's runSpeed, and it hands upgrades, options and screens to UserData. Sound volume comes
 * from stored data at start and from a slider afterwards.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    private AudioSource[] allAudios;
	private UserData data;
	private float PausedRunSpeed;
    public string score;

    // Use this for initialization
    void Start()
    {
        allAudios = Camera.main.gameObject.GetComponents<AudioSource>();
		// In-game scenes fall back to the UserData on GroundControl when no GameInfo object
		// exists.
		if ( GameObject.Find("GameInfo"))
			data = GameObject.Find("GameInfo").GetComponent("UserData") as UserData;
		else
			data = GameObject.Find("GroundControl").GetComponent("UserData") as UserData;
		// The stored Sound value is divided by 100, so a stored 75 gives a volume of 0.75.
		AudioListener.volume = data.getData("Sound")/100f;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape quits only on the Home scene and is ignored elsewhere.
            if(Application.loadedLevelName == "Home")
            {
                Application.Quit();
            }
        }
    }


    void OnClick()
    {
        // The button's GameObject name selects the case; an unmatched name does nothing.
        switch (name)
        {
            case "Play":
                Play();
                break;
			case "No":
				print("KeepPlay");
				GameObject.Find("BackExitPrompt").SetActive(false);
				GameObject.Find("User").GetComponent<User>().ExitPrompt = false;
				Time.timeScale = 1;
				break;
			case "Pause":
				// The first press freezes time and stops the runner; a second press, with time at
				// 0, resumes.
				if( Time.timeScale != 0)
				{
					GameObject.Find("User").GetComponent<User>().runSpeed = 0f;
					Time.timeScale = 0;
					GameObject.Find("User").GetComponent<User>().pause = true;
				}
				else
				{
				    if(GameObject.Find("GroundControl").GetComponent<PathGen>().initialize)
					{
						// Invoke is scheduled while timeScale is still 0. Setting it to 1 right
						// after this lets the 3-second countdown elapse before PauseDelay restores
						// the speed.
						Invoke("PauseDelay",3f);
						GameObject.Find("User").SendMessage("CountDown");
					}
					else
						PauseDelay();
					Time.timeScale = 1;
				}
			    break;

			case "Cancel":
				// Death froze time; the game-over screen is invoked in scaled time.
				Time.timeScale = 1;
				print("Cancel");
				print(GameObject.Find("User").GetComponent<User>().Distance);
				GameObject.Find("User").GetComponent<User>().SureDead();
				GameObject.Find("Dead").SetActive(false);
				break;
			case "Revive":
				Time.timeScale = 1;
				GameObject.Find("User").GetComponent<User>().Revive();
				GameObject.Find("Dead").SetActive(false);
				print("Revive");
			    break;
			case "Objective":
				data.Objective();
				break;
			case "Options":
				data.Option();
				break;
			case "Stats":
				data.Stats();
				break;
			case "Inventory":
				data.Inventory();
				break;
			case "Store":
				data.Inventory();
				break;
			case "MoreGems":
				print("MoreGems");
				break;
			case "Share":
				string url;
				// Without a User object, as on a menu scene, a plain share link is opened without
				// a score.
				if(GameObject.Find("User") == null)
					url = @"http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.QuateNor.HauntedRun";
				else
				{
				// GameScore is rounded to the nearest whole number, so 1234.6 becomes "1235".
				score = Mathf.Round(GameObject.Find("User").GetComponent<User>().GameScore).ToString();
				print(score);
				string caption = "I have scored "+score+" on Haunted Run";
		 		// Each parameter goes through EscapeURL so spaces and symbols in the caption
		 		// survive in the query string.
		 		url = @"http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=" + WWW.EscapeURL("https://play.google.com/store/apps/details?id=com.QuateNor.HauntedRun") +
		             "&name=" + WWW.EscapeURL("Haunted Run") +
		             "&caption=" + WWW.EscapeURL(caption) +
                     "&description=" + WWW.EscapeURL("You play as Sam, Ghouls are after Sam. Run as far as you can, don't let the ghouls catch you. Run you fool!") +
                     "&redirect_uri=" + WWW.EscapeURL("https://velsaza.example/games/haunted-run/");
				}
        		print(url);
				Application.OpenURL(url);
				break;	
			case "RunAgain":
				// Resets timeScale before reset, since pause or death can leave time frozen.
				Time.timeScale = 1;
				GameObject.Find("User").GetComponent<User>().reset();
				break;
			case "MainMenu":
				Time.timeScale = 1;
				Application.LoadLevel("Home");
				break;
			case "UpgradeShield":
				// Upgrades only below the maximum level and if the coins left cover that level's cost; otherwise it only logs.
				if(data.getDataCoin("ShieldLevel") > 0 && data.getData("CoinLeft") >= data.getDataCoin("ShieldLevel")) data.UpdatePower("ShieldLevel");
                else print("UpgradeShield");
				break;	
			case "UpgradeBroom":
				// Same rule as the shield case, keyed on BroomLevel.
				if(data.getDataCoin("BroomLevel") > 0 && data.getData("CoinLeft") >= data.getDataCoin("BroomLevel")) data.UpdatePower("BroomLevel");
				else print("UpgradeBroom");
				break;
			case "UpgradeMagnet":
				if(data.getDataCoin("MagnetLevel") > 0 && data.getData("CoinLeft") >= data.getDataCoin("MagnetLevel")) data.UpdatePower("MagnetLevel");
                else print("UpgradeMagnet");
				break;
			case "BackOption":
				data.UpdateOption();
				break;
        }
    }
	
	public void onDragFinished()
	{
		// The slider value is used as the volume directly, without the division by 100 applied in
		// Start.
		AudioListener.volume = GameObject.Find ("SoundBar").GetComponent<UISlider> ().value;
		
	}

	void Play()
    {
        Application.LoadLevel("Loading");
        print("PLAY!");
    }
	
	void PauseDelay()
	{
		// runSpeed is restored from getSpeed rather than from a value saved at pause time, so the
		// User resumes at the speed it currently reports.
		PausedRunSpeed = GameObject.Find("User").GetComponent<User>().getSpeed();
		GameObject.Find("User").GetComponent<User>().runSpeed = PausedRunSpeed;
		GameObject.Find("User").GetComponent<User>().pause = false;
	}
}
