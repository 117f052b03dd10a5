/*
 * The host that plays Unity's part: it builds a scene by name (Scenes.cs) and drives it with the
 * commands read from standard input, one a line (see README.md).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static Vector3 mouse;

	public static int Main(string[] args)
	{
		Scenes.Register();
		if (args.Length != 1 || !Engine.Scenes.ContainsKey(args[0]))
		{
			Console.Error.WriteLine("usage: Host <Scene>; scenes: " + string.Join(", ", Engine.Scenes.Keys));
			return 2;
		}
		Engine.LoadScene(args[0]);
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
		PlayerPrefs.Save();
		return 0;
	}

	/* Runs one command: frame, wait, click, drag, touch, call, toggle or show. */
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "call" && words.Length >= 2)
		{
			Call(words[1], words.Skip(2).ToArray());
			return;
		}
		if (words[0] == "toggle" && words.Length == 2)
		{
			Flip(words[1]);
			return;
		}
		try
		{
			float[] numbers = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
			switch (words[0])
			{
				case "frame":
					Frames(numbers.Length > 0 ? (int)numbers[0] : 1);
					return;
				case "wait":
					Frames((int)Math.Round(numbers[0] / Engine.FrameTime));
					return;
				case "click":
				case "drag":
					Pointer(numbers, false);
					return;
				case "touch":
					Pointer(numbers, true);
					return;
				case "show":
					Show();
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
		}
		Console.Error.WriteLine("unknown command: " + line);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Input.Set(mouse, false, false, false);
			Engine.Frame();
		}
	}

	/* A world point of the plane through the origin that faces the camera, on the screen. */
	static Vector3 ScreenPoint(float x, float y)
	{
		Camera cam = Camera.main;
		Vector3 world = cam.transform.rotation * new Vector3(x, y, 0);
		return cam.WorldToScreenPoint(world);
	}

	/* Mouse: down at the first point, held over each next one, up after the last. Touch: Began, Moved at each point, Ended. */
	static void Pointer(float[] xy, bool touch)
	{
		if (xy.Length < 2 || xy.Length % 2 != 0)
			throw new FormatException();
		List<Vector3> points = new List<Vector3>();
		for (int i = 0; i < xy.Length; i += 2)
			points.Add(ScreenPoint(xy[i], xy[i + 1]));
		if (touch)
		{
			Step(points[0], TouchPhase.Began);
			foreach (Vector3 p in points)
				Step(p, TouchPhase.Moved);
			Step(points[points.Count - 1], TouchPhase.Ended);
			return;
		}
		mouse = points[0];
		Input.Set(mouse, true, true, false);
		Engine.Frame();
		foreach (Vector3 p in points.Skip(1))
		{
			mouse = p;
			Input.Set(mouse, false, true, false);
			Engine.Frame();
		}
		Input.Set(mouse, false, false, true);
		Engine.Frame();
	}

	static void Step(Vector3 p, TouchPhase phase)
	{
		Input.Set(mouse, false, false, false, new Touch { position = p, phase = phase });
		Engine.Frame();
	}

	/*
	 * Calls a public method of the first such component in the scene, one on an active object first, as a
	 * button would: the method of that name with one parameter for each word, each word turned into its
	 * parameter's type. A returned value is printed. Then runs a frame.
	 */
	static void Call(string target, string[] words)
	{
		int dot = target.LastIndexOf('.');
		string typeName = dot < 0 ? target : target.Substring(0, dot);
		Component component = Engine.SceneObjects.SelectMany(g => g.GetComponents<Component>()).Where(c => c.GetType().Name == typeName)
			.OrderBy(c => !c.gameObject.activeInHierarchy).FirstOrDefault();
		MethodInfo method = component?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
			.FirstOrDefault(m => m.Name == target.Substring(dot + 1) && m.GetParameters().Length == words.Length);
		if (method == null)
		{
			Console.Error.WriteLine("unknown method: " + target);
			return;
		}
		object[] arguments = method.GetParameters().Select((p, i) => Value(words[i], p.ParameterType)).ToArray();
		if (arguments.Contains(null))
		{
			Console.Error.WriteLine("bad argument: " + target + " " + string.Join(" ", words));
			return;
		}
		try
		{
			object result = method.Invoke(component, arguments);
			if (method.ReturnType != typeof(void))
				Console.WriteLine(target + " -> " + result);
		}
		catch (TargetInvocationException e)
		{
			Debug.LogError(e.InnerException);
		}
		Frames(1);
	}

	/* A word as an int, float, string, char (one letter) or char[] (its letters); null when it is not one. */
	static object Value(string word, Type type)
	{
		if (type == typeof(int))
			return int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : null;
		if (type == typeof(float))
			return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : null;
		if (type == typeof(char))
			return word.Length == 1 ? word[0] : null;
		if (type == typeof(char[]))
			return word.ToCharArray();
		return type == typeof(string) ? word : null;
	}

	/* Flips the Toggle on the active object of that name, as a tap would, then runs a frame. */
	static void Flip(string name)
	{
		Toggle toggle = Engine.Objects.FirstOrDefault(g => g.name == name)?.GetComponent<Toggle>();
		if (toggle == null)
		{
			Console.Error.WriteLine("unknown toggle: " + name);
			return;
		}
		toggle.isOn = !toggle.isOn;
		Frames(1);
	}

	static void Show()
	{
		foreach (GameObject g in Engine.Objects)
		{
			Vector3 p = g.transform.position;
			string line = string.Format(CultureInfo.InvariantCulture, "{0} [{1}] ({2:0.##}, {3:0.##}, {4:0.##})", g.name, g.tag, p.x, p.y, p.z);
			foreach (Component c in g.GetComponents<Component>())
			{
				switch (c)
				{
					case Text t: line += " text=\"" + t.text.Replace("\n", "\\n") + "\""; break;
					case Image i: line += " sprite=" + (i.sprite == null ? "none" : i.sprite.name); break;
					case Toggle t: line += " isOn=" + t.isOn; break;
					case AudioSource a: line += a.isPlaying ? " playing" : " silent"; break;
					case LineRenderer l: line += " positions=" + l.numPositions; break;
					case SpriteRenderer s: line += " sprite=" + (s.sprite == null ? "none" : s.sprite.name); break;
				}
				if (c is Renderer r && r.materialName != null)
					line += " material=" + r.materialName;
			}
			Console.WriteLine(line);
		}
	}
}
