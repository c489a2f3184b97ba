/*
 * Keeps game progress in PlayerPrefs and writes it into UI objects that it finds by name. Start
 * sets defaults only for keys that are not saved yet. Stats, Inventory, Option and Objective fill
 * panels from the saved values, while UpdateOption, UpdateData and UpdatePower write changes back.
 * getDataCoin turns the shield, broom and magnet levels into prices, and Inventory runs again
 * after each purchase so its labels, bars and buttons show the new totals.
 */
using UnityEngine;

public class UserData : MonoBehaviour {
	/// <summary>
	/// Index order matters, because Start treats entries 2 to 4 as upgrade levels and entries 5
	/// onward as percentage settings.
	/// </summary>
	string[] GameVariable = new string[]{"Pumpkin", "CoinLeft", "ShieldLevel", "BroomLevel", "MagnetLevel", "Sensitivity", "Music", "Sound"};
	string[] ObjectiveVariavle = new string[]{"O1", "O2", "O3", "O4", "O5", "O6"};
	// Use this for initialization
	void Start () {
		for(int i=2; i<5; i++){
			if(!PlayerPrefs.HasKey(GameVariable[i])){
				PlayerPrefs.SetInt(GameVariable[i],0);
			}
		}
		// Sensitivity, Music and Sound default to 50, which UpdateOptionBar shows as half-filled
		// sliders.
		for(int i=5; i<GameVariable.Length; i++){
			if(!PlayerPrefs.HasKey(GameVariable[i])){
				PlayerPrefs.SetInt(GameVariable[i],50);
			}
		}

		for(int i=0; i<ObjectiveVariavle.Length; i++){
			if(!PlayerPrefs.HasKey(ObjectiveVariavle[i])){
				PlayerPrefs.SetInt(ObjectiveVariavle[i],0);
			}
		}
		// Pumpkin and CoinLeft are in GameVariable but the loops above skip them, so their
		// defaults are set here.
		if(!PlayerPrefs.HasKey("Pumpkin")){
			PlayerPrefs.SetInt("Pumpkin",5);
		}
		if(!PlayerPrefs.HasKey("CoinLeft"))
		{
			PlayerPrefs.SetInt("CoinLeft",500);
		}
		if(!PlayerPrefs.HasKey("Tutorial")){
			PlayerPrefs.SetInt("Tutorial",0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Stats(){
		UpdateStatsLebel("TotalGames", "Total Games : ");
		UpdateStatsLebel("TotalDistance", "Total Distance : ");
		UpdateStatsLebel("LongestRun", "Longest Run : ");
		UpdateStatsLebel("TotalCoins", "Total Gems : ");
		UpdateStatsLebel("MostCoin", "Most Gems : ");
		UpdateStatsLebel("HighestScore", "Highest Score : ");
		GameObject.Find("CoinLeft").GetComponent<UILabel>().text = getData("CoinLeft").ToString();
		GameObject.Find("PumpkinLeft").GetComponent<UILabel>().text = getData("Pumpkin").ToString();
	}

	public void Inventory(){
		UpdateInventoryLebel("ShieldLevel", "CoinShield");
		UpdateInventoryLebel("BroomLevel", "CoinBroom");
		UpdateInventoryLebel("MagnetLevel", "CoinMagnet");
		UpdateInventoryBar("ShieldLevel", "I3");
		UpdateInventoryBar("BroomLevel", "I1");
		UpdateInventoryBar("MagnetLevel", "I2");
		UpdateInvenrotyButton("ShieldLevel", "UpgradeShield", "SBS");
		UpdateInvenrotyButton("BroomLevel", "UpgradeBroom", "BBS");
		UpdateInvenrotyButton("MagnetLevel", "UpgradeMagnet", "MBS");
		GameObject.Find("CoinLeft").GetComponent<UILabel>().text = getData("CoinLeft").ToString();
	}

	public void Option(){
		UpdateOptionBar("SensitivityBar","Sensitivity");
		UpdateOptionBar("SoundBar","Sound");
	}

	public void Objective(){
		for(int i=0; i<ObjectiveVariavle.Length; i++){
			print(getData(ObjectiveVariavle[i]));
			print(ObjectiveVariavle[i]+"C");
			if(getData(ObjectiveVariavle[i]) == 0){
				GameObject.Find(ObjectiveVariavle[i]+"C").GetComponent<UISprite>().enabled = false;
			}else{
				GameObject.Find(ObjectiveVariavle[i]+"C").GetComponent<UISprite>().enabled = true;
			}
		}
	}

	void UpdateOptionBar(string slider, string key){
		// Settings are stored as whole percentages, so a saved 50 becomes slider value 0.5.
		GameObject.Find(slider).GetComponent<UISlider>().value = getData(key) / 100.0f;
	}

	public void UpdateOption(){
		// Multiplying by 100 and casting truncates, so a slider at 0.657 is stored as 65.
		PlayerPrefs.SetInt("Sensitivity",(int)(GameObject.Find("SensitivityBar").GetComponent<UISlider>().value * 100.0f));
		PlayerPrefs.SetInt("Sound",(int)(GameObject.Find("SoundBar").GetComponent<UISlider>().value * 100.0f));
	}

	void UpdateInvenrotyButton(string level, string button, string sprite){
		// The upgrade button and its sprite are enabled only when there is a next level (price 0
		// is the maximum) and coins cover its price.
		if(getDataCoin(level) > 0 && getData("CoinLeft") >= getDataCoin(level)){
			GameObject.Find(button).collider.enabled = true;
			GameObject.Find(sprite).GetComponent<UISprite>().enabled = true;
		}else{
			GameObject.Find(button).collider.enabled = false;
			GameObject.Find(sprite).GetComponent<UISprite>().enabled = false;
		}
	}

	void UpdateInventoryBar(string level, string bar){
		// Each level fills a fifth of the bar, so level 5 gives a full bar of 1.0.
		GameObject.Find(bar).GetComponent<UISlider>().value = getData(level) * 0.2f;
	}

	void UpdateInventoryLebel(string level, string label){
		GameObject.Find(label).GetComponent<UILabel>().text  = getDataCoin(level).ToString();
	}

	
	void UpdateStatsLebel(string key, string caption){
		if(PlayerPrefs.HasKey(key)){
			GameObject.Find(key).GetComponent<UILabel>().text = caption+PlayerPrefs.GetInt(key);
		}else{
			// A missing key is created as 0 and the call repeats, which then finds the key and
			// shows the caption followed by 0.
			PlayerPrefs.SetInt(key,0);
			UpdateStatsLebel(key,caption);
		}
	}

	public void resetData(string str, int x){
		PlayerPrefs.SetInt(str,x);
	}

	public void UpdateData(string str, int x, int t){
		//t = 1 add data, t=0 highscore
		if(PlayerPrefs.HasKey(str)){
			int data = PlayerPrefs.GetInt(str);
			if(t==1){
				PlayerPrefs.SetInt(str,data+x);
			}else{
				// For any t other than 1 the larger of the stored and new values is kept, so
				// stored 300 and x 250 leaves 300. A missing key simply takes x.
				if(data > x){
					PlayerPrefs.SetInt(str,data);
				}else{
					PlayerPrefs.SetInt(str,x);
				}
			}
		}else{
			PlayerPrefs.SetInt(str,x);
		}
	}

	public int getData(string str){
		return PlayerPrefs.GetInt(str);
	}

	public int getDataCoin(string str){
		int data = 0;
		// Price of the next upgrade at the current level: level 0 costs 500 and level 4 costs
		// 10000, while level 5 or any other value returns 0.
		switch(PlayerPrefs.GetInt(str)){
		case 0:
			data = 500;
			break;
		case 1:
			data = 1500;
			break;
		case 2:
			data = 2500;
			break;
		case 3:
			data = 5000;
			break;
		case 4:
			data = 10000;
			break;
		default:
			break;
		}
		return data;
	}

	public int getDataTime(string str){
		int data = 0;

		// Maps saved levels 0 to 5 to 7, 9, 12, 16, 21 and 27, and any other value to 0.
		switch(PlayerPrefs.GetInt(str)){
		case 0:
			data = 7;
			break;
		case 1:
			data = 9;
			break;
		case 2:
			data = 12;
			break;
		case 3:
			data = 16;
			break;
		case 4:
			data = 21;
			break;
		case 5:
			data = 27;
			break;
		default:
			break;
		}
		return data;
	}

	public void UpdatePower(string str){
		switch(str){
		case "BroomLevel":
			// The price is read before the level rises, so upgrading from level 1 deducts 1500 and
			// then sets the level to 2.
			UpdateData("CoinLeft", -getDataCoin(str), 1);
			UpdateData(str, 1, 1);
			break;
		case "ShieldLevel":
			UpdateData("CoinLeft", -getDataCoin(str), 1);
			UpdateData(str, 1, 1);
			break;
		case "MagnetLevel":
			UpdateData("CoinLeft", -getDataCoin(str), 1);
			UpdateData(str, 1, 1);
			break;
		default:
			break;
		}
		Inventory();
	}
}
