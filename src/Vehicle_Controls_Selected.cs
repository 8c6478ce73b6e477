/*
 * Runs the touch controls and scripted sequences for whichever vehicle the inspector flags select.
 * Start picks the matching camera setup, and each setup calls a camera_for_ method on vcc and then
 * pauses vcc for one second. Update polls three SimpleJoystick inputs every frame to turn
 * excavator parts and to move the crane rope and hand within fixed limits, and it advances the
 * mixer truck's drain and fill. UI button handlers for the dumper, mixer and bus door step small
 * counters between two states, and coroutines time the animations before asking gsh to show the
 * level-complete dialog.
 */
using UnityEngine;
using System.Collections;
using CnControls;
using UnityEngine.UI;
using EVP;

public class Vehicle_Controls_Selected : MonoBehaviour {

	/// <summary>
	/// Camera controller that each *_camera_settings method reconfigures and that delayed_change
	/// briefly disables.
	/// </summary>
	public VehicleCameraController vcc;
	public Gameplay_Script_Handler gsh;
	/// <summary>
	/// Its horizontal axis turns the excavator body or the crane body.
	/// </summary>
	public SimpleJoystick simpleJoystick_Horizontal;
	/// <summary>
	/// Its vertical axis drives the excavator hand and the crane hand, and its horizontal axis
	/// drives the crane rope.
	/// </summary>
	public SimpleJoystick simpleJoystick_Vertical;
	/// <summary>
	/// Vertical axis drives the excavator forearm and horizontal axis drives the arm.
	/// </summary>
	public SimpleJoystick simpleJoystick_ForArmControler;

	//Dumper Truck Function
	public GameObject dumperTruck_WithAnimatorController;
	public GameObject dumper_Camera;
	public GameObject dust_particle_emitter;
	public GameObject sand_in_dumper;
	public GameObject sand_on_place;
	public GameObject sandFloor_SpawnArea;
	public GameObject dumperButton;
	public Sprite dumper_up;
	public Sprite dumper_down;
	/// <summary>
	/// Goes 0 to 1 to 2 on each dumperTruck_Controller call and is reset to 0 at 2, so presses
	/// alternate between tipping and lowering.
	/// </summary>
	public int dumper_counter;



	//Controls Activation
	public bool using_dumper_truck;
	public bool using_escavatorControls;
	public bool using_craneMachinery;

	//Escavator Function
	public bool escavatorHandDown;
	public bool escavatorHandUp;
	public bool hand_down;
	public bool hand_up;
	/// <summary>
	/// Degrees added per frame to the excavator body, forearm and arm angles; it is not scaled by
	/// Time.deltaTime, so turn speed follows the frame rate.
	/// </summary>
	public float rotationValue;
	/// <summary>
	/// Degrees per frame for the excavator hand, also frame-rate dependent.
	/// </summary>
	public float rotationValueArm;
	public float clamp_valueForeArm;
	public float clamp_valueArm;
	public GameObject escavatorBody;
	public GameObject escavatorForeArm;
	public GameObject escavatorArm;
	public GameObject escavatorHand;
	public GameObject escavator_escavateCamera;
	public int escavatorCounter;

	//Road Roller
	public bool using_roadRollerControls;

	//MixerTruck
	public bool using_MixerTruck;
	/// <summary>
	/// While true, Update drains the mixer slider by 0.1 per frame.
	/// </summary>
	public bool start_descreasing;
	/// <summary>
	/// Makes the empty-mixer handling in Update run only once.
	/// </summary>
	public bool onceCalled;
	public bool mixerEmpty;
	public bool startFilling_Solution;
	/// <summary>
	/// Makes the level-complete start after filling run only once.
	/// </summary>
	public bool onceComplete;

	public GameObject concreteSolution;
	public GameObject dumpingCamera;
	public GameObject mixerSolutionInTruck_Slider;
	public GameObject mixerTruck;
	public GameObject mixerPumpSolution;
	public GameObject pump_SolutionButton;
	public GameObject mixerBelt;
	public GameObject mixerSendingButton;
	public GameObject mixerSliderSolution;
	/// <summary>
	/// Goes 0 to 1 to 2 on each mixerDumping_Controls call and returns to 0 at 2.
	/// </summary>
	public int mixerDumpControlState;
	public int mixerPumpControlState;
	/// <summary>
	/// Index of the concreteSolutionFilling piece being shrunk; filling stops when it reaches 10,
	/// so the array needs at least 10 entries.
	/// </summary>
	public int currentSize;
	public DumpingForStation_Mixer dumpingForStation_Mixer;

