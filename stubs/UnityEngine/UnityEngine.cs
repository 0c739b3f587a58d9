// Stand-in for the Unity engine, which these machines lack: only the UnityEngine members that this
// project calls. No sound is mixed; the engine's calls of Awake, Start and Update go through SendMessage.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		internal List<Component> m_Components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string lName = "") {
			name = lName;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			T lComponent = new T();
			lComponent.gameObject = this;
			m_Components.Add(lComponent);
			Call(lComponent, "Awake");
			return lComponent;
		}

		public void SetActive(bool lActive) {
			activeSelf = lActive;
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each component that has one.
		/// </summary>
		public void SendMessage(string lName) {
			foreach(Component lComponent in m_Components.ToArray())
				Call(lComponent, lName);
		}

		static void Call(Component lComponent, string lName) {
			MethodInfo lMethod = lComponent.GetType().GetMethod(lName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(lMethod != null)
				lMethod.Invoke(lComponent, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponentInChildren<T>() where T : Component {
			T[] lFound = GetComponentsInChildren<T>();
			return lFound.Length > 0 ? lFound[0] : null;
		}

		/// <summary>
		/// This object's components first, then its children's.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> lFound = new List<T>();
			foreach(Component lComponent in gameObject.m_Components)
				if(lComponent is T)
					lFound.Add((T)lComponent);
			foreach(Transform lChild in transform.m_Children)
				lFound.AddRange(lChild.GetComponentsInChildren<T>());
			return lFound.ToArray();
		}
	}

	public class MonoBehaviour : Component {}

	/// <summary>
	/// Position only: a child's world position is its parent's plus its local one.
	/// </summary>
	public class Transform : Component {
		internal List<Transform> m_Children = new List<Transform>();
		private Transform m_Parent;
		public Vector3 localPosition;

		public Transform parent {
			set {
				m_Parent = value;
				value.m_Children.Add(this);
			}
		}

		public Vector3 position {
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float lX, float lY, float lZ) {
			x = lX;
			y = lY;
			z = lZ;
		}

		public static Vector3 operator +(Vector3 lA, Vector3 lB) { return new Vector3(lA.x + lB.x, lA.y + lB.y, lA.z + lB.z); }
		public static Vector3 operator -(Vector3 lA, Vector3 lB) { return new Vector3(lA.x - lB.x, lA.y - lB.y, lA.z - lB.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public class AudioClip : Object {}

	public class AudioListener : Component {}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class Time {
		/// <summary>
		/// Seconds of the last frame, set by whoever runs the frames.
		/// </summary>
		public static float deltaTime;
	}

	public static class Random {
		private static System.Random m_Random = new System.Random();

		/// <summary>
		/// From lMin up to lMax, lMax excluded.
		/// </summary>
		public static int Range(int lMin, int lMax) { return m_Random.Next(lMin, lMax); }
	}

	public class RangeAttribute : System.Attribute {
		public RangeAttribute(float lMin, float lMax) {}
	}

	public class SerializeField : System.Attribute {}
}
