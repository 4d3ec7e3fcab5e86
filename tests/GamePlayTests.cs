/*
 * Plays the gameplay scene through host commands and checks what the game shows and logs. The move
 * and touch commands stand in for physics: moving the AI tests rope breaks, and touching a car to
 * Finish completes a level. Play's arguments pick the run; after Play(2), the assertions read
 * Car2.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
	[Fact]
	public void A_rope_piece_holds_at_its_target_distance_and_breaks_just_beyond ()
	{
		Play();
		// At z 6 the first rope (TargetDist 6) holds; at 6.01 it breaks and RopeBreak counts 1.
		Run("move AI 0 0 6", "wait 0.1");
		Assert.True(Shown("Rope1"));
		Run("move AI 0 0 6.01", "wait 0.1");
		Assert.False(Shown("Rope1"));
		Assert.True(Shown("Rope2"));
		Assert.Equal(1, Find<GameManager>().RopeBreak);
		// A single break does not end the run, even 2 s later.
		Run("wait 2");
		Assert.False(Find<GameManager>().GameOver);
		Assert.False(Shown("GODialog"));
	}

	[Fact]
	public void Two_rope_breaks_end_the_run_with_fire_then_the_dialog_and_one_ad ()
	{
		Play(2);
		// z 11 is past both ropes' TargetDist values, 6 and 10.
		Run("move AI 0 0 11", "wait 0.1");
		Assert.False(GameObject.Find("Car2").GetComponent<RCC_CarControllerV3>().enabled);
		Assert.False(GameObject.Find("MainCamera").GetComponent<RCC_Camera>().enabled);
		Assert.True(GameObject.Find("MainCamera").GetComponent<RCC_CameraOrbit>().enabled);
		Assert.False(Shown("Fire2"));
		// The fire shows between 0.1 s and 0.6 s after the breaks, the game-over dialog by 1.7 s,
		// and one GP ad by 3.7 s.
		Run("wait 0.5");
		Assert.True(Shown("Fire2"));
		Assert.False(Shown("Fire1"));
		Assert.False(Shown("GODialog"));
		Run("wait 1.1");
		Assert.True(Shown("GODialog"));
		Assert.False(Shown("GamePlay"));
		Run("wait 2");
		Assert.Equal(1, Logged("Ad: show GP"));
	}

	[Fact]
	public void Crossing_the_finish_line_completes_the_level ()
	{
		Play();
		// Six frames are enough for GameManager to see FinishLine.Finished and complete the level.
		Run("touch Car1 Finish", "wait 0.1");
		Assert.True(Shown("LCDialog"));
		Assert.False(Shown("GamePlay"));
		Assert.True(Shown("Flare1") && Shown("Flare2") && Shown("Neon"));
		Assert.False(Find<RCC_Camera>().enabled);
		Assert.Equal(RigidbodyConstraints.FreezeAll, GameObject.Find("Car1").GetComponent<Rigidbody>().constraints);
		Assert.Equal(RigidbodyConstraints.FreezeAll, GameObject.Find("AI").GetComponent<Rigidbody>().constraints);
		Assert.Equal(1, Logged("Sound FireWorks"));
		Assert.Equal(1, Logged("Ad: show GP"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelLock"));
		// The menu reads LevelLock 2 and hides the second lock.
		Restart();
		Assert.False(Shown("LevelLock2"));
	}

	[Fact]
	public void Beating_a_level_below_the_highest_unlocked_unlocks_nothing ()
	{
		// Level 2 is below the saved unlock of 3, so finishing it leaves the value at 3.
		PlayerPrefs.SetInt("LevelLock", 3);
		Play(1, 2);
		Run("touch Car1 Finish", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelLock"));
	}

	[Fact]
	public void Rope_breaks_after_the_finish_end_no_run ()
	{
		Play();
		// Once the level is complete, breaking both ropes changes nothing: there is no game-over
		// dialog and only the one GP ad.
		Run("touch Car1 Finish", "wait 0.2", "move AI 0 0 11", "wait 2");
		Assert.True(Shown("LCDialog"));
		Assert.False(Shown("GODialog"));
		Assert.True(Find<RCC_CarControllerV3>().enabled);
		Assert.Equal(1, Logged("Ad: show GP"));
	}

	[Fact]
	public void Pause_stops_time_and_resume_goes_on ()
	{
		Play();
		Run("click GameManager BtnPause");
		Assert.True(Shown("PauseDialog"));
		Assert.False(Shown("GamePlay"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Logged("Ad: show SELECTION"));
		Run("click GameManager BtnResume");
		Assert.False(Shown("PauseDialog"));
		Assert.True(Shown("GamePlay"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Logged("Ad: request smart banner"));
	}

	[Fact]
	public void After_a_run_next_restart_and_menu_load_their_scenes ()
	{
		Assert.True(Shown("Menu"));
		Play(1, 2);
		Assert.False(Shown("MissionDialog"));
		Assert.True(Shown("GamePlay"));
		// Next raises the saved Level from 2 to 3 and loads a fresh scene showing Level3.
		Run("touch Car1 Finish", "wait 0.1", "click GameManager BtnNext", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.True(Shown("Level3"));
		Assert.False(Shown("LCDialog"));
		Run("touch Car1 Finish", "wait 0.1", "click GameManager BtnPause", "click GameManager BtnRestart", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("MissionDialog"));
		Assert.False(Shown("PauseDialog") || Shown("LCDialog"));
		Run("touch Car1 Finish", "wait 0.1", "click GameManager BtnMenu", "wait 0.1");
		Assert.True(Shown("Menu"));
		// Returning to the menu also clears FinishLine.Finished, so the next run does not start
		// completed.
		Assert.False(Shown("GameManager") || FinishLine.Finished);
	}

	[Fact]
	public void The_train_arrives_when_its_front_meets_the_finish ()
	{
		Play();
		Run("touch TrainFront Finish");
		Assert.True(GameObject.Find("Train").GetComponent<Animator>().GetBool("isArrive"));
		Assert.False(FinishLine.Finished);
	}
}
