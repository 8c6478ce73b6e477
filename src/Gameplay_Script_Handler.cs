/*
 * Drives one level's flow and UI. Awake starts a coroutine that steps through the loading-screen
 * children and then shows the objective for the scene name. Dismissing the objective or contract
 * brings up the main camera and the gameplay buttons. Other handlers cycle cameras, swap excavator
 * control panels, toggle bus lights, and pause or resume by nearly freezing Time.timeScale and
 * muting AudioListener. level_complete_dailoug and level_fail_dailoug share
 * level_complete_or_fail_event, so only the first one called runs per scene load. Completing a
 * level advances the saved unlock progress, and both outcomes may show an interstitial through
 * showAds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gameplay_Script_Handler : MonoBehaviour {
	public GameObject objective_dailoug;
	public GameObject gp_1, gp_2 ,gp_3;
	public GameObject main_camera,second_camera,third_camera;
	public GameObject main_camera_temp,second_camera_temp,third_camera_temp;
	public GameObject loadingScreenObject;
	public GameObject pause_dailoug;
	public GameObject level_fail,level_complete;
	public GameObject GP_sound;
	/// <summary>
	/// Set by whichever end dialog runs first. It blocks the other one and blocks repeats for the
	/// rest of this scene load.
	/// </summary>
	public bool level_complete_or_fail_event;
	/// <summary>
	/// Limits showAds to one interstitial per scene load, even if called more than once.
	/// </summary>
	public bool displayAdsOnce;
	/// <summary>
	/// Inspector switch: setting it at runtime raises the complete dialog on the next frame.
	/// </summary>
	public bool level_complete_test;
	public bool level_fail_test;
	public AudioListener[] audio;
	public GameObject rate_us_dialoug;
	public GameObject escavatorMovementControls,escavatorEscavateControls;
	public Vehicle_Controls_Selected vcs;
	public bool displayObjectiveDialoug;
	public Cut_Scene_Handler csh;
	public GameObject contract_image,secDialoug,cutSceneCamera,cutSceneGameObject;

	public GameObject busLights,busLightButton;
	/// <summary>
	/// Holds only 0 or 1 between calls to Bus_lightingCount.
	/// </summary>
	public int busLight_Count;
	public Sprite busLight_On,busLight_Off;

	void Awake(){
		// Pause and the end dialogs leave timeScale near zero, so a newly loaded scene resets it
		// to run normally.
		Time.timeScale = 1;
		PlayerPrefs.SetInt("ChartBoastPart",1);
		SelteMex.TenlogixAds.logScreen("User started playing : "+Application.loadedLevelName);
		SelteMex.TenlogixAds.destroyBanners ();

		SelteMex.TenlogixAds.destroyBanners ();

		StartCoroutine (loadScreenDisplay());
	}
	/// <summary>
	/// Each loading-screen child is shown for 0.5 s in turn. With four children, the screen lasts 2
	/// s before the objective appears. The gameplay buttons stay hidden until a dialog is
	/// dismissed.
	/// </summary>
	IEnumerator loadScreenDisplay(){
		loadingScreenObject.SetActive (true);
		hide_all_game_play_buttons ();
		int i = 0;
		while (i < loadingScreenObject.transform.childCount) {
			loadingScreenObject.transform.GetChild (i).gameObject.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			loadingScreenObject.transform.GetChild (i).gameObject.SetActive (false);
			i++;
		}
		loadingScreenObject.SetActive (false);
		display_objective_dailoug ();
	}
	/// <summary>
	/// Two-press toggle. The first press makes the count 1 and turns the lights on with the on
	/// sprite. The second makes it 2, turns them off, and resets the count to 0.
	/// </summary>
	public void Bus_lightingCount(){
		busLight_Count++;
		if(busLight_Count ==1){
			busLightButton.GetComponent<Image>().sprite = busLight_On;
			busLights.SetActive(true);
		}		
		if (busLight_Count ==2)
		{
			busLightButton.GetComponent<Image>().sprite = busLight_Off;
			busLights.SetActive(false);
			busLight_Count =0;
		}
	}
	// Use this for initialization
	void Start () {	}
	// Update is called once per frame
	void Update () {
		// On Android the back button is reported as Escape, so back also pauses.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			pause_game_play();
		}
		if (level_complete_test) {
			// Clearing the flag before the call makes each set of the switch fire the dialog once.
			level_complete_test = false;
			level_complete_dailoug ();
		}
		if (level_fail_test) {
			level_fail_test = false;
			level_fail_dailoug ();
		}
	}
	public void rateUSButton(){
		SelteMex.TenlogixAds.logScreen ("Rate us Cliked in GamePlay");
		Application.OpenURL("market://details?id="+AdNetworkID_Android.PACKAGE_NAME);
	}

	public void hide_all_game_play_buttons(){ gp_1.SetActive(false); gp_2.SetActive(false); gp_3.SetActive(false);}
	public void show_all_game_play_buttons(){ gp_1.SetActive(true); gp_2.SetActive(true); gp_3.SetActive(true); }

	void display_objective_dailoug(){
		objective_dailoug.SetActive (true);
		objective_text ();
	}

	/// <summary>
	/// Matches the exact scene name. A scene not listed keeps whatever text the dialog already has.
	/// The label is the first child of the dialog's first child.
	/// </summary>
	void objective_text(){
		if (Application.loadedLevelName == "Level1") {
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Drive turck to the destination";
		}
		if(Application.loadedLevelName == "Level2"){
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Drive the Excavator to the destination";
		}
		if(Application.loadedLevelName == "Level3"){
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Now, Load the sand into the turck and drive to the destination";
		}
		if(Application.loadedLevelName == "Level4"){
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Drive turck to complete the task";
		}
		if(Application.loadedLevelName == "Level5"){
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Drive excavtor to the destination";
		}

		if(Application.loadedLevelName == "Level6"){
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Dump the sand using dump truck";
		}
		if(Application.loadedLevelName == "Level7"){
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Drive Dump truck to complete the task";
		}
		if(Application.loadedLevelName == "Level8"){
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Drive excavtor to the destination";
		}
		if(Application.loadedLevelName == "Level9"){
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Drive excavtor to load the sand into the truck.";
		}
		if(Application.loadedLevelName == "Level10"){
			objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "Drive turck to complete task";
		}
	}
	public void turn_off_all_cameras(){
		main_camera.SetActive (false);
		second_camera.SetActive (false);
		third_camera.SetActive (false);
	}
	/// <summary>
	/// Only swaps the references. No camera is activated or deactivated here, but later camera
	/// calls act on the new set.
	/// </summary>
	public void change_cameras(){
		main_camera = main_camera_temp; second_camera = second_camera_temp; third_camera = third_camera_temp;
	}
	public void changeEscavatorControls(){
		// The movement panel's activeSelf decides the direction, and vcs is told to set up or tear
		// down the excavate controls to match.
		if (escavatorMovementControls.activeSelf) {
			escavatorMovementControls.SetActive (false);
			escavatorEscavateControls.SetActive (true);
			vcs.escavator_EscavateControls_Initialize ();
		} else {
			escavatorMovementControls.SetActive (true);
			escavatorEscavateControls.SetActive (false);
			vcs.escavator_EscavateControls_Off ();
		}
	}
	public void Ok_Contract_Pressed(){
		main_camera.SetActive (true);
		cutSceneGameObject.SetActive (false);
		contract_image.SetActive (false);
		show_all_game_play_buttons ();
	}
	public void Ok_dailoug_pressed(){
		objective_dailoug.SetActive (false);
		// The objective is hidden at once. The main camera and buttons follow 2 s later, or 0.1 s
		// later in Level4.
		if (Application.loadedLevelName != "Level4") {
			StartCoroutine(disable_game_play_buttons_on_start(2.0f));
		}else{
			StartCoroutine(disable_game_play_buttons_on_start(0.1f));
		}
	}

	IEnumerator disable_game_play_buttons_on_start(float disable_time){
		yield return new WaitForSeconds(disable_time);
		main_camera.SetActive (true);
		show_all_game_play_buttons ();
	}

	/// <summary>
	/// Cycles main, then second, then third, then back to main. If none of the three is active,
	/// nothing changes.
	/// </summary>
	public void change_camera_prespective(){
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		if (main_camera.activeSelf) {
			main_camera.SetActive(false);
			second_camera.SetActive(true);
			third_camera.SetActive(false);
		}
		else if (second_camera.activeSelf) {
			main_camera.SetActive (false);
			second_camera.SetActive (false);
			third_camera.SetActive (true);
		} else if (third_camera.activeSelf) {
			main_camera.SetActive (true);
			second_camera.SetActive (false);
			third_camera.SetActive (false);
		}
	}
	/// <summary>
	/// Shows the given text in the secondary dialog. The gameplay buttons return only when
	/// okSecondaryDialoug is pressed.
	/// </summary>
	public void secondaryDailoug(string text){		
		secDialoug.SetActive (true);
		secDialoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = text;
	}
	public void okSecondaryDialoug(){
		secDialoug.SetActive (false);
		show_all_game_play_buttons ();
	}

	public void pause_game_play(){
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		GP_sound.SetActive (false);
		AudioListener.volume = 0;
		hide_all_game_play_buttons ();
		// Scaled time barely advances, so a 2 s WaitForSeconds started now would need about 2e7
		// real seconds. Any scaled-time coroutine effectively stalls until resume sets the scale
		// back to 1.
		Time.timeScale = 0.0000001f;
		pause_dailoug.SetActive (true);
	}
	public void resume_game_play(){
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		AudioListener.volume = 1;
		GP_sound.SetActive (true);
		show_all_game_play_buttons ();
		Time.timeScale = 1;
		pause_dailoug.SetActive (false);
	}
	public void restart_game_play(){
		SelteMex.TenlogixAds.logScreen ("User restarted = "+Application.loadedLevelName);
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		// Time is reset before reloading so the reloaded scene is not left frozen from the pause
		// dialog.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevelName);
	}
	public void home(){
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		Application.LoadLevel("Main_Menu");
	}
	public void not_now_rate(){
		SelteMex.TenlogixAds.logScreen ("User Choose not to Rate");
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		// Declining the rating moves straight on to the next level.
		next_button_pressed ();
	}
	public void level_fail_dailoug(){
		// The shared flag makes this a no-op once either end dialog has run in this scene.
		if (!level_complete_or_fail_event) {
			level_complete_or_fail_event = true;
			SelteMex.TenlogixAds.logScreen ("User Failed = "+Application.loadedLevelName);
			GP_sound.SetActive (false);
			GameObject.Find ("Level Fail Sound").GetComponent<AudioSource> ().Play ();
			hide_all_game_play_buttons ();
			Handheld.Vibrate ();
			Time.timeScale = 0.0000001f;
			level_fail.SetActive (true);
			showAds ();
		}
	}

	public void level_complete_dailoug(){
		if (!level_complete_or_fail_event) {
			level_complete_or_fail_event = true;
			SelteMex.TenlogixAds.logScreen ("User Completed = "+Application.loadedLevelName);
			// DO THE LEVEL UNLOCKING FROM HERE
			if (Application.loadedLevelName == "Level1" && PlayerPrefs.GetInt("already_level_unlocked",1) == 1) {
				PlayerPrefs.SetInt ("unlockLevel", 2);
				PlayerPrefs.SetInt ("already_level_unlocked", 2);
			} else if (Application.loadedLevelName == "Level2" && PlayerPrefs.GetInt ("already_level_unlocked") == 2) {
				PlayerPrefs.SetInt ("unlockLevel", 3);
				PlayerPrefs.SetInt ("already_level_unlocked", 3);
			} 
			else if (Application.loadedLevelName == "Level3" && PlayerPrefs.GetInt ("already_level_unlocked") == 3) {
				// Shown at most once per install: it needs a Level3 clear that advances progress,
				// and the saved flag is set to 1 as it shows.
				if(Application.loadedLevelName == "Level3" && PlayerPrefs.GetInt ("rate_dialoug",0) == 0){
					PlayerPrefs.SetInt ("rate_dialoug",1);
					rate_us_dialoug.SetActive (true);
				}
				PlayerPrefs.SetInt ("unlockLevel", 4);
				PlayerPrefs.SetInt ("already_level_unlocked", 4);
			}
			else if (Application.loadedLevelName == "Level4" && PlayerPrefs.GetInt ("already_level_unlocked") == 4) {
				PlayerPrefs.SetInt ("unlockLevel", 5);
				PlayerPrefs.SetInt ("already_level_unlocked", 5);
			}else if (Application.loadedLevelName == "Level5" && PlayerPrefs.GetInt ("already_level_unlocked") == 5) {
				PlayerPrefs.SetInt ("unlockLevel", 6);
				PlayerPrefs.SetInt ("already_level_unlocked", 6);
			}else if (Application.loadedLevelName == "Level6" && PlayerPrefs.GetInt ("already_level_unlocked") == 6) {
				PlayerPrefs.SetInt ("unlockLevel", 7);
				PlayerPrefs.SetInt ("already_level_unlocked", 7);
			}else if (Application.loadedLevelName == "Level7" && PlayerPrefs.GetInt ("already_level_unlocked") == 7) {
				PlayerPrefs.SetInt ("unlockLevel", 8);
				PlayerPrefs.SetInt ("already_level_unlocked", 8);
			}else if (Application.loadedLevelName == "Level8" && PlayerPrefs.GetInt ("already_level_unlocked") == 8) {
				PlayerPrefs.SetInt ("unlockLevel", 9);
				PlayerPrefs.SetInt ("already_level_unlocked", 9);
			}else if (Application.loadedLevelName == "Level9" && PlayerPrefs.GetInt ("already_level_unlocked") == 9) {
				PlayerPrefs.SetInt ("unlockLevel", 10);
				PlayerPrefs.SetInt ("already_level_unlocked", 10);
			}
			GP_sound.SetActive (false);
			Handheld.Vibrate ();
			GameObject.Find ("Level Complete Sound").GetComponent<AudioSource> ().Play ();
			hide_all_game_play_buttons ();
			// The nearly frozen time halts gameplay behind the complete dialog, as in pause.
			Time.timeScale = 0.0000001f;
			level_complete.SetActive (true);
			showAds ();
		}
	}
	public void next_button_pressed(){
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();
		// Loads the next build index, except Level12, which returns to build index 0.
		if (Application.loadedLevelName == "Level12") {
			Application.LoadLevel(0);
		} else {
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}
	void showAds(){
		if (!displayAdsOnce) {
			displayAdsOnce = true;
			// The "Adds" key set to 1 skips interstitials entirely.
			if (PlayerPrefs.GetInt ("Adds", 0) != 1) {
				// The saved counter modulo 5 chooses one of five placement names, and then the
				// counter is incremented. For example, a stored 7 gives 7 % 5 = 2, so "GamePlay2"
				// is requested and 8 is saved. With the default 0, the first call requests
				// "GamePlay".
				int value = PlayerPrefs.GetInt ("Ads");
				if (value % 5 == 0) {
					
					SelteMex.TenlogixAds.getInterestitial("GamePlay");
					Debug.Log ("Interstitial = GamePlay");
					value++;
					PlayerPrefs.SetInt ("Ads", value);
				} else if (value % 5 == 1) {
					
					SelteMex.TenlogixAds.getInterestitial("GamePlay1");
					Debug.Log ("Interstitial = GamePlay");
					value++;
					PlayerPrefs.SetInt ("Ads", value);
				} else if (value % 5 == 2) {
					
					SelteMex.TenlogixAds.getInterestitial("GamePlay2");
					Debug.Log ("Interstitial = GamePlay1");
					value++;
					PlayerPrefs.SetInt ("Ads", value);
				} else if (value % 5 == 3) {
					
					SelteMex.TenlogixAds.getInterestitial("GamePlay3");
					Debug.Log ("Interstitial = GamePlay2");
					value++;
					PlayerPrefs.SetInt ("Ads", value);
				} else if (value % 5 == 4) {
					
					SelteMex.TenlogixAds.getInterestitial("GamePlay4");
					Debug.Log ("Interstitial = GamePlay3");
					value++;
					PlayerPrefs.SetInt ("Ads", value);
				} 
			}
		}
	}
}
