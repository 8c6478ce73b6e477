/*
 * Flag set of joystick axes; Both is Horizontal and Vertical combined.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
	[Flags]
	public enum ControlMovementDirection
	{
		Horizontal = 1, Vertical = 2, Both = 3
	}
}
