// Stand-in for the game engine's player, not the engine: it loads the scenes that the example
// builds in code and runs their frames on a fixed time step. Not part of the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameStep = 1.0f / 60;
		const float FixedStep = 0.02f;
		const double Early = 1e-6;
		const BindingFlags AnyAccess = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public double due;
		}

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Routine> timers = new List<Routine>();
		static double now, fixedTime;

		// Input of the current frame, set by the example.
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static float wheel;
		public static GameObject mouseOver;

		// What the last OnGUI pass drew, and the label that the next pass clicks.
		public static readonly List<string> drawn = new List<string>();
		internal static string click;

		public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

		public static void AddScene(string name, Action build) {
			scenes[name] = build;
		}

		// Unloads the scene, builds the new one, fills its public lists and arrays, then wakes it.
		internal static void Load(string name) {
			Action build;
			if (!scenes.TryGetValue(name, out build)) {
				Debug.LogError("Level '" + name + "' couldn't be loaded");
				return;
			}
			objects.ForEach(go => go.Destroy());
			objects.Clear();
			routines.Clear();
			timers.Clear();
			build();
			List<MonoBehaviour> loaded = Behaviours();
			loaded.ForEach(FillEmpty);
			loaded.ForEach(b => Call(b, "Awake"));
		}

		static void FillEmpty(MonoBehaviour b) {
			foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				Type type = f.FieldType;
				if (f.GetValue(b) != null) {
					continue;
				}
				if (type.IsArray) {
					f.SetValue(b, Array.CreateInstance(type.GetElementType(), 0));
				} else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
					f.SetValue(b, Activator.CreateInstance(type));
				}
			}
		}

		public static void Wait(float seconds) {
			for (int i = (int)Math.Round(seconds / FrameStep); i > 0; i--) {
				Frame();
			}
		}

		// Start runs once on each script before its first frame, and before the input of a frame
		// reaches it.
		public static void StartScripts() {
			Behaviours().ForEach(b => {
				if (Live(b) && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			});
		}

		public static void Frame() {
			StartScripts();
			List<MonoBehaviour> live = Behaviours();
			Time.deltaTime = FixedStep;
			while (fixedTime + FixedStep <= now + Early) {
				fixedTime += FixedStep;
				live.ForEach(b => { if (Live(b)) Call(b, "FixedUpdate"); });
			}
			Time.deltaTime = FrameStep;
			if (mouseOver != null) {
				mouseOver.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
			}
			foreach (Routine timer in timers.ToArray()) {
				if (timer.due <= now + Early && Live(timer.owner)) {
					timers.Remove(timer);
					Call(timer.owner, timer.name);
				}
			}
			Routine[] running = routines.ToArray();
			live.ForEach(b => { if (Live(b)) Call(b, "Update"); });
			foreach (Routine routine in running) {
				if (routines.Contains(routine) && Live(routine.owner) && !routine.steps.MoveNext()) {
					routines.Remove(routine);
				}
			}
			OnGUI();
			now += FrameStep;
		}

		// A click on a GUI button: the event pass with the click, then the repaint that follows.
		// False when no button has that label.
		public static bool Gui(string label) {
			StartScripts();
			click = label;
			OnGUI();
			bool clicked = click == null;
			click = null;
			OnGUI();
			return clicked;
		}

		static void OnGUI() {
			drawn.Clear();
			GUI.color = Color.white;
			Behaviours().ForEach(b => { if (Live(b)) Call(b, "OnGUI"); });
		}

		internal static void Invoke(MonoBehaviour owner, string name, float time) {
			timers.Add(new Routine { owner = owner, name = name, due = now + time });
		}

		// Runs the coroutine to its first yield at once; each yield waits a frame.
		internal static void StartCoroutine(MonoBehaviour owner, string name, object value) {
			MethodInfo m = owner.GetType().GetMethod(name, AnyAccess);
			IEnumerator steps = (IEnumerator)m.Invoke(owner, BindingFlags.DoNotWrapExceptions, null, new object[] { value }, null);
			if (steps.MoveNext()) {
				routines.Add(new Routine { owner = owner, name = name, steps = steps });
			}
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name) {
			routines.RemoveAll(r => ReferenceEquals(r.owner, owner) && r.name == name);
		}

		// Calls a method without parameters, of any access; false when the script has none.
		internal static bool Call(MonoBehaviour b, string name) {
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				m = methods[key] = b.GetType().GetMethod(name, AnyAccess, null, Type.EmptyTypes, null);
			}
			if (m == null) {
				return false;
			}
			m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			return true;
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			objects.ForEach(go => all.AddRange(go.GetComponents<MonoBehaviour>()));
			return all;
		}

		// Inactive objects, disabled scripts and unloaded scenes get no calls.
		static bool Live(MonoBehaviour b) {
			return !b.destroyed && b.gameObject.active && b.enabled;
		}
	}
}
