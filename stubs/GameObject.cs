// Stand-in for the game engine, not the engine: objects, components and messages, as far as
// src/ and the example call them.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// An object of an unloaded scene compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public enum SendMessageOptions {
		RequireReceiver,
		DontRequireReceiver
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// Returns the first active object, in creation order, whose whole name matches. Unity also
		/// accepts a path of names split by slashes, which here matches only an object whose own
		/// name contains it.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.objects) {
				if (go.active && go.name == name) {
					return go;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponents<T>() where T : Component {
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		// Calls the method of that name, of any access, on each script of an active object.
		public void SendMessage(string methodName, SendMessageOptions options) {
			bool received = false;
			if (active && !destroyed) {
				foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) {
					received |= Engine.Call(b, methodName);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		internal void Destroy() {
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// The old API: the object's own active flag.
		public bool active {
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			gameObject.SendMessage(methodName, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.Invoke(this, methodName, time);
		}

		public void StartCoroutine(string methodName, object value) {
			Engine.StartCoroutine(this, methodName, value);
		}

		public void StopCoroutine(string methodName) {
			Engine.StopCoroutine(this, methodName);
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class AddComponentMenu : System.Attribute {
		/// <summary>
		/// The menu name is dropped here; in Unity it places the script in the editor's component
		/// menu.
		/// </summary>
		public AddComponentMenu(string menuName) {
		}
	}
}
