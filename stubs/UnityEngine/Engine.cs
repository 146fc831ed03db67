// A stand-in for the Unity engine, not the engine: the frame loop (messages by reflection, Invoke,
// Instantiate, Destroy, scene loading), Time, Input, Screen, Application, PlayerPrefs and Camera,
// plus the few host calls (class Host) with which the example program plays the engine's host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Host calls, not Unity's: what a player program does around the engine.</summary>
	public static class Host
	{
		/// <summary>Where sound and animation lines go; null prints nothing.</summary>
		public static TextWriter Output;
		/// <summary>Registers the code that builds a scene, as the engine would load it.</summary>
		public static void Register(string scene, Action build) { Engine.scenes[scene] = build; }
		/// <summary>A new run of the player: time from 0, no input, then the named scene.</summary>
		public static void Launch(string scene)
		{
			Time.time = 0;
			Time.timeScale = 1;
			MouseHeld = QuitRequested = false;
			MousePosition = Vector3.zero;
			Key = null;
			Engine.fixedTime = 0;
			Engine.Load(scene);
		}
		/// <summary>Runs one frame of 0.02 s.</summary>
		public static void Frame() { Engine.Frame(); }
		/// <summary>Mouse button 0 held, the mouse position, and a key pressed for the next frame.</summary>
		public static bool MouseHeld;
		public static Vector3 MousePosition;
		public static KeyCode? Key;
		/// <summary>The active objects of the scene, parents before children.</summary>
		public static IEnumerable<GameObject> Scene() { return Engine.AllActive(); }
		/// <summary>Set when Application.Quit is called.</summary>
		public static bool QuitRequested;
	}

	internal static class Engine
	{
		internal sealed class Pending
		{
			public MonoBehaviour target; public string method; public float due, rate;
			public Pending(MonoBehaviour target, string method, float due, float rate) { this.target = target; this.method = method; this.due = due; this.rate = rate; }
		}

		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static string levelToLoad;
		internal static float fixedTime;

		internal static void Load(string scene)
		{
			foreach (GameObject go in roots.ToArray()) Kill(go);
			roots.Clear(); invokes.Clear(); doomed.Clear();
			Physics.Reset();
			building = true;
			try { scenes[scene](); }
			finally { building = false; }
			foreach (GameObject go in roots.ToArray()) if (go.activeInHierarchy) Activate(go);
		}

		internal static IEnumerable<GameObject> AllActive()
		{
			var stack = new Stack<GameObject>(roots.AsEnumerable().Reverse());
			while (stack.Count > 0)
			{
				GameObject go = stack.Pop();
				if (!go.selfActive || go.destroyed) continue;
				yield return go;
				for (int i = go.transform.children.Count - 1; i >= 0; i--) stack.Push(go.transform.children[i].gameObject);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in AllActive()) foreach (Component c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static void Frame()
		{
			Input.BeginFrame();
			// Each frame here advances a fixed 0.02 s times timeScale, whereas Unity takes
			// deltaTime from the real length of the frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Scripts()) StartOnce(mb);
			fixedTime += Time.deltaTime;
			while (Time.timeScale > 0 && fixedTime >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Each("FixedUpdate");
				Physics.Step();
			}
			Each("Update");
			RunInvokes();
			Each("LateUpdate");
			for (int i = doomed.Count - 1; i >= 0; i--)
			{
				if (doomed[i].Value > Time.time) continue;
				Object o = doomed[i].Key;
				doomed.RemoveAt(i);
				if (o is GameObject go) { if (!go.destroyed) { if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform); else roots.Remove(go); Kill(go); } }
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
				else if (o != null) o.destroyed = true;
			}
			Input.EndFrame();
			if (levelToLoad != null) { string level = levelToLoad; levelToLoad = null; Load(level); }
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Scripts())
			{
				if (!Runs(mb)) continue;
				StartOnce(mb);
				if (Runs(mb)) Send(mb, message);
			}
		}

		static void StartOnce(MonoBehaviour mb)
		{
			if (mb.started || !Runs(mb)) return;
			mb.started = true;
			Send(mb, "Start");
		}

		static void RunInvokes()
		{
			if (Time.timeScale == 0) return;
			for (int guard = 0; guard < 100000; guard++)
			{
				Pending next = null;
				foreach (Pending p in invokes) if (p.due <= Time.time + 1e-5f && (next == null || p.due < next.due)) next = p;
				if (next == null) return;
				if (next.target.destroyed) { invokes.Remove(next); continue; }
				if (next.rate > 0) next.due += next.rate; else invokes.Remove(next);
				Send(next.target, next.method);
			}
		}

		internal static void Send(Component target, string message, params object[] args)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				methods[(type, message)] = method;
			}
			if (method == null) return;
			try { method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine("exception in " + type.Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		// Awake and OnEnable for the scripts of an object that has come into the scene active.
		internal static void Activate(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}
		internal static void Wake(Component c)
		{
			if (building || !(c is MonoBehaviour mb) || c.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) Kill(child.gameObject);
		}

		internal static void LoadLevel(string name) { levelToLoad = name; }

		// Instantiate: clones the tree, copies each component's fields with references into the tree
		// pointed at their clones, then wakes the clone.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map) if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			Activate(copy);
			return (Object)map[original];
		}
		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name, parent == null) { tag = source.tag, layer = source.layer, selfActive = source.selfActive };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null) copy.transform.SetParent(parent);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var clone = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			// Copies every instance field, private and non-serialized ones too, whereas Unity's
			// Instantiate copies only serialized fields.
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out object mapped)) value = mapped;
					else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
					{
						var remapped = (Array)array.Clone();
						for (int i = 0; i < remapped.Length; i++)
							if (remapped.GetValue(i) is object item && map.TryGetValue(item, out object m)) remapped.SetValue(m, i);
						value = remapped;
					}
					f.SetValue(to, value);
				}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static bool held, wasHeld;
		static KeyCode key;
		internal static void BeginFrame()
		{
			wasHeld = held;
			held = Host.MouseHeld;
			key = Host.Key ?? KeyCode.None;
			Host.Key = null;
		}
		internal static void EndFrame() { key = KeyCode.None; }
		public static Vector3 mousePosition { get { return Host.MousePosition; } }
		/// <summary>
		/// Only button 0 is tracked in this stub; Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyDown(KeyCode code) { return code != KeyCode.None && key == code; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1280 by 720 here, while Unity's Screen.width and Screen.height
		/// are read-only properties giving the real resolution.
		/// </summary>
		internal static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		/// <summary>
		/// Only raises the flag that Program checks, whereas Unity's Quit shuts the player down.
		/// </summary>
		public static void Quit() { Host.QuitRequested = true; }
	}

	/// <summary>Kept in a plain text file (PLAYERPREFS_FILE, else playerprefs.txt), written at once.</summary>
	public static class PlayerPrefs
	{
		static string File { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }
		static Dictionary<string, int> Read()
		{
			var values = new Dictionary<string, int>();
			if (System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
				}
			return values;
		}
		public static int GetInt(string key) { return Read().TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value)
		{
			var values = Read();
			values[key] = value;
			// Every SetInt rewrites the whole file at once, whereas Unity holds changes in memory
			// until PlayerPrefs.Save or the player quits.
			System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll() { System.IO.File.WriteAllText(File, ""); }
	}

	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f;
		internal float orthographicSize = 5f;
		public static Camera mainCamera
		{
			get { GameObject go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}
		// Orthographic: a ray along +z through the point under the mouse.
		public Ray ScreenPointToRay(Vector3 position)
		{
			// Projects as if every camera were orthographic with this stub's fixed size of 5,
			// whereas Unity uses the camera's own projection and settings.
			float x = (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect;
			float y = (position.y / Screen.height - 0.5f) * 2 * orthographicSize;
			return new Ray(transform.position + new Vector3(x, y, 0), Vector3.forward);
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
