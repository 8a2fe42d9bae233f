using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep state in statics and PlayerPrefs: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install, with the scenes that the start builds and the console captured.</summary>
public abstract class Play
{
	readonly StringWriter console = new StringWriter ();

	protected Play ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		MenuManager.Complete = 0;
		MenuManager.Endless = false;
		MenuManager.EndlessNo = 0;
		LevelSelection.LevelSelected = 0;
		PlayerLoop.quit = false;
		System.Console.SetOut (console);
	}

	protected int Printed (string line) { return console.ToString ().Split ('\n').Count (l => l.TrimEnd () == line); }

	protected static T Find<T> () where T : Object { return Object.FindObjectOfType<T> (); }

	protected static void Frames (int count) { Example.Frames (count); }

	protected static void Run (params string[] lines)
	{
		foreach (var line in lines)
			Example.Run (line);
	}

	/// <summary>The names of the manager's panels that are shown.</summary>
	protected static string[] Shown (MonoBehaviour manager)
	{
		return manager.GetType ().GetFields ().Where (f => f.Name.EndsWith ("anel") && f.FieldType == typeof (GameObject)).Select (f => (GameObject) f.GetValue (manager)).Where (o => o.activeSelf).Select (o => o.name).ToArray ();
	}

	protected static MenuManager Menu ()
	{
		Example.Load ("Menu");
		return Find<MenuManager> ();
	}

	/// <summary>GamePlay after its first frame, with the level picked in the menu (0: arcade, in that layout).</summary>
	protected static GameManager Level (int id, int layout = 0)
	{
		LevelSelection.LevelSelected = id;
		MenuManager.Endless = id == 0;
		MenuManager.EndlessNo = layout;
		Example.Load ("GamePlay");
		return Find<GameManager> ();
	}

	/// <summary>Holds fire until the bow shoots, and the frame after, which readies it again.</summary>
	protected static void Shoot (GameManager game)
	{
		game.inputControlScript.fireHold = true;
		Frames (402);
	}
}
