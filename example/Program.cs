// Does the Unity engine's part for the game's scripts: builds a scene, steps its frames, hands in
// the taps read from standard input and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	static Dictionary<TextMesh, string> texts = new Dictionary<TextMesh, string>();

	public static int Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Length == 1 && args[0] == "logo")
			Scenes.BuildLogo();
		else if (args.Length > 0 && args[0] == "game")
			Scenes.BuildGame(args[1..]);
		else
		{
			Console.Error.WriteLine("usage: example logo | example game [key=value ...]");
			return 2;
		}

		string line;
		if (Frames(1))
			while ((line = Console.ReadLine()) != null && Run(line))
				;
		return 0;
	}

	// Carries out one command; false once the scene has asked for another.
	static bool Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		if (words[0] == "tap")
		{
			// A tap on the named object, or on an empty spot of the board.
			GameObject target = words.Length > 1 ? Engine.objects.Find(gameObject => gameObject.name == words[1]) : null;
			if (words.Length > 1 && target == null)
				Console.WriteLine("no object " + words[1]);
			else
			{
				Vector3 point = target == null ? new Vector3() : target.transform.position;
				Engine.Tap(new Vector2(point.x, point.z));
				return Shown();
			}
		}
		else if (words[0] == "wait" && words.Length == 2)
			return Frames((int)Math.Round(float.Parse(words[1]) * 60));
		else if (words[0] == "look")
			Look();
		else
			Console.WriteLine("commands: tap [NAME], wait SECONDS, look");
		return true;
	}

	static bool Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Step();
			if (!Shown())
				return false;
		}
		return true;
	}

	// Prints each text that changed in the last frame; false once the scene has asked for another.
	static bool Shown()
	{
		foreach (GameObject gameObject in Engine.objects)
		{
			TextMesh textMesh = gameObject.GetComponent<TextMesh>();
			string before;
			if (textMesh != null && gameObject.activeSelf && (texts.TryGetValue(textMesh, out before) ? before : "") != textMesh.text)
				Console.WriteLine("{0,6:0.00}  {1}", Time.timeSinceLevelLoad, texts[textMesh] = textMesh.text);
		}
		if (SceneManager.sceneToLoad == null)
			return true;
		Console.WriteLine("{0,6:0.00}  the scene asks for the scene {1}, which this program does not hold; it ends", Time.timeSinceLevelLoad, SceneManager.sceneToLoad);
		return false;
	}

	static void Look()
	{
		foreach (GameObject gameObject in Engine.objects)
		{
			if (!gameObject.activeSelf)
				continue;
			string line = gameObject.name + " " + gameObject.transform.position;
			Renderer renderer = gameObject.GetComponent<Renderer>();
			if (renderer != null)
				line += string.Format(" material {0} texture {1} {2}", renderer.sharedMaterial.name, renderer.sharedMaterial.mainTexture == null ? "none" : renderer.sharedMaterial.mainTexture.name, renderer.enabled ? "shown" : "hidden");
			TextMesh textMesh = gameObject.GetComponent<TextMesh>();
			if (textMesh != null)
				line += " text \"" + textMesh.text + "\"";
			AudioSource audio = gameObject.GetComponent<AudioSource>();
			if (audio != null && audio.played != null)
				line += " played " + audio.played.name + (audio.enabled ? "" : ", now off");
			Console.WriteLine(line);
		}
	}
}
