// The host's commands, Unity's part at run time: load, wait, click, tap, drag, send, set, show.
// Paths are GameObject.Find paths ("UI Root/Camera/Panel/BuyContainer"), in double quotes when
// they hold spaces; a drag or tap point is a path (the centre of its widgets) or "x,y".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	/// <summary>The fixed frame step of `wait`.</summary>
	public const float step = 0.02f;

	/// <summary>Starts the engine on a save folder and loads the first scene, Menu.</summary>
	public static void start(string saveFolder)
	{
		Host.Reset();
		Application.persistentDataPath = Path.GetFullPath(saveFolder);
		Host.sceneBuilder = Scenes.build;
		Prefabs.register();
		Application.LoadLevel("Menu");
	}

	public static void run(string line)
	{
		List<string> a = split(line);
		if (a.Count == 0 || a[0].StartsWith("#"))
		{
			return;
		}
		try
		{
			if (a[0] == "click" || a[0] == "tap" || a[0] == "drag")
			{
				Host.StartPending();
			}
			switch (a[0])
			{
				case "load":
					Application.LoadLevel(a[1]);
					break;
				case "wait":
					wait(float.Parse(a[1], CultureInfo.InvariantCulture));
					break;
				case "click":
					click(find(a[1]), a.Count > 3 ? a[2] : null, a.Count > 3 ? a[3] : null, a.Count > 4 ? a[4] : null);
					Host.Frame(step);
					break;
				case "tap":
					EasyTouch.tap(point(a[1]));
					Host.Frame(step);
					break;
				case "drag":
					TouchKit.pan(point(a[1]), point(a[2]), a.Count > 3 ? int.Parse(a[3]) : 5);
					Host.Frame(step);
					break;
				case "send":
					// a plug-in's callback: AppLovin's is the one that the scripts implement
					if (a[2] != "onAppLovinEventReceived")
					{
						Console.WriteLine("send: " + a[2] + " is not a plug-in's callback");
						break;
					}
					find(a[1]).SendMessage(a[2], a.Count > 3 ? a[3] : null, SendMessageOptions.DontRequireReceiver);
					Host.Frame(step);
					break;
				case "set":
					set(a[1], a[2]);
					break;
				case "show":
					show(find(a[1]).transform, "");
					break;
				default:
					Console.WriteLine("unknown command: " + a[0]);
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + a[0] + ": " + (e.InnerException ?? e).Message);
		}
	}

	public static void wait(float seconds)
	{
		for (int i = Mathf.RoundToInt(seconds / step); i > 0; i--)
		{
			Host.Frame(step);
		}
	}

	/// <summary>
	/// Sets UIButton.current, runs the button's onClick and sends OnClick, as NGUI does for a
	/// click. A disabled button or one that is not shown does nothing. Where an unwritten scene or
	/// prefab would wire the handler, TARGET (a component class on the button or its parents, or
	/// an object named after it) and METHOD, a public instance method, name it, with an optional
	/// argument.
	/// </summary>
	public static void click(GameObject go, string target, string method, string argument = null)
	{
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled || !go.activeInHierarchy)
		{
			Console.WriteLine("click: " + go.name + " is " + (go.activeInHierarchy ? "disabled" : "not shown"));
			return;
		}
		Component handler = method != null ? component(go, target) : null;
		MethodInfo m = handler?.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
		if (method != null && m == null)
		{
			Console.WriteLine("click: " + target + " has no public method " + method);
			return;
		}
		UIButton.current = button;
		if (button != null)
		{
			EventDelegate.Execute(button.onClick);
		}
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		if (m != null)
		{
			object[] args = argument == null ? null : new[] { Convert.ChangeType(argument, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			object result = m.Invoke(handler, args);
			if (result is IEnumerator routine)
			{
				((MonoBehaviour)handler).StartCoroutine(routine);
			}
		}
		UIButton.current = null;
	}

	static Component component(GameObject go, string target)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			Component c = t.gameObject.GetComponent(target);
			if (c != null)
			{
				return c;
			}
		}
		Type type = typeof(GamePublic).Assembly.GetType(target);
		GameObject named = GameObject.Find(target);
		if (named != null)
		{
			return type != null ? named.GetComponent(type) : named.GetComponents<Component>().Last();
		}
		return go.GetComponent(type);
	}

	/// <summary>
	/// The object at a path; the first part is found among the active objects, the rest below it,
	/// active or not.
	/// </summary>
	public static GameObject find(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null && path.Contains("/"))
		{
			int cut = path.IndexOf('/');
			GameObject root = GameObject.Find(path.Substring(0, cut));
			Transform t = root != null ? root.transform.Find(path.Substring(cut + 1)) : null;
			go = t != null ? t.gameObject : null;
		}
		if (go == null)
		{
			throw new ArgumentException("no object " + path);
		}
		return go;
	}

	/// <summary>A screen point: "x,y", or the centre of the widgets of the object at a path.</summary>
	public static Vector2 point(string where)
	{
		string[] xy = where.Split(',');
		float x, y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			return new Vector2(x, y);
		}
		Vector3 centre = NGUIMath.CalculateAbsoluteWidgetBounds(find(where).transform).center;
		return new Vector2(centre.x, centre.y);
	}

	/// <summary>Sets a public static field, such as GamePublic.urlratting.</summary>
	public static void set(string classField, string value)
	{
		int dot = classField.LastIndexOf('.');
		string className = classField.Substring(0, dot);
		Type type = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(className)).FirstOrDefault(t => t != null);
		FieldInfo field = type?.GetField(classField.Substring(dot + 1), BindingFlags.Static | BindingFlags.Public);
		if (field == null)
		{
			Console.WriteLine("set: no public static field " + classField);
			return;
		}
		Type ft = field.FieldType;
		field.SetValue(null, ft.IsEnum ? Enum.Parse(ft, value) : Convert.ChangeType(value, ft, CultureInfo.InvariantCulture));
	}

	/// <summary>Prints the tree: active flags, tags, label texts and textures.</summary>
	public static void show(Transform t, string indent)
	{
		GameObject go = t.gameObject;
		string line = indent + go.name;
		if (!go.activeSelf)
		{
			line += " [inactive]";
		}
		if (go.tag != "Untagged")
		{
			line += " #" + go.tag;
		}
		UILabel label = go.GetComponents<UILabel>().FirstOrDefault();
		if (label != null)
		{
			line += " \"" + label.text + "\"";
		}
		UITexture texture = go.GetComponents<UITexture>().FirstOrDefault();
		if (texture != null && texture.mainTexture != null)
		{
			line += " texture=" + texture.mainTexture.name;
		}
		Console.WriteLine(line);
		foreach (Transform child in t)
		{
			show(child, indent + "  ");
		}
	}

	static List<string> split(string line)
	{
		List<string> parts = new List<string>();
		int i = 0;
		while (i < line.Length)
		{
			if (char.IsWhiteSpace(line[i]))
			{
				i++;
			}
			else if (line[i] == '"')
			{
				int end = line.IndexOf('"', i + 1);
				if (end < 0)
				{
					end = line.Length;
				}
				parts.Add(line.Substring(i + 1, end - i - 1));
				i = end + 1;
			}
			else
			{
				int end = i;
				while (end < line.Length && !char.IsWhiteSpace(line[end]))
				{
					end++;
				}
				parts.Add(line.Substring(i, end - i));
				i = end;
			}
		}
		return parts;
	}
}
