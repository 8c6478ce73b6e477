// Stand-in for the on-screen joystick of a third-party touch controls asset (not its code). On a
// phone a touch drag sets these values; here a test or the example sets them.
using UnityEngine;

namespace CnControls
{
	public class SimpleJoystick : MonoBehaviour
	{
		public float HorizintalAxis_Value;
		public float VerticalAxis_Value;
		public bool joystickPress_state;
		public JoystickAxis HorizintalAxis = new JoystickAxis("Horizontal");
		public JoystickAxis VerticalAxis = new JoystickAxis("Vertical");
	}

	public class JoystickAxis
	{
		public readonly string Name;

		public JoystickAxis(string name) { Name = name; }
	}
}
