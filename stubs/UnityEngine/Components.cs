// Stand-in for the Unity engine (not Unity's code): the built-in components that the scripts
// use. They hold the state the scripts set and read; drawing, physics and sound are the engine's.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;

		/// <summary>The renderer's own material, made on first use when it has none.</summary>
		public Material material
		{
			get => sharedMaterial ?? (sharedMaterial = new Material());
			set => sharedMaterial = value;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component { }

	public class MeshCollider : Collider
	{
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Sound is the device's; nothing plays here.</summary>
		public void Play() { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	/// <summary>Holds the parameters that the scripts set; the animation itself is the engine's.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
	}

	public class Sprite { }
}
