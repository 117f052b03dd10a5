/*
 * Stand-in for the Unity engine's player loop: the objects of the loaded scene, the calls of
 * Awake, OnEnable, Start and Update, coroutines, delayed Destroy and scene loads. The host
 * registers a builder per scene and runs frames; each frame advances game time by 0.1 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Game time moves by this fixed step per frame, unlike Unity, where it follows real
		/// elapsed time; a WaitForSeconds(0.5f) started at frame N thus resumes in the frame whose
		/// count is N + 5.
		/// </summary>
		public const float FrameTime = 0.1f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static bool loading;
		internal static string activeScene = "";
		internal static string pendingLoad;
		internal static AsyncOperation pendingAsync;
		internal static int FrameCount { get; private set; }
		internal static double Time => FrameCount * (double)FrameTime;

		/* The active objects of the scene, in the order they were made. */
		public static IEnumerable<GameObject> Objects => GameObject.Active.ToList();

		/* Every object of the scene, active or not. */
		public static IEnumerable<GameObject> SceneObjects => objects.Where(g => !g.destroyed).ToList();

		/* An object kept out of the scene, for Instantiate: not found, not updated, not hit. */
		public static GameObject Prefab(string name) => new GameObject(name, false);

		internal static void Add(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
			foreach (Transform child in go.transform.children)
				if (!child.gameObject.inScene)
					Add(child.gameObject);
			if (!loading && go.transform.parentValue == null && go.activeInHierarchy)
				Wake(go);
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name, false) { tag = original.tag, activeSelfValue = original.activeSelfValue };
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Skip(1))
			{
				Component cc = (Component)c.Copy();
				cc.gameObject = copy;
				if (cc is Behaviour b)
					b.awoken = b.started = false;
				if (cc is Renderer r)
					r.instanced = false;
				copy.components.Add(cc);
			}
			copy.transform.parentValue = parent;
			parent?.children.Add(copy.transform);
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, copy.transform);
			return copy;
		}

		/* Awake and OnEnable for the behaviours of an object that became active, and its children. */
		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToList())
				if (c is Behaviour b)
					Wake(b);
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf)
					Wake(child.gameObject);
		}

		internal static void Wake(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.destroyed)
				Call(b, "OnEnable");
		}

		/* Calls a message method such as Update, looked up once per type. */
		static object Call(Behaviour b, string message)
		{
			if (!messages.TryGetValue((b.GetType(), message), out MethodInfo m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(b.GetType(), message)] = m;
			}
			if (m == null)
				return null;
			try
			{
				return m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			if (!c.done)
				coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = FrameCount;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				c.done = true;
				return;
			}
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds w)
				c.resumeAt = Time + w.seconds;
			else if (c.wait is IEnumerator nested)
				c.wait = Start(c.owner, nested);
		}

		static bool Ready(Coroutine c)
		{
			switch (c.wait)
			{
				case WaitForSeconds _: return Time >= c.resumeAt - 1e-6;
				case AsyncOperation a: return a.isDone;
				case Coroutine inner: return inner.done;
				default: return true;
			}
		}

		static bool Live(Behaviour b) => !b.destroyed && !b.gameObject.destroyed && b.gameObject.inScene && !destroyQueue.Contains(b.gameObject);

		/* One frame: Start, Update, coroutines, destroys, scene loads; then game time moves on. */
		public static void Frame()
		{
			AsyncOperation load = pendingAsync;
			// An async load here always finishes in its second frame (progress 0.45, then 0.9,
			// then set to 1 and done, with the scene switched at that frame's end), rather than as
			// Unity's loader actually progresses.
			if (load != null && (load.progress = Math.Min(0.9f, load.progress + 0.45f)) >= 0.9f)
			{
				pendingLoad = load.scene;
				load.progress = 1f;
				load.isDone = true;
				pendingAsync = null;
			}
			List<Behaviour> behaviours = Objects.SelectMany(g => g.components).OfType<Behaviour>().ToList();
			foreach (Behaviour b in behaviours)
			{
				if (!b.started && b.enabled && Live(b) && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine)
						Start((MonoBehaviour)b, routine);
				}
			}
			foreach (Behaviour b in behaviours)
				if (b.started && b.enabled && Live(b) && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!Live(c.owner) || !c.owner.gameObject.activeInHierarchy)
					c.done = true;
				else if (c.frame < FrameCount && Ready(c))
					Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			DestroyQueued();
			if (pendingLoad != null)
				LoadScene(pendingLoad);
			// Changed preferences are written to disk at the end of every frame, while Unity
			// writes them only on PlayerPrefs.Save or when the application quits.
			PlayerPrefs.Save();
			FrameCount++;
		}

		static void DestroyQueued()
		{
			foreach (Object o in destroyQueue.ToList())
			{
				if (o is GameObject go)
				{
					go.transform.parentValue?.children.Remove(go.transform);
					go.transform.parentValue = null;
					MarkDestroyed(go);
				}
				else if (o is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			objects.RemoveAll(g => g.destroyed);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				MarkDestroyed(child.gameObject);
		}

		/* Unloads the scene, but for objects kept by DontDestroyOnLoad, and builds the named one. */
		public static void LoadScene(string name)
		{
			if (!Scenes.TryGetValue(name, out Action build))
				throw new ArgumentException("No scene named " + name);
			pendingLoad = null;
			pendingAsync = null;
			DestroyQueued();
			foreach (GameObject go in objects.Where(g => g.transform.parentValue == null && !g.kept).ToList())
				MarkDestroyed(go);
			objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => !Live(c.owner));
			activeScene = name;
			int first = objects.Count;
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.Skip(first).ToList())
				if (go.transform.parentValue == null && go.activeInHierarchy)
					Wake(go);
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/* The load happens at the end of the frame, as in Unity. */
		public static void LoadScene(string sceneName) => Engine.pendingLoad = sceneName;

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			Engine.pendingAsync = new AsyncOperation { scene = sceneName };
			return Engine.pendingAsync;
		}

		/// <summary>
		/// Only the name is filled in, while Unity's Scene also carries the build index, path and
		/// load state.
		/// </summary>
		public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
	}
}
