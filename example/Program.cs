// The start: does the engine's part for the game. It builds the "Menu" (index 0) and "GamePlay"
// (index 1) scenes in code as the game's scene files would hold them, loads "Menu", runs frames of
// 1/60 s, and turns each typed line into a button press.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Example
{
	public const float FrameTime = 1f / 60;
	const string Usage = "usage: NAME [ARG] | hold | wait SECONDS | frames N | slider NAME VALUE | show";
	static readonly string[] Prefabs = { "SingleBulleye", "SingleBulleyeTrans", "CombineBullEye", "CombineBullEyeTrans", "MovingTarget", "MovingtargetonStand", "ChessModle", "Fan", "Cart", "Rooler", "Star", "Stand" };

	static Example ()
	{
		PlayerLoop.Register ("Menu", BuildMenu);
		PlayerLoop.Register ("GamePlay", BuildGamePlay);
	}

	/// <summary>Reads standard input a line at a time; at its end the player closes the game.</summary>
	public static void Main ()
	{
		Load ("Menu");
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine ()) != null) {
			try {
				Run (line);
			} catch (SystemException) {
				Console.WriteLine (Usage);
			}
		}
		if (!PlayerLoop.quit)
			Application.Quit ();
	}

	/// <summary>Loads the scene and runs its first frame.</summary>
	public static void Load (string scene)
	{
		PlayerLoop.Load (scene);
		Frames (1);
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count && !PlayerLoop.quit; i++)
			PlayerLoop.Frame (FrameTime);
	}

	/// <summary>
	/// One typed line. A press, or a slider moved, takes one frame; when that frame loads a scene, the
	/// new scene's first frame runs too, as the player sees it before the next press.
	/// </summary>
	public static void Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case null:
			return;
		case "hold":
			Object.FindObjectOfType<InputControl> ().fireHold = true;
			return;
		case "wait":
			Frames ((int) Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) / FrameTime));
			return;
		case "frames":
			Frames (int.Parse (words[1]));
			return;
		case "show":
			Show ();
			return;
		case "slider":
			var owner = Behaviours ().First (b => b.GetType ().GetField (words[1])?.FieldType == typeof (Slider));
			((Slider) owner.GetType ().GetField (words[1]).GetValue (owner)).value = float.Parse (words[2], CultureInfo.InvariantCulture);
			break;
		default:
			var button = Behaviours ().Select (b => (b, m: b.GetType ().GetMethod (words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
				.FirstOrDefault (p => p.m != null && p.m.GetParameters ().Length == words.Length - 1);
			if (button.m == null) {
				Console.WriteLine (Usage);
				return;
			}
			button.m.Invoke (button.b, button.m.GetParameters ().Select ((p, i) => Convert.ChangeType (words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
			break;
		}
		var scene = PlayerLoop.Objects;
		Frames (1);
		if (PlayerLoop.Objects != scene)
			Frames (1);
	}

	static MonoBehaviour[] Behaviours () { return Object.FindObjectsOfType<MonoBehaviour> (); }

	/// <summary>The loaded scene, its active panels and icons, the placed targets, the shown level buttons and locks, every enabled Text, Slider and Scrollbar, and the level's state.</summary>
	static void Show ()
	{
		Console.WriteLine ("scene: " + PlayerLoop.SceneName);
		var manager = (MonoBehaviour) Object.FindObjectOfType<MenuManager> () ?? Object.FindObjectOfType<GameManager> ();
		var shown = manager.GetType ().GetFields ().Select (f => f.GetValue (manager)).OfType<GameObject> ().Where (o => o.activeSelf && PlayerLoop.Objects.Contains (o));
		Console.WriteLine ("active: " + string.Join (", ", shown.Select (o => o.name)));
		foreach (var target in PlayerLoop.Objects.Where (o => o.name.EndsWith ("(Clone)")))
			Console.WriteLine ("target: " + target.name + " at " + target.transform.position);
		var levels = Object.FindObjectOfType<LevelSelection> ();
		if (levels)
			foreach (var row in typeof (LevelSelection).GetFields ().Where (f => f.FieldType == typeof (GameObject[])))
				Console.WriteLine (row.Name + ": " + string.Join (", ", ((GameObject[]) row.GetValue (levels)).Where (o => o.activeSelf)
					.Select (o => o.name + (o.GetComponent<Image> ().color.Equals (Color.yellow) ? " (yellow)" : ""))));
		foreach (var text in Object.FindObjectsOfType<Text> ().Where (t => t.enabled))
			Console.WriteLine (text.gameObject.name + ": " + text.text);
		foreach (var slider in Object.FindObjectsOfType<Slider> ())
			Console.WriteLine (slider.gameObject.name + ": " + slider.value);
		foreach (var scrollbar in Object.FindObjectsOfType<Scrollbar> ())
			Console.WriteLine (scrollbar.gameObject.name + ": " + scrollbar.value);
		if (manager is GameManager game)
			Console.WriteLine ("player at " + game.player.transform.position + ", ammo " + game.WeaponFire.ammo + ", Timer " + game.Timer);
	}

	static void BuildMenu ()
	{
		new GameObject ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		var camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<AudioSource> ();
		Fill (camera.AddComponent<VolumeControl> ());
		var manager = new GameObject ("MenuManager");
		manager.AddComponent<AudioSource> ();
		Fill (manager.AddComponent<MenuManager> ()).LoadingImage.fillAmount = 0;
		var levels = Fill (manager.AddComponent<LevelSelection> ());
		levels.S1Level = Row ("S1Level", 5, 0);
		levels.S2Level = Row ("S2Level", 5, 0);
		levels.S3Level = Row ("S3Level", 5, 0);
		levels.S4Level = Row ("S4Level", 5, 0);
		levels.S1LevelLock = Row ("S1LevelLock", 4, 0);
		levels.S2LevelLock = Row ("S2LevelLock", 4, 0);
		levels.S3LevelLock = Row ("S3LevelLock", 4, 0);
		levels.S4LevelLock = Row ("S4LevelLock", 4, 0);
		Fill (manager.AddComponent<ScrolToNextLevel> ());
	}

	static void BuildGamePlay ()
	{
		new GameObject ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		var manager = new GameObject ("GameManager");
		manager.AddComponent<AudioSource> ();
		var game = manager.AddComponent<GameManager> ();
		game.Panel = "GamePanel";
		game.guns = new[] { game.WeaponFire = new GameObject ("Bow").AddComponent<WeaponBehavior> () };
		game.inputControlScript = new GameObject ("InputControl").AddComponent<InputControl> ();
		foreach (var name in Prefabs)
			typeof (GameManager).GetField (name).SetValue (game, PlayerLoop.Prefab (name));
		game.PlayerSpawnPoint = Row ("PlayerSpawnPoint", 4, 0);
		game.S1BullEyeSwawnpoint = Row ("S1BullEyeSwawnpoint", 8, 4);
		game.S2BullEyeSwawnpoint = Row ("S2BullEyeSwawnpoint", 8, 12);
		game.S3BullEyeSwawnpoint = Row ("S3BullEyeSwawnpoint", 8, 20);
		game.S4BullEyeSwawnpoint = Row ("S4BullEyeSwawnpoint", 8, 28);
		Fill (game);
		game.Force.maxValue = 10;
		game.Force.value = 10;
		game.Power.maxValue = 24;
		foreach (var hidden in new[] { game.starImg, game.bulleyeImg, game.chessImg, game.ReviewPanel, game.FinalLevel, game.ReviewPanelArcadeLevel })
			hidden.SetActive (false);
	}

	/// <summary>
	/// Objects name0, name1 ..., each with an Image, as the level buttons have, and a place and a
	/// facing of its own, as the spawn points have; first numbers those places.
	/// </summary>
	static GameObject[] Row (string name, int count, int first)
	{
		return Enumerable.Range (first, count).Select (i => {
			var o = new GameObject (name + (i - first));
			o.AddComponent<Image> ();
			o.transform.position = new Vector3 (i, 0, 10 * i);
			o.transform.rotation = new Quaternion (0, MathF.Sin (i / 20f), 0, MathF.Cos (i / 20f));
			return o;
		}).ToArray ();
	}

	/// <summary>
	/// Links each unset GameObject, Text, Slider, Image, Scrollbar and AudioClip field to a new object
	/// named after the field, as the scene file links them.
	/// </summary>
	static T Fill<T> (T behaviour) where T : MonoBehaviour
	{
		foreach (var field in typeof (T).GetFields ().Where (f => !f.IsStatic && f.GetValue (behaviour) == null)) {
			if (field.FieldType == typeof (AudioClip))
				field.SetValue (behaviour, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof (GameObject))
				field.SetValue (behaviour, new GameObject (field.Name));
			else if (field.FieldType.Namespace == "UnityEngine.UI")
				field.SetValue (behaviour, new GameObject (field.Name).AddComponent (field.FieldType));
		}
		return behaviour;
	}
}
