/*
 * Builds each scene by hand so the scripts' fields and lookups find what they expect. Make, Button
 * and Dialog are the building blocks. MainMenu and Level1 are the builders that Engine.AddScene
 * stores and runs at the end of a loading frame, after the old objects are cleared. Level1 starts
 * from Gameplay's shared level UI and adds the truck, its scripts and the parking spot. A
 * constructed object joins the engine's list at once, so a builder run outside a load leaves
 * objects that the next load clears.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code as the engine would load them: the objects, components and wiring
/// that the scripts look up.
/// </summary>
public static class Scenes
{
	public static GameObject Make(string name, bool active = true, Transform parent = null)
	{
		GameObject made = new GameObject(name);
		// A hidden object also hides its children: activeInHierarchy checks the parents, and Find
		// and Frame skip anything not active in the hierarchy.
		made.SetActive(active);
		// A null parent leaves the object as a root.
		made.transform.SetParent(parent);
		return made;
	}

	public static GameObject Button(string name, Transform parent = null)
	{
		GameObject button = Make(name, true, parent);
		// The Image carries the colour and sprite that scripts set, and the Button carries
		// interactable.
		button.AddComponent<Image>();
		button.AddComponent<Button>();
		return button;
	}

	/// <summary>A hidden dialog whose text sits at child 0 of child 0.</summary>
	public static GameObject Dialog(string name)
	{
		GameObject dialog = Make(name, false);
		// The panel and text are active themselves, so showing the dialog alone reveals them.
		Make("Text", true, Make("Panel", true, dialog.transform).transform).AddComponent<Text>();
		return dialog;
	}

	/// <summary>
	/// Throws if the dialog lacks that shape. The text is null until a script sets it.
	/// </summary>
	public static string DialogText(GameObject dialog) => dialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text;

	public static void MainMenu()
	{
		// Program and the tests find the menu script by this name.
		GameObject menuObject = Make("Menus_Script");
		Menus_Script_Handler menu = menuObject.AddComponent<Menus_Script_Handler>();
		menu.aiap = menuObject.AddComponent<AndroidInAppPurchases>();
		menu.aiap.SKUs = new[] { "remove_ads", "unlock_all_levels" };
		menu.main_menu_screen = Make("Main Menu Screen");
		menu.PlayButton = Button("Play Button", menu.main_menu_screen.transform);
		menu.RemoveAdsButton = Button("Remove Ads Button", menu.main_menu_screen.transform);
		menu.arrows = Button("Arrows", menu.main_menu_screen.transform);
		menu.panel = Make("Panel", false, menu.main_menu_screen.transform);
		menu.panel.AddComponent<Animator>();
		menu.arrow_down = new Sprite();
		menu.arrow_up = new Sprite();
		// Level Selection starts hidden, so Find cannot reach its buttons; callers go through
		// menu.level instead.
		menu.level_selection = Make("Level Selection", false);
		menu.unlockAllButton = Button("Unlock All Button", menu.level_selection.transform);
		// Twelve buttons, one per Level scene that GameTest adds.
		menu.level = new GameObject[12];
		for (int i = 0; i < menu.level.Length; i++)
		{
			// Locked, as the scene sets them: faded and not clickable.
			menu.level[i] = Button("Level " + (i + 1), menu.level_selection.transform);
			// Alpha 0.5 gives the faded look.
			menu.level[i].GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
			menu.level[i].GetComponent<Button>().interactable = false;
		}
	}

	/// <summary>The level UI that every level holds.</summary>
	public static Gameplay_Script_Handler Gameplay()
	{
		Gameplay_Script_Handler gsh = Make("Gameplay_Script").AddComponent<Gameplay_Script_Handler>();
		gsh.objective_dailoug = Dialog("Objective Dialog");
		gsh.secDialoug = Dialog("Secondary Dialog");
		gsh.gp_1 = Make("Driving Buttons");
		gsh.gp_2 = Make("Camera Button");
		gsh.gp_3 = Make("Vehicle Buttons");
		// The main camera starts hidden. The tests show it comes on some time after OK on the
		// objective.
		gsh.main_camera = Make("Main Camera", false);
		// Level1 reads this controller back through GetComponent, so Gameplay must run first.
		gsh.main_camera.AddComponent<VehicleCameraController>();
		gsh.second_camera = Make("Second Camera", false);
		gsh.third_camera = Make("Third Camera", false);
		gsh.loadingScreenObject = Make("Loading Screen", false);
		// Loading 1 and Loading 2 are children 0 and 1, which LevelFlowTests checks in turn.
		Make("Loading 1", false, gsh.loadingScreenObject.transform);
		Make("Loading 2", false, gsh.loadingScreenObject.transform);
		gsh.pause_dailoug = Make("Pause Dialog", false);
		gsh.level_fail = Make("Level Fail Dialog", false);
		gsh.level_complete = Make("Level Complete Dialog", false);
		gsh.rate_us_dialoug = Make("Rate Us Dialog", false);
		gsh.GP_sound = Make("Game Play Sound");
		// The three sounds are roots held by no field of gsh.
		Make("Button Sound").AddComponent<AudioSource>();
		Make("Level Fail Sound").AddComponent<AudioSource>();
		Make("Level Complete Sound").AddComponent<AudioSource>();
		return gsh;
	}

	/// <summary>Level 1: park the dump truck on the spot and tip its load.</summary>
	public static void Level1()
	{
		Gameplay_Script_Handler gsh = Gameplay();
		GameObject truck = Make("Dump Truck");
		// Tags default to Untagged, so the truck and spot get the tags the level scripts see.
		truck.tag = "Dump_Truck";
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<Animator>();
		Simple_parking parking = truck.AddComponent<Simple_parking>();
		// Red and green are distinct materials. The spot starts on red, and Program checks that it
		// shows green after the trigger.
		parking.green = new Material { color = new Color(0, 1, 0) };
		parking.red = new Material { color = new Color(1, 0, 0) };
		parking.glow = Make("Parking Glow");
		parking.levelComCam = Make("Level Complete Camera", false);
		parking.Maincamera = gsh.main_camera;
		parking.GamePlayButtons = gsh.gp_1;

		Vehicle_Controls_Selected vcs = truck.AddComponent<Vehicle_Controls_Selected>();
		gsh.vcs = vcs;
		// The vehicle script and the gameplay handler hold each other.
		vcs.gsh = gsh;
		vcs.vcc = gsh.main_camera.GetComponent<VehicleCameraController>();
		vcs.using_dumper_truck = true;
		vcs.levelComplete_DumpTruck = true;
		vcs.dumperTruck_WithAnimatorController = truck;
		vcs.dumper_Camera = Make("Dumper Camera", false);
		vcs.dust_particle_emitter = Make("Dust", false);
		vcs.sand_in_dumper = Make("Sand In Dumper", true, truck.transform);
		// The sand's Animator exists but starts disabled.
		vcs.sand_in_dumper.AddComponent<Animator>().enabled = false;
		vcs.sand_on_place = Make("Sand On Place", false);
		vcs.sandFloor_SpawnArea = Make("Sand Spawn Area");
		vcs.sandFloor_SpawnArea.transform.position = new Vector3(12, 0, 40);
		vcs.dumperButton = Button("Dumper Button", gsh.gp_3.transform);
		vcs.dumper_up = new Sprite();
		vcs.dumper_down = new Sprite();
		// One level-complete camera object is shared by the parking script and the vehicle script.
		vcs.levelCompleteCamera = parking.levelComCam;

		GameObject spot = Make("Parking Spot");
		spot.tag = "Parkingspot";
		// Program passes this Collider to OnTriggerEnter.
		spot.AddComponent<Collider>();
		// The setter stores the material as sharedMaterial, so the spot's renderer holds the very
		// object in parking.red.
		spot.AddComponent<MeshRenderer>().material = parking.red;
	}
}
