// Stand-in for PlistCS: hands plist text on to the NuGet package plist-cil (Claunia.PropertyList).
using System.Collections.Generic;
using System.Text;
using Claunia.PropertyList;

namespace PlistCS
{
	public static class Plist
	{
		// Dictionaries become Dictionary<string, object>, arrays List<object>, the rest plain values.
		public static object readPlistSource(string source)
		{
			return Convert(PropertyListParser.Parse(Encoding.UTF8.GetBytes(source)));
		}

		static object Convert(NSObject o)
		{
			NSDictionary dict = o as NSDictionary;
			if (dict != null)
			{
				Dictionary<string, object> result = new Dictionary<string, object>();
				foreach (KeyValuePair<string, NSObject> p in dict) result[p.Key] = Convert(p.Value);
				return result;
			}
			NSArray array = o as NSArray;
			if (array != null)
			{
				List<object> result = new List<object>();
				foreach (NSObject item in array) result.Add(Convert(item));
				return result;
			}
			return o == null ? null : o.ToObject();
		}
	}
}