	public GameObject[] concreteSolutionFilling;

     //CraneMachinery
	public GameObject craneCamera;
	public GameObject craneRotatableBody;
	public GameObject rope_Propeller;
	public GameObject crane_handMovement;
	/// <summary>
	/// Degrees per frame for the crane body's yaw.
	/// </summary>
	public float rotationValue_Crane;
	public float clamp_valueRope_Propller;
	public float propeller_MovementSpeed;
	public float crane_HandMovementSpeed;
	/// <summary>
	/// These four flags latch when the rope or hand reaches a limit and block further movement that
	/// way until the stick is pushed the opposite way.
	/// </summary>
	public bool atEndofPropeller_Movement_start;
	public bool atEndofPropeller_Movement_edge;
	public bool atEndofHand_Movement_start;
	public bool atEndofHand_Movement_end;

	//PickUpBus
	public bool using_pickUpBus;
	public GameObject busDoorState_Button;
	public GameObject busAnimatorComponent;
	/// <summary>
	/// Goes 0 to 1 to 2 on each busDoorState_Function call and is reset to 0 at 2.
	/// </summary>
	public int busDoorState_Value;

	public Sprite busDoorState_Open;
	public Sprite busDoorState_Close;


	public bool using_RoadPainter;

	//Level1
	public bool levelComplete_DumpTruck;
	/// <summary>
	/// Optional; delayed_levelComplete activates it only when it is assigned.
	/// </summary>
	public GameObject levelCompleteCamera;


	// Use this for initialization
	void Start () {

	

		// Each flag is checked on its own, so if several are set, several camera setups run in
		// this order.
		if (using_dumper_truck == true) {
			dumper_truk_camera_settings ();
		}
		
		if (using_escavatorControls == true) {
			escavator_camera_settings();
		}

		if(using_roadRollerControls == true)
		{
			road_roller_camera_settings();
		
		}

		if(using_MixerTruck == true)
		{
			mixerTruck_camera_settings();
		}

		if(using_craneMachinery == true)
		{
			// The crane only activates its own camera and makes no vcc call.
			craneCamera.SetActive (true);
		}

		if(using_pickUpBus == true)
		{
			pickUpBus_camera_settings();
		}

		if(using_RoadPainter == true)
		{
			roadPainter_camera_settings();
		}
	}
	
	/// <summary>
	/// Each setup below switches vcc to a vehicle-specific camera and then runs delayed_change.
	/// </summary>
	public void dumper_truk_camera_settings()
	{
		vcc.camera_for_dumperTruck ();
		StartCoroutine (delayed_change ());
	}

	public void escavator_camera_settings()
	{
		vcc.camera_for_Escavator ();
		StartCoroutine(delayed_change());

	}


	public void road_roller_camera_settings()
	{
		vcc.camera_for_RoadRoller ();
		StartCoroutine (delayed_change ());
	}

	public void mixerTruck_camera_settings()
	{
		vcc.camera_for_MixerTruck ();
		StartCoroutine (delayed_change ());
	}

	public void pickUpBus_camera_settings()
	{
		vcc.camera_for_Bus ();
		StartCoroutine (delayed_change ());
	}

	public void roadPainter_camera_settings()
	{
		vcc.camera_for_RoadPainter ();
		StartCoroutine (delayed_change ());
	}

	/// <summary>
	/// Disables vcc and turns it back on one second later.
	/// </summary>
	IEnumerator delayed_change()
	{
		vcc.enabled = false;
		yield return new WaitForSeconds (1);
		vcc.enabled = true;

	}

	/// <summary>
	/// Shows the digging camera and turns on excavator joystick handling in Update.
	/// </summary>
	public void escavator_EscavateControls_Initialize()
	{
		escavator_escavateCamera.SetActive (true);
		using_escavatorControls = true;
	}

