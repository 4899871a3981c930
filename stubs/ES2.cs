// Replacement for Easy Save 2 (ES2): typed values kept in text files under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

// A path is "file?tag=key" (one tag in that file) or "file" (the whole file holds one value).
// A file holds one "key=type:value" a line; \ = and line breaks are escaped. Load of a missing
// tag or file throws, as the real library does; callers test Exists first.
public static class ES2
{
	static readonly Dictionary<string, Type> types = new Dictionary<string, Type> {
		{ "bool", typeof(bool) }, { "int", typeof(int) }, { "long", typeof(long) },
		{ "float", typeof(float) }, { "double", typeof(double) }, { "string", typeof(string) } };

	public static void Save<T>(T value, string path)
	{
		string name = TypeName(typeof(T));
		if (name == null) throw new NotSupportedException("ES2 cannot save a " + typeof(T).Name);
		string file, tag;
		Split(path, out file, out tag);
		Dictionary<string, string> data = tag == null ? new Dictionary<string, string>() : Read(file);
		data[tag ?? ""] = name + ":" + Convert.ToString(value, CultureInfo.InvariantCulture);
		Write(file, data);
	}

	public static T Load<T>(string path)
	{
		string file, tag;
		Split(path, out file, out tag);
		string entry;
		if (!Read(file).TryGetValue(tag ?? "", out entry))
			throw new KeyNotFoundException("ES2: nothing saved at \"" + path + "\"");
		int colon = entry.IndexOf(':');
		object value = Convert.ChangeType(entry.Substring(colon + 1), types[entry.Substring(0, colon)], CultureInfo.InvariantCulture);
		return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string path)
	{
		string file, tag;
		Split(path, out file, out tag);
		return tag == null ? File.Exists(file) : Read(file).ContainsKey(tag);
	}

	public static void Delete(string path)
	{
		string file, tag;
		Split(path, out file, out tag);
		if (tag == null) { File.Delete(file); return; }
		Dictionary<string, string> data = Read(file);
		if (data.Remove(tag)) Write(file, data);
	}

	static string TypeName(Type t)
	{
		foreach (KeyValuePair<string, Type> p in types)
			if (p.Value == t) return p.Key;
		return null;
	}

	static void Split(string path, out string file, out string tag)
	{
		int q = path.IndexOf("?tag=", StringComparison.Ordinal);
		tag = q < 0 ? null : path.Substring(q + 5);
		file = Path.Combine(UnityEngine.Application.persistentDataPath, q < 0 ? path : path.Substring(0, q));
	}

	static Dictionary<string, string> Read(string file)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		if (!File.Exists(file)) return data;
		foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
		{
			int eq = line.IndexOf('=');
			if (eq >= 0) data[Unescape(line.Substring(0, eq))] = Unescape(line.Substring(eq + 1));
		}
		return data;
	}

	static void Write(string file, Dictionary<string, string> data)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		StringBuilder text = new StringBuilder();
		foreach (KeyValuePair<string, string> p in data)
			text.Append(Escape(p.Key)).Append('=').Append(Escape(p.Value)).Append('\n');
		File.WriteAllText(file, text.ToString(), Encoding.UTF8);
	}

	static string Escape(string s)
	{
		return s.Replace("\\", "\\\\").Replace("=", "\\e").Replace("\n", "\\n").Replace("\r", "\\r");
	}

	static string Unescape(string s)
	{
		StringBuilder b = new StringBuilder();
		for (int i = 0; i < s.Length; i++)
		{
			if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
			char c = s[++i];
			b.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
		}
		return b.ToString();
	}
}
