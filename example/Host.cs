// The host: starts the game as Unity would (it loads "Engine"), and between frames runs the
// player's typed commands (wait, tap, drag, send, show, prefs), printing what the game logs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Host
{
	public static void Start(string savePath)
	{
		PlayerLoop.Reset();
		PlayerLoop.UsePrefsFile(savePath);
		Scenes.Register();
		Application.LoadLevel("Engine");
		PlayerLoop.Frame();
	}

	public static void Command(string line)
	{
		List<string> words = Words(line);
		if (words.Count == 0 || words[0].StartsWith("#")) return;
		PlayerLoop.Print("> " + line.Trim());
		try
		{
			switch (words[0])
			{
				case "wait": PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "tap": Touch(words[1], null, null); break;
				case "drag": Touch(words[1], new Vector3(Number(words[2]), Number(words[3]), 0f), words.Count > 4 ? words[4] : null); break;
				case "send": Send(words[1], words[2], words.Count > 3 ? words[3] : null); break;
				case "show": PlayerLoop.Print(Show(words[1])); break;
				case "prefs": PlayerLoop.Print(words[1] + " = " + (PlayerPrefs.HasKey(words[1]) ? PlayerPrefs.GetString(words[1], null) ?? PlayerPrefs.GetInt(words[1]).ToString() : "(not saved)")); break;
				default: PlayerLoop.Print("commands: wait S | tap PATH | drag PATH X Y [ONTO] | send PATH METHOD [ARGPATH] | show PATH | prefs KEY"); break;
			}
		}
		catch (ArgumentOutOfRangeException)
		{
			PlayerLoop.Print("missing a word: " + line.Trim());
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// Words split at spaces; a quoted word may hold spaces ("UI Root/paused_panel").
	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quoted = false;
		foreach (char c in line)
		{
			if (c == '"') quoted = !quoted;
			else if (c == ' ' && !quoted)
			{
				if (word != null) words.Add(word.ToString());
				word = null;
				continue;
			}
			if (c != '"') (word = word ?? new StringBuilder()).Append(c);
			else word = word ?? new StringBuilder();
		}
		if (word != null) words.Add(word.ToString());
		return words;
	}

	static GameObject Active(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) PlayerLoop.Print("no active object at " + path);
		return go;
	}

	// A touch reaches only an active object with an enabled collider: down, drag (to the point, over
	// the object under it), up; then what the button is wired to do.
	static void Touch(string path, Vector3? point, string onto)
	{
		GameObject go = Active(path);
		if (go == null) return;
		BoxCollider collider = go.GetComponent<BoxCollider>();
		if (collider == null || !collider.enabled)
		{
			PlayerLoop.Print(path + " can't be touched: no enabled collider");
			return;
		}
		PlayerLoop.Send(go, "OnMouseDown", null, false);
		if (point.HasValue)
		{
			Input.mousePosition = point.Value;
			PlayerLoop.Send(go, "OnMouseDrag", null, false);
			GameObject under = onto == null ? null : Active(onto);
			if (under != null) PlayerLoop.Send(go, "OnCollisionStay", new Collision(under), false);
		}
		PlayerLoop.Send(go, "OnMouseUp", null, false);
		if (Scenes.clicks.TryGetValue(go, out Action click)) click();
	}

	// An NGUI button press: the message goes to the script's object, with the button as argument.
	static void Send(string path, string method, string buttonPath)
	{
		GameObject go = Active(path);
		GameObject button = buttonPath == null ? null : Active(buttonPath);
		if (go != null && (buttonPath == null || button != null)) go.SendMessage(method, button);
	}

	public static string Show(string path)
	{
		GameObject go = PlayerLoop.Find(path, true);
		if (go == null) return path + ": no such object";
		StringBuilder text = new StringBuilder(path + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "inactive (parent hidden)" : "inactive"));
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) text.Append(", label \"" + label.text + "\"");
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (mesh != null) text.Append(", text \"" + mesh.text + "\"");
		UI2DSprite widget = go.GetComponent<UI2DSprite>();
		if (widget != null) text.Append(", sprite " + widget.sprite2D + ", fill " + widget.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
		SpriteRenderer art = go.GetComponent<SpriteRenderer>();
		if (art != null) text.Append(", sprite " + art.sprite + (art.enabled ? "" : " (hidden)"));
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer != null) text.Append(", order " + renderer.sortingOrder);
		Animator animator = go.GetComponent<Animator>();
		if (animator != null && animator.state != "") text.Append(", animator " + animator.state);
		Animation animation = go.GetComponent<Animation>();
		if (animation != null && animation.clip != "") text.Append(", animation " + animation.clip);
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null) text.Append(", audio " + audio.clip + (audio.isPlaying ? " playing" : " stopped") + " volume " + audio.volume + (audio.mute ? " muted" : ""));
		BoxCollider collider = go.GetComponent<BoxCollider>();
		if (collider != null) text.Append(collider.enabled ? ", touchable" : ", locked");
		text.Append(", position " + go.transform.position);
		return text.ToString();
	}
}

public static class Program
{
	/// <summary>
	/// Reads one command a line from standard input, or from the file named as the argument.
	/// "--save PATH" names the saved game (game.prefs in the working folder by default).
	/// </summary>
	public static void Main(string[] args)
	{
		string save = "game.prefs", script = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--save" && i + 1 < args.Length) save = args[++i]; else script = args[i];
		}
		Host.Start(save);
		using (TextReader input = script == null ? Console.In : File.OpenText(script))
		{
			string line;
			while ((line = input.ReadLine()) != null) Host.Command(line);
		}
	}
}