	/// <summary>
	/// Only hides the camera; using_escavatorControls stays true, so joystick control continues.
	/// </summary>
	public void escavator_EscavateControls_Off()
	{
		escavator_escavateCamera.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
	
		//----------------Escavator Controls--------------------//
		if(using_escavatorControls == true)
		{
		// Turns the body about Y while the stick is held past a 0.2 dead zone and the joystick
		// uses the Horizontal axis; X and Z are forced to 0 each time.
		if(simpleJoystick_Horizontal.HorizintalAxis_Value > 0.2f && simpleJoystick_Horizontal.joystickPress_state == true && simpleJoystick_Horizontal.HorizintalAxis.Name.Equals("Horizontal"))
		{
			escavatorBody.transform.localEulerAngles = new Vector3(0,escavatorBody.transform.localEulerAngles.y+rotationValue,0);

		}
		else if(simpleJoystick_Horizontal.HorizintalAxis_Value < -0.2f && simpleJoystick_Horizontal.joystickPress_state == true && simpleJoystick_Horizontal.HorizintalAxis.Name.Equals("Horizontal"))
		{
			escavatorBody.transform.localEulerAngles = new Vector3(0,escavatorBody.transform.localEulerAngles.y-rotationValue,0);
		}



		// A 0.3 dead zone applies here, wider than the 0.2 used elsewhere; hand pitch is not
		// clamped.
		if(simpleJoystick_Vertical.VerticalAxis_Value > 0.3f && simpleJoystick_Vertical.joystickPress_state == true && simpleJoystick_Vertical.VerticalAxis.Name.Equals("Vertical"))
		{
			float r = escavatorHand.transform.localEulerAngles.x+rotationValueArm;
			escavatorHand.transform.localEulerAngles = new Vector3(r,0,0);
			// hand_up and hand_down record the last direction the hand moved.
			hand_up = true;
			hand_down = false;
					
		}
		else if(simpleJoystick_Vertical.VerticalAxis_Value < -0.3f && simpleJoystick_Vertical.joystickPress_state == true && simpleJoystick_Vertical.VerticalAxis.Name.Equals("Vertical"))
		{
			float r = escavatorHand.transform.localEulerAngles.x-rotationValueArm;
			escavatorHand.transform.localEulerAngles = new Vector3(r,0,0);
			hand_up = false;
			hand_down = true;
		}
		if(simpleJoystick_ForArmControler.VerticalAxis_Value > 0.2f && simpleJoystick_ForArmControler.joystickPress_state == true && simpleJoystick_ForArmControler.VerticalAxis.Name.Equals("Vertical"))
		{
			// Pushing up subtracts and clamps to 0..5, pushing down adds and clamps to 0..15. For
			// example, x 3 with rotationValue 1 becomes 2 going up, and x 15 stays 15 going down.
			float r = escavatorForeArm.transform.localEulerAngles.x-rotationValue;
			clamp_valueForeArm = Mathf.Clamp(r,0,5);
			escavatorForeArm.transform.localEulerAngles = new Vector3(clamp_valueForeArm,0,0);
		}
		else if(simpleJoystick_ForArmControler.VerticalAxis_Value < -0.2f && simpleJoystick_ForArmControler.joystickPress_state == true && simpleJoystick_ForArmControler.VerticalAxis.Name.Equals("Vertical"))
		{
			float r = escavatorForeArm.transform.localEulerAngles.x+rotationValue;
			clamp_valueForeArm = Mathf.Clamp(r,0,15);
			escavatorForeArm.transform.localEulerAngles = new Vector3(clamp_valueForeArm,0,0);
		}

		//++++++++++++++++Arm Controls+++++++++++++++++//
		if(simpleJoystick_ForArmControler.HorizintalAxis_Value > 0.2f && simpleJoystick_ForArmControler.joystickPress_state == true && simpleJoystick_ForArmControler.HorizintalAxis.Name.Equals("Horizontal"))
		{
			// Raising subtracts rotationValue from the arm's X angle each frame.
			float r = escavatorArm.transform.localEulerAngles.x-rotationValue;
			clamp_valueArm = Mathf.Clamp(r,0,5);
			escavatorArm.transform.localEulerAngles = new Vector3(r,0,0);
		}
		else if(simpleJoystick_ForArmControler.HorizintalAxis_Value < -0.2f && simpleJoystick_ForArmControler.joystickPress_state == true && simpleJoystick_ForArmControler.HorizintalAxis.Name.Equals("Horizontal"))
		{
			// Lowering applies only while the arm's reported X angle is above 30 degrees.
			if(escavatorArm.transform.localEulerAngles.x > 30){
			float r = escavatorArm.transform.localEulerAngles.x+rotationValue;
			escavatorArm.transform.localEulerAngles = new Vector3(r,0,0);
			}
		}
		//+++++++++++++++++++Arm Controls Ends+++++++++++++++++//

	   }


		//----------------Crane Controls--------------------//

		if(using_craneMachinery == true)
		{
			// Any nonzero deflection turns the crane, with no dead zone; X stays fixed at 270.
			if(simpleJoystick_Horizontal.HorizintalAxis_Value > 0f && simpleJoystick_Horizontal.joystickPress_state == true && simpleJoystick_Horizontal.HorizintalAxis.Name.Equals("Horizontal"))
			{
				craneRotatableBody.transform.localEulerAngles = new Vector3(270,craneRotatableBody.transform.localEulerAngles.y+rotationValue_Crane,0);
				
			}
			else if(simpleJoystick_Horizontal.HorizintalAxis_Value < 0f && simpleJoystick_Horizontal.joystickPress_state == true && simpleJoystick_Horizontal.HorizintalAxis.Name.Equals("Horizontal"))
			{
				craneRotatableBody.transform.localEulerAngles = new Vector3(270,craneRotatableBody.transform.localEulerAngles.y-rotationValue_Crane,0);
			}


			// The second stick's horizontal axis moves the rope: left raises y toward -64 and
			// right lowers it toward -420. For example, with speed 2 a rope at y -65 moves to -63,
			// after which the start flag latches and raising stops.
			if(simpleJoystick_Vertical.HorizintalAxis_Value < 0f && simpleJoystick_Vertical.joystickPress_state == true && simpleJoystick_Vertical.HorizintalAxis.Name.Equals("Horizontal"))
			{
				if(rope_Propeller.transform.localPosition.y > -64)
				{
					atEndofPropeller_Movement_start = true;
					atEndofPropeller_Movement_edge = false;
				}
				else if(!atEndofPropeller_Movement_start)
				{
					atEndofPropeller_Movement_edge = false;
					float r = rope_Propeller.transform.localPosition.y + propeller_MovementSpeed;
					rope_Propeller.transform.localPosition = new Vector3(rope_Propeller.transform.localPosition.x,r,rope_Propeller.transform.localPosition.z);
				}
				
			}
			else if(simpleJoystick_Vertical.HorizintalAxis_Value > 0f && simpleJoystick_Vertical.joystickPress_state == true && simpleJoystick_Vertical.HorizintalAxis.Name.Equals("Horizontal"))
			{
				if(rope_Propeller.transform.localPosition.y <= -420)
				{
					atEndofPropeller_Movement_start = false;
					atEndofPropeller_Movement_edge = true;
				}
				else if(!atEndofPropeller_Movement_edge)
				{
					atEndofPropeller_Movement_start = false;
					float r = rope_Propeller.transform.localPosition.y - propeller_MovementSpeed;
					rope_Propeller.transform.localPosition = new Vector3(rope_Propeller.transform.localPosition.x,r,rope_Propeller.transform.localPosition.z);
				}
				
			}

			// Up moves the hand's x toward -2.7 and down toward -27.4, with latches that work as
			// they do for the rope; writing (r,0,0) also sets the hand's local y and z to zero.
			if(simpleJoystick_Vertical.VerticalAxis_Value > 0.2 && simpleJoystick_Vertical.joystickPress_state == true && simpleJoystick_Vertical.VerticalAxis.Name.Equals("Vertical"))
			{
				if(crane_handMovement.transform.localPosition.x >= -2.7f)
				{
					atEndofHand_Movement_start = true;
					atEndofHand_Movement_end = false;
				}
				else if(!atEndofHand_Movement_start)
				{
					atEndofHand_Movement_end = false;
					float r = crane_handMovement.transform.localPosition.x + crane_HandMovementSpeed;
					crane_handMovement.transform.localPosition = new Vector3(r,0,0);
				}
				
			}
			else if(simpleJoystick_Vertical.VerticalAxis_Value < -0.2 && simpleJoystick_Vertical.joystickPress_state == true && simpleJoystick_Vertical.VerticalAxis.Name.Equals("Vertical"))
			{
				if(crane_handMovement.transform.localPosition.x <= -27.4f)
				{
					atEndofHand_Movement_start = false;
					atEndofHand_Movement_end = true;
				}
				else if(!atEndofHand_Movement_end)
				{
					atEndofHand_Movement_start = false;
					float r = crane_handMovement.transform.localPosition.x - crane_HandMovementSpeed;
					crane_handMovement.transform.localPosition = new Vector3(r,0,0);
				}
				
			}
		}

		//----------------Mixer Truck Controls--------------------//

		if(using_MixerTruck == true)
		{
			// Drains one step per frame until the slider falls below 0.1, then marks the mixer
			// empty once, stops the truck's animator and calls mixerDumping_Controls. After the
			// first button press that call moves the state to 2, which hides the pour and stops
			// the drain.
			if(start_descreasing == true)
			{
				if(mixerEmpty == false)
				mixerSolutionInTruck_Slider.GetComponent<Slider> ().value -=0.1f;
				
				if(mixerSolutionInTruck_Slider.GetComponent<Slider> ().value < 0.1 && onceCalled == false)
				{
					mixerEmpty = true;
					onceCalled = true;
					mixerTruck.GetComponent<Animator> ().enabled = false;
					mixerDumping_Controls();
		
				}



			}

			// Shrinks the current piece's Y scale by 0.01 per frame until it passes -0.99, then
			// moves on to the next piece; a piece that starts at scale 1 takes about 200 frames.
			if(startFilling_Solution == true && currentSize != 10)
			{
				if(concreteSolutionFilling[currentSize].transform.localScale.y > -0.99)
				{
					concreteSolutionFilling[currentSize].transform.localScale = new Vector3(1,concreteSolutionFilling[currentSize].transform.localScale.y-0.01f,1);
				}
				else
				{
					currentSize++;
				}
					// Runs on every filling frame, including the frame that advances currentSize.
					mixerSliderSolution.GetComponent<Slider> ().value -=0.1f;
			}
			else if(!onceComplete && currentSize == 10)
			{
						onceComplete = true;
						pump_SolutionButton.SetActive(false);
						mixerPumpSolution.SetActive(false);
						StartCoroutine(delayed_levelComplete());
			}
		}

	}


