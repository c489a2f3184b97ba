using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host: the engine's part and no more. It starts the first scene, runs frames and takes one typed
// command a line for the player's input, until the input ends or the game quits.
public static class Host
{
	public static void Main ()
	{
		Scenes.Register ();
		Engine.Load ("Mnemonic");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
		{
			try { Run (line); }
			catch (Exception e) { Console.Error.WriteLine (line + ": " + e.Message); }
		}
	}

	public static void Run (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join (" ", w.Skip (1));
		switch (w.Length > 0 ? w [0] : "")
		{
		case "wait":
			for (int i = (int)Math.Round (Number (w [1]) * 60); i > 0 && !Engine.quit; i--) Engine.Frame ();
			break;
		case "load":
			Engine.Load (w [1]);
			break;
		case "click":
			GameObject.Find (rest).SendMessage ("OnClick");
			break;
		case "key":
			KeyCode key = Enum.Parse<KeyCode> (w [1]);
			Input.Press (key);
			Engine.Frame ();
			Input.Release (key);
			break;
		case "tilt":
			Input.acceleration = new Vector3 (Number (w [1]), 0, 0);
			break;
		case "swipe":
			Swipe (Number (w [1]), Number (w [2]));
			break;
		case "hit":
			GameObject.Find ("User").SendMessage ("OnTriggerEnter", Nearest (rest).collider);
			break;
		case "land":
			// The body comes to rest at the object's height, as the physics would put it.
			GameObject ground = Nearest (rest);
			Transform runner = GameObject.Find ("User").transform;
			runner.position = new Vector3 (runner.position.x, ground.transform.position.y, runner.position.z);
			runner.SendMessage ("OnCollisionEnter", new Collision (ground));
			break;
		case "drag":
			GameObject bar = GameObject.Find (w [1]);
			bar.GetComponent<UISlider> ().value = Number (w [2]);
			bar.SendMessage ("onDragFinished");
			break;
		case "call":
			Call (GameObject.Find (w [1]), string.Join (" ", w.Skip (2)));
			break;
		case "show":
			if (w.Length > 1) ShowObject (GameObject.Find (rest));
			else ShowScreen ();
			break;
		}
	}

	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	// The active object with that name nearest to the runner.
	static GameObject Nearest (string name)
	{
		Vector3 runner = GameObject.Find ("User").transform.position;
		return Engine.objects.Where (o => o.name == name && o.activeInHierarchy).OrderBy (o => Vector3.Distance (o.transform.position, runner)).First ();
	}

	// One touch from the screen's centre, ended the next frame moved by dx, dy pixels.
	static void Swipe (float dx, float dy)
	{
		Vector2 centre = new Vector2 (Screen.width / 2, Screen.height / 2);
		Input.touches = new [] { new Touch { phase = TouchPhase.Began, position = centre } };
		Engine.Frame ();
		Input.touches = new [] { new Touch { phase = TouchPhase.Ended, position = new Vector2 (centre.x + dx, centre.y + dy) } };
		Engine.Frame ();
		Input.touches = new Touch[0];
	}

	// What the editor calls by a context menu's name, or an animation by a method's name and argument.
	static void Call (GameObject go, string method)
	{
		foreach (Component c in go.GetComponents<Component> ())
			foreach (MethodInfo m in c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.GetCustomAttribute<ContextMenu> ()?.menuItem == method)
				{
					m.Invoke (c, null);
					return;
				}
		string[] w = method.Split (' ');
		go.SendMessage (w [0], w.Length > 1 ? w [1] : null);
	}

	static void ShowScreen ()
	{
		foreach (GameObject go in Engine.objects.Where (o => o.activeInHierarchy))
			foreach (Component c in go.GetComponents<Component> ())
			{
				string v = c is UILabel l ? l.text : c is UISlider s ? s.value.ToString () : c is UIScrollBar b ? b.barSize.ToString () : c is UISprite p ? (p.enabled ? "shown" : "hidden") : null;
				if (v != null) Console.WriteLine (go.name + ": " + v);
			}
	}

	static void ShowObject (GameObject go)
	{
		Console.WriteLine (go.name + " at " + go.transform.position);
		foreach (Component c in go.GetComponents<Component> ().Skip (1))
			foreach (FieldInfo f in c.GetType ().GetFields ())
				Console.WriteLine ("  " + c.GetType ().Name + "." + f.Name + " = " + f.GetValue (c));
	}
}
