/*
 * Drives vehicle controls through joystick values, button methods and trigger messages, then
 * checks transforms, animator parameters, UI state and delayed level results. Frames steps an
 * exact number of frames, so per-frame rates turn into whole numbers of degrees or units.
 * Engine.Run steps whole stretches of seconds for timed sequences. Vehicle rigs come from Rigs or
 * from MixerLevel, which wires the mixer truck, its sliders, its filling pieces and the station
 * component used by the two mixer facts.
 */
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleTests : GameTest
{
	/// <summary>
	/// Steps exactly count frames, so an expected angle is the frame count times a per-frame rate:
	/// 10 frames at 1 degree give 10.
	/// </summary>
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	[Fact]
	public void EachVehicleSetsUpItsCameraWithTheControllerPausedForASecond()
	{
		Vehicle_Controls_Selected vcs = null;
		Load("Level1", () =>
		{
			vcs = Rigs.Vehicle("All Vehicles", Scenes.Gameplay());
			// Every using_ flag is set on one object, so a single load checks that each vehicle
			// kind logs its own camera line. The same load checks that the crane camera turns on
			// and that the camera controller starts disabled and is enabled after about a second.
			vcs.using_dumper_truck = vcs.using_escavatorControls = vcs.using_roadRollerControls = true;
			vcs.using_MixerTruck = vcs.using_craneMachinery = vcs.using_pickUpBus = vcs.using_RoadPainter = true;
			vcs.craneCamera = Scenes.Make("Crane Camera", false);
		});
		foreach (string vehicle in new[] { "dumper truck", "excavator", "road roller", "mixer truck", "bus", "road painter" })
			Assert.Contains("Camera set for the " + vehicle, Log);
		Assert.True(vcs.craneCamera.activeSelf);
		Assert.False(vcs.vcc.enabled);
		Engine.Run(1.02f);
		Assert.True(vcs.vcc.enabled);
	}

	[Fact]
	public void ExcavatorJoysticksTurnTheBodyAndMoveTheHandForearmAndArm()
	{
		Gameplay_Script_Handler gsh = Level("Level3", Rigs.Excavation);
		gsh.changeEscavatorControls();
		Vehicle_Controls_Selected vcs = gsh.vcs;
		// Full right on the horizontal stick turns the body 1 degree per frame, so 10 frames give
		// 10 degrees.
		Rigs.Hold(vcs.simpleJoystick_Horizontal, 1, 0);
		Frames(10);
		Assert.Equal(10, vcs.escavatorBody.transform.localEulerAngles.y, 3);
		vcs.simpleJoystick_Horizontal.joystickPress_state = false;

		// Up on the vertical stick raises the hand 2 degrees per frame: 5 frames reach 10 and set
		// hand_up. Then 10 frames down move it 20 degrees the other way, to 350 in Unity's 0 to
		// 360 euler range, set hand_down and clear hand_up.
		Rigs.Hold(vcs.simpleJoystick_Vertical, 0, 1);
		Frames(5);
		Assert.Equal(10, vcs.escavatorHand.transform.localEulerAngles.x, 3);
		Assert.True(vcs.hand_up);
		Rigs.Hold(vcs.simpleJoystick_Vertical, 0, -1);
		Frames(10);
		Assert.Equal(350, vcs.escavatorHand.transform.localEulerAngles.x, 3);
		Assert.True(vcs.hand_down && !vcs.hand_up);
		vcs.simpleJoystick_Vertical.joystickPress_state = false;

		SimpleJoystick arm = vcs.simpleJoystick_ForArmControler;
		// Holding down for 30 frames leaves the fore arm at 15 degrees. Up then moves it to 5 in a
		// single frame, and 10 more frames leave it at 0.
		Rigs.Hold(arm, 0, -1);
		Frames(30);
		Assert.Equal(15, vcs.escavatorForeArm.transform.localEulerAngles.x, 3);
		Rigs.Hold(arm, 0, 1);
		Frames(1);
		Assert.Equal(5, vcs.escavatorForeArm.transform.localEulerAngles.x, 3);
		Frames(10);
		Assert.Equal(0, vcs.escavatorForeArm.transform.localEulerAngles.x, 3);

		// The arm starts at 40. The test expects 30 after 10 frames right, and still 30 after 5
		// frames left.
		vcs.escavatorArm.transform.localEulerAngles = new Vector3(40, 0, 0);
		Rigs.Hold(arm, 1, 0);
		Frames(10);
		Assert.Equal(30, vcs.escavatorArm.transform.localEulerAngles.x, 3);
		Rigs.Hold(arm, -1, 0);
		Frames(5);
		Assert.Equal(30, vcs.escavatorArm.transform.localEulerAngles.x, 3);
	}

	[Fact]
	public void CraneJoysticksTurnTheBodyAndMoveRopeAndHandToTheirEnds()
	{
		Vehicle_Controls_Selected vcs = null;
		Load("Level10", () =>
		{
			vcs = Rigs.Vehicle("Crane", Scenes.Gameplay());
			vcs.using_craneMachinery = true;
			vcs.craneCamera = Scenes.Make("Crane Camera", false);
			vcs.craneRotatableBody = Scenes.Make("Crane Body");
			vcs.rope_Propeller = Scenes.Make("Rope");
			vcs.rope_Propeller.transform.localPosition = new Vector3(0, -100, 0);
			vcs.crane_handMovement = Scenes.Make("Crane Hand");
			vcs.crane_handMovement.transform.localPosition = new Vector3(-10, 0, 0);
			vcs.rotationValue_Crane = 2;
			vcs.propeller_MovementSpeed = 4;
			vcs.crane_HandMovementSpeed = 1;
		});
		// Five frames at rotationValue_Crane 2 give a Y angle of 10, with X expected at 270.
		Rigs.Hold(vcs.simpleJoystick_Horizontal, 1, 0);
		Frames(5);
		Assert.Equal(new Vector3(270, 10, 0), vcs.craneRotatableBody.transform.localEulerAngles);
		vcs.simpleJoystick_Horizontal.joystickPress_state = false;

		Transform rope = vcs.rope_Propeller.transform;
		// Left on the vertical stick raises the rope from -100 to -60 over 20 frames, 2 units a
		// frame. Holding right for 100 frames is expected to leave it at -420.
		Rigs.Hold(vcs.simpleJoystick_Vertical, -1, 0);
		Frames(20);
		Assert.Equal(-60, rope.localPosition.y);
		Rigs.Hold(vcs.simpleJoystick_Vertical, 1, 0);
		Frames(100);
		Assert.Equal(-420, rope.localPosition.y);
		// One frame up at speed 3, then 10 frames down at speed 4, are expected to end at -421,
		// one unit below the earlier -420.
		vcs.propeller_MovementSpeed = 3;
		Rigs.Hold(vcs.simpleJoystick_Vertical, -1, 0);
		Frames(1);
		vcs.propeller_MovementSpeed = 4;
		Rigs.Hold(vcs.simpleJoystick_Vertical, 1, 0);
		Frames(10);
		Assert.Equal(-421, rope.localPosition.y);

		Transform hand = vcs.crane_handMovement.transform;
		// The hand starts at x -10. It is expected at -2 after 20 frames up, and at -28 after 40
		// frames down.
		Rigs.Hold(vcs.simpleJoystick_Vertical, 0, 1);
		Frames(20);
		Assert.Equal(-2, hand.localPosition.x, 3);
		Rigs.Hold(vcs.simpleJoystick_Vertical, 0, -1);
		Frames(40);
		Assert.Equal(-28, hand.localPosition.x, 3);
	}

	[Fact]
	public void DumpTruckTipsItsSandThenLowersAndTheLevelCompletes()
	{
		Gameplay_Script_Handler gsh = Playing("Level1");
		Vehicle_Controls_Selected vcs = gsh.vcs;
		// Clearing levelComplete_DumpTruck on this first pass checks tipping and lowering with no
		// level completion.
		vcs.levelComplete_DumpTruck = false;
		// Tipping switches to the dumper camera, locks the button, sets the animator's "Dumper
		// Truck" bool and moves the sand to the spawn area. At 2.1 s the sand and dust appear, and
		// by about 4 s the button is usable again and the dust and truck sand are gone.
		vcs.dumperTruck_Controller();
		Assert.True(vcs.dumper_Camera.activeSelf);
		Assert.False(gsh.main_camera.activeSelf);
		Assert.False(vcs.dumperButton.GetComponent<Button>().interactable);
		Assert.True(vcs.dumperTruck_WithAnimatorController.GetComponent<Animator>().GetBool("Dumper Truck"));
		Assert.Equal(vcs.sandFloor_SpawnArea.transform.position, vcs.sand_on_place.transform.position);

		Engine.Run(2.1f);
		Assert.True(vcs.sand_on_place.activeSelf && vcs.dust_particle_emitter.activeSelf);
		Assert.True(vcs.sand_in_dumper.GetComponent<Animator>().enabled);
		Engine.Run(2);
		Assert.True(vcs.dumperButton.GetComponent<Button>().interactable);
		Assert.False(vcs.dust_particle_emitter.activeSelf || vcs.sand_in_dumper.activeSelf);

		// A second call lowers the bed, brings back the main camera and shows the dumper_down
		// sprite.
		vcs.dumperTruck_Controller();
		Assert.False(vcs.dumperTruck_WithAnimatorController.GetComponent<Animator>().GetBool("Dumper Truck"));
		Assert.False(vcs.dumper_Camera.activeSelf);
		Assert.True(gsh.main_camera.activeSelf);
		Assert.Same(vcs.dumper_down, vcs.dumperButton.GetComponent<Image>().sprite);
		Engine.Run(10);
		Assert.False(gsh.level_complete.activeSelf);

		// Level 1 sets levelComplete_DumpTruck: the level completes 4 + 9 s after tipping.
		gsh = Playing("Level1");
		vcs = gsh.vcs;
		vcs.dumperTruck_Controller();
		// Lowering at 4.1 s with the flag left set keeps the main camera off. Completion must fall
		// after 12.6 s and by 13.2 s from tipping.
		Engine.Run(4.1f);
		vcs.dumperTruck_Controller();
		Assert.False(gsh.main_camera.activeSelf);
		Engine.Run(8.5f);
		Assert.False(gsh.level_complete.activeSelf);
		Engine.Run(0.6f);
		Assert.True(gsh.level_complete.activeSelf);
	}

	/// <summary>
	/// Builds a mixer level whose tagged truck also holds its animator and station component. Both
	/// sliders start full and there are ten filling pieces. The station's child collider is the
	/// trigger the truck meets.
	/// </summary>
	static void MixerLevel()
	{
		Vehicle_Controls_Selected vcs = Rigs.Vehicle("Mixer Truck", Scenes.Gameplay());
		vcs.gameObject.tag = "Mixer Truck";
		vcs.gameObject.AddComponent<Animator>();
		vcs.using_MixerTruck = true;
		vcs.mixerTruck = vcs.gameObject;
		vcs.concreteSolution = Scenes.Make("Concrete Solution", false);
		vcs.dumpingCamera = Scenes.Make("Dumping Camera", false);
		vcs.mixerSolutionInTruck_Slider = Scenes.Make("Truck Slider");
		vcs.mixerSolutionInTruck_Slider.AddComponent<Slider>().value = 1;
		vcs.mixerPumpSolution = Scenes.Make("Pump Solution", false);
		vcs.pump_SolutionButton = Scenes.Button("Pump Button");
		vcs.mixerSendingButton = Scenes.Button("Sending Button");
		vcs.mixerSliderSolution = Scenes.Make("Solution Slider");
		vcs.mixerSliderSolution.AddComponent<Slider>().value = 1;
		vcs.concreteSolutionFilling = new GameObject[10];
		for (int i = 0; i < 10; i++)
			vcs.concreteSolutionFilling[i] = Scenes.Make("Piece " + i);

		DumpingForStation_Mixer station = vcs.dumpingForStation_Mixer = vcs.gameObject.AddComponent<DumpingForStation_Mixer>();
		station.dumperButton = Scenes.Button("Pour Button");
		station.mixerSlider = vcs.mixerSolutionInTruck_Slider;
		station.pumpSlider = Scenes.Make("Pump Slider", false);
		station.pumpSlider.AddComponent<Slider>().maxValue = 100;
		station.parkingSpotFinal = Scenes.Make("Final Parking Spot", false);
		GameObject stationed = Scenes.Make("Mixing Station");
		stationed.tag = "Stationed Mixer and Pump";
		Scenes.Make("Station Trigger", true, stationed.transform).AddComponent<Collider>();
	}

	[Fact]
	public void PouringAtTheStationDrainsTheTruckAndPumpsUntilTheFinalSpotAppears()
	{
		Load("Level6", MixerLevel);
		Vehicle_Controls_Selected vcs = Find<Vehicle_Controls_Selected>("Mixer Truck");
		DumpingForStation_Mixer station = vcs.dumpingForStation_Mixer;
		Collider stationTrigger = Find<Collider>("Station Trigger");
		// Entering shows the pump slider and leaving hides it. A second entry makes the pour
		// button interactable.
		vcs.gameObject.SendMessage("OnTriggerEnter", stationTrigger);
		Assert.True(station.pumpSlider.activeSelf);
		vcs.gameObject.SendMessage("OnTriggerExit", stationTrigger);
		Assert.False(station.pumpSlider.activeSelf);
		vcs.gameObject.SendMessage("OnTriggerEnter", stationTrigger);
		Assert.True(station.dumperButton.GetComponent<Button>().interactable);

		// Pouring turns on the concrete and the dumping camera. One frame lowers the truck slider
		// from 1 to 0.8 and locks the button. Within 0.2 s more the truck is empty, and the
		// solution, camera and animator are off.
		vcs.mixerDumping_Controls();
		Assert.True(vcs.concreteSolution.activeSelf && vcs.dumpingCamera.activeSelf);
		Engine.Frame();
		Assert.Equal(0.8f, vcs.mixerSolutionInTruck_Slider.GetComponent<Slider>().value, 3);
		Assert.False(station.dumperButton.GetComponent<Button>().interactable);
		Engine.Run(0.2f);
		Assert.True(vcs.mixerEmpty);
		Assert.False(vcs.concreteSolution.activeSelf || vcs.dumpingCamera.activeSelf);
		Assert.False(vcs.mixerTruck.GetComponent<Animator>().enabled);
		Assert.False(station.parkingSpotFinal.activeSelf);

		// After 10 s the station reports filling done and shows the final spot. From then on,
		// leaving the trigger no longer hides the pump slider.
		Engine.Run(10);
		Assert.True(station.doneFilling);
		Assert.True(station.parkingSpotFinal.activeSelf);
		vcs.gameObject.SendMessage("OnTriggerExit", stationTrigger);
		Assert.True(station.pumpSlider.activeSelf);
	}

	[Fact]
	public void ThePumpFillsEveryPieceAndCompletesTheLevel()
	{
		Load("Level6", MixerLevel);
		Gameplay_Script_Handler gsh = Find<Gameplay_Script_Handler>("Gameplay_Script");
		Vehicle_Controls_Selected vcs = Find<Vehicle_Controls_Selected>("Mixer Truck");
		// Pumping hides the sending button. By 2.1 s the pump solution shows and the first piece's
		// Y scale has turned negative.
		vcs.mixerPump_Controls();
		Assert.False(vcs.mixerSendingButton.activeSelf);
		Engine.Run(2.1f);
		Assert.True(vcs.mixerPumpSolution.activeSelf);
		Assert.True(vcs.concreteSolutionFilling[0].transform.localScale.y < 0);

		// After 40 s all 10 pieces are filled, the last to a Y scale of at most -0.99, and the
		// pump solution and its button are hidden. Completion follows within 9 s more.
		Engine.Run(40);
		Assert.Equal(10, vcs.currentSize);
		Assert.True(vcs.concreteSolutionFilling[9].transform.localScale.y <= -0.99f);
		Assert.False(vcs.mixerPumpSolution.activeSelf || vcs.pump_SolutionButton.activeSelf);
		Assert.False(gsh.level_complete.activeSelf);
		Engine.Run(9);
		Assert.True(gsh.level_complete.activeSelf);
	}

	[Fact]
	public void BusDoorOpensThenCloses()
	{
		Load("Level11", Rigs.Bus);
		Vehicle_Controls_Selected vcs = Find<Vehicle_Controls_Selected>("Pickup Bus");
		Button button = vcs.busDoorState_Button.GetComponent<Button>();
		Animator animator = vcs.busAnimatorComponent.GetComponent<Animator>();
		// The first call sets bus_door_state to 1, shows the open sprite and locks the button for
		// about 2 s. The next call sets it to 2, shows the close sprite and locks the button
		// again.
		vcs.busDoorState_Function();
		Assert.Equal(1, animator.GetInteger("bus_door_state"));
		Assert.Same(vcs.busDoorState_Open, vcs.busDoorState_Button.GetComponent<Image>().sprite);
		Assert.False(button.interactable);
		Engine.Run(2.1f);
		Assert.True(button.interactable);

		vcs.busDoorState_Function();
		Assert.Equal(2, animator.GetInteger("bus_door_state"));
		Assert.Same(vcs.busDoorState_Close, vcs.busDoorState_Button.GetComponent<Image>().sprite);
		Assert.False(button.interactable);
	}
}