	#region dumperTruk Functions

	/// <summary>
	/// The first press tips the dumper: the dumper camera comes on, gsh turns off the other
	/// cameras, the button is locked and the sand pile is moved to the spawn area's position and
	/// rotation. The second press lowers the dumper, hides its camera and either completes the
	/// level or restores the main camera.
	/// </summary>
	public void dumperTruck_Controller()
	{
		dumper_counter++;
		if(dumper_counter == 1){
			dumper_Camera.SetActive(true);
			gsh.turn_off_all_cameras();
			dumperButton.GetComponent<Button> ().interactable = false;
			dumperTruck_WithAnimatorController.GetComponent<Animator>().SetBool("Dumper Truck",true);
			sand_on_place.transform.position = new Vector3(sandFloor_SpawnArea.transform.position.x,sandFloor_SpawnArea.transform.position.y,sandFloor_SpawnArea.transform.position.z);
			sand_on_place.transform.eulerAngles = new Vector3(sandFloor_SpawnArea.transform.eulerAngles.x,sandFloor_SpawnArea.transform.eulerAngles.y,sandFloor_SpawnArea.transform.eulerAngles.z);
			dumperButton.GetComponent<Image>().sprite = dumper_up;
			// The 4 second coroutine also starts level complete where levelComplete_DumpTruck is set.
			StartCoroutine(delay_for_sand_place_display());
			// Unlocks the button after 4 seconds, ending the lock set by the first press.
			StartCoroutine(delay_till_animation_plays(4));

		}
		// These are separate ifs, but a counter of 1 cannot also be 2, so each press runs only one
		// branch.
		if(dumper_counter == 2)
		{
			dumperButton.GetComponent<Button> ().interactable = false;
			dumperTruck_WithAnimatorController.GetComponent<Animator>().SetBool("Dumper Truck",false);
			dumperButton.GetComponent<Image>().sprite = dumper_down;
			dumper_counter = 0;
			dumper_Camera.SetActive(false);
			if(levelComplete_DumpTruck == true)
			{
			   StartCoroutine(delayed_levelComplete());
			}
			else
			{
			   gsh.main_camera.SetActive(true);
			}

		}
	}

