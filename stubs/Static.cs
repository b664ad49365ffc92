// Stand-in for the game engine, not the engine: time, log, screen, GUI, input and level loading.
// The GUI only records what it would draw; input and clicks come from the example through Engine.
using System;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime = Engine.FrameStep;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum ScaleMode {
		ScaleToFit
	}

	public static class GUI {
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) {
			Engine.drawn.Add("texture " + image.name);
		}

		public static void Box(Rect position, string text) {
			Engine.drawn.Add("box " + text);
		}

		// True in the pass in which the example clicks this label.
		public static bool Button(Rect position, string text) {
			Engine.drawn.Add("button " + text + " " + color);
			if (text != Engine.click) {
				return false;
			}
			Engine.click = null;
			return true;
		}
	}

	public enum KeyCode {
		Q,
		W
	}

	public static class Input {
		public static bool GetKey(KeyCode key) {
			return Engine.keys.Contains(key);
		}

		public static float GetAxis(string axisName) {
			return axisName == "Mouse ScrollWheel" ? Engine.wheel : 0;
		}
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Engine.Load(name);
		}
	}
}
