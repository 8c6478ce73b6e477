/*
 * Exercises the main menu scene with xUnit facts that each load "Main_Menu" through the GameTest
 * base, call the menu handler's public button methods or press keys, and then check screen
 * objects, PlayerPrefs values and the shared Log text. LoadMenu is the single entry point, so
 * every fact starts from a freshly loaded scene. State that carries between steps lives in
 * PlayerPrefs, and some facts set it before loading to choose a path. Engine.Frame, Engine.Run and
 * Engine.PressKey move time or input forward so delayed effects can be checked before and after
 * they happen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Loads the scene and returns the handler on the object named "Menus_Script". A fact that
	/// calls it twice reloads the menu, which runs the handler's load-time behaviour again.
	/// </summary>
	Menus_Script_Handler LoadMenu()
	{
		Load("Main_Menu", Scenes.MainMenu);
		return Find<Menus_Script_Handler>("Menus_Script");
	}

	/// <summary>
	/// A level button counts as open only when it is both clickable and fully opaque. A button that
	/// is interactable but faded, or opaque but not interactable, reads as locked.
	/// </summary>
	static bool Open(GameObject levelButton) =>
		levelButton.GetComponent<Button>().interactable && levelButton.GetComponent<Image>().color.a == 1;

	[Fact]
	public void BackFromALevelAsksForTheMenuInterstitialsInTurn()
	{
		// Starts from an almost stopped time scale so the assertion below can show that loading
		// the menu sets it back to 1.
		Time.timeScale = 0.0000001f;
		// Setting "ChartBoastPart" to 1 before loading marks a return from a level. The first load
		// is expected to log the MainMenu interstitial and reset the key to 0.
		PlayerPrefs.SetInt("ChartBoastPart", 1);
		LoadMenu();
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("User came back to Main Menu", Log);
		Assert.Contains("interstitial MainMenu", Log);
		Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));

		// Setting the flag again and reloading checks that the second return asks for a different
		// interstitial, BackToMenu.
		PlayerPrefs.SetInt("ChartBoastPart", 1);
		LoadMenu();
		Assert.Contains("interstitial BackToMenu", Log);
	}

	[Fact]
	public void PlainStartShowsNoInterstitialAndHidesRemoveAdsOnceRemoved()
	{
		// With "Adds" already 1 and no return flag set, loading must log no interstitial of any
		// kind and must hide the remove-ads button.
		PlayerPrefs.SetInt("Adds", 1);
		Menus_Script_Handler menu = LoadMenu();
		Assert.DoesNotContain("interstitial", Log);
		Assert.False(menu.RemoveAdsButton.activeSelf);
	}

	[Fact]
	public void PlayOpensTheLevelListWithTheStoredLevelsUnlocked()
	{
		Menus_Script_Handler menu = LoadMenu();
		menu.playButton();
		Assert.True(menu.level_selection.activeSelf);
		Assert.False(menu.main_menu_screen.activeSelf);
		Assert.True(Open(menu.level[0]));
		Assert.False(Open(menu.level[1]));
		Assert.True(menu.unlockAllButton.activeSelf);

		// "unlockLevel" counts open levels from the start of the array. With 3, indexes 0 to 2 are
		// open and index 3 stays locked. playButton is called again so the buttons reflect the new
		// value.
		PlayerPrefs.SetInt("unlockLevel", 3);
		menu.playButton();
		Assert.True(Open(menu.level[2]));
		Assert.False(Open(menu.level[3]));

		// Unlocking as many levels as the array holds is expected to hide the unlock-all button.
		PlayerPrefs.SetInt("unlockLevel", menu.level.Length);
		menu.playButton();
		Assert.False(menu.unlockAllButton.activeSelf);
	}

	[Fact]
	public void LevelButtonLoadsItsScene()
	{
		// PlayLevel(5) is expected to end in "Level5" with its gameplay object present. One
		// Engine.Frame runs before the checks.
		LoadMenu().PlayLevel(5);
		Engine.Frame();
		Assert.Equal("Level5", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Gameplay_Script"));
	}

	[Fact]
	public void BackAndEscapeReturnToTheMainScreenAndEscapeThereAsksForTheExitAd()
	{
		Menus_Script_Handler menu = LoadMenu();
		menu.playButton();
		PlayerPrefs.SetInt("ChartBoastPart", 1);
		menu.backButton();
		Assert.True(menu.main_menu_screen.activeSelf);
		Assert.False(menu.level_selection.activeSelf);
		Assert.Contains("interstitial MainMenu", Log);

		menu.playButton();
		// The first Escape in level selection only returns to the main screen and must not log an
		// exit ad. A second Escape, now on the main screen, logs "exit ad MainMenu".
		Engine.PressKey(KeyCode.Escape);
		Assert.False(menu.inLevelSelection);
		Assert.DoesNotContain("exit ad", Log);
		Engine.PressKey(KeyCode.Escape);
		Assert.Contains("exit ad MainMenu", Log);
	}

	[Fact]
	public void PanelButtonOpensAndClosesThePanel()
	{
		Menus_Script_Handler menu = LoadMenu();
		Animator animator = menu.panel.GetComponent<Animator>();
		menu.movement_of_other_Buttons();
		Assert.True(menu.panel.activeSelf);
		Assert.True(animator.GetBool("pop_up"));
		Assert.Same(menu.arrow_down, menu.arrows.GetComponent<Image>().sprite);

		menu.movement_of_other_Buttons();
		Assert.True(animator.GetBool("pop_down"));
		Assert.False(animator.GetBool("pop_up"));
		Assert.Same(menu.arrow_up, menu.arrows.GetComponent<Image>().sprite);
		// After closing, the panel must still be active at 0.9 s and gone by 1.1 s, so it hides
		// about one second after pop_down is set.
		Engine.Run(0.9f);
		Assert.True(menu.panel.activeSelf);
		Engine.Run(0.2f);
		Assert.False(menu.panel.activeSelf);
	}

	[Fact]
	public void RateUsAndMoreAppsOpenTheStore()
	{
		Menus_Script_Handler menu = LoadMenu();
		menu.rateUSButton();
		menu.moreAppsButton();
		// Rate-us opens the market URL built from the package name, and more-apps opens the
		// developer page on the web store.
		Assert.Contains("Open URL: market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, Log);
		Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=", Log);
	}

	[Fact]
	public void PurchasesChangeNothingUntilTheStoreReportsThemPaid()
	{
		Menus_Script_Handler menu = LoadMenu();
		// Pressing the purchase buttons alone changes nothing: the store logs the SKU as unpaid
		// and "Adds" stays 0. Only PurchaseSuccessful with a SKU applies that SKU's effect.
		menu.RemoveAdsButtonPressed();
		menu.unlockAllButtonPressed();
		Assert.Contains("Store: remove_ads was not paid for", Log);
		Assert.True(menu.RemoveAdsButton.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Adds"));

		// SKUs[0] is expected to hide the remove-ads button and set "Adds" to 1. SKUs[1] is
		// expected to open every level button and hide unlock-all.
		menu.PurchaseSuccessful(menu.aiap.SKUs[0]);
		Assert.False(menu.RemoveAdsButton.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Adds"));

		menu.PurchaseSuccessful(menu.aiap.SKUs[1]);
		Assert.False(menu.unlockAllButton.activeSelf);
		Assert.All(menu.level, level => Assert.True(Open(level)));
	}

	[Fact]
	public void InviteFriendsHandsTheInvitationToTheAdSdk()
	{
		LoadMenu().inviteFreinds();
		Assert.Contains("invite Invitation to Play : " + AdNetworkID_Android.EMAIL_SUBJECT, Log);
	}

	[Fact]
	public void QuittingAndPausingReachTheAdSdk()
	{
		LoadMenu();
		GameObject menuObject = GameObject.Find("Menus_Script");
		// SendMessage calls the lifecycle handlers directly, so pause and quit can be checked
		// without suspending or stopping the test host.
		menuObject.SendMessage("OnApplicationPause", true);
		menuObject.SendMessage("OnApplicationQuit");
		Assert.Contains("application pause True", Log);
		Assert.Contains("application quit", Log);
	}
}
