using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine and the notification centre, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example as a user would, then drives it with the example's own commands.
/// </summary>
public abstract class PanelTest {

	protected static readonly string Orange = new Color(1, 0.33f, 0).ToString();
	protected static readonly string White = Color.white.ToString();
	readonly Commands commands = new Commands(new StringWriter());

	protected PanelTest() {
		Scenes.Start();
	}

	protected void Run(params string[] lines) {
		foreach (string line in lines) {
			commands.Run(line);
		}
	}

	// The panel loaded, and a frame later started.
	protected void LoadPanel() {
		Run("wait 2.1");
	}

	// The panel loaded and the ignition switched on from the on-screen button.
	protected void IgnitionOn() {
		Run("wait 2", "gui Klemme15", "wait 1");
	}

	protected static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	protected static bool Shown(string name) {
		return Find(name).renderer.enabled;
	}

	protected static string MaterialOf(string name) {
		return Find(name).renderer.material.name;
	}

	protected static string TextOf(string name) {
		return Find(name).GetComponent<TextMesh>().text;
	}

	protected static void AssertGuiButton(string label, string color) {
		Assert.Contains("button " + label + " " + color, Engine.drawn);
	}
}
