/*
 * Stand-in for the Unity engine (UnityEngine): input, the screen, the camera and ray casts over
 * box colliders. The host sets the input of each frame before it runs it.
 */
using System;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool down, held, up;
		static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition { get; private set; }

		/* Host: the state of mouse button 0 and of the touches for the next frame. */
		public static void Set(Vector3 mouse, bool buttonDown, bool buttonHeld, bool buttonUp, params Touch[] touchList)
		{
			mousePosition = mouse;
			down = buttonDown;
			held = buttonHeld;
			up = buttonUp;
			touches = touchList;
		}

		/// <summary>
		/// Only button 0 is tracked; Unity also reports buttons 1 and 2, which this stub always
		/// gives as false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1080 by 1920 screen, where Unity reports the size of the real display or window.
		/// </summary>
		public static int width => 1080;
		public static int height => 1920;
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		internal float fieldOfView = 60;

		public static Camera main => Engine.Objects.Where(g => g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		Vector3 Right => transform.rotation * new Vector3(1, 0, 0);
		Vector3 Up => transform.rotation * new Vector3(0, 1, 0);
		Vector3 Forward => transform.rotation * new Vector3(0, 0, 1);
		float Aspect => (float)Screen.width / Screen.height;

		/* Half the height of the view at a depth along the camera's forward axis. */
		float HalfHeight(float depth) => orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360);

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
			return transform.position + Forward * p.z + Right * (nx * h * Aspect) + Up * (ny * h);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			float depth = Vector3.Dot(d, Forward), h = HalfHeight(depth);
			float nx = Vector3.Dot(d, Right) / (h * Aspect), ny = Vector3.Dot(d, Up) / h;
			return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, depth);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return orthographic ? new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Forward)
				: new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position);
		}
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collider2D : Component { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider == null ? null : collider.transform;
		public Vector3 point { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Transform transform => collider == null ? null : collider.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				// Boxes are axis-aligned and centred on the transform, ignoring rotation, scale
				// and the collider's center, unlike Unity; a ray starting inside a box hits it at
				// distance 0, whereas Unity's Physics.Raycast does not detect a collider that
				// holds the origin.
				float t = Enter(ray.origin, ray.direction, box.transform.position, box.size);
				if (t >= 0 && t <= maxDistance + 1e-5f && t < best)
				{
					best = t;
					hit = new RaycastHit { collider = box, point = ray.origin + ray.direction * t };
				}
			}
			return hit.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit)
		{
			return Raycast(new Ray(start, end - start), out hit, (end - start).magnitude);
		}

		/* Distance along the direction where the ray enters the box, or -1 when it misses it. */
		internal static float Enter(Vector3 origin, Vector3 dir, Vector3 center, Vector3 size)
		{
			float near = 0, far = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			float[] c = { center.x, center.y, center.z }, s = { size.x, size.y, size.z };
			for (int i = 0; i < 3; i++)
			{
				float lo = c[i] - s[i] / 2 - 1e-5f, hi = c[i] + s[i] / 2 + 1e-5f;
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo || o[i] > hi)
						return -1;
					continue;
				}
				float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public static class Physics2D
	{
		/* The collider whose box holds the origin (the nearest to the camera when several do), else the first along the direction. */
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>();
			Camera cam = Camera.main;
			Vector3 from = cam == null ? Vector3.zero : cam.transform.position;
			Vector3 forward = cam == null ? new Vector3(0, 0, 1) : cam.transform.rotation * new Vector3(0, 0, 1);
			// Boxes ignore rotation and scale here, unlike Unity's 2D colliders.
			BoxCollider2D inside = boxes.Where(b => Physics.Enter(origin, Vector3.zero, (Vector2)b.transform.position, b.size) == 0)
				.OrderBy(b => Vector3.Dot(b.transform.position - from, forward)).FirstOrDefault();
			if (inside != null)
				return new RaycastHit2D { collider = inside };
			if (direction == Vector2.zero)
				return new RaycastHit2D();
			Vector3 dir = ((Vector3)direction).normalized;
			BoxCollider2D first = null;
			float best = float.MaxValue;
			foreach (BoxCollider2D b in boxes)
			{
				float t = Physics.Enter(origin, dir, (Vector2)b.transform.position, b.size);
				if (t >= 0 && t < best)
				{
					best = t;
					first = b;
				}
			}
			return first == null ? new RaycastHit2D() : new RaycastHit2D { collider = first };
		}
	}
}
