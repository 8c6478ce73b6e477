/*
 * Builds by hand the gameplay objects that the excavation and pickup bus tests need. Scenes.Make
 * creates named objects, optionally inactive and optionally parented, and their fields are wired
 * directly. Vehicle is the shared step: it puts the controls component on a new object, links it
 * to the gameplay handler and that handler's camera controller, and gives it three fresh
 * joysticks. Tests then drive those joysticks with Hold.
 */
using CnControls;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The vehicles of the levels that the example does not build, wired as their scenes hold them.
/// </summary>
public static class Rigs
{
	public static SimpleJoystick Joystick(string name) => Scenes.Make(name).AddComponent<SimpleJoystick>();

	/// <summary>
	/// Sets both axis values and marks the stick as pressed. The values stay until changed, so a
	/// test can hold a direction over many frames and release it by clearing joystickPress_state.
	/// </summary>
	public static void Hold(SimpleJoystick stick, float horizontal, float vertical)
	{
		stick.HorizintalAxis_Value = horizontal;
		stick.VerticalAxis_Value = vertical;
		stick.joystickPress_state = true;
	}

	public static Vehicle_Controls_Selected Vehicle(string name, Gameplay_Script_Handler gsh)
	{
		Vehicle_Controls_Selected vcs = Scenes.Make(name).AddComponent<Vehicle_Controls_Selected>();
		vcs.gsh = gsh;
		// The camera controller is read from the handler's main camera, so the handler passed in
		// must already have that camera.
		vcs.vcc = gsh.main_camera.GetComponent<VehicleCameraController>();
		vcs.simpleJoystick_Horizontal = Joystick("Left Joystick");
		vcs.simpleJoystick_Vertical = Joystick("Right Joystick");
		vcs.simpleJoystick_ForArmControler = Joystick("Arm Joystick");
		return vcs;
	}

	/// <summary>Level 3: the excavator scoops sand from the pile into the dump truck.</summary>
	public static void Excavation()
	{
		Gameplay_Script_Handler gsh = Scenes.Gameplay();
		gsh.escavatorMovementControls = Scenes.Make("Excavator Driving Controls");
		gsh.escavatorEscavateControls = Scenes.Make("Excavator Digging Controls", false);
		gsh.main_camera_temp = Scenes.Make("Truck Main Camera", false);
		gsh.second_camera_temp = Scenes.Make("Truck Second Camera", false);
		gsh.third_camera_temp = Scenes.Make("Truck Third Camera", false);

		Vehicle_Controls_Selected vcs = gsh.vcs = Vehicle("Excavator", gsh);
		vcs.gameObject.tag = "Escavator";
		// Tests build their expected angles on these speeds: 10 frames turn the body 10 degrees,
		// and 5 frames raise the hand 10 degrees.
		vcs.rotationValue = 1;
		vcs.rotationValueArm = 2;
		vcs.escavator_escavateCamera = Scenes.Make("Excavator Digging Camera", false);
		// The body, fore arm, arm and hand are nested in that order, so rotating a part carries
		// every part below it.
		vcs.escavatorBody = Scenes.Make("Excavator Body", true, vcs.transform);
		vcs.escavatorForeArm = Scenes.Make("Excavator Fore Arm", true, vcs.escavatorBody.transform);
		vcs.escavatorArm = Scenes.Make("Excavator Arm", true, vcs.escavatorForeArm.transform);
		vcs.escavatorHand = Scenes.Make("Excavator Hand", true, vcs.escavatorArm.transform);
		vcs.escavatorHand.AddComponent<MeshCollider>();
		Hand_Over_Dump_Truck hand = vcs.escavatorHand.AddComponent<Hand_Over_Dump_Truck>();
		// The hand's dump script starts disabled. The pile test expects a scoop to enable it.
		hand.enabled = false;
		hand.vcs = vcs;
		// Child order matters here: the sand-in-hand object is child 0, which the pile reads
		// below, and the particles are child 1.
		Scenes.Make("Sand In Hand", false, hand.transform);
		Scenes.Make("Sand Particles", false, hand.transform);

		GameObject truck = Scenes.Make("Dump Truck");
		hand.pt = truck.AddComponent<Parking_Truck>();
		hand.pt.gsh = gsh;
		hand.inDumpTruck = true;
		hand.sandDumped_Tipper = Scenes.Make("Sand In Tipper", false, truck.transform);
		// Three load objects, one for each of the three pours the trigger test makes before the
		// level passes to the truck.
		hand.sands_InDumpTruck = new GameObject[3];
		for (int i = 0; i < 3; i++)
			hand.sands_InDumpTruck[i] = Scenes.Make("Load " + (i + 1), false, truck.transform);
		// The trigger test looks up this child by name as the truck's receiving collider.
		Scenes.Make("Sand_Getting_Dump_Truck_Escavator", true, truck.transform).AddComponent<Collider>();

		Escavator_Hand_Sand_Detector pile = Scenes.Make("Sand Pile").AddComponent<Escavator_Hand_Sand_Detector>();
		pile.vcs = vcs;
		pile.inHandSand = hand.transform.GetChild(0).gameObject;
		pile.turn_on_hand_dumper_Script = true;
	}

	/// <summary>The pick-up bus level: door and lights.</summary>
	public static void Bus()
	{
		Gameplay_Script_Handler gsh = Scenes.Gameplay();
		gsh.busLights = Scenes.Make("Bus Lights", false);
		gsh.busLightButton = Scenes.Button("Bus Light Button");
		gsh.busLight_On = new Sprite();
		gsh.busLight_Off = new Sprite();
		Vehicle_Controls_Selected vcs = gsh.vcs = Vehicle("Pickup Bus", gsh);
		// The bus object also holds the animator. The open and close sprites are separate
		// instances, so tests can tell the door states apart by reference.
		vcs.using_pickUpBus = true;
		vcs.busDoorState_Button = Scenes.Button("Bus Door Button");
		vcs.busAnimatorComponent = vcs.gameObject;
		vcs.gameObject.AddComponent<Animator>();
		vcs.busDoorState_Open = new Sprite();
		vcs.busDoorState_Close = new Sprite();
	}
}
