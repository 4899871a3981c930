// Stand-in for the Unity engine (UnityEngine): the player loop (Host), messages, Instantiate, Destroy, scenes (Application) and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static event Action Tick;
		public static Action<string> sceneBuilder;

		public static void Frame(float deltaTime)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += Time.deltaTime;
			Engine.StartPending();
			// Only Update is sent each frame; unlike Unity, no FixedUpdate or LateUpdate is ever
			// called.
			foreach (MonoBehaviour b in Engine.Behaviours().ToArray())
				if (b.live && b.started && !b.destroyed) Engine.Call(b, "Update");
			foreach (Engine.Invocation i in Engine.invokes.ToArray())
				if (Engine.Due(i.time) && Engine.invokes.Remove(i) && i.target) Engine.Call(i.target, i.method);
			foreach (Coroutine c in Engine.coroutines.ToArray())
				if (!c.done && Engine.Ready(c)) Engine.Step(c);
			Engine.coroutines.RemoveAll(c => c.done);
			Tick?.Invoke();
			foreach (var d in Engine.destroyQueue.ToArray())
				if (Engine.Due(d.time) && Engine.destroyQueue.Remove(d)) Engine.DestroyNow(d.obj);
		}

		// A frame's input reaches the scene after the Start of every behaviour that it enabled.
		public static void StartPending() => Engine.StartPending();

		public static void Reset()
		{
			// as at the end of a run: every object goes, with OnDisable and OnDestroy, and no plug-in keeps a listener
			foreach (GameObject g in Engine.SceneObjects().Where(g => g.transform.parent == null)) Engine.DestroyNow(g);
			UM_InAppPurchaseManager.clearListeners();
			foreach (Component c in Engine.objects.SelectMany(g => g.comps)) c.destroyed = c.gameObject.destroyed = true;
			Engine.objects.Clear();
			Engine.destroyQueue.Clear();
			Engine.coroutines.Clear();
			Engine.invokes.Clear();
			Engine.resources.Clear();
			Engine.placeholders.Clear();
			Engine.levels.Clear();
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
			Application.loadedLevelName = "";
			Application.loadedLevel = 0;
			UIButton.current = null;
			UICamera.lastEventPosition = Vector2.zero;
			UICamera.currentCamera = null;
			NGUITools.soundVolume = AudioListener.volume = 1;
		}

		public static void RegisterResource(string path, Object asset)
		{
			if (asset is GameObject g)
				foreach (GameObject t in Engine.Tree(g)) { t.inScene = false; Engine.objects.Remove(t); }
			Engine.resources[path] = asset;
		}

		public static void MakeLenient(GameObject go) => go.lenient = true;
	}

	public static class Application
	{
		/// <summary>
		/// A fixed folder under the system temp path, where Unity gives a folder per application
		/// that depends on the platform.
		/// </summary>
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "persistentData");
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static int targetFrameRate = -1;

		public static void LoadLevel(string name)
		{
			// The old scene's root objects are destroyed at once, inside this call, while Unity
			// completes a level load only in the next frame.
			foreach (GameObject g in Engine.SceneObjects().Where(g => g.transform.parent == null && !g.keep).ToArray()) Engine.DestroyNow(g);
			// Any name is accepted and its index is the order in which it was first loaded, unlike
			// Unity, which takes indices from the build settings and rejects scenes not listed
			// there.
			if (!Engine.levels.Contains(name)) Engine.levels.Add(name);
			loadedLevelName = name;
			loadedLevel = Engine.levels.IndexOf(name);
			// As when Unity loads a scene, the objects built get their fields before Awake and OnEnable.
			Engine.loading = true;
			try { Host.sceneBuilder?.Invoke(name); }
			finally { Engine.loading = false; }
			foreach (GameObject g in Engine.SceneObjects().Where(g => g.transform.parent == null)) Engine.Refresh(g);
			foreach (GameObject g in Engine.SceneObjects().ToArray())
				foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().ToArray())
					if (g.activeInHierarchy && !b.destroyed) Engine.Call(b, "OnLevelWasLoaded", loadedLevel);
		}
		/// <summary>
		/// Only prints the URL; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class Resources
	{
		/// <summary>
		/// An unknown path still gives a cached blank placeholder (see Engine.Load), where Unity
		/// gives null.
		/// </summary>
		public static Object Load(string path) => Engine.Load(path, null);
		public static Object Load(string path, Type systemTypeInstance) => Engine.Load(path, systemTypeInstance);
		public static T Load<T>(string path) where T : Object => (T)Engine.Load(path, typeof(T));
	}

	internal static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float time; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
		internal static readonly List<string> levels = new List<string>();
		internal static bool loading;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Type[] bases = { typeof(MonoBehaviour), typeof(Behaviour), typeof(Component), typeof(Object), typeof(object) };

		internal static bool Due(float time) => Time.time + 1e-4f >= time;
		internal static GameObject[] SceneObjects() => objects.Where(g => !g.destroyed).ToArray();
		internal static IEnumerable<MonoBehaviour> Behaviours() => SceneObjects().SelectMany(g => g.comps.OfType<MonoBehaviour>());
		internal static IEnumerable<GameObject> Tree(GameObject g) =>
			new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));

		internal static GameObject Blank(string name, Transform parent)
		{
			GameObject g = new GameObject(name, parent.gameObject.inScene);
			g.transform.SetParent(parent, false);
			return g;
		}

		// Messages: found by name whatever their visibility, in the class or its bases; an IEnumerator result runs as a coroutine.
		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && !bases.Contains(t); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		internal static bool Send(MonoBehaviour b, string name, object arg)
		{
			if (Method(b.GetType(), name) == null) return false;
			Call(b, name, arg);
			return true;
		}

		internal static object Call(MonoBehaviour b, string name, object arg = null, bool coroutine = true)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
				object r = m.Invoke(b, args);
				if (coroutine && r is IEnumerator e && !b.destroyed) b.StartCoroutine(e);
				return r;
			}
			catch (Exception ex)
			{
				Debug.LogException(ex.InnerException ?? ex);
				return null;
			}
		}

		static object Convert(object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(v)) return v;
			return v is IConvertible ? System.Convert.ChangeType(v, t) : v;
		}

		// Awake when first active in hierarchy; OnEnable / OnDisable as the behaviour goes live or not.
		internal static void Refresh(GameObject g)
		{
			foreach (GameObject t in Tree(g).ToArray())
				foreach (MonoBehaviour b in t.comps.OfType<MonoBehaviour>().ToArray()) Refresh(b);
		}

		internal static void Refresh(MonoBehaviour b)
		{
			if (b.destroyed || loading) return;
			if (b.gameObject.activeInHierarchy && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
				if (b.destroyed) return;
			}
			bool on = b.gameObject.activeInHierarchy;
			bool live = on && b.enabled && b.awoken;
			if (live != b.live)
			{
				b.live = live;
				Call(b, live ? "OnEnable" : "OnDisable");
			}
			if (!on) StopCoroutines(b);
		}

		internal static void StartPending()
		{
			for (MonoBehaviour[] pending; (pending = Behaviours().Where(b => b.live && !b.started).ToArray()).Length > 0;)
				foreach (MonoBehaviour b in pending)
					if (b.live && !b.started && !b.destroyed)
					{
						b.started = true;
						Call(b, "Start");
					}
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in coroutines) if (c.owner == b) c.done = true;
		}

		internal static bool Ready(Coroutine c)
		{
			if (!c.owner || Time.frameCount <= c.frame) return false;
			switch (c.wait)
			{
				case WaitForSeconds w: return Due(c.until);
				// A yielded WWW blocks this frame until its download ends, and the coroutine then
				// resumes in the same frame; Unity keeps running frames while the download is
				// under way.
				case WWW w: w.Wait(); return true;
				case Coroutine o: return o.done;
				default: return true;
			}
		}

		internal static void Step(Coroutine c)
		{
			while (c.stack.Count > 0 && !c.done)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex)
				{
					Debug.LogException(ex);
					break;
				}
				if (!more) { c.stack.Pop(); continue; }
				if (e.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.wait = e.Current;
				c.frame = Time.frameCount;
				if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
				return;
			}
			c.done = true;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject g)
			{
				if (g.destroyed) return;
				GameObject[] tree = Tree(g).ToArray();
				MonoBehaviour[] bs = tree.SelectMany(t => t.comps.OfType<MonoBehaviour>()).ToArray();
				foreach (MonoBehaviour b in bs)
					if (b.live) { b.live = false; Call(b, "OnDisable"); }
				foreach (MonoBehaviour b in bs) Kill(b);
				foreach (GameObject t in tree)
				{
					t.destroyed = true;
					objects.Remove(t);
					foreach (Component c in t.comps) c.destroyed = true;
				}
				g.transform.SetParent(null, false);
			}
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component of " + obj.name);
			else if (obj is Component c)
			{
				if (c.destroyed) return;
				if (c is MonoBehaviour b)
				{
					if (b.live) { b.live = false; Call(b, "OnDisable"); }
					Kill(b);
				}
				c.destroyed = true;
				c.gameObject.comps.Remove(c);
			}
			else if (obj != null) obj.destroyed = true;
		}

		static void Kill(MonoBehaviour b)
		{
			if (b.awoken) Call(b, "OnDestroy");
			b.destroyed = true;
			StopCoroutines(b);
			invokes.RemoveAll(i => i.target == (object)b);
		}

		internal static Object Instantiate(Object original, Vector3? position, Transform parent)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object a = original.Copy();
				a.name = original.name + "(Clone)";
				return a;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(src, map);
			clone.name = src.name + "(Clone)";
			clone.lenient = src.Lenient;
			clone.transform.localPosition = src.transform.position;
			foreach (var p in map.ToArray())
				if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
			if (clone.lenient) FillLenient(clone);
			if (parent != null) clone.transform.SetParent(parent, false);
			if (position.HasValue) clone.transform.position = position.Value;
			Refresh(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(s.name, true) { tag = s.tag, layer = s.layer, active = s.active };
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.localPosition = s.transform.localPosition;
			g.transform.localScale = s.transform.localScale;
			foreach (Component c in s.comps.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component n = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
				if (n is Behaviour b) b.enabledField = ((Behaviour)c).enabledField;
				map[c] = n;
			}
			foreach (Transform child in s.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(g.transform, false);
			return g;
		}

		// Copies what Unity serializes: public fields (all fields of the stand-ins) of serializable types, remapping references into the copied tree.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); !bases.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || t.Assembly == typeof(Engine).Assembly) && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t == typeof(EventDelegate)
				|| !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case Array a:
					Array r = (Array)a.Clone();
					for (int i = 0; i < a.Length; i++) r.SetValue(Remap(a.GetValue(i), map), i);
					return r;
				case IList l:
					IList n = (IList)Activator.CreateInstance(v.GetType());
					foreach (object x in l) if (Remap(x, map) is object y) n.Add(y);
					return n;
				case EventDelegate d: return d.Remapped(o => (MonoBehaviour)Remap(o, map));
				default: return v;
			}
		}

		// On a lenient copy, each component's null public field of a GameObject, Component or asset type gets a blank child or asset named after it.
		static void FillLenient(GameObject clone)
		{
			foreach (GameObject g in Tree(clone).ToArray())
				foreach (Component c in g.comps.Where(c => !(c is Transform)).ToArray())
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					{
						Type t = f.FieldType;
						if (f.DeclaringType.Assembly == typeof(Engine).Assembly) continue;
						if (f.IsInitOnly || f.GetValue(c) is object v && (!(v is Object o) || o)) continue;
						if (t == typeof(GameObject)) f.SetValue(c, Blank(f.Name, g.transform));
						else if (t == typeof(Transform)) f.SetValue(c, Blank(f.Name, g.transform).transform);
						else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !bases.Contains(t))
							f.SetValue(c, Blank(f.Name, g.transform).Attach((Component)Activator.CreateInstance(t, true)));
						else if (t == typeof(Texture) || t == typeof(Sprite) || t == typeof(AudioClip)) f.SetValue(c, Asset(t, f.Name));
					}
		}

		static Object Asset(Type t, string name)
		{
			Object a = (Object)Activator.CreateInstance(t, true);
			a.name = name;
			return a;
		}

		// Registered asset, else a cached blank placeholder: a lenient prefab out of the scene, or a blank asset. Untyped loads outside a "Prefab" folder are textures.
		internal static Object Load(string path, Type type)
		{
			if (type == typeof(Object)) type = null;
			if (resources.TryGetValue(path, out Object a) && a)
			{
				if (type == null || type.IsInstanceOfType(a)) return a;
				if (a is GameObject r && typeof(Component).IsAssignableFrom(type) && r.GetComponent(type) is Component rc) return rc;
			}
			bool prefab = type == null ? path.Split('/').Any(s => s.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0)
				: type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			Type kind = prefab ? typeof(GameObject) : type ?? typeof(Texture);
			string key = kind.Name + ":" + path;
			if (!placeholders.TryGetValue(key, out Object p))
			{
				string name = path.Substring(path.LastIndexOf('/') + 1);
				placeholders[key] = p = prefab ? new GameObject(name, false) { lenient = true } : Asset(kind, name);
			}
			return p is GameObject pg && type != null && type != typeof(GameObject) ? pg.GetComponent(type) : p;
		}
	}
}
