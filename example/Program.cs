// The start: a console host that loads the "MainMenu" scene and plays the commands read from standard
// input, one a line, as touches, keys and collisions. Usage: [--android] [prefs file]
using System;
using System.Text;
using UnityEngine;

// Arguments are read in order: --android switches the platform and anything else is opened as the
// prefs file, so with two files both are loaded and the later one receives Save.
foreach (string arg in args)
{
	if (arg == "--android") Application.platform = RuntimePlatform.Android;
	else PlayerPrefs.Open(arg);
}
Application.LoadLevel("MainMenu");
// LoadLevel only records the name; this first frame builds the menu scene, so it exists before the
// first command is played.
PlayerLoop.Frame();
string line;
// Reading stops at end of input or once a quit command has set quitRequested, so lines after quit
// are never played.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0) continue;
	// A failing command, such as tap with a missing or non-numeric coordinate, prints its error,
	// and the loop goes on with the next line.
	try { Console.WriteLine(Play(word)); }
	catch (Exception e) { Console.WriteLine("error: " + e.Message); }
}

static string Play(string[] word)
{
	switch (word[0])
	{
		case "click": PlayerLoop.Click(word[1]); break;
		case "tap": PlayerLoop.Tap(float.Parse(word[1]), float.Parse(word[2])); break;
		case "drag": PlayerLoop.Drag(float.Parse(word[1]), float.Parse(word[2]), float.Parse(word[3])); break;
		case "key": PlayerLoop.Key(Enum.Parse<KeyCode>(word[1], true)); break;
		// For "pass 2" the first active hurdle tagged 2 in the current level is collided with; a
		// non-numeric tag fails in int.Parse.
		case "pass": return Enter(Scenes.NextHurdle(int.Parse(word[1])), "no active hurdle tagged " + word[1]);
		case "enter": return Enter(GameObject.Find(word[1]), "no active object named " + word[1]);
		case "crash": return Enter(GameObject.Find("Ground"), "no ground here");
		case "wait": PlayerLoop.Run(float.Parse(word[1])); break;
		case "show": return Show();
		case "quit": Application.Quit(); break;
		default: return "unknown command: " + word[0];
	}
	return "ok";
}

static string Enter(GameObject other, string missing)
{
	if (other == null) return missing;
	PlayerLoop.Collide(other);
	return "ok";
}

static string Show()
{
	StringBuilder show = new StringBuilder();
	show.AppendLine("scene " + Application.loadedLevelName + ", mode " + GameConstants.CurrentGameMode + ", levelNo " + GameConstants.levelNo + ", isGameOver " + GameConstants.isGameOver);
	show.Append("buttons:");
	// FindObjectsOfType skips inactive objects, so only buttons on visible panels are listed.
	foreach (DialogButton button in UnityEngine.Object.FindObjectsOfType<DialogButton>()) show.Append(" " + button.name);
	show.AppendLine();
	foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>()) show.AppendLine(text.name + "=" + text.text);
	return show.Append("prefs: " + PlayerPrefs.Describe()).ToString();
}
