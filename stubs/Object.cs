/*
 * Stand-in for the Unity engine (UnityEngine): the base Object and the GameObject with its
 * components. A destroyed object compares equal to null, as in Unity.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual Object Copy() => (Object)MemberwiseClone();

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o is null && this == null;
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject original can be cloned; passing a component fails the cast,
			// whereas Unity clones the component's object and returns the matching component.
			GameObject copy = Engine.Clone((GameObject)(Object)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Add(copy);
			return (T)(Object)copy;
		}

		public static void Destroy(Object o)
		{
			if (o != null)
				Engine.destroyQueue.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			// Marks the root of the hierarchy, whereas Unity applies this only to root objects and
			// leaves a child unmarked with a warning.
			go.transform.root.gameObject.kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.Active.SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool kept;
		internal bool inScene;
		public string tag = "Untagged";
		public Transform transform => (Transform)components[0];

		/* Creates an object in the loaded scene, as Unity does. */
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool scene)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			if (scene)
				Engine.Add(this);
		}

		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == activeSelfValue)
				return;
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			if (!wasActive && activeInHierarchy && inScene)
				Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is Transform t)
			{
				Transform old = transform;
				t.localPosition = old.localPosition;
				t.localRotation = old.localRotation;
				t.parentValue = old.parentValue;
				t.children.AddRange(old.children);
				foreach (Transform child in t.children)
					child.parentValue = t;
				if (t.parentValue != null)
					t.parentValue.children[t.parentValue.children.IndexOf(old)] = t;
				components[0] = t;
				return t;
			}
			components.Add(c);
			if (c is Behaviour && inScene && activeInHierarchy && !Engine.loading)
				Engine.Wake((Behaviour)c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default;
			T own = GetComponent<T>();
			return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		internal static IEnumerable<GameObject> Active => Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy);

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a path separated by slashes.
		/// </summary>
		public static GameObject Find(string name) => Active.FirstOrDefault(g => g.name == name);
		/// <summary>
		/// An undefined tag gives an empty result here and null in FindWithTag below, unlike Unity,
		/// which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(g => g.tag == tag).ToArray();
		public static GameObject FindWithTag(string tag) => Active.FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		internal bool awoken, started;

		public bool enabled
		{
			get => enabledValue;
			set
			{
				bool was = enabledValue;
				enabledValue = value;
				if (!was && value && gameObject.inScene && gameObject.activeInHierarchy && !Engine.loading)
					Engine.Wake(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine) => Engine.Start(this, routine);
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentValue == null ? localPosition : parentValue.position + parentValue.rotation * localPosition;
			set => localPosition = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
		}

		public Quaternion rotation
		{
			get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
			set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
		}

		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

		/* Setting the parent keeps the world position, as Unity's parent property does. */
		public Transform parent
		{
			get => parentValue;
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				parentValue?.children.Remove(this);
				parentValue = value;
				value?.children.Add(this);
				position = pos;
				rotation = rot;
			}
		}

		public Transform root => parentValue == null ? this : parentValue.root;

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
