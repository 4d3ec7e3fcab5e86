/*
 * Menu-scene tests built on GameTest: each test begins in a freshly started program with default
 * settings, sends typed commands through Run, and judges the result from shown objects,
 * PlayerPrefs values and lines in the captured log. Tests that call Restart check that saved
 * choices are applied again on the next start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Start_gives_a_new_player_the_defaults ()
	{
		Menu menu = Find<Menu>();
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.False(menu.SoundManger.mute);
		Assert.True(Shown("SoundOn"));
		Assert.False(Shown("SoundOff"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ctrl"));
		Assert.Same(menu.CtrlPressed[1], menu.Ctrl[1].sprite);
		Assert.Equal(1f, menu.SoundManger.volume);
		Assert.False(Shown("LevelLock1"));
		Assert.True(Shown("LevelLock2"));
		Assert.True(Shown("LevelLock10"));
	}

	[Fact]
	public void Car_choice_wraps_both_ways_and_is_saved ()
	{
		Run("click Menu BtnLeft");
		// From car 1, BtnLeft wraps back to the last of the three menu cars.
		Assert.Equal(new[] { false, false, true }, new[] { Shown("MenuCar1"), Shown("MenuCar2"), Shown("MenuCar3") });
		Run("click Menu BtnRight");
		// From car 3, BtnRight wraps forward to car 1.
		Assert.Equal(new[] { true, false, false }, new[] { Shown("MenuCar1"), Shown("MenuCar2"), Shown("MenuCar3") });
		Run("click Menu BtnRight", "click Menu BtnStart");
		// CarNum is checked after BtnStart: one BtnRight from car 1 gives 2.
		Assert.Equal(2, PlayerPrefs.GetInt("CarNum"));
		Assert.True(Shown("LevelSelection"));
	}

	[Fact]
	public void Level_choice_loads_the_chosen_car_and_level_after_ten_seconds_of_loading ()
	{
		// 9.9 seconds is just short of the ten-second loading time, so the loading screen must
		// still be up.
		Run("click Menu BtnRight", "click Menu BtnStart", "click Menu BtnLevel 4", "wait 9.9");
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.True(Shown("Loading"));
		// The extra 0.2 seconds brings the total to 10.1, past the loading time.
		Run("wait 0.2");
		Assert.False(Shown("Loading"));
		// Car index 2 and level 4 pick out Car2 and Level4, in that order.
		Assert.Equal(new[] { "Car2", "Level4" }, Host.Shown.Select(go => go.name).Where(n => n.StartsWith("Car") || n.StartsWith("Level")));
	}

	[Fact]
	public void A_car_or_level_out_of_range_shows_none ()
	{
		// Level 11 lies past the ten level locks checked in the defaults test.
		Run("click Menu BtnLevel 11", "wait 10.2");
		Assert.True(Shown("GameManager"));
		Assert.DoesNotContain(Host.Shown, go => go.name.StartsWith("Car") || go.name.StartsWith("Level"));
	}

	[Theory]
	[InlineData("BtnSettings", "BtnSettingBack", "SettingDialog")]
	[InlineData("BtnPrivcy", "BtnClose", "PrivacyPolicy")]
	[InlineData("BtnStart", "BtnLvlBack", "LevelSelection")]
	[InlineData("BtnMenuBack", "BtnPlay", "MenuObj")]
	[InlineData("BtnBack", null, "MainButtons")]
	public void Menu_buttons_open_and_close_their_panels (string open, string close, string panel)
	{
		// Reads the panel field by name and hides it first, so the later assertion proves the open
		// button activated it.
		GameObject go = (GameObject)typeof(Menu).GetField(panel).GetValue(Find<Menu>());
		go.SetActive(false);
		Run("click Menu " + open);
		Assert.True(go.activeSelf);
		// BtnBack has no close button in the data, so only opening is checked.
		if (close != null)
		{
			Run("click Menu " + close);
			Assert.False(go.activeSelf);
		}
	}

	[Fact]
	public void Sound_switch_and_volume_are_saved_and_restored ()
	{
		Run("click Menu BtnPlay");
		// BtnPlay logs the button sound exactly once.
		Assert.Equal(1, Logged("Sound BtnSound"));
		Run("click Menu BtnSoundOn", "volume 0.4", "click Menu BtnRight");
		// The count stays at 1 because BtnRight, pressed after muting, logs no further sound.
		Assert.Equal(1, Logged("Sound BtnSound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		// Mute and the 0.4 volume must come back from the saved values.
		Restart();
		Assert.True(Find<Menu>().SoundManger.mute);
		Assert.Equal(0.4f, Find<Menu>().SoundManger.volume);
		Assert.False(Shown("SoundOn"));
		Run("click Menu BtnSoundOff");
		Assert.False(Find<Menu>().SoundManger.mute);
		Restart();
		Assert.False(Find<Menu>().SoundManger.mute);
		Assert.True(Shown("SoundOn"));
		Assert.False(Shown("SoundOff"));
	}

	/// <summary>
	/// Each row gives the button, the saved Ctrl code, the index of the pressed sprite and the
	/// expected steering flags.
	/// </summary>
	[Theory]
	[InlineData("BtnTilting", 2, 0, false, true)]
	[InlineData("BtnButtons", 1, 1, false, false)]
	[InlineData("BtnSteering", 3, 2, true, false)]
	public void Control_mode_is_set_saved_and_shown_again_on_the_next_start (string button, int code, int pressed, bool wheel, bool tilt)
	{
		Run("click Menu " + button);
		Assert.Equal(code, PlayerPrefs.GetInt("Ctrl"));
		Assert.Equal(wheel, RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Equal(tilt, RCC_Settings.Instance.useAccelerometerForSteering);
		Restart();
		Menu menu = Find<Menu>();
		// Only the pressed index shows its CtrlPressed sprite; the others show CtrlNormal.
		for (int i = 0; i < 3; i++)
			Assert.Same(i == pressed ? menu.CtrlPressed[i] : menu.CtrlNormal[i], menu.Ctrl[i].sprite);
	}

	[Fact]
	public void Exit_dialog_goes_back_opens_more_apps_or_quits ()
	{
		Run("click Menu BtnExit");
		Assert.True(Shown("ExitDialog"));
		Assert.Equal(1, Logged("Ad: show EXIT"));
		Run("click Menu BtnNo");
		Assert.False(Shown("ExitDialog"));
		// Closing the exit dialog with BtnNo ends the log with these two ad lines.
		Assert.Equal(new[] { "Ad: hide big banner", "Ad: request smart banner" }, Log.TakeLast(2));
		Run("click Menu BtnMore");
		Assert.StartsWith("OpenURL market://", Log.Last());
		Run("click Menu BtnExit", "click Menu BtnYes");
		Assert.False(Host.running);
	}

	[Fact]
	public void Privacy_policy_view_opens_and_closes ()
	{
		Run("click privacypolicy OnPrivacyButtonClicked");
		Assert.Equal(new[] { true, true, false }, new[] { Shown("ScrollView"), Shown("CrossButton"), Shown("PrivacyButton") });
		Run("click privacypolicy OnExitButtonClicked");
		Assert.Equal(new[] { false, false, true }, new[] { Shown("ScrollView"), Shown("CrossButton"), Shown("PrivacyButton") });
	}

	[Fact]
	public void Only_the_first_sound_manager_and_frame_reader_live_on_across_scenes ()
	{
		// The first instances are captured before leaving the menu.
		GameObject sound = GameObject.Find("SoundManager"), reader = GameObject.Find("FPSReader");
		Play();
		Run("click GameManager BtnMenu", "wait 0.1");
		Assert.True(Shown("Menu"));
		// Single fails if returning to the menu left a second SoundManager.
		Assert.Same(sound, Host.Shown.Single(go => go.name == "SoundManager"));
		Assert.Same(reader, Host.Shown.Single(go => go.name == "FPSReader"));
	}
}
