/*
 * Drives the front-end menu through Host.Start and typed command lines, then reads back button
 * materials, printed animation and audio lines, PlayerPrefs, the loaded scene and the quit flag.
 * Each test begins from the state that Game's constructor resets. Choices stored before Host.Start
 * are how a test feeds saved settings into the menu.
 */
using UnityEngine;
using Xunit;

public class FrontEndTests : Game
{
	[Fact]
	public void StartAppliesStoredChoicesAndPlaysMenu()
	{
		// A stored value of 1 means off for sound and tilt for controls: Start is expected to
		// silence the listener and mark optionsOff and optionsTilt green, with their partners
		// lightGreen.
		PlayerPrefs.SetInt("Audio Volume", 1);
		PlayerPrefs.SetInt("Control Scheme", 1);
		// Set to 0 first so the later check shows that Start sets the time scale to 1, rather than
		// passing on a default.
		Time.timeScale = 0;
		Host.Start();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("green", Find("optionsOff").renderer.material.name);
		Assert.Equal("lightGreen", Find("optionsOn").renderer.material.name);
		Assert.Equal("green", Find("optionsTilt").renderer.material.name);
		Assert.Equal("lightGreen", Find("optionsTouch").renderer.material.name);
		Assert.True(Printed("animation menu: play frontend_main_in01"));
		Assert.True(Printed("audio menu: play menuMusic"));
	}

	[Fact]
	public void PagesOpenAndGoBack()
	{
		Host.Start();
		foreach (string page in new[] { "options", "play", "guide", "credits" })
		{
			// Builds the main-menu button name by upper-casing the page's first letter, e.g.
			// "options" becomes "mainOptions".
			Do("tap main" + char.ToUpper(page[0]) + page.Substring(1));
			Assert.True(Printed("animation menu: play frontend_" + page + "_in01"));
			Do("tap " + page + "Back");
			Assert.True(Printed("animation menu: blend frontend_" + page + "_out01"));
		}
		// Checked once after the loop, because Printed only tells whether a line appeared anywhere
		// in the output.
		Assert.True(Printed("audio menu: one-shot menuForward"));
		Assert.True(Printed("audio menu: one-shot menuBack"));
	}

	[Fact]
	public void PressThatSlidesOffDoesNothing()
	{
		Host.Start();
		// Each press starts on the first object and ends on the second. No page is expected to
		// open and nothing is saved, so the tests look for fragments in the raw output rather than
		// using Printed.
		Do("slide mainPlay mainGuide", "slide optionsOff optionsOn");
		Assert.DoesNotContain("frontend_play_in01", printed.ToString());
		Assert.DoesNotContain("frontend_guide_in01", printed.ToString());
		Assert.DoesNotContain("saved", printed.ToString());
	}

	[Fact]
	public void SoundOffAndOn()
	{
		Host.Start();
		Do("tap optionsOff");
		// Tapping Off stores 1, the same mapping that Start reads. Tapping On stores 0 and
		// restores volume 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Audio Volume"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("green", Find("optionsOff").renderer.material.name);
		Do("tap optionsOn");
		Assert.Equal(0, PlayerPrefs.GetInt("Audio Volume"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("green", Find("optionsOn").renderer.material.name);
		Assert.Equal("lightGreen", Find("optionsOff").renderer.material.name);
	}

	[Fact]
	public void ControlSchemeTiltAndTouch()
	{
		Host.Start();
		Do("tap optionsTilt");
		Assert.Equal(1, PlayerPrefs.GetInt("Control Scheme"));
		Assert.Equal("green", Find("optionsTilt").renderer.material.name);
		Assert.Equal("lightGreen", Find("optionsTouch").renderer.material.name);
		Do("tap optionsTouch");
		Assert.Equal(0, PlayerPrefs.GetInt("Control Scheme"));
		Assert.Equal("green", Find("optionsTouch").renderer.material.name);
	}

	[Fact]
	public void GuideTabsShowOnlyTheirOwnPanel()
	{
		Host.Start();
		string[] tabs = { "Main", "Dying", "Controls" };
		foreach (string tab in tabs)
		{
			Do("tap guide" + tab + "Nav");
			foreach (string other in tabs)
			{
				// After each tab tap, only that tab's Nav is green and only its Info renderer is
				// enabled. The other two tabs are lightGreen and hidden.
				Assert.Equal(other == tab ? "green" : "lightGreen", Find("guide" + other + "Nav").renderer.material.name);
				Assert.Equal(other == tab, Find("guide" + other + "Info").renderer.enabled);
			}
		}
	}

	[Fact]
	public void LevelButtonsLoadTheirLevels()
	{
		string[] levels = { "constructionzone01", "skyrise01", "cave01" };
		Host.Start();
		for (int i = 0; i < 3; i++)
		{
			// Button names count from 1 while lastLevel counts from 0: playLevel01 loads
			// constructionzone01 and sets lastLevel to 0.
			Do("tap playLevel0" + (i + 1));
			Assert.Equal(levels[i], Scene);
			Assert.Equal(i, gui_gamemenu01.lastLevel);
			// Escape returns to frontend01, as GameMenuPausesResetsAndExits also checks, before
			// the next level button is tapped.
			Do("key Escape");
		}
	}

	[Fact]
	public void ExitQuits()
	{
		Host.Start();
		Do("tap mainExit");
		Assert.True(Engine.quit);
	}
}
