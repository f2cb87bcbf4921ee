// The start: plays the engine's part for the game's scripts. It builds each scene's objects as the
// scene would, loads scene 0 and runs one typed command a line, each followed by one frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Open(0);
		string line;
		// Reads one command per line until input ends or Engine.quit is set; an exception from a
		// command is printed and the loop goes on, so one bad line does not end the run.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try { Do(line); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}

	public static void Open(int scene)
	{
		// Build must be in place before Load, because Engine.Load calls it to fill the scene and
		// then starts the scripts; later loads queued through Application.LoadLevel reuse it.
		Engine.Build = Build;
		Engine.Load(scene);
	}

	public static void Build(int scene)
	{
		// Scene 0 is the main menu, 1 the level choice, and any other number a level.
		if (scene == 0)
		{
			Make<Main_Menu>("Main_Menu", "Quit", "setting_panel", "Music_On", "sound_on");
			// Find gives null if no object named Music_Game was made by the Make call above, and
			// AddComponent would then throw.
			Engine.Find("Music_Game").AddComponent<AudioSource>().Play();
			Make<StartAppBackPlugin>("StartAppBackPlugin");
		}
		else if (scene == 1)
			Make<LevelSelection>("LevelSelection", "loading").fillimage.AddComponent<Image>();
		else
		{
			new GameObject("FpsPlayer") { tag = "Player" }.AddComponent<Collider>();
			new GameObject("playerPosition").transform.position = new Vector3(10, 0, 5);
			Make<levelsManager>("levelsManager", "ToBecontinue", "levelComplete", "levelfailed", "levelpaus", "Quit", "level1", "level2", "level3", "level4", "level5");
			// The saved level picks the enemy count from this table: level 3 gives four enemies,
			// enemy1 to enemy4, and level 0 gives none; a saved level above 5 throws.
			for (int i = 1; i <= new[] { 0, 1, 3, 4, 4, 5 }[PlayerPrefs.GetInt("levels")]; i++)
			{
				var enemy = new GameObject("enemy" + i);
				enemy.AddComponent<Collider>();
				enemy.AddComponent<CharacterDamage>();
			}
			// The field is set before Wire runs, and Wire fills only unset fields, so it keeps
			// pointing at levelsManager's levelComplete object.
			var endpoint = new GameObject("Endpoint").AddComponent<Endpoint>();
			endpoint.complete = Engine.Find("levelComplete");
			Wire(endpoint);
			Make<DialogBox>("DialogBox", "Dilogbox");
			Make<Spin>("Spin");
			var awake = new GameObject("playerAwake").AddComponent<playerAwake>();
			awake.playerr = Engine.Find("FpsPlayer");
			Wire(awake);
		}
	}

	/// <summary>
	/// Names given as hidden are made inactive when Wire has to create them.
	/// </summary>
	static T Make<T>(string name, params string[] hidden) where T : Component, new() => Wire(new GameObject(name).AddComponent<T>(), hidden);

	// Fills each unset object field with the scene's object of that name, made when it is missing.
	static T Wire<T>(T script, params string[] hidden)
	{
		foreach (var field in typeof(T).GetFields())
		{
			// Reusing objects by name lets scripts with same-named fields share one object; a Text
			// field is given a new object each time, even if it was already set.
			if (field.FieldType == typeof(GameObject) && field.GetValue(script) == null)
				field.SetValue(script, Engine.Find(field.Name) ?? new GameObject(field.Name) { activeSelf = !hidden.Contains(field.Name) });
			if (field.FieldType == typeof(Text))
				field.SetValue(script, new GameObject(field.Name).AddComponent<Text>());
		}
		return script;
	}

	public static void Do(string line)
	{
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word.FirstOrDefault())
		{
			case "click":
				var button = word[1].Split('.');
				// Finds the first component whose class name matches the part before the dot and
				// calls the named method by reflection, public or not; an unknown method does
				// nothing, and an unknown class throws.
				Engine.Call(Engine.objects.SelectMany(o => o.components).First(c => c.GetType().Name == button[0]), button[1]);
				break;
			case "key":
				// The key stays held for one frame so that GetKeyDown sees it; the frame at the
				// end of Do then sees GetKeyUp.
				var key = Enum.Parse<KeyCode>(word[1]);
				Engine.Key(key, true);
				Engine.Frame();
				Engine.Key(key, false);
				break;
			case "wait":
				// This runs seconds × 60 − 1 frames, and the frame at the end of Do makes seconds
				// × 60: "wait 1" gives 59 + 1 = 60 frames, and "wait 0" gives only the closing
				// frame.
				for (int i = 1; i < float.Parse(word[1]) * 60; i++)
					Engine.Frame();
				break;
			case "enter":
				// Every component on the trigger object gets the second object's Collider.
				Engine.Send(Engine.Find(word[1]), "OnTriggerEnter", Engine.Find(word[2]).GetComponent<Collider>());
				break;
			case "shoot":
				Engine.Send(Engine.Find(word[1]), "ApplyDamage", float.Parse(word[2]));
				break;
			case "show":
				Console.WriteLine(Show());
				break;
			default:
				Console.WriteLine("commands: click Script.method, key Escape, wait seconds, enter trigger object, shoot object damage, show");
				break;
		}
		// Every command that does not throw ends with a frame, including the help text.
		Engine.Frame();
	}

	static string Show()
	{
		var line = "scene " + Application.loadedLevel + ":";
		// Lists active objects in creation order, with any text, fill amount, and nonzero position
		// or rotation.
		foreach (var o in Engine.objects.Where(o => o.activeSelf))
		{
			line += " " + o.name;
			if (o.GetComponent<Text>() is Text text)
				line += " \"" + text.text + "\"";
			if (o.GetComponent<Image>() is Image image)
				line += " " + image.fillAmount.ToString("0.00");
			if (!o.transform.position.Equals(new Vector3()))
				line += " at " + o.transform.position;
			if (!o.transform.eulerAngles.Equals(new Vector3()))
				line += " turned " + o.transform.eulerAngles;
			line += ",";
		}
		var music = GameObject.FindObjectOfType<AudioSource>();
		// With no AudioSource, nothing is added about music.
		return line + " levels " + PlayerPrefs.GetInt("levels") + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume + (music ? music.isPlaying ? ", music playing" : ", music paused" : "");
	}
}
