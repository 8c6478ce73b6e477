/*
 * Checks small scripts one at a time, each in a scene that GameTest.Load builds just for it. The
 * tests cover the background gradient drifting, wheel and icon turning by level, loading a scene
 * by name, opening a URL, and RenderColor reading and writing a renderer's colour.
 */
using uCPf;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	[Fact]
	public void TheBackgroundGradientDrifts()
	{
		GradationUI gradation = null;
		// Relies on adding BackGroundEffect also giving the object a GradationUI.
		Load("Main_Menu", () => gradation = Scenes.Make("Background").AddComponent<BackGroundEffect>().GetComponent<GradationUI>());
		// Cloned so the snapshot keeps its own Color values while the script changes the array.
		Color[] before = (Color[])gradation.colors.Clone();
		Engine.Run(12);
		// Arrays compare element by element through Color.Equals, which is approximate.
		Assert.NotEqual(before, gradation.colors);
	}

	[Fact]
	public void IconsTurnAndWheelsSpinExceptInLevel1()
	{
		WheelRoation_ForCar wheel = null;
		IconRotater icon = null;
		void Build()
		{
			icon = Scenes.Make("Icon").AddComponent<IconRotater>();
			wheel = Scenes.Make("Wheel").AddComponent<WheelRoation_ForCar>();
			// Over 50 frames of 0.02 s, the test expects the wheel to turn 90 degrees, its speed
			// per second, and the icon to turn 10.
			wheel.speed = 90;
		}
		Load("Level2", Build);
		float wheelAngle = wheel.transform.localEulerAngles.x, iconAngle = icon.transform.eulerAngles.z;
		Engine.Run(1);
		Assert.Equal(90, wheel.transform.localEulerAngles.x - wheelAngle, 2);
		Assert.Equal(10, icon.transform.eulerAngles.z - iconAngle, 2);

		// The same objects in Level1 must not spin, so the script acts on the scene it runs in.
		Load("Level1", Build);
		Engine.Run(1);
		Assert.Equal(0, wheel.transform.localEulerAngles.x);
	}

	[Fact]
	public void LevelLoaderLoadsByNameAndOpenBrowserOpensTheAddress()
	{
		GameObject links = null;
		Load("Main_Menu", () => links = Scenes.Make("Links"));
		links.AddComponent<OpenBrowser>().OpenHTML("https://example.com/help");
		Assert.Contains("Open URL: https://example.com/help", Log);
		links.AddComponent<LevelLoader>().LoadLevel("Level2");
		// One frame carries out the load that LoadLevel scheduled.
		Engine.Frame();
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void RenderColorSetsAndReadsTheRenderersColour()
	{
		RenderColor shared = null, own = null, none = null;
		Material material = new Material();
		Load("Level1", () =>
		{
			GameObject box = Scenes.Make("Box");
			// The default RenderColor writes to this shared material.
			box.AddComponent<MeshRenderer>().sharedMaterial = material;
			shared = box.AddComponent<RenderColor>();
			own = Scenes.Make("Crate").AddComponent<RenderColor>();
			own.gameObject.AddComponent<MeshRenderer>();
			own.useSharedMaterial = false;
			none = Scenes.Make("Empty").AddComponent<RenderColor>();
		});
		Color red = new Color(1, 0, 0);
		shared.color = red;
		Assert.Equal(red, material.color);
		Assert.Equal(red, shared.color);
		own.color = red;
		Assert.Equal(red, own.GetComponent<Renderer>().material.color);
		// Passes as long as setting the colour on an object with no renderer does not throw.
		none.color = red;
	}
}
