// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement): no renderer, physics or editor. Objects, components, messages,
// the frame loop, coroutines, time, PlayerPrefs and scene loading behave as the game relies on;
// what a player would see or hear is printed, a line each. Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame lasts exactly 1/64 second here, where Unity's frame time varies from frame
		/// to frame.
		/// </summary>
		public const float FrameTime = 1f / 64;
		public static string[] Scenes = new string[0];
		public static Action<string> BuildScene;
		public static readonly List<string> Lines = new List<string>();
		public static bool Quit;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static bool loading;
		internal static int frame;
		internal static string pendingLevel;

		public static void Print(string line)
		{
			if (loading) return;
			Lines.Add(line);
			Console.WriteLine(line);
		}

		public static void Reset()
		{
			Clear();
			routines.Clear();
			Lines.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.time = Time.deltaTime = 0;
			frame = 0;
			pendingLevel = null;
			Quit = false;
		}

		static void Clear()
		{
			loading = true;
			foreach (var r in roots.ToList()) Object.Destroy(r);
			loading = false;
		}

		/// <summary>Takes an object out of the scene: a prefab, a template that Instantiate copies.</summary>
		public static void MakePrefab(GameObject o) => roots.Remove(o);

		/// <summary>Destroys the scene's objects, has the host build the named one, then wakes it.</summary>
		public static void LoadScene(string name)
		{
			Clear();
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf(Scenes, name);
			Print("scene " + name);
			loading = true;
			BuildScene(name);
			loading = false;
			foreach (var r in roots.ToList()) Wake(r);
		}

		/// <summary>One frame: Start, coroutines and invokes, OnGUI, then a level load asked for, started before the player acts.</summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll();
			foreach (var r in routines.ToList()) r.Step();
			foreach (var b in Behaviours())
				if (b.started && b.gameObject.activeInHierarchy) b.Call("OnGUI", null);
			if (pendingLevel == null) return;
			string level = pendingLevel;
			pendingLevel = null;
			if (!Scenes.Contains(level)) { Print("scene " + level + " is not in the build"); return; }
			LoadScene(level);
			StartAll();
		}

		/// <summary>Start for each awake behaviour not yet started, those it activates too.</summary>
		static void StartAll()
		{
			bool started;
			do {
				started = false;
				foreach (var b in Behaviours())
					if (b.awoken && !b.started && b.gameObject.activeInHierarchy) {
						b.started = started = true;
						b.Call("Start", null);
					}
			} while (started);
		}

		internal static IEnumerable<GameObject> All() => roots.ToList().SelectMany(r => Tree(r.transform)).Select(t => t.gameObject);

		static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.ToList().SelectMany(Tree));

		static List<MonoBehaviour> Behaviours() => All().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		/// <summary>Awake for the object and its children, once each, when active in the scene.</summary>
		internal static void Wake(GameObject o)
		{
			if (loading || !roots.Contains(o.transform.root.gameObject)) return;
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken && o.activeInHierarchy) {
					b.awoken = true;
					b.Call("Awake", null);
				}
			if (o.activeInHierarchy)
				foreach (var c in o.transform.children.ToList()) Wake(c.gameObject);
		}

		internal static string Error(Exception e) => "exception: " + e.GetBaseException().Message;
	}

	/// <summary>A coroutine, or a method called by InvokeRepeating.</summary>
	class Routine
	{
		internal MonoBehaviour owner;
		internal IEnumerator it;
		internal string method;
		internal float at, rate;
		internal int frame;

		internal void Step()
		{
			if (!owner) { Engine.routines.Remove(this); return; }
			if (Engine.frame <= frame || Time.time < at) return;
			if (method != null) {
				owner.Call(method, null);
				at += rate;
				return;
			}
			bool more;
			try { more = it.MoveNext(); }
			catch (Exception e) { Engine.Print(Engine.Error(e)); more = false; }
			if (!more) { Engine.routines.Remove(this); return; }
			frame = Engine.frame;
			// Any yield other than WaitForSeconds, null included, resumes on the next frame,
			// unlike Unity, where yielding another coroutine waits for it to finish.
			at = it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool dead => destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.dead, bNull = b is null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object x ? this == x : o == null && this == null;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Components are copied with MemberwiseClone, so a field that points at an object
			// inside the template still points at the template's object; Unity's Instantiate
			// remaps such references to the copy.
			GameObject copy = Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Print("spawn " + copy.name);
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject o, Transform parent)
		{
			var copy = new GameObject(o.name) { tag = o.tag, self = o.self };
			copy.transform.parent = parent;
			foreach (var c in o.components.Where(c => !(c is Transform))) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(k);
			}
			foreach (var child in o.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>Takes the object and its children out of the scene at once.</summary>
		public static void Destroy(Object o)
		{
			// Only GameObjects can be destroyed here, since a component fails the cast, where
			// Unity removes just that component; Unity also waits until the end of the frame.
			var go = (GameObject)o;
			if (!go) return;
			Engine.Print("destroy " + go.name);
			if (go.transform.parent is null) Engine.roots.Remove(go);
			else go.transform.parent.children.Remove(go.transform);
			Kill(go.transform);
		}

		static void Kill(Transform t)
		{
			t.gameObject.destroyed = true;
			foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().Where(b => b.awoken)) b.Call("OnDestroy", null);
			foreach (var c in t.children) Kill(c);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool self = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.roots.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public Animation animation => GetComponent<Animation>() ?? AddComponent<Animation>();

		public void SetActive(bool value)
		{
			// No OnEnable or OnDisable is sent on a change here, unlike Unity; showing an object
			// only wakes behaviours that were not yet awoken.
			if (self == value) return;
			self = value;
			Engine.Print((value ? "show " : "hide ") + name);
			if (value) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>Calls the method on every MonoBehaviour of this object, if it is active.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var b in components.OfType<MonoBehaviour>().ToList()) received |= b.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Print("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Active objects only; a name with '/' is a path, a leading '/' starts at a root.</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			var first = name.StartsWith("/") ? Engine.roots.ToList() : Engine.All();
			foreach (var o in first.Where(o => o.name == parts[0])) {
				Transform t = o.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.FindChild(parts[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool dead => destroyed || gameObject.destroyed;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public AudioSource audio => GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
		public Animation animation => gameObject.animation;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation;

		public Transform parent
		{
			get => parentTransform;
			set {
				if (parentTransform is null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
				parentTransform = value;
				if (value is null) Engine.roots.Add(gameObject); else value.children.Add(this);
			}
		}

		public Transform root => parentTransform is null ? this : parentTransform.root;
		public Transform GetChild(int index) => children[index];

		/// <summary>A child by name or path, inactive ones too.</summary>
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t is null) return null;
			}
			return t;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { owner = this, it = routine, frame = -1 };
			Engine.routines.Add(r);
			r.Step();
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.routines.Add(new Routine { owner = this, method = methodName, at = Time.time + time, rate = repeatRate, frame = -1 });
		}

		public static void print(object message) => Engine.Print(message.ToString());

		/// <summary>Calls the named method, public or not, if this behaviour has it; an IEnumerator runs as a coroutine.</summary>
		internal bool Call(string name, object value)
		{
			var key = (GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
			if (m == null) return false;
			var ps = m.GetParameters();
			if (ps.Length == 1 && ps[0].ParameterType == typeof(GameObject) && value is Component c) value = c.gameObject;
			try {
				if (m.Invoke(this, ps.Length == 0 ? null : new[] { value }) is IEnumerator routine) StartCoroutine(routine);
			} catch (Exception e) {
				Engine.Print(Engine.Error(e));
			}
			return true;
		}
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Engine.Print("sound " + clip.name);
	}

	public class Animation : Component
	{
		public bool Play(string animation)
		{
			Engine.Print("animation " + name + " " + animation);
			return true;
		}
	}

	public class Collider : Component { }
	public class AudioClip : Object { }
	public class Texture2D : Object { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	/// <summary>Named by danoBoss's using; nothing in it is called.</summary>
	public static class Random { }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so nothing outlives the process, unlike Unity's PlayerPrefs, which
		/// are saved to disk.
		/// </summary>
		static readonly SortedDictionary<string, object> data = new SortedDictionary<string, object>();
		public static IEnumerable<KeyValuePair<string, object>> All => data;
		public static int GetInt(string key, int defaultValue = 0) => data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => data[key] = value;
		public static string GetString(string key, string defaultValue = "") => data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => data[key] = value;
		public static void DeleteAll() => data.Clear();
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void LoadLevel(int index) => Engine.pendingLevel = Engine.Scenes[index];
		public static void OpenURL(string url) => Engine.Print("open " + url);

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.Quit = true;
		}

		public static SystemLanguage systemLanguage
		{
			get {
				// Built from the UI culture's English language name. Only the names in this enum
				// match, so any other language gives Unknown, where Unity's enum covers many more
				// languages.
				string language = new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName;
				return Enum.TryParse(language, out SystemLanguage l) ? l : SystemLanguage.Unknown;
			}
		}
	}

	public static class Resources
	{
		/// <summary>No art ships: a blank asset of that name.</summary>
		public static T Load<T>(string path) where T : Object, new() => new T { name = path };
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
	}

	public struct Vector3 { public float x, y, z; }
	public struct Quaternion { public float x, y, z, w; }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 × 720 screen, whatever the device.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;
		static string drawn;

		/// <summary>Printed when what shows changes, alpha to a tenth, not every frame.</summary>
		public static void DrawTexture(Rect position, Texture2D image)
		{
			string line = "draw " + image.name + " " + position.width + "x" + position.height + " alpha " + color.a.ToString("0.0", CultureInfo.InvariantCulture);
			// Unity draws on every call; here a line is printed only when the texture, size or
			// alpha differs from the last draw.
			if (line != drawn) Engine.Print(drawn = line);
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> wired = new List<UnityAction>(), listeners = new List<UnityAction>();

		/// <summary>A call wired by the scene, as the editor does; RemoveAllListeners leaves it.</summary>
		public void AddPersistentListener(UnityAction call) => wired.Add(call);
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void RemoveAllListeners() => listeners.Clear();

		/// <summary>The scene's calls, then the listeners; an exception is printed, as Unity logs it.</summary>
		public void Invoke()
		{
			foreach (var call in wired.Concat(listeners).ToList())
				try { call(); } catch (Exception e) { Engine.Print(Engine.Error(e)); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string value;
		/// <summary>
		/// Each assignment prints a line, even when the text is unchanged.
		/// </summary>
		public string text { get => value; set { this.value = value; Engine.Print("text " + name + ": " + value); } }
	}

	public class Button : Component
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The namespace GerenciadorPainel names; it calls nothing in it.</summary>
	public static class SceneManager { }
}