	#endregion


	#region mixerTruck Functions

	/// <summary>
	/// The first call starts pouring only if the mixer still holds solution, and the second call
	/// stops pouring and resets the state to 0. When the mixer is empty, the first call only
	/// advances the state, so two presses pass before the cycle starts again.
	/// </summary>
	public void mixerDumping_Controls()
	{
		mixerDumpControlState++;

		if(mixerDumpControlState == 1 && mixerEmpty == false){
			concreteSolution.SetActive(true);
			dumpingCamera.SetActive(true);
			start_descreasing = true;
			// Sets pumpAndMixerSlider on dumpingForStation_Mixer; this method never clears it.
			dumpingForStation_Mixer.pumpAndMixerSlider = true;
			
		}

		if(mixerDumpControlState == 2){
			concreteSolution.SetActive(false);
			dumpingCamera.SetActive(false);
			start_descreasing = false;
			mixerDumpControlState = 0;
		}
	}

	/// <summary>
	/// Filling starts at once, but the pump solution object appears only two seconds later; each
	/// call starts another delayedPumpSpawn.
	/// </summary>
	public void mixerPump_Controls()
	{
		mixerPumpControlState++;

		StartCoroutine (delayedPumpSpawn ());
		startFilling_Solution = true;
		mixerSendingButton.SetActive (false);
	}

