/*
 * Each test starts a fresh example through the PanelTest constructor and feeds Run the same text
 * commands a user would type: wait, click, gui, key, scroll and send. It then reads the scene back
 * by object name, through renderer visibility, material names, TextMesh text, transforms and
 * components, or through the GUI buttons recorded in Engine.drawn. LoadPanel and IgnitionOn first
 * advance time until the panel is loaded, or loaded and switched on.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the panel, as a user runs it from the example.
/// </summary>
public class JobTests : PanelTest {

	[Fact]
	public void SplashLoadsThePanelAfterTwoSeconds() {
		// 1.9 seconds is just short of the two-second splash, so the Main Page must still be
		// loaded; the extra 0.1 seconds reaches two seconds exactly, when the level switch must
		// happen.
		Run("wait 1.9");
		Assert.NotNull(Find("Main Page"));
		Assert.Null(Find("AC Logic"));
		Run("wait 0.1");
		Assert.Null(Find("Main Page"));
		Assert.NotNull(Find("AC Logic"));
	}

	[Fact]
	public void Klemme15WakesThePanelAndSwitchesItOff() {
		IgnitionOn();
		// AssertGuiButton matches the colour that GUI.color held when the button was recorded, so
		// orange marks the on-screen buttons that are currently selected.
		Assert.True(Shown("Label Dual"));
		Assert.True(Shown("Clock"));
		Assert.True(Shown("Temperature Left"));
		Assert.True(Shown("Fan Strength Driver 2"));
		Assert.Equal("LED on", MaterialOf("LED AC"));
		AssertGuiButton("sunny", Orange);
		AssertGuiButton("Cam Center", Orange);
		AssertGuiButton("Klemme15", Orange);

		// A second Klemme15 press switches the ignition off, and two seconds give the panel time
		// to hide its labels and darken the AC LED.
		Run("gui Klemme15", "wait 2");
		Assert.False(Shown("Label Dual"));
		Assert.False(Shown("Clock"));
		Assert.False(Shown("Temperature Left"));
		Assert.False(Shown("Fan Strength Driver 2"));
		Assert.Equal("LED off", MaterialOf("LED AC"));
		AssertGuiButton("sunny", White);
	}

	[Fact]
	public void PowerButtonSwitchesTheIgnition() {
		// "click" presses the Power Button object in the scene rather than an on-screen GUI
		// button, and it toggles the ignition the same way Klemme15 does.
		Run("wait 2", "click Power Button", "wait 1");
		Assert.True(Shown("Label Dual"));
		Assert.Equal("LED on", MaterialOf("LED AC"));
		Run("click Power Button", "wait 1");
		Assert.False(Shown("Label Dual"));
		Assert.Equal("LED off", MaterialOf("LED AC"));
	}

	[Fact]
	public void WeatherButtonsOnScreenShowTheirWeather() {
		Run("wait 2", "gui rainy");
		AssertGuiButton("rainy", Orange);
		Assert.True(Shown("Weather Rainy"));
		Assert.False(Shown("Weather Sunny"));
	}

	[Fact]
	public void WeatherButtonCyclesTheWeather() {
		// Three presses run through sunny, rainy and snowing and return to sunny, showing only one
		// weather object at a time.
		LoadPanel();
		Assert.True(Shown("Weather Sunny"));
		Run("click Weather Button");
		Assert.True(Shown("Weather Rainy"));
		Run("click Weather Button");
		Assert.True(Shown("Weather Snowing"));
		Assert.False(Shown("Weather Rainy"));
		Run("click Weather Button");
		Assert.True(Shown("Weather Sunny"));
	}

	[Fact]
	public void CamButtonsOnScreenMoveTheCameraSmoothly() {
		// Half a second in, the camera must sit strictly between the centre and left views; one
		// more second must bring it fully to the left view, so the move takes more than 0.5 and at
		// most 1.5 seconds.
		Run("wait 2", "gui Cam left", "wait 0.5");
		Vector3 left = Find("View Left").transform.localPosition;
		Vector3 halfway = Find("Main Camera").transform.localPosition;
		Assert.True(halfway != left && halfway != Find("View Center").transform.localPosition);
		Run("wait 1");
		Assert.True(Find("Main Camera").transform.localPosition == left);
		AssertGuiButton("Cam left", Orange);
	}

	[Fact]
	public void CamButtonCyclesTheViews() {
		// From the centre view, each press moves to the next view in this order, and the view name
		// is passed as the failure message.
		string[] views = { "View Left", "View Right", "View Center" };
		Run("wait 2");
		foreach (string view in views) {
			Run("click Cam Button", "wait 1.5");
			Assert.True(Find("Main Camera").transform.localPosition == Find(view).transform.localPosition, view);
		}
	}

	[Fact]
	public void SketchButtonTogglesTheEdgeEffect() {
		LoadPanel();
		EdgeDetectEffectNormals effect = Find("Main Camera").GetComponent<EdgeDetectEffectNormals>();
		Assert.False(effect.enabled);
		Run("click Sketch Button");
		Assert.True(effect.enabled);
		Run("click Sketch Button");
		Assert.False(effect.enabled);
	}

	[Fact]
	public void KeysSwitchBetweenMainAndFlyCamera() {
		// After W only the fly camera can be found, and after Q only the main camera.
		Run("wait 2", "key W");
		Assert.Null(Find("Main Camera"));
		Assert.NotNull(Find("Fly Camera"));
		Run("key Q");
		Assert.NotNull(Find("Main Camera"));
		Assert.Null(Find("Fly Camera"));
	}

	[Fact]
	public void FlyCameraCirclesThePanel() {
		Run("wait 2");
		// The radius is measured at the start; two seconds later the camera has moved more than
		// 1.5 units yet stays within 0.05 of that radius, so it travels round the panel rather
		// than away from it.
		Transform fly = Find("Fly Camera").transform, centre = Find("Panel").transform;
		Vector3 start = fly.position;
		float radius = Vector3.Distance(start, centre.position);
		Run("wait 2");
		Assert.True(Vector3.Distance(start, fly.position) > 1.5f);
		Assert.InRange(Vector3.Distance(fly.position, centre.position), radius - 0.05f, radius + 0.05f);
	}

	[Fact]
	public void CameraAnimationToggles() {
		// "send" calls the named method on the object, and each ToggleAnimation call flips whether
		// the Main Camera animation is playing.
		Run("wait 2", "send Auto Animation ToggleAnimation");
		Animation animation = Find("Main Camera").GetComponent<Animation>();
		Assert.True(animation.isPlaying);
		Run("send Auto Animation ToggleAnimation");
		Assert.False(animation.isPlaying);
	}

	[Fact]
	public void PanelButtonHighlightsMovesInClicksAndReportsOnRelease() {
		IgnitionOn();
		Transform button = Find("Button Dual").transform;
		Vector3 rest = button.position;
		Run("send Button Dual OnMouseEnter");
		// Colours are compared through ToString, as the Orange and White constants are.
		Assert.Equal(new Color(0.24f, 0.24f, 0.24f).ToString(), button.renderer.material.color.ToString());
		// The press sinks the button 0.02 along z and plays the click at pitch 2.1, but the Dual
		// LED stays off until release, because the function reports only on mouse up.
		Run("send Button Dual OnMouseDown", "wait 0.3");
		Assert.True(Vector3.Distance(button.position, rest - new Vector3(0, 0, 0.02f)) < 0.001f);
		AudioSource sound = Find("Click Sound").GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		Assert.Equal(2.1f, sound.pitch);
		Assert.Equal("LED off", MaterialOf("LED Dual"));
		Run("send Button Dual OnMouseUp", "send Button Dual OnMouseExit", "wait 0.3");
		Assert.Equal("LED on", MaterialOf("LED Dual"));
		Assert.True(Vector3.Distance(button.position, rest) < 0.001f);
		Assert.Equal(White, button.renderer.material.color.ToString());
	}

	[Fact]
	public void AcFunctionsLightTheirLedsAndOffDarkensThePanel() {
		IgnitionOn();
		// FanStrength is pressed last, so it is the active content when the one-second wait ends:
		// its knob icon shows and the fan icon is scaled to 1.5, compared to one decimal place.
		string[] functions = { "Dual", "AirSealed", "WindowsHeaterFront", "WindowsHeaterRear", "FanStrength" };
		foreach (string function in functions) {
			Run("click Button " + function);
			Assert.Equal("LED on", MaterialOf("LED " + function));
		}
		Run("wait 1");
		Assert.True(Shown("Knob Icon FanStrength"));
		Assert.False(Shown("Knob Icon Temperature"));
		Assert.Equal(1.5f, Find("Fan Strength Driver").transform.localScale.x, 1);

		// Off lights only its own LED, darkens every function LED and the AC LED, and returns the
		// knob to temperature with the icon back at scale 1.
		Run("click Button Off", "wait 2");
		Assert.Equal("LED on", MaterialOf("LED Off"));
		foreach (string function in functions) {
			Assert.Equal("LED off", MaterialOf("LED " + function));
		}
		Assert.Equal("LED off", MaterialOf("LED AC"));
		Assert.True(Shown("Label Off"));
		Assert.False(Shown("Label Dual"));
		Assert.False(Shown("Clock"));
		Assert.False(Shown("Fan Strength Driver 2"));
		Assert.True(Shown("Knob Icon Temperature"));
		Assert.Equal(1, Find("Fan Strength Driver").transform.localScale.x, 1);
	}

	[Fact]
	public void SeatButtonLightsOneMoreLedEachPressThenNone() {
		IgnitionOn();
		// press % 4 gives 1, 2, 3, 0, so presses light one, two and three LEDs and the fourth
		// lights none; for example, press 2 lights LEDs 1 and 2 and leaves 3 off.
		for (int press = 1; press <= 4; press++) {
			Run("click Button SeatHeaterDriver");
			for (int led = 1; led <= 3; led++) {
				Assert.Equal(led <= press % 4 ? "LED on" : "LED off", MaterialOf("LED SeatHeaterDriver " + led));
			}
		}
		Assert.Equal("LED off", MaterialOf("LED SeatCoolerDriver 1"));
	}

	[Fact]
	public void KnobsSetTemperatureFanStrengthAndFanDirection() {
		IgnitionOn();
		// Two notches on the left knob bring the temperature to 23.5, and without Dual both
		// displays show the same zone.
		Run("scroll Knob Left 2");
		Assert.Equal("23.5°C", TextOf("Temperature Left"));
		Assert.Equal("23.5°C", TextOf("Temperature Right"));
		Assert.Equal(2.65f, Find("Click Sound").GetComponent<AudioSource>().pitch);

		// With FanStrength active, the left knob changes fan strength, and one notch down takes it
		// from level 2 to level 1.
		Run("click Button FanStrength", "scroll Knob Left -1");
		Assert.True(Shown("Fan Strength Driver 1"));
		Assert.False(Shown("Fan Strength Driver 2"));

		// With Dual on and FanDirection active, the right knob sets the passenger direction to 3
		// while the driver's stays at 2, and the temperature is unchanged because the knob no
		// longer sets it.
		Run("click Button Dual", "click Button FanDirection", "scroll Knob Right 2", "wait 2");
		Assert.True(Shown("Fan Direction Passenger 3"));
		Assert.True(Shown("Fan Direction Driver 2"));
		Assert.True(Shown("Separator"));
		Assert.Equal("23.5°C", TextOf("Temperature Left"));
	}

	[Fact]
	public void ClockShowsTheTimeAndHidesWithAcOff() {
		IgnitionOn();
		DateTime now = DateTime.Now;
		// The hour has no leading zero and the minute has two digits.
		Assert.Equal(now.Hour + ":" + now.Minute.ToString("00"), TextOf("Clock Text"));
		float minutes = now.Hour * 60 + now.Minute;
		// The clock slides left by two units over a full day: at 12:00, 720 minutes gives -2 * 720
		// / 1440 = -1.0, checked to three decimal places.
		Assert.Equal(-2 * minutes / 1440, Find("Clock").transform.localPosition.x, 3);
		Assert.True(Shown("Clock Text"));

		Run("click Button Off");
		Assert.False(Shown("Clock"));
		Assert.False(Shown("Clock Text"));
	}
}
