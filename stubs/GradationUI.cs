// Stand-in for the gradient background of a third-party UI asset (not its code): the four corner
// colours; drawing them is the renderer's.
using UnityEngine;

namespace uCPf
{
	public class GradationUI : MonoBehaviour
	{
		public Color[] colors = new Color[4];

		/// <summary>Redraws the gradient on a screen; there is none here.</summary>
		public void UpdateColors() { }
	}
}
