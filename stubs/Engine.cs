// Stand-in for the Unity engine's player loop: messages, coroutines, trigger contacts, visibility,
// destroys and level loads, plus the host controls that the example and the tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<(Object target, double at)> doomed = new List<(Object, double)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static HashSet<GameObject> seen = new HashSet<GameObject>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		static (int index, AsyncOperation operation)? loading;
		internal static double now;

		/// <summary>Everything the stand-in logged since the last Reset, one entry a line.</summary>
		public static List<string> Log = new List<string>();
		public static string SceneName { get; private set; }

		public static void Register(string name, Action build) => scenes.Add((name, build));

		/// <summary>Clears objects, saved prefs, time, input, scenes and the log.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			seen.Clear();
			scenes.Clear();
			Log.Clear();
			loading = null;
			SceneName = null;
			now = 0;
			Time.timeScale = 1;
			Input.Clear();
			Input.held = false;
			PlayerPrefs.DeleteAll();
			Screen.SetResolution(1080, 1920, true);
			AudioListener.volume = 1;
			Random.Seed(1);
			LeanTween.tweens.Clear();
			GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		}

		/// <summary>Loads a registered level at once, as a load at the end of a frame does.</summary>
		public static void LoadLevel(string name)
		{
			Application.LoadLevel(name);
			Load();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++)
				Frame();
		}

		/// <summary>The pointer goes down at a screen point; it is held until Release.</summary>
		public static void Press(float x, float y)
		{
			Move(x, y);
			Input.down = Input.held = true;
		}

		public static void Move(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

		public static void Release()
		{
			Input.up = true;
			Input.held = false;
		}

		/// <summary>A key goes down for the next frame: "left", "right", "down", "escape", "space".</summary>
		public static void Key(string name) => Input.key = name;

		public static void Frame()
		{
			EnableNew();
			foreach (var b in Scripts())
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			// FixedUpdate runs exactly once a frame while time runs, unlike Unity, where the fixed
			// timestep decides how many times it runs in a frame.
			if (Time.timeScale > 0)
				foreach (var b in Scripts())
					if (b.started && Live(b))
						Call(b, "FixedUpdate", null);
			Triggers();
			foreach (var b in Scripts())
				if (b.started && Live(b))
					Call(b, "Update", null);
			foreach (var r in routines.ToList())
				if (!Live(r.owner))
					routines.Remove(r);
				else if (r.body.Current is AsyncOperation op ? op.isDone : now >= r.until - 1e-6)
					if (!Advance(r))
						routines.Remove(r);
			foreach (var t in LeanTween.tweens.ToList())
				if (t.target == null || t.Step(Time.deltaTime))
					LeanTween.tweens.Remove(t);
			Visibility();
			foreach (var d in doomed.ToList())
				if (now >= d.at - 1e-6)
				{
					doomed.Remove(d);
					DestroyNow(d.target);
				}
			if (loading != null)
				Load();
			now += Time.deltaTime;
			Input.Clear();
		}

		/// <summary>OnEnable for scripts added since the last frame, once their fields are set.</summary>
		static void EnableNew()
		{
			// A script added by AddComponent gets OnEnable only at the next frame or after a level
			// build, unlike Unity, which calls it inside AddComponent.
			foreach (var b in Scripts())
				if (!b.enabledOnce && b.gameObject.activeInHierarchy)
				{
					b.enabledOnce = true;
					Call(b, "OnEnable", null);
				}
		}

		static List<MonoBehaviour> Scripts() => objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		static bool Live(Component b) => !b.destroyed && b.gameObject.activeInHierarchy;
		internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

		/// <summary>Calls a script's message by name, public or not; one returning IEnumerator runs as a coroutine.</summary>
		static bool Call(MonoBehaviour b, string name, object value)
		{
			if (!methods.TryGetValue((b.GetType(), name), out var m))
			{
				for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(b.GetType(), name)] = m;
			}
			if (m == null)
				return false;
			try
			{
				if (m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null) is IEnumerator e)
					StartCoroutine(b, e);
			}
			catch (TargetInvocationException x)
			{
				Debug.LogError(x.InnerException.GetType().Name + ": " + x.InnerException.Message + " in " + b.GetType().Name + "." + name);
			}
			return true;
		}

		internal static bool Send(GameObject g, string name, object value) => g.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList().Aggregate(false, (got, b) => Call(b, name, value) | got);

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Advance(r))
				routines.Add(r);
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		static bool Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return false;
			}
			catch (Exception x)
			{
				Debug.LogError(x.GetType().Name + ": " + x.Message + " in a coroutine of " + r.owner.GetType().Name);
				return false;
			}
			// Any yield other than WaitForSeconds or an AsyncOperation resumes on the next frame
			// here, WaitForEndOfFrame included, which Unity resumes at the end of the same frame.
			r.until = now + (r.body.Current is WaitForSeconds w ? w.seconds : 1e-3);
			return true;
		}

		internal static void StopInactive() => routines.RemoveAll(r => !Live(r.owner));

		internal static void Enable(GameObject g)
		{
			foreach (var b in Tree(g).Where(x => x.activeInHierarchy).SelectMany(x => x.components.OfType<MonoBehaviour>()).ToList())
			{
				b.enabledOnce = true;
				Call(b, "OnEnable", null);
			}
		}

		internal static void Destroy(Object o, float seconds)
		{
			if (o is Transform)
				Debug.LogError("Destroying the transform component is not allowed.");
			else
				doomed.Add((o, now + seconds));
		}

		static void DestroyNow(Object o)
		{
			if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var g = (GameObject)o;
			if (g.destroyed)
				return;
			foreach (var x in Tree(g).ToList())
			{
				x.destroyed = true;
				x.components.ForEach(k => k.destroyed = true);
				objects.Remove(x);
			}
			g.transform.parent?.children.Remove(g.transform);
		}

		/// <summary>Deep copy of an object with its children and components; references into the copied hierarchy point at the copies.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(original, map);
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			if (copy.activeInHierarchy)
				Enable(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				// Every field is copied, private ones included, unlike Unity, which copies only
				// serialized fields into a clone.
				var k = (Component)c.Copy();
				if (k is MonoBehaviour b)
					b.enabledOnce = b.started = false;
				copy.Attach(k);
				map[c] = k;
			}
			foreach (var child in original.transform.children)
				CopyTree(child.gameObject, map).transform.parent = copy.transform;
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			// Only direct references, arrays and generic lists of objects are remapped; references
			// inside nested serializable classes keep pointing at the originals, unlike Unity.
			if (value is Object o)
				return map.TryGetValue(o, out var n) ? n : o;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++)
					b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			if (value is IList l && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
			{
				var n = (IList)Activator.CreateInstance(value.GetType());
				foreach (var x in l)
					n.Add(Remap(x, map));
				return n;
			}
			return value;
		}

		internal static AsyncOperation QueueLoad(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0)
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return new AsyncOperation();
			}
			loading = (index, new AsyncOperation());
			return loading.Value.operation;
		}

		/// <summary>Every object not kept by DontDestroyOnLoad goes, the scene is built and OnLevelWasLoaded reaches every script.</summary>
		static void Load()
		{
			if (loading == null)
				return;
			var (index, operation) = loading.Value;
			loading = null;
			foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToList())
				DestroyNow(g);
			doomed.RemoveAll(d => d.target.destroyed || (d.target is Component c && c.gameObject.destroyed));
			SceneName = scenes[index].name;
			scenes[index].build();
			EnableNew();
			foreach (var b in Scripts().Where(Live))
				Call(b, "OnLevelWasLoaded", index);
			operation.isDone = true;
		}

		static IEnumerable<Collider> Colliders() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>());

		static Rigidbody Body(Collider c)
		{
			for (var t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() is Rigidbody r)
					return r;
			return null;
		}

		/// <summary>Pairs of overlapping boxes, one a trigger and one with a Rigidbody, get OnTriggerEnter, Stay and Exit.</summary>
		static void Triggers()
		{
			var all = Colliders().ToList();
			var bodies = all.Select(Body).ToList();
			var current = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && (bodies[i] != null || bodies[j] != null) && bodies[i] != bodies[j] && all[i].Overlaps(all[j]))
						current.Add((all[i], all[j]));
			foreach (var (a, b) in current)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Send(a.gameObject, message, b);
				Send(b.gameObject, message, a);
			}
			foreach (var (a, b) in touching.Where(p => !current.Contains(p)))
				if (Live(a) && Live(b))
				{
					Send(a.gameObject, "OnTriggerExit", b);
					Send(b.gameObject, "OnTriggerExit", a);
				}
			touching = current;
		}

		internal static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			float best = distance;
			foreach (var c in Colliders())
			{
				var (low, high) = c.Bounds();
				float enter = float.MinValue, exit = float.MaxValue;
				for (int k = 0; k < 3; k++)
				{
					if (Math.Abs(ray.direction[k]) < 1e-9f)
					{
						if (ray.origin[k] < low[k] || ray.origin[k] > high[k])
							exit = float.MinValue;
						continue;
					}
					float t1 = (low[k] - ray.origin[k]) / ray.direction[k], t2 = (high[k] - ray.origin[k]) / ray.direction[k];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= best)
				{
					best = enter;
					hit = new RaycastHit { point = ray.origin + ray.direction * enter, transform = c.transform };
				}
			}
			return hit.transform != null;
		}

		/// <summary>Objects with a Renderer get OnBecameVisible / OnBecameInvisible as their position enters or leaves every camera's view.</summary>
		static void Visibility()
		{
			var cams = objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null).ToList();
			foreach (var g in objects.Where(g => g.activeInHierarchy && g.GetComponent<Renderer>() != null).ToList())
			{
				// Only the object's position point is tested here, unlike Unity, which uses the
				// renderer's bounds.
				bool visible = cams.Any(c => c.Sees(g.transform.position));
				if (visible != seen.Contains(g))
				{
					if (visible)
						seen.Add(g);
					else
						seen.Remove(g);
					Send(g, visible ? "OnBecameVisible" : "OnBecameInvisible", null);
				}
			}
		}
	}
}