	IEnumerator delayedPumpSpawn()
	{
		yield return new WaitForSeconds (2);
		mixerPumpSolution.SetActive(true);
	}

	#endregion

	/// <summary>
	/// The first press shows the open sprite, sets animator state 1 and locks the button for two
	/// seconds. The second press shows the close sprite, sets state 2, locks the button and resets
	/// the counter.
	/// </summary>
	public void busDoorState_Function()
	{
		busDoorState_Value ++;
		if (busDoorState_Value == 1)
		{
			busDoorState_Button.GetComponent<Image> ().sprite = busDoorState_Open;
			busAnimatorComponent.GetComponent<Animator> ().SetInteger("bus_door_state",1);
			StartCoroutine (delayedButtonState ());
		}
		if (busDoorState_Value == 2)
		{
			busDoorState_Button.GetComponent<Image> ().sprite = busDoorState_Close;
			busAnimatorComponent.GetComponent<Animator> ().SetInteger("bus_door_state",2);
			busDoorState_Button.GetComponent<Button> ().interactable = false;
			busDoorState_Value = 0;
		}
	}

	IEnumerator delayedButtonState()
	{
		busDoorState_Button.GetComponent<Button> ().interactable = false;
		
		yield return new WaitForSeconds (2);
		busDoorState_Button.GetComponent<Button> ().interactable = true;
	}

	/// <summary>
	/// Shows the level-complete camera if one is assigned and hides the gameplay buttons. Both
	/// branches of each check wait the same time, 4 seconds and then 5 more, so the dialog appears
	/// 9 seconds later in every scene.
	/// </summary>
	IEnumerator delayed_levelComplete()
	{


		if(levelCompleteCamera != null)
			levelCompleteCamera.SetActive (true);

		gsh.hide_all_game_play_buttons();

		if(Application.loadedLevelName == "Level1")
		{
			yield return new WaitForSeconds(4f);
		}
		else{
         yield return new WaitForSeconds(4f);
		}
		
		if(Application.loadedLevelName == "Level2")
		{
			yield return new WaitForSeconds (5);
		}
		else{
		    yield return new WaitForSeconds (5);
		}
		gsh.level_complete_dailoug ();
	}

	/// <summary>
	/// Two seconds into the dump, starts the dust, the in-dumper sand animation and the sand pile.
	/// </summary>
	IEnumerator delay_for_sand_place_display()
	{
		yield return new WaitForSeconds (2);
		dust_particle_emitter.SetActive(true);
		sand_in_dumper.GetComponent<Animator>().enabled = true;
		sand_on_place.SetActive(true);
	}


	/// <summary>
	/// After delay seconds, unlocks the dumper button, stops the dust and hides the sand inside the
	/// dumper.
	/// </summary>
	IEnumerator delay_till_animation_plays(float delay)
	{
		yield return new WaitForSeconds (delay);
		dumperButton.GetComponent<Button> ().interactable = true;
		dust_particle_emitter.SetActive (false);
		sand_in_dumper.SetActive (false);
		if(levelComplete_DumpTruck == true)
			StartCoroutine (delayed_levelComplete ());
	}
}
