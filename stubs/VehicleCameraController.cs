// Stand-in for the vehicle camera controller of a third-party vehicle physics asset (not its
// code). The camera work is the renderer's; each camera setup the scripts ask for is logged.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;

		public void camera_for_dumperTruck() { Debug.Log("Camera set for the dumper truck"); }
		public void camera_for_Escavator() { Debug.Log("Camera set for the excavator"); }
		public void camera_for_RoadRoller() { Debug.Log("Camera set for the road roller"); }
		public void camera_for_MixerTruck() { Debug.Log("Camera set for the mixer truck"); }
		public void camera_for_Bus() { Debug.Log("Camera set for the bus"); }
		public void camera_for_RoadPainter() { Debug.Log("Camera set for the road painter"); }
	}
}
