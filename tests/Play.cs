using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the example's scenes as its host does, and reads what a player would see or what is stored.
public abstract class Play
{
	protected StringWriter printed = new StringWriter ();

	static Play () { Scenes.Register (); }

	protected Play ()
	{
		Engine.Reset ();
		Console.SetOut (printed);
	}

	protected static void Do (params string[] commands)
	{
		foreach (string c in commands) Host.Run (c);
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static T Get<T> (string name) { return Find (name).GetComponent<T> (); }
	protected static string Text (string name) { return Get<UILabel> (name).text; }
	protected static bool Shown (string name) { return Find (name) != null; }
	protected static int Pref (string key) { return PlayerPrefs.GetInt (key); }
	protected static User Runner { get { return Get<User> ("User"); } }
	protected static Transform Camera { get { return Find ("Main Camera").transform; } }
	protected static AudioSource Sound (int i) { return Find ("Main Camera").GetComponents<AudioSource> () [i]; }
	protected static GameObject[] Pieces () { return Engine.objects.Where (o => o.tag == "ground" && o.activeInHierarchy).ToArray (); }

	// The runner reaches the oldest ground piece; one frame passes.
	protected static void Enter ()
	{
		Find ("User").SendMessage ("OnTriggerEnter", Pieces () [0].collider);
		Engine.Frame ();
	}

	protected static void EnterUntil (string name)
	{
		for (int i = 0; i < 100 && !Shown (name); i++) Enter ();
	}

	// Lays bonuses as leaving a cave does, until one of that name lies on the path.
	protected static void Bonus (string name)
	{
		for (int i = 0; i < 100 && !Shown (name); i++) Get<PathGen> ("GroundControl").CaveBonus ();
	}
}
