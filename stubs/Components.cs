// Stand-in for the game engine, not the engine: the built-in components that src/ uses. Nothing
// is drawn or heard; renderers, animations and sounds only keep their state.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// A parent only offsets the position: no scene here turns or scales a parent.
		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) {
					_parent.children.Remove(this);
				}
				_parent = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public void LookAt(Transform target) {
			localRotation = Quaternion.LookRotation(target.position - position, new Vector3(0, 1, 0));
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 translation) {
			localPosition = localPosition + localRotation * translation;
		}
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Texture2D : Object {
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material { name = "Default" };

		// A unit mesh: the size is the object's scale.
		public Bounds bounds { get { return new Bounds { size = transform.localScale }; } }
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		// The active camera on the object tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera c = go.GetComponent<Camera>();
					if (go.active && go.tag == "MainCamera" && c != null && c.enabled) {
						return c;
					}
				}
				return null;
			}
		}
	}

	public class Animation : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class AudioSource : Behaviour {
		public float pitch = 1;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}
}
