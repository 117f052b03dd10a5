/*
 * Stand-in for the Unity engine (UnityEngine): what an object looks and sounds like. Nothing is
 * drawn or played; each component keeps the state that the scripts set and read.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		Material materialValue;
		internal bool instanced;

		/* Like Unity, the first read makes this renderer its own copy of the material. */
		public Material material
		{
			get
			{
				if (!instanced)
				{
					materialValue = materialValue == null ? new Material { name = "Default-Material" } : (Material)materialValue.Copy();
					instanced = true;
				}
				return materialValue;
			}
			set
			{
				materialValue = value;
				instanced = true;
			}
		}

		public string materialName => materialValue == null ? null : materialValue.name;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystemRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		List<Vector3> positions = new List<Vector3>();
		public Color startColor, endColor;

		/* A copy has positions of its own. */
		internal override Object Copy()
		{
			LineRenderer copy = (LineRenderer)base.Copy();
			copy.positions = new List<Vector3>(positions);
			return copy;
		}

		public int numPositions
		{
			get => positions.Count;
			set
			{
				while (positions.Count > value)
					positions.RemoveAt(positions.Count - 1);
				while (positions.Count < value)
					positions.Add(Vector3.zero);
			}
		}

		public void SetPosition(int index, Vector3 position) => positions[index] = position;
	}

	public class Animator : Behaviour { }

	public class AnimationState
	{
		public float normalizedTime;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/* Host: the states that the animation holds. */
		public void AddState(string stateName) => states[stateName] = new AnimationState();

		public AnimationState this[string stateName] => states.TryGetValue(stateName, out AnimationState s) ? s : null;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class Light : Behaviour { }

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}

	public class ScrollRect : Behaviour { }
}
