// The host example: plays Unity's part for the game's scripts. It builds a scene in code (Scenes.cs),
// runs frames and hands the scripts what a player does, one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
	/// <summary>
	/// The classes whose public static fields Boot puts back, the set command writes and Show
	/// prints; set finds a class here by its plain name.
	/// </summary>
	static readonly Type[] GlobalValues = { typeof(ECDGlobalVariables), typeof(MPGlobalVariables) };
	/// <summary>
	/// Null until the first Boot, then each of those fields paired with its value at that moment.
	/// </summary>
	static Dictionary<FieldInfo, object> startValues;

	public static void Main(string[] args)
	{
		Boot(args.Length > 0 ? args[0] : "Shop");
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>Starts as on a fresh device: no saved prefs, the shared values as the game starts them, the scene loaded.</summary>
	public static void Boot(string scene)
	{
		// Prefs, time scale and volume are static in the stubs, so without this a second Boot in
		// one process would inherit what the last scene left, such as a pause's time scale of 0.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		// The first boot of the process sees the values as the game starts them; later boots put them back.
		startValues ??= GlobalValues.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)).ToDictionary(f => f, f => f.GetValue(null));
		foreach (var value in startValues)
			value.Key.SetValue(null, value.Value);
		// Levels are registered before the load; any other name prints a line and leaves the scene
		// as it is.
		Engine.Levels["Shop"] = Shop;
		Engine.Levels["ECDPlayScene"] = ECDPlayScene;
		Engine.Levels["NetworkTest"] = NetworkTest;
		// This only builds the objects; their scripts get Start on the first frame that runs.
		Engine.LoadLevel(scene);
	}

	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "frames":
				// A count of zero or less runs no frame; a missing count throws
				// IndexOutOfRangeException and a non-number FormatException.
				for (int i = int.Parse(words[1]); i > 0; i--)
					Engine.Frame();
				break;
			case "click":
				// Searches inactive objects too and takes the first script with a public
				// parameterless method of that name; one frame follows the call, so Update already
				// sees its effect.
				var script = Scripts().FirstOrDefault(s => s.GetType().GetMethod(words[1], Type.EmptyTypes) != null);
				if (script == null)
				{
					Console.WriteLine("no script in this scene has " + words[1]);
					break;
				}
				Engine.Send(script, words[1]);
				Engine.Frame();
				break;
			case "key":
				// Only Escape is a KeyCode in the stubs; it counts as pressed during the next
				// frame only.
				Engine.Press(Enum.Parse<KeyCode>(words[1]));
				break;
			case "touch":
				Engine.Drag(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "enter":
				// The first active object tagged PlayerCar plays the car, and every script on an
				// active object with a Collider gets OnTriggerEnter; no frame runs. With no such
				// car this throws NullReferenceException.
				var car = GameObject.FindGameObjectWithTag("PlayerCar").GetComponent<Collider>();
				foreach (var trigger in Scripts().Where(s => s.gameObject.activeInHierarchy && s.GetComponent<Collider>() != null))
					Engine.Send(trigger, "OnTriggerEnter", car);
				break;
			case "set":
				var name = words[1].Split('.');
				// Convert.ChangeType reads the value with the invariant culture, so true and 0.3
				// work, while a Vector3 field throws.
				var field = GlobalValues.First(t => t.Name == name[0]).GetField(name[1]);
				field.SetValue(null, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "show":
				Console.Write(Show());
				break;
			default:
				Console.WriteLine("commands: frames N | click METHOD | key Escape | touch DX DY | enter | set CLASS.FIELD VALUE | pref KEY VALUE | show");
				break;
		}
	}

	/// <summary>The scene's scripts, on active objects or not.</summary>
	public static MonoBehaviour[] Scripts() => Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

	/// <summary>The scene's object of that name, active or not.</summary>
	public static GameObject Object(string name) => Engine.Objects.First(o => o.name == name);

	public static string Show()
	{
		var text = new StringBuilder();
		// Only active objects, each with just the values that differ from a fresh object.
		foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			text.Append("  ").Append(o.name);
			var t = o.transform;
			if (t.position != default) text.Append(" at ").Append(t.position);
			if (t.eulerAngles != default) text.Append(" turned ").Append(t.eulerAngles);
			if (t.localScale != new Vector3(1, 1, 1)) text.Append(" scale ").Append(t.localScale);
			if (t is RectTransform r) text.Append(" anchored ").Append(r.anchoredPosition);
			if (o.GetComponent<Text>() is Text label) text.Append(" text \"").Append(label.text).Append('"');
			if (o.GetComponent<Image>() is Image image) text.Append(" alpha ").Append(image.alpha.ToString(CultureInfo.InvariantCulture));
			if (o.GetComponent<Camera>() is Camera camera) text.Append(camera.enabled ? " camera on" : " camera off").Append(" size ").Append(camera.orthographicSize.ToString(CultureInfo.InvariantCulture));
			if (o.rigidbody is Rigidbody body) text.Append(body.isKinematic ? " held" : " free");
			text.AppendLine();
		}
		text.AppendLine(FormattableString.Invariant($"timeScale {Time.timeScale}, volume {AudioListener.volume}, quality {QualitySettings.GetQualityLevel()}, label \"{GUI.labelText}\""));
		foreach (var type in GlobalValues)
			text.Append(type.Name).AppendLine(":" + string.Concat(type.GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => FormattableString.Invariant($" {f.Name}={f.GetValue(null)}"))));
		// PlayerPrefs.ints is a SortedDictionary, so prefs print in key order.
		text.AppendLine("PlayerPrefs:" + string.Concat(PlayerPrefs.ints.Select(p => $" {p.Key}={p.Value}")));
		return text.ToString();
	}
}
