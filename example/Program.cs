using System;
using System.Linq;
using UnityEngine;

// The start: does the host's part for the game's scripts. It plays the splash scene, loads the game
// scene when asked, then reads commands, one a line: `tap X Y` (a touch that begins at that screen
// point on one frame and ends there on the next) and `run N` (N frames with no touch, at 60 a
// second). After each it prints one line of state.
public static class Program
{
	const float FrameTime = 1f / 60;

	public static void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Frame(FrameTime);
		Input.touches = new Touch[0];
	}

	public static void Tap(Vector2 at)
	{
		Frame(new Touch { phase = TouchPhase.Began, position = at });
		Frame(new Touch { phase = TouchPhase.Ended, position = at });
	}

	public static void Main()
	{
		Scenes.Splash();
		Frame();
		if (Application.levelToLoad != "first") return;
		Engine.Clear();
		var game = Scenes.Game();
		Frame();
		Console.WriteLine(State(game));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 3 && words[0] == "tap" && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y))
			{
				Tap(new Vector2(x, y));
			}
			else if (words.Length == 2 && words[0] == "run" && int.TryParse(words[1], out var frames))
			{
				for (var i = 0; i < frames; i++) Frame();
			}
			else
			{
				Console.WriteLine("cannot read: " + line);
				continue;
			}
			Console.WriteLine(State(game));
		}
	}

	static string State(Scenes s)
	{
		var gui = s.menu.menu.active ? "menu" : s.menu.gamegui.active ? "game" : s.menu.gameovergui.active ? "game over" : "none";
		var spawned = Engine.Objects.Where(go => go.name.EndsWith("(Clone)")).Select(go => go.name.Replace("(Clone)", "") + go.transform.position);
		return "z=" + s.player.transform.position.z.ToString("F2") + " speed=" + myFirstPersonController.forwardSpeed.ToString("F1")
			+ " score=" + s.score.text + " meat=" + s.meat.text + " playing=" + PONMenu.playing + " home=" + PONMenu.home
			+ " timeScale=" + Time.timeScale + " pause=" + (s.menu.pause.active ? s.buttons.guiPause.text : "hidden") + " gui=" + gui
			+ (s.menu.gameovergui.active ? " [" + s.goscore.text + " " + s.gocoin.text + (s.menu.hstitle.active ? " record" : "") + "]" : "")
			+ " high=" + PlayerPrefs.GetInt("High_Score", 0) + " total=" + PlayerPrefs.GetInt("Total_Coin", 0)
			+ " eric=" + s.eric.animation.playing + " spawned: " + string.Join(" ", spawned);
	}
}
