// Stand-in for the Unity engine (not Unity's code): the object model that the scripts use. Scenes,
// physics and drawing are the engine's and are not rebuilt; Engine.cs runs the frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(c => required.type.IsInstanceOfType(c)))
					Add((Component)System.Activator.CreateInstance(required.type));
			return (T)Add(new T());
		}

		Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Calls the named method on every script of this object, as the physics calls
		/// OnTriggerEnter or the player calls OnApplicationPause.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }

		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public enum Space { World, Self }

	/// <summary>Holds its own values; a world value is the parents' values added, with no rotation
	/// maths. Angles read back in 0..360, as Unity reports them.</summary>
	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Vector3 angles;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get; private set; }
		public Transform root => parent == null ? this : parent.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>Keeps the local values, as a scene's hierarchy holds them.</summary>
		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 localEulerAngles
		{
			get => angles;
			set => angles = Wrapped(value);
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 eulerAngles
		{
			get => parent == null ? angles : Wrapped(parent.eulerAngles + angles);
			set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
		}

		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			localEulerAngles = angles + new Vector3(x, y, z);
		}

		static Vector3 Wrapped(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));

		static float Wrap(float degrees)
		{
			float wrapped = degrees % 360f;
			if (wrapped < 0) wrapped += 360f;
			return wrapped >= 360f ? 0 : wrapped;
		}
	}
}
