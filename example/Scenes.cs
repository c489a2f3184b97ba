using UnityEngine;

// The scenes, built in code: each object carries just what the scripts find, read or need; no art.
public static class Scenes
{
	public static void Register ()
	{
		Engine.Register ("Mnemonic", () => Make ("Splash").AddComponent<Mnemonic> ());
		Engine.Register ("Home", Home);
		Engine.Register ("Loading", () => Make ("Loader").AddComponent<loader> ());
		Engine.Register ("GamePlay", GamePlay);
		Engine.Register ("Items", Items);
		Engine.Register ("Effects", Effects);
	}

	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", float x = 0, float z = 0)
	{
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, 0, z);
		return go;
	}

	// What is not in the scene at start: a prefab, or a screen shown later.
	static GameObject Hidden (string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = Make (name, parent, tag);
		go.SetActive (false);
		return go;
	}

	// An object that the runner or a click can touch.
	static GameObject Touchable (string name, GameObject parent = null, string tag = "Untagged", float x = 0, float z = 0)
	{
		GameObject go = Make (name, parent, tag, x, z);
		go.AddComponent<Collider> ();
		return go;
	}

	static void Button (string name, GameObject parent = null)
	{
		Touchable (name, parent).AddComponent<Menu> ();
	}

	static void Labels (GameObject parent, params string[] names)
	{
		foreach (string name in names) Make (name, parent).AddComponent<UILabel> ();
	}

	static GameObject MainCamera (int sources)
	{
		GameObject cam = Make ("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera> ();
		for (int i = 0; i < sources; i++) cam.AddComponent<AudioSource> ();
		return cam;
	}

	static void Home ()
	{
		MainCamera (1);
		Make ("GameInfo").AddComponent<UserData> ();
		foreach (string name in "Play Objective Options Stats Inventory Store MoreGems Share BackOption UpgradeShield UpgradeBroom UpgradeMagnet".Split (' '))
			Button (name);
		Labels (null, "TotalGames", "TotalDistance", "LongestRun", "TotalCoins", "MostCoin", "HighestScore", "CoinLeft", "PumpkinLeft", "CoinShield", "CoinBroom", "CoinMagnet");
		foreach (string name in "I1 I2 I3 SensitivityBar SoundBar".Split (' ')) Make (name).AddComponent<UISlider> ();
		GameObject.Find ("SoundBar").AddComponent<Menu> ();
		foreach (string name in "SBS BBS MBS O1C O2C O3C O4C O5C O6C".Split (' ')) Make (name).AddComponent<UISprite> ();
	}

	static GameObject Effect (string name, float duration)
	{
		GameObject fx = Hidden (name);
		fx.AddComponent<ParticleSystem> ().duration = duration;
		fx.AddComponent<CFX_AutoDestructShuriken> ();
		return fx;
	}

	static GameObject Piece (string name, string junction = null)
	{
		GameObject piece = Hidden (name, null, "ground");
		piece.AddComponent<Collider> ();
		piece.AddComponent<Ground> ();
		if (junction == null) return piece;
		Touchable ("Tile", piece, "Untagged", 0, -10).AddComponent<Last> ();
		Touchable (junction, piece, junction, 0, 10).AddComponent<JuncDelete> ();
		return piece;
	}

	static void Coins (GameObject piece, params float[] places)
	{
		foreach (float z in places) Touchable ("Coin", piece, "Coin", 0, z).AddComponent<CoinDistance> ();
	}

	static void GamePlay ()
	{
		GameObject cam = MainCamera (13);
		cam.AddComponent<GoogleMobileAdsDemoScript> ();
		// The runner comes before GroundControl, so that its Start queues the first lane centre first.
		GameObject runner = Make ("User", null, "Untagged", 0, -5);
		runner.AddComponent<Animator> ();
		runner.AddComponent<CapsuleCollider> ();
		runner.AddComponent<Rigidbody> ();
		User user = runner.AddComponent<User> ();
		user.Sheild = Effect ("Sheild", 60);
		user.MagnetEffect = Effect ("MagnetEffect", 60);
		user.BroomEffect = Effect ("BroomEffect", 60);
		user.BroomStick = Hidden ("BroomStick");
		user.PumpkinMagic = Effect ("PumpkinMagic", 1);
		cam.AddComponent<SmoothFollow> ().target = runner.transform;
		Make ("InitialGhostPlace", runner, "Untagged", 0, -8);
		Make ("GhostPlace", runner, "Untagged", 0, -3);
		Make ("GhostDead", runner, "Untagged", 0, -1);
		Make ("CoinBag", runner, "Untagged", 0, 2);
		Make ("Ghost-Cyan", runner, "Untagged", 0, -8).AddComponent<followingEnemy> ();

		GameObject control = Make ("GroundControl");
		control.AddComponent<UserData> ();
		PathGen gen = control.AddComponent<PathGen> ();
		GameObject straight = Piece ("Stone_Straight_01"), cave = Piece ("Str_03"), left = Piece ("StoneLeft_01", "LeftJunction");
		GameObject right = Piece ("StoneRight_01", "RightJunction"), woodLeft = Piece ("Wood_Left_01", "LeftJunction");
		GameObject woodRight = Piece ("Wood_Right_01", "RightJunction"), left01 = Piece ("Left_01", "LeftJunction");
		gen.paths = new [] { straight, cave, left, right, woodLeft, woodRight, left01 };
		// Every piece but the cave carries coins and obstacles; the straight piece, which the
		// starting path is made of, carries the rest of what the runner meets.
		foreach (GameObject piece in new [] { straight, left, right, woodLeft, woodRight, left01 })
		{
			Coins (piece, -10, 0, 10);
			Touchable ("Rock", piece, "obstacle", 1.5f, 5);
			Touchable ("B", piece, "Dead", 0, -5);
		}
		Touchable ("Stone", straight, "Stone", -1.5f, 5);
		Touchable ("S", straight, "Dead", 0, 5);
		Touchable ("J", straight, "Dead", 0, 12);
		Touchable ("Pumpkin", straight, "Pumpkin", 1.5f, 12);
		Touchable ("CaveIn", cave, "Cave", 0, -14);
		Touchable ("CaveOut", cave, "Cave", 0, 14);
		Make ("CaveStone", cave, "Untagged", -2, -6).AddComponent<CaveStone> ();
		Make ("CaveStone", cave, "Untagged", 2, 6).AddComponent<CaveStone> ();
		Make ("Bat", cave).AddComponent<BatSound> ();
		gen.bonuses = new GameObject[4];
		string[] kinds = { "Sheild", "Broom", "Magnet", "DoubleCoin" };
		for (int i = 0; i < 4; i++)
		{
			gen.bonuses [i] = Hidden (kinds [i] + "Bonus", null, kinds [i]);
			gen.bonuses [i].AddComponent<Collider> ();
		}

		GameObject ui = Make ("UI Root (3D)");
		GameObject play = Make ("GamePlay", ui);
		Button ("Pause", play);
		Labels (play, "ScoreValueGP", "GemsValueGP", "DistanceValueGP");
		Make ("Power", play).AddComponent<UIScrollBar> ();
		GameObject dead = Hidden ("Dead", ui);
		Button ("Revive", dead);
		Button ("Cancel", dead);
		Labels (dead, "RevivePumpkinValue", "AvailablePumpkinValue");
		GameObject over = Hidden ("GameOver", ui);
		Labels (over, "Score", "GemsValue", "DistanceValue");
		Button ("RunAgain", over);
		Button ("MainMenu", over);
		Button ("Share", over);
		Button ("No", Hidden ("BackExitPrompt", ui));
		Labels (Hidden ("CountDown", ui), "CountLabel");
		Labels (Hidden ("PowerbarScore", ui), "PowerbarScoreValue");
		for (int i = 1; i <= 6; i++) Hidden ("O" + i, ui);
	}

	static void Items ()
	{
		InvDatabase db = Make ("Database").AddComponent<InvDatabase> ();
		string[] names = { "Sword", "Axe", "Buckler", "Armor" };
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body };
		for (int i = 0; i < 4; i++)
			db.items.Add (new InvBaseItem { id = i, name = names [i], slot = slots [i], attachment = Hidden (names [i] + "Model") });

		GameObject hero = Make ("Character");
		InvEquipment equipment = hero.AddComponent<InvEquipment> ();
		hero.AddComponent<EquipItems> ().itemIDs = new [] { 0, 3, 99 };
		Touchable ("RandomItem").AddComponent<EquipRandomItem> ().equipment = equipment;
		for (int i = 1; i <= 3; i++)
		{
			InvBaseItem.Slot slot = (InvBaseItem.Slot)i;
			Make (slot + "Point", hero).AddComponent<InvAttachmentPoint> ().slot = slot;
			UIEquipmentSlot view = Touchable (slot + "Slot").AddComponent<UIEquipmentSlot> ();
			view.equipment = equipment;
			view.slot = slot;
			view.label = view.gameObject.AddComponent<UILabel> ();
		}

		UIItemStorage bag = Make ("Bag").AddComponent<UIItemStorage> ();
		bag.Replace (0, new InvGameItem (1, db.items [1]));
		bag.Replace (1, new InvGameItem (2, db.items [2]));
		for (int i = 0; i < 3; i++)
		{
			UIStorageSlot view = Touchable ("BagSlot" + i).AddComponent<UIStorageSlot> ();
			view.storage = bag;
			view.slot = i;
			view.label = view.gameObject.AddComponent<UILabel> ();
		}
	}

	static void Effects ()
	{
		GameObject centre = Make ("Centre");
		GameObject cam = Make ("Camera", null, "MainCamera", 0, -10);
		cam.AddComponent<Camera> ();
		cam.AddComponent<CFX_Demo_RotateCamera> ().rotationCenter = centre.transform;
		Make ("RandomDir").AddComponent<CFX_Demo_RandomDir> ();
		Make ("Translate").AddComponent<CFX_Demo_Translate> ();
		Make ("RandomTranslate").AddComponent<CFX_Demo_RandomDirectionTranslate> ().gravity = true;

		GameObject fx = Make ("Explosion");
		fx.AddComponent<ParticleSystem> ().duration = 1;
		Make ("Sparks", fx).AddComponent<ParticleSystem> ().duration = 2;
		Make ("Smoke", fx).AddComponent<ParticleSystem> ().duration = 3;
		fx.AddComponent<CFX_ShurikenThreadFix> ();
		fx.AddComponent<CFX_AutoDestructShuriken> ();
		GameObject glow = Make ("Glow");
		glow.AddComponent<ParticleSystem> ().duration = 1;
		glow.AddComponent<CFX_AutoDestructShuriken> ().OnlyDeactivate = true;

		CFX_InspectorHelp help = Make ("Help").AddComponent<CFX_InspectorHelp> ();
		help.Locked = true;
		help.Title = "Effects";
		help.HelpText = "Unlock editing to change the effects.";
	}
}
