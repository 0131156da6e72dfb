// The host's part of Unity: loads the first scene, runs frames and feeds typed input to them.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

	/// <summary>
	/// Game seconds per frame before Time.timeScale; wait divides by it.
	/// </summary>
	const float FrameSeconds = 0.05f;

	/// <summary>
	/// Register first: LoadScene only queues the name, and the Frame call builds it.
	/// </summary>
	public static void Start () {
		Scenes.Register ();
		SceneManager.LoadScene ("MainMenu");
		Engine.Frame (FrameSeconds);
	}

	/// <summary>
	/// click NAME, key NAME, mouse X Y, wait SECONDS or show; each runs at least one frame.
	/// </summary>
	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0]) {
		case "click":
			Click (words[1]);
			break;
		case "key":
			// Case-insensitive; the key reads as down for one frame, then as up for the next.
			KeyCode key = Enum.Parse<KeyCode> (words[1], true);
			Input.keysDown.Add (key);
			Engine.Frame (FrameSeconds);
			Input.keysUp.Add (key);
			break;
		case "mouse":
			// Axis values last only for the frame that ends this command.
			Input.axes["Mouse X"] = Number (words[1]);
			Input.axes["Mouse Y"] = Number (words[2]);
			break;
		case "wait":
			// One frame fewer than the count, since the frame after the switch adds the last: wait
			// 1 gives 19 here plus 1, 20 in all.
			for (int frames = (int)Math.Round (Number (words[1]) / FrameSeconds); frames > 1; frames--)
				Engine.Frame (FrameSeconds);
			break;
		case "show":
			Engine.Frame (FrameSeconds);
			Show ();
			return;
		default:
			// Unknown commands print and return without running a frame.
			Console.WriteLine ("unknown command: " + line);
			return;
		}
		Engine.Frame (FrameSeconds);
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static void Click (string name) {
		GameObject target = GameObject.Find (name);
		Button button = target?.GetComponent<Button> ();
		// GameObject.Find sees only active objects, so a hidden or absent name prints the first
		// message.
		if (button == null)
			Console.WriteLine (name + " is not there");
		else if (!button.interactable)
			Console.WriteLine (name + " is not interactable");
		else
			button.onClick.Invoke ();
	}

	static void Show () {
		foreach (GameObject g in Engine.objects) {
			if (!g.activeInHierarchy)
				continue;
			Text text = g.GetComponent<Text> ();
			Button button = g.GetComponent<Button> ();
			if (text != null)
				Console.WriteLine (g.name + ": " + text.text);
			else if (button != null)
				Console.WriteLine (g.name + (button.interactable ? " [button]" : " [button, not interactable]"));
		}
	}
}
