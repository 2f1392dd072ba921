// The example: does Unity's part for the scripts in src/. It loads the scene (Scene), runs its frames
// and passes on commands typed one a line:
//   type FIELD TEXT                   set an input field's text
//   toggle FIELD on|off               set a toggle
//   click Component.method            call a button's handler (OBJECT/Component.method where several
//                                     objects carry that component)
//   click PARENT/N                    tap row N (from 0) of a list
//   key escape                        press a key for a frame
//   wait S                            run S seconds of game time
//   show [OBJECT]                     print the active objects as a tree, or one object
//   quit
// Its argument is the address of the portal stand-in, which the app's web requests reach as their
// HTTP proxy, set inside this process only.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main (string[] args)
	{
		if (args.Length > 0)
			HttpClient.DefaultProxy = new WebProxy (args [0]);
		Scene.Load ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null)
			Console.Write (Run (line));
	}

	class Wrong : Exception
	{
		public Wrong (string message) : base (message)
		{
		}
	}

	// Runs one command, then frames until the web requests it started have their replies.
	public static string Run (string line)
	{
		var words = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		var said = string.Empty;
		try {
			switch (words.FirstOrDefault ()) {
			case null:
				return said;
			case "type":
				Carried<InputField> (Word (words, 1)).text = words.Length > 2 ? words [2] : string.Empty;
				break;
			case "toggle":
				var toggle = Carried<Toggle> (Word (words, 1));
				if (Word (words, 2) != "on" && words [2] != "off")
					throw new Wrong ("say on or off");
				toggle.isOn = words [2] == "on";
				break;
			case "click":
				said = Click (Word (words, 1));
				break;
			case "key":
				Host.Press (Word (words, 1));
				break;
			case "wait":
				if (!float.TryParse (Word (words, 1), NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
					throw new Wrong ("wait takes seconds");
				Host.Run (seconds);
				return said;
			case "show":
				return Show (words.Length > 1 ? Find (words [1]) : null);
			case "quit":
				Host.quit = true;
				return said;
			default:
				throw new Wrong ("unknown command " + words [0]);
			}
		} catch (Wrong wrong) {
			return "error: " + wrong.Message + "\n";
		}
		Host.Settle ();
		return said;
	}

	static string Word (string[] words, int index)
	{
		if (words.Length <= index)
			throw new Wrong (words [0] + " needs more words");
		return words [index];
	}

	public static GameObject Find (string name)
	{
		return Host.Objects.FirstOrDefault (gameObject => gameObject.name == name) ?? throw new Wrong ("no object " + name);
	}

	static T Carried<T> (string name) where T : Component
	{
		return Find (name).GetComponent<T> () ?? throw new Wrong (name + " has no " + typeof (T).Name);
	}

	static string Click (string target)
	{
		var slash = target.LastIndexOf ('/');
		var place = slash < 0 ? null : target.Substring (0, slash);
		var what = target.Substring (slash + 1);
		Component component;
		string method;
		if (int.TryParse (what, out var index)) {
			if (place == null || !Scene.rows.ContainsKey (place))
				throw new Wrong (place + " is not a list");
			var row = Enumerable.Range (0, Find (place).transform.childCount).Select (i => Find (place).transform.GetChild (i).gameObject)
				.Where (gameObject => gameObject.activeSelf).ElementAtOrDefault (index) ?? throw new Wrong (place + " has no row " + index);
			component = row.GetComponent<myvalue> ();
			method = Scene.rows [place] ?? throw new Wrong ("the rows of " + place + " have no handler");
		} else {
			var dot = what.IndexOf ('.');
			var type = dot < 0 ? null : typeof (AllApi).Assembly.GetType (what.Substring (0, dot));
			if (type == null || !typeof (Component).IsAssignableFrom (type))
				throw new Wrong ("say Component.method");
			method = what.Substring (dot + 1);
			var carriers = (place == null ? Host.Objects : new[] { Find (place) }).Where (gameObject => gameObject.GetComponent (type) != null).ToList ();
			if (carriers.Count != 1)
				throw new Wrong (carriers.Count == 0 ? "no object carries " + type.Name : "say which object: " + string.Join (", ", carriers.Select (gameObject => gameObject.name)));
			component = carriers [0].GetComponent (type);
		}
		var handler = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes) ?? throw new Wrong (component.GetType ().Name + " has no handler " + method);
		try {
			handler.Invoke (component, null);
		} catch (TargetInvocationException e) {
			return "exception: " + e.InnerException.Message + "\n";
		}
		return string.Empty;
	}

	static string Show (GameObject only)
	{
		var text = new StringBuilder ();
		foreach (var gameObject in only != null ? new[] { only } : Host.Objects.Where (gameObject => gameObject.transform.parent == null && gameObject.activeSelf))
			Write (text, gameObject, 0);
		return text.ToString ();
	}

	static void Write (StringBuilder text, GameObject gameObject, int depth)
	{
		text.Append (' ', 2 * depth).Append (gameObject.name);
		if (gameObject.GetComponent<Text> () is Text label)
			text.Append (" \"" + label.text.Replace ("\n", "\\n") + "\"");
		var input = gameObject.GetComponent<InputField> ();
		if (input != null)
			text.Append (" input \"" + input.text + "\"");
		if (gameObject.GetComponent<Toggle> () is Toggle toggle)
			text.Append (toggle.isOn ? " on" : " off");
		if (gameObject.GetComponent<Image> () is Image image)
			text.Append (" image " + (image.sprite == null ? "none" : image.sprite.rect.width + "x" + image.sprite.rect.height) + " " + image.color);
		if (gameObject.GetComponent<Animation> () is Animation animation)
			text.Append (" clip " + animation.clip?.name);
		if (gameObject.GetComponent<UniWebView> () is UniWebView web)
			text.Append (" web " + (web.isShown ? "shown " : "hidden ") + web.loadedUrl);
		if (gameObject.GetComponent<AudioSource> () is AudioSource sound && sound.isPlaying)
			text.Append (" playing");
		if (!gameObject.activeSelf)
			text.Append (" (inactive)");
		text.Append ('\n');
		// An input field's own texts show under it only when it is shown alone.
		for (int i = 0; i < gameObject.transform.childCount && (depth == 0 || input == null); i++)
			if (gameObject.transform.GetChild (i).gameObject.activeSelf)
				Write (text, gameObject.transform.GetChild (i).gameObject, depth + 1);
	}
}
