// Stand-in for the Unity player (a plain replacement, not the engine): the loaded scene, the frame loop and the
// lifecycle calls, Time, Input, Screen, PlayerPrefs and Application. Engine holds the host-side calls: register
// and load a level, keep a prefab out of the scene, run a frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;
		internal static string nextLevel;

		internal static void Add(GameObject go) { go.inScene = true; objects.Add(go); }

		// A template that the scene holds for Instantiate: never found, woken, updated or collided.
		public static GameObject Prefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform t in go.transform) Prefab(t.gameObject);
			return go;
		}

		// Empties the scene, builds the registered level, then wakes it: every Awake and Main before any Start.
		public static void Load(string level)
		{
			foreach (var go in objects) go.destroyed = true;
			objects.Clear();
			doomed.Clear();
			Physics.Clear();
			loading = true;
			levels[level]();
			loading = false;
			Application.loadedLevelName = level;
			foreach (var go in objects.ToArray()) Wake(go);
		}

		internal static void Wake(GameObject go)
		{
			if (loading || !go.inScene || !go.activeInHierarchy) return;
			// Only Awake, and a method named Main, run when an object wakes. This stub never calls
			// OnEnable or OnDisable, which Unity calls when a behaviour or its object is enabled
			// or disabled.
			foreach (var c in go.components.ToArray())
				if (!c.awoken) { c.awoken = true; Call(c, "Awake"); Call(c, "Main"); }
			foreach (Transform t in go.transform) Wake(t.gameObject);
		}

		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			foreach (var b in Behaviours()) if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			Physics.Step();
			foreach (var b in Behaviours()) if (b.started && Runs(b)) Call(b, "Update");
			foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList()) { doomed.Remove(d); Remove(d.Key); }
			if (nextLevel != null) { string level = nextLevel; nextLevel = null; Load(level); }
		}
		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
		}
		static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		internal static void Call(Component c, string name, object arg = null)
		{
			var key = (c.GetType(), name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { arg } : null, null);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		static void Remove(Object obj)
		{
			if (!obj) return;
			obj.destroyed = true;
			if (obj is Component c) { c.gameObject.components.Remove(c); return; }
			var go = (GameObject)obj;
			foreach (Transform t in go.transform) Remove(t.gameObject);
			foreach (var k in go.components) k.destroyed = true;
			go.transform.Attach(null);
			objects.Remove(go);
		}

		// Clones the object with its children and components; references into the original point into the clone.
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var clone = Clone(original, map);
			clone.name = original.name + "(Clone)";
			foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Wake(clone);
			return clone;
		}
		static GameObject Clone(GameObject o, Dictionary<Object, Object> map)
		{
			var g = new GameObject(o.name) { layer = o.layer, tag = o.tag, activeSelf = o.activeSelf };
			map[o] = g;
			map[o.transform] = g.transform;
			g.transform.CopyLocal(o.transform);
			foreach (var c in o.components.Where(c => !(c is Transform)))
			{
				var k = (Component)c.Copy();
				k.awoken = k.started = false;
				k.Cloned();
				g.components.Add(k);
				map[c] = k;
			}
			foreach (Transform t in o.transform) Clone(t.gameObject, map).transform.Attach(g.transform);
			return g;
		}
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					Object to;
					if (v is Object o && map.TryGetValue(o, out to)) f.SetValue(c, to);
					if (v is Object[] a)
					{
						a = (Object[])a.Clone();
						for (int i = 0; i < a.Length; i++) if (a[i] is Object e && map.TryGetValue(e, out to)) a[i] = to;
						f.SetValue(c, a);
					}
				}
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Input
	{
		static Vector3? pressed;
		static bool down;
		public static Vector3 mousePosition { get; private set; }
		// The host presses the screen at a point: GetMouseButtonDown(0) holds for the next frame.
		public static void Press(Vector3 point) { pressed = point; }
		internal static void NextFrame()
		{
			down = pressed.HasValue;
			if (down) mousePosition = pressed.Value;
			pressed = null;
		}
		public static bool GetMouseButtonDown(int button) { return down && button == 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub whatever the display, whereas Unity reports the actual
		/// screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	// Ints that last between runs, as key=value lines in PlayerPrefs.txt in the working directory.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> Read()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}
		public static int GetInt(string key) { int v; return Read().TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			// Every SetInt rewrites the file at once in this stub; Unity keeps changes in memory
			// and writes them on PlayerPrefs.Save or on quitting.
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public enum SystemLanguage { English, Russian }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.nextLevel = name; }
		public static SystemLanguage systemLanguage
		{
			// Only Russian or English here, taken from the current culture; Unity's SystemLanguage
			// has many more values and reports the device language.
			get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
		}
	}
}
