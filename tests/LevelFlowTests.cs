/*
 * Plays levels through Gameplay_Script_Handler's public methods and checks the screens, time
 * scale, volume, saved settings and logged ads that result. GameTest's Load, Level and Playing
 * bring each test to the first frame, the objective dialog, or play. With 0.02 s frames, the Run
 * lengths bracket when timed steps must or must not have happened. The saved keys read are
 * unlockLevel, already_level_unlocked, Ads (raised by one per interstitial shown) and Adds (1 once
 * ads are removed).
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests : GameTest
{
	/// <summary>
	/// True only when all three button groups are showing.
	/// </summary>
	static bool ButtonsShown(Gameplay_Script_Handler gsh) => gsh.gp_1.activeSelf && gsh.gp_2.activeSelf && gsh.gp_3.activeSelf;

	[Fact]
	public void StartShowsTheLoadingScreenThenTheLevelsObjective()
	{
		// A near-zero time scale set before loading shows that the level's start puts it back to
		// 1.
		Time.timeScale = 0.0000001f;
		Load("Level1");
		Gameplay_Script_Handler gsh = Find<Gameplay_Script_Handler>("Gameplay_Script");
		Transform loading = gsh.loadingScreenObject.transform;
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("banners destroyed", Log);
		Assert.True(loading.GetChild(0).gameObject.activeSelf);
		Assert.False(gsh.gp_1.activeSelf);

		// Each 0.55 s run is 28 frames: Loading 2 replaces Loading 1 by the first check, and the
		// objective appears by the second.
		Engine.Run(0.55f);
		Assert.False(loading.GetChild(0).gameObject.activeSelf);
		Assert.True(loading.GetChild(1).gameObject.activeSelf);
		Assert.False(gsh.objective_dailoug.activeSelf);
		Engine.Run(0.55f);
		Assert.False(gsh.loadingScreenObject.activeSelf);
		Assert.True(gsh.objective_dailoug.activeSelf);
		// The exact text the game sets for level 1.
		Assert.Equal("Drive turck to the destination", Scenes.DialogText(gsh.objective_dailoug));
	}

	[Fact]
	public void OkOnTheObjectiveBringsTheCameraAndButtonsTwoSecondsLater()
	{
		Gameplay_Script_Handler gsh = Level("Level1");
		gsh.Ok_dailoug_pressed();
		Assert.False(gsh.objective_dailoug.activeSelf);
		// 95 frames, then 10 more, place the camera's return between 1.9 s and 2.1 s after OK.
		Engine.Run(1.9f);
		Assert.False(gsh.main_camera.activeSelf);
		Engine.Run(0.2f);
		Assert.True(gsh.main_camera.activeSelf);
		Assert.True(ButtonsShown(gsh));
	}

	[Fact]
	public void Level4HasItsObjectiveAndBringsTheCameraAfterATenthOfASecond()
	{
		// Level4 is built by the level 1 builder, yet it shows another objective and delay, so
		// these follow the scene name.
		Gameplay_Script_Handler gsh = Level("Level4");
		Assert.Equal("Drive turck to complete the task", Scenes.DialogText(gsh.objective_dailoug));
		gsh.Ok_dailoug_pressed();
		// Runs 6 frames.
		Engine.Run(0.12f);
		Assert.True(gsh.main_camera.activeSelf);
	}

	[Fact]
	public void PauseResumeRestartAndHome()
	{
		Gameplay_Script_Handler gsh = Playing("Level1");
		// Escape counts for one frame only. Paused time is checked as near zero rather than
		// exactly zero.
		Engine.PressKey(KeyCode.Escape);
		Assert.True(gsh.pause_dailoug.activeSelf);
		Assert.True(Time.timeScale < 0.001f);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(gsh.GP_sound.activeSelf || gsh.gp_1.activeSelf);

		gsh.resume_game_play();
		Assert.False(gsh.pause_dailoug.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(gsh.GP_sound.activeSelf && ButtonsShown(gsh));

		gsh.pause_game_play();
		// Restart from pause loads a new copy of the scene, with new objects and time back at 1.
		gsh.restart_game_play();
		Engine.Frame();
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.NotSame(gsh, Find<Gameplay_Script_Handler>("Gameplay_Script"));
		Assert.Equal(1, Time.timeScale);

		Find<Gameplay_Script_Handler>("Gameplay_Script").home();
		Engine.Frame();
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CameraButtonCyclesMainSecondThird()
	{
		Gameplay_Script_Handler gsh = Playing("Level1");
		// Each press moves on one camera and hides the previous one, wrapping from third to main.
		gsh.change_camera_prespective();
		Assert.True(gsh.second_camera.activeSelf);
		Assert.False(gsh.main_camera.activeSelf);
		gsh.change_camera_prespective();
		Assert.True(gsh.third_camera.activeSelf);
		Assert.False(gsh.second_camera.activeSelf);
		gsh.change_camera_prespective();
		Assert.True(gsh.main_camera.activeSelf);
		Assert.False(gsh.third_camera.activeSelf);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelShowsTheDialogAndOneInterstitialOnce()
	{
		Gameplay_Script_Handler gsh = Playing("Level1");
		// The public test flag is acted on in the next frame's Update.
		gsh.level_complete_test = true;
		Engine.Frame();
		Assert.True(gsh.level_complete.activeSelf);
		Assert.False(ButtonsShown(gsh));
		// Completing level 1 saves unlockLevel 2 and raises Ads from 0 to 1, with the placement
		// GamePlay.
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Contains("interstitial GamePlay", Log);
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));

		// Once the level is complete, a fail or a second completion shows nothing and adds no ad.
		gsh.level_fail_dailoug();
		gsh.level_complete_dailoug();
		Assert.False(gsh.level_fail.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));
	}

	[Fact]
	public void LevelsUnlockOnlyInChainOrderAndTheRateDialogComesOnTheFirstLevel3Completion()
	{
		Level("Level2").level_complete_dailoug();
		// Without already_level_unlocked matching the level, nothing is unlocked: 3 gives 4 and 6
		// gives 7.
		Assert.Equal(0, PlayerPrefs.GetInt("unlockLevel"));

		PlayerPrefs.SetInt("already_level_unlocked", 3);
		Gameplay_Script_Handler gsh = Level("Level3");
		gsh.level_complete_dailoug();
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
		Assert.True(gsh.rate_us_dialoug.activeSelf);

		PlayerPrefs.SetInt("already_level_unlocked", 3);
		gsh = Level("Level3");
		gsh.level_complete_dailoug();
		// The rate dialog appears only on the first level 3 completion, since saved settings
		// persist within the test.
		Assert.False(gsh.rate_us_dialoug.activeSelf);

		PlayerPrefs.SetInt("already_level_unlocked", 6);
		Level("Level6").level_complete_dailoug();
		Assert.Equal(7, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void InterstitialsRotateAndStopOnceAdsAreRemoved()
	{
		// With Ads at 7, the interstitial uses placement GamePlay2 and Ads becomes 8.
		PlayerPrefs.SetInt("Ads", 7);
		Level("Level1").level_complete_dailoug();
		Assert.Contains("interstitial GamePlay2", Log);
		Assert.Equal(8, PlayerPrefs.GetInt("Ads"));

		// Once Adds is 1, a fail shows no interstitial and leaves Ads unchanged.
		PlayerPrefs.SetInt("Adds", 1);
		Level("Level1").level_fail_dailoug();
		Assert.DoesNotContain("interstitial GamePlay3", Log);
		Assert.Equal(8, PlayerPrefs.GetInt("Ads"));
	}

	[Fact]
	public void LevelFailShowsTheFailDialogAndNoCompletion()
	{
		Gameplay_Script_Handler gsh = Playing("Level1");
		gsh.level_fail_test = true;
		Engine.Frame();
		Assert.True(gsh.level_fail.activeSelf);
		Assert.Contains("User Failed = Level1", Log);
		Assert.True(Time.timeScale < 0.001f);

		// After a fail, completing the level does nothing.
		gsh.level_complete_dailoug();
		Assert.False(gsh.level_complete.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void NextLoadsTheNextLevelAndLevel12WrapsToTheFirstScene()
	{
		Level("Level1").next_button_pressed();
		Engine.Frame();
		Assert.Equal("Level2", Application.loadedLevelName);

		// Level 12 is the last scene, and next wraps to scene 0 rather than index 13.
		Level("Level12").next_button_pressed();
		Engine.Frame();
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void RateUsOpensTheStoreAndNotNowGoesOnToTheNextLevel()
	{
		Gameplay_Script_Handler gsh = Level("Level3");
		gsh.rateUSButton();
		// The store address is built from the package name.
		Assert.Contains("Open URL: market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, Log);
		gsh.not_now_rate();
		Engine.Frame();
		// Not now on level 3 loads level 4.
		Assert.Equal("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void SecondaryDialogAndContractOk()
	{
		// This builder adds the contract and cut scene objects that the default level lacks.
		Gameplay_Script_Handler gsh = Level("Level1", () =>
		{
			Gameplay_Script_Handler level = Scenes.Gameplay();
			level.contract_image = Scenes.Make("Contract");
			level.cutSceneGameObject = Scenes.Make("Cut Scene");
		});
		gsh.secondaryDailoug("Park the truck");
		Assert.True(gsh.secDialoug.activeSelf);
		Assert.Equal("Park the truck", Scenes.DialogText(gsh.secDialoug));
		gsh.okSecondaryDialoug();
		Assert.False(gsh.secDialoug.activeSelf);
		Assert.True(ButtonsShown(gsh));

		gsh.Ok_Contract_Pressed();
		Assert.True(gsh.main_camera.activeSelf);
		Assert.False(gsh.contract_image.activeSelf || gsh.cutSceneGameObject.activeSelf);
	}

	[Fact]
	public void ExcavatorControlsSwitchBetweenDrivingAndDigging()
	{
		// Rigs.Excavation builds the excavator level instead of the default.
		Gameplay_Script_Handler gsh = Level("Level3", Rigs.Excavation);
		gsh.changeEscavatorControls();
		Assert.True(gsh.escavatorEscavateControls.activeSelf);
		Assert.False(gsh.escavatorMovementControls.activeSelf);
		Assert.True(gsh.vcs.escavator_escavateCamera.activeSelf);
		Assert.True(gsh.vcs.using_escavatorControls);

		gsh.changeEscavatorControls();
		Assert.True(gsh.escavatorMovementControls.activeSelf);
		Assert.False(gsh.escavatorEscavateControls.activeSelf);
		Assert.False(gsh.vcs.escavator_escavateCamera.activeSelf);
	}

	[Fact]
	public void BusLightsTurnOnAndOff()
	{
		Gameplay_Script_Handler gsh = Level("Level11", Rigs.Bus);
		// Assert.Same checks that the button shows the exact sprite instance for each light state.
		gsh.Bus_lightingCount();
		Assert.True(gsh.busLights.activeSelf);
		Assert.Same(gsh.busLight_On, gsh.busLightButton.GetComponent<Image>().sprite);
		gsh.Bus_lightingCount();
		Assert.False(gsh.busLights.activeSelf);
		Assert.Same(gsh.busLight_Off, gsh.busLightButton.GetComponent<Image>().sprite);
	}
}
