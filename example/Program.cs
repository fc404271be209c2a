// The engine's part of a start: loads the splash scene and passes the player's input, one command
// a line from standard input, each echoed before it runs.
//   wait SECONDS                       runs the frames
//   click Script.method [args]         calls a script's public method, as its button or input field does
//   key NAME                           releases a key (Escape)
//   axis NAME VALUE / tilt X           holds the steering input
//   send OBJECT method [text]          does what the Android side's UnitySendMessage does
//   print Script.field[.member...]     prints a value
//   pref KEY [VALUE]                   prints a saved setting, or sets it
// Given a file on its command line, it keeps the saved settings there between starts, as a device
// does: read before the splash, written after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		string saved = args.Length > 0 ? args[0] : null;
		if (saved != null && File.Exists(saved)) LoadPrefs(saved);
		Host.Load("Splash");
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try { Run(line.Split(' ', 2)[0], line.Contains(' ') ? line.Split(' ', 2)[1] : ""); }
			catch (Exception e) { Console.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e).Message); }
			if (saved != null) SavePrefs(saved);
		}
	}

	/// <summary>The file holds one object a type, each mapping keys to their values.</summary>
	static void LoadPrefs(string path)
	{
		Dictionary<string, Dictionary<string, JsonElement>> file = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(path));
		foreach (KeyValuePair<string, JsonElement> pref in file["int"]) PlayerPrefs.SetInt(pref.Key, pref.Value.GetInt32());
		foreach (KeyValuePair<string, JsonElement> pref in file["float"]) PlayerPrefs.SetFloat(pref.Key, pref.Value.GetSingle());
		foreach (KeyValuePair<string, JsonElement> pref in file["string"]) PlayerPrefs.SetString(pref.Key, pref.Value.GetString());
	}

	static void SavePrefs(string path)
	{
		Dictionary<string, Dictionary<string, object>> file = new Dictionary<string, Dictionary<string, object>>();
		foreach (string type in new[] { "int", "float", "string" }) file[type] = new Dictionary<string, object>();
		foreach (KeyValuePair<string, object> pref in Host.Prefs)
			file[pref.Value is int ? "int" : pref.Value is float ? "float" : "string"][pref.Key] = pref.Value;
		File.WriteAllText(path, JsonSerializer.Serialize(file, new JsonSerializerOptions { WriteIndented = true }));
	}

	static void Run(string command, string rest)
	{
		string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (command)
		{
			case "wait": Host.Run(Number(words[0])); break;
			case "key": Host.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), words[0])); break;
			case "axis": Host.SetAxis(words[0], Number(words[1])); break;
			case "tilt": Host.SetTilt(Number(words[0])); break;
			case "click": Click(words[0], rest.Contains(' ') ? rest.Split(' ', 2)[1] : ""); break;
			case "send":
				GameObject target = GameObject.Find(words[0]);
				if (target == null) throw new Exception("no active object " + words[0]);
				target.SendMessage(words[1], words.Length > 2 ? rest.Split(' ', 3)[2] : null);
				break;
			case "print": Console.WriteLine(rest + " = " + Show(Value(rest))); break;
			case "pref":
				if (words.Length > 1) Set(words[0], rest.Split(' ', 2)[1]);
				Console.WriteLine(words[0] + " = " + Pref(words[0]));
				break;
			default: throw new Exception("unknown command " + command);
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static Component Script(string name)
	{
		Type type = typeof(MainMenu).Assembly.GetType(name);
		Component script = type == null ? null : Host.Find(type);
		if (script == null) throw new Exception("no " + name + " in the scene");
		return script;
	}

	/// <summary>Calls a public method; a single string parameter takes the whole rest of the line.</summary>
	static void Click(string target, string args)
	{
		string[] parts = target.Split('.');
		Component script = Script(parts[0]);
		MethodInfo method = script.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
		if (method == null) throw new Exception("no public " + target);
		ParameterInfo[] ps = method.GetParameters();
		string[] words = ps.Length == 1 ? new[] { args } : args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		object[] values = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++)
			values[i] = ps[i].ParameterType.IsEnum ? Enum.Parse(ps[i].ParameterType, words[i]) : Convert.ChangeType(words[i], ps[i].ParameterType == typeof(object) ? typeof(string) : ps[i].ParameterType, CultureInfo.InvariantCulture);
		method.Invoke(script, values);
	}

	static object Value(string path)
	{
		string[] parts = path.Split('.');
		object value = Script(parts[0]);
		for (int i = 1; i < parts.Length; i++)
		{
			Type type = value.GetType();
			int index;
			if (value is Array && int.TryParse(parts[i], out index)) { value = ((Array)value).GetValue(index); continue; }
			FieldInfo field = null;
			for (Type t = type; field == null && t != null; t = t.BaseType)
				field = t.GetField(parts[i], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
			if (field != null) { value = field.GetValue(value); continue; }
			PropertyInfo property = type.GetProperty(parts[i]);
			if (property == null) throw new Exception("no " + parts[i] + " in " + type.Name);
			value = property.GetValue(value);
		}
		return value;
	}

	static string Show(object value)
	{
		if (value is Array)
		{
			string[] items = new string[((Array)value).Length];
			for (int i = 0; i < items.Length; i++) items[i] = Show(((Array)value).GetValue(i));
			return "[" + string.Join(", ", items) + "]";
		}
		if (value is float) return ((float)value).ToString("0.##", CultureInfo.InvariantCulture);
		return value == null ? "null" : value.ToString();
	}

	static void Set(string key, string value)
	{
		int i;
		float f;
		if (int.TryParse(value, out i)) PlayerPrefs.SetInt(key, i);
		else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) PlayerPrefs.SetFloat(key, f);
		else PlayerPrefs.SetString(key, value);
	}

	static string Pref(string key)
	{
		if (PlayerPrefs.GetString(key) != "") return PlayerPrefs.GetString(key);
		if (PlayerPrefs.GetFloat(key) != 0) return Show(PlayerPrefs.GetFloat(key));
		return PlayerPrefs.GetInt(key).ToString();
	}
}
