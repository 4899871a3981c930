// Test helper: each test starts the host on a save folder of its own, with the scripts' static
// fields as they were at the first start, and drives it with the host's own commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene : IDisposable
{
	static readonly List<(FieldInfo, object)> initial = typeof(GamePublic).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();

	protected readonly string saves = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected Scene()
	{
		foreach ((FieldInfo field, object value) in initial)
		{
			field.SetValue(null, value);
		}
		GamePublic.urlratting = "file://" + Path.Combine(saves, "no-rating.plist");
		Commands.start(saves);
	}

	public void Dispose()
	{
		Host.Reset();
		if (Directory.Exists(saves))
		{
			Directory.Delete(saves, true);
		}
	}

	/// <summary>Runs host commands, one a line.</summary>
	protected static void run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Commands.run(line);
		}
	}

	/// <summary>Drags each item, a path under UI Root/Camera/Panel, onto the tray.</summary>
	protected static void onTray(params string[] items)
	{
		foreach (string item in items)
		{
			run("drag \"UI Root/Camera/Panel/" + item + "\" \"UI Root/Camera/Panel/khay\"");
		}
	}

	protected static GameObject find(string path) => Commands.find(path);

	protected static string text(string path) => find(path).GetComponent<UILabel>().text;
}
