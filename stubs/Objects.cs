// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, scripts and
// transforms. The frame loop that runs them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		internal Object Copy() => (Object)MemberwiseClone();

		public static void Destroy(Object o, float seconds = 0) => Engine.Destroy(o, seconds);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate((GameObject)original, position, rotation);

		public static void DontDestroyOnLoad(Object o)
		{
			// A component passed here throws an InvalidCastException, unlike Unity, which keeps
			// the component's whole hierarchy.
			var t = ((GameObject)o).transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.Enable(this);
			// No OnDisable is sent when an object goes inactive, unlike Unity; only its coroutines
			// are stopped.
			if (was && !activeInHierarchy)
				Engine.StopInactive();
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName)
		{
			if (!Engine.Tree(this).Where(g => g.activeInHierarchy).Aggregate(false, (got, g) => Engine.Send(g, methodName, null) | got))
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class MonoBehaviour : Component
	{
		internal bool enabledOnce, started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>
	/// World position is the parent's world position plus the local one; parents' rotation and
	/// scale are ignored.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		/// <summary>
		/// eulerAngles is the same as localEulerAngles here, unlike Unity, where it is the world
		/// rotation.
		/// </summary>
		public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				for (var t = value; t != null; t = t.parentTransform)
					if (t == this)
					{
						Debug.LogError("Cannot make " + name + " a child of itself or of its own children");
						return;
					}
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
	}
}
