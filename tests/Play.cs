using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty PlayerPrefs and plays the scenes through the player loop, as the
/// example host does; the game's log is kept for the test to read.</summary>
public abstract class Play : IDisposable
{
	readonly TextWriter standardError = Console.Error;
	readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Console.SetError(log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.quitRequested = false;
		PurchaseHandler.storeAnswersPaid = false;
	}

	public void Dispose() { Console.SetError(standardError); }

	/// <summary>The log since the last call.</summary>
	protected string Log()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		PlayerLoop.Frame();
	}

	protected static void Click(params string[] names)
	{
		foreach (string name in names) PlayerLoop.Click(name);
	}

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	protected static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

	/// <summary>Loads a career level as level selection leaves it, and flies off from the briefing.</summary>
	protected static void Fly(int levelNo)
	{
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		GameConstants.levelNo = levelNo;
		Load("Game");
		Click("FlyButton");
	}

	protected static void Pass(params int[] tags)
	{
		foreach (int tag in tags) PlayerLoop.Collide(Scenes.NextHurdle(tag));
	}

	protected static void Enter(string name) { PlayerLoop.Collide(GameObject.Find(name)); }

	/// <summary>Flies the current level to its end: the hurdles, the pick point if any, the drop point,
	/// and the time the level-complete dialog takes to come up.</summary>
	protected static void Complete(params int[] tags)
	{
		Pass(tags);
		if (Shown("PickPoint")) Enter("PickPoint");
		Enter("DropPoint");
		PlayerLoop.Run(9);
	}
}
