using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Turns typed commands into the mouse, key and GUI events that the engine would send, and prints
/// the screen.
/// </summary>
public class Commands {

	readonly TextWriter output;

	public Commands(TextWriter output) {
		this.output = output;
	}

	public void Run(string line) {
		line = line.Trim();
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		// The last word of send and scroll is the message or the notches.
		int last = rest.LastIndexOf(' ');
		string lead = last < 0 ? rest : rest.Substring(0, last);
		// With no space, last is -1, so tail is the whole rest, the same as lead. For example,
		// "Knob Left 3" gives lead "Knob Left" and tail "3".
		string tail = rest.Substring(last + 1);
		GameObject target;
		Engine.StartScripts();
		switch (command) {
		case "":
			break;
		case "gui":
			if (!Engine.Gui(rest)) {
				output.WriteLine("no button " + rest);
			}
			break;
		case "click":
			if (Find(rest, out target)) {
				// Sends press, release and click in that order; an object with no receiver for one
				// of them stays silent.
				target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				target.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
			break;
		case "send":
			if (Find(lead, out target)) {
				// With RequireReceiver, a message that no script handles is logged as an error.
				target.SendMessage(tail, SendMessageOptions.RequireReceiver);
			}
			break;
		case "key":
			KeyCode key;
			if (!Enum.TryParse(rest, out key)) {
				output.WriteLine("no key " + rest);
				break;
			}
			// The key is down for exactly one frame, then released.
			Engine.keys.Add(key);
			Engine.Frame();
			Engine.keys.Clear();
			break;
		case "scroll":
			int notches;
			if (!int.TryParse(tail, out notches)) {
				output.WriteLine("not a number: " + tail);
			} else if (Find(lead, out target)) {
				// One notch a frame, with the mouse over the object.
				Engine.mouseOver = target;
				// RotateButton only looks at the sign of the wheel, so each frame is one step. For
				// example, "scroll Knob Left -3" runs three frames, each posting -1. Zero notches
				// run no frame.
				Engine.wheel = notches > 0 ? 0.1f : -0.1f;
				for (int i = Math.Abs(notches); i > 0; i--) {
					Engine.Frame();
				}
				Engine.mouseOver = null;
				Engine.wheel = 0;
			}
			break;
		case "wait":
			float seconds;
			// The invariant culture makes "0.5" parse the same under any locale.
			if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Engine.Wait(seconds);
			} else {
				output.WriteLine("not a number: " + rest);
			}
			break;
		case "show":
			Show();
			break;
		default:
			output.WriteLine("unknown command " + command);
			break;
		}
	}

	bool Find(string name, out GameObject target) {
		// Only active objects are found, so an inactive one is reported as missing.
		target = GameObject.Find(name);
		if (target == null) {
			output.WriteLine("no object " + name);
		}
		return target != null;
	}

	// Each active object, then what the last GUI pass drew.
	void Show() {
		foreach (GameObject go in Engine.Objects) {
			if (!go.active) {
				continue;
			}
			string line = go.name + ":";
			Renderer r = go.renderer;
			if (r != null) {
				line += (r.enabled ? " shown " : " hidden ") + r.material.name + " " + r.material.color;
			}
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null) {
				line += " text \"" + text.text + "\" " + text.color;
			}
			line += " at " + go.transform.position + " scale " + go.transform.localScale;
			// Lists every disabled Behaviour by its type name, including cameras, animations and
			// sounds.
			foreach (Behaviour b in go.GetComponents<Behaviour>()) {
				if (!b.enabled) {
					line += ", " + b.GetType().Name + " off";
				}
			}
			Animation animation = go.GetComponent<Animation>();
			if (animation != null && animation.isPlaying) {
				line += ", animation playing";
			}
			AudioSource sound = go.GetComponent<AudioSource>();
			if (sound != null && sound.isPlaying) {
				line += ", sound playing at pitch " + sound.pitch.ToString(CultureInfo.InvariantCulture);
			}
			output.WriteLine(line);
		}
		foreach (string drawn in Engine.drawn) {
			output.WriteLine("gui: " + drawn);
		}
	}
}
