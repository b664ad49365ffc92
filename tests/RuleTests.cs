/*
 * Checks the rules the panel jobs depend on: knob ranges, the dual zone, what the ignition and the
 * AC off state let through, exclusive knob modes, how CameraManager handles bad view numbers, and
 * how the notification centre orders delivery and resets when a level loads.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : PanelTest {

	[Fact]
	public void KnobValuesAreClamped() {
		IgnitionOn();
		// Overshooting by 20 or 30 notches stops at 29.0 and 18.0; fan strength stops at 0 and 5,
		// and fan direction at 0 and 6.
		Run("scroll Knob Left 20");
		Assert.Equal("29.0°C", TextOf("Temperature Left"));
		Run("scroll Knob Left -30");
		Assert.Equal("18.0°C", TextOf("Temperature Left"));

		Run("click Button FanStrength", "scroll Knob Left 10");
		Assert.True(Shown("Fan Strength Driver 5"));
		Run("scroll Knob Left -10");
		Assert.True(Shown("Fan Strength Driver 0"));

		Run("click Button FanDirection", "scroll Knob Left 10");
		Assert.True(Shown("Fan Direction Driver 6"));
		Run("scroll Knob Left -10");
		Assert.True(Shown("Fan Direction Driver 0"));
	}

	[Fact]
	public void RightKnobSetsTheLeftZoneWithoutDualAndItsOwnWithIt() {
		IgnitionOn();
		// Without Dual, the right knob moves the left zone and both displays follow; once Dual is
		// on, the right display shows its own 24.0 and the right knob changes only that value.
		Run("scroll Knob Right 1");
		Assert.Equal("23.0°C", TextOf("Temperature Left"));
		Assert.Equal("23.0°C", TextOf("Temperature Right"));
		Run("click Button Dual");
		Assert.Equal("24.0°C", TextOf("Temperature Right"));
		Run("scroll Knob Right 1");
		Assert.Equal("23.0°C", TextOf("Temperature Left"));
		Assert.Equal("24.5°C", TextOf("Temperature Right"));
	}

	[Fact]
	public void PressesAreIgnoredWithTheIgnitionOffButKnobTurnsAreNot() {
		LoadPanel();
		// Before the ignition is on, button presses are ignored, but the knob still changes the
		// temperature to 23.5.
		Run("click Button SeatHeaterDriver", "click Button Dual", "scroll Knob Left 2");
		Assert.Equal("LED off", MaterialOf("LED SeatHeaterDriver 1"));
		Assert.Equal("LED off", MaterialOf("LED Dual"));
		Assert.Equal("23.5°C", TextOf("Temperature Left"));
	}

	[Fact]
	public void AnyPressWhileOffTurnsTheAcBackOnAndNothingElse() {
		IgnitionOn();
		// While the AC is off, the Dual press only brings the AC back; the Dual LED stays off, so
		// that press is consumed.
		Run("click Button Off", "click Button Dual");
		Assert.Equal("LED off", MaterialOf("LED Off"));
		Assert.Equal("LED on", MaterialOf("LED AC"));
		Assert.Equal("LED off", MaterialOf("LED Dual"));
		Assert.True(Shown("Label Dual"));
		Assert.True(Shown("Clock"));
	}

	[Fact]
	public void FanStrengthAndFanDirectionExcludeEachOther() {
		IgnitionOn();
		// Choosing FanDirection drops FanStrength, and pressing the active mode again returns the
		// knob to temperature.
		Run("click Button FanStrength", "click Button FanDirection");
		Assert.Equal("LED off", MaterialOf("LED FanStrength"));
		Assert.Equal("LED on", MaterialOf("LED FanDirection"));
		Assert.True(Shown("Knob Icon FanDirection"));
		Assert.False(Shown("Knob Icon FanStrength"));
		Run("click Button FanDirection");
		Assert.Equal("LED off", MaterialOf("LED FanDirection"));
		Assert.True(Shown("Knob Icon Temperature"));
	}

	[Fact]
	public void FanIconEnlargementTogglesOnTheSameActiveContent() {
		IgnitionOn();
		Transform icon = Find("Fan Strength Driver").transform;
		Run("click Button FanStrength", "wait 1");
		Assert.Equal(1.5f, icon.localScale.x, 1);
		// Posting the same ActiveContent directly with a null sender shrinks the icon back to 1,
		// so a repeat of the current content toggles the enlargement off.
		NotificationCenter.DefaultCenter().PostNotification(null, "ActiveContent", LedName.FanStrength);
		Run("wait 1");
		Assert.Equal(1, icon.localScale.x, 1);
	}

	[Fact]
	public void CameraManagerIgnoresANegativeViewAndLogsOneTooLarge() {
		LoadPanel();
		CameraManager manager = Camera.main.GetComponent<CameraManager>();
		Vector3 start = manager.transform.localPosition;
		StringWriter log = new StringWriter();
		TextWriter console = System.Console.Out;
		// The log output reaches Console, so the messages are captured by swapping Console.Out,
		// and finally restores the output even if an assertion fails.
		System.Console.SetOut(log);
		try {
			manager.SetCamera(-1);
			Assert.Equal("", log.ToString());
			manager.SetCamera(3);
			Assert.Contains("not that many viewpoints: 3", log.ToString());
		} finally {
			System.Console.SetOut(console);
		}
		// A second later the camera has not moved, so neither call started a move.
		Run("wait 1");
		Assert.True(manager.transform.localPosition == start);
	}

	class Recorder : MonoBehaviour {
		/// <summary>
		/// Shared by every Recorder and every test, so it is cleared before each use.
		/// </summary>
		public static readonly List<string> heard = new List<string>();

		void Ping(Notification msg) {
			heard.Add(gameObject.name + " " + msg.data);
		}
	}

	[Fact]
	public void NotificationsReachEveryObserverInTheOrderTheyRegistered() {
		LoadPanel();
		Recorder.heard.Clear();
		// Registering out of name order shows that delivery follows registration order; "Nobody"
		// has no observers and is dropped without a sound.
		string[] names = { "second", "first", "third" };
		foreach (string name in names) {
			NotificationCenter.DefaultCenter().AddObserver(new GameObject(name).AddComponent<Recorder>(), "Ping");
		}
		NotificationCenter.DefaultCenter().PostNotification(null, "Ping", 1);
		NotificationCenter.DefaultCenter().PostNotification(null, "Nobody", 2);
		Assert.Equal(new[] { "second 1", "first 1", "third 1" }, Recorder.heard);

		Recorder.heard.Clear();
		// After the level loads, no Recorder hears the post.
		Application.LoadLevel("AC_ME4");
		NotificationCenter.DefaultCenter().PostNotification(null, "Ping", 3);
		Assert.Empty(Recorder.heard);
	}
}
