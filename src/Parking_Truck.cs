using UnityEngine;

/// <summary>
/// Hands the level over from the excavator to the loaded dump truck.
/// </summary>
public class Parking_Truck : MonoBehaviour {
	public Gameplay_Script_Handler gsh;

	/// <summary>
	/// Undoes escavator_EscavateControls_Initialize: the excavator's controls go off and the
	/// truck's cameras take over.
	/// </summary>
	public void escavator_deInitalizing(){
		gsh.vcs.using_escavatorControls = false;
		gsh.vcs.escavator_EscavateControls_Off ();
		gsh.escavatorMovementControls.SetActive (false);
		gsh.escavatorEscavateControls.SetActive (false);
		gsh.turn_off_all_cameras ();
		gsh.change_cameras ();
		gsh.main_camera.SetActive (true);
	}

	public void displaySecondary_Objective(string objective){
		gsh.secondaryDailoug (objective);
	}
}
