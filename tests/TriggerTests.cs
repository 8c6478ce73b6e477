/*
 * Checks the level scripts that react to trigger contacts. Each fact sends OnTriggerEnter,
 * OnTriggerStay or OnTriggerExit messages straight to an object with a chosen collider, instead of
 * waiting for a physics overlap. Each fact first builds or loads a level through GameTest's Level,
 * Playing or Load, often with a Rigs builder or an inline setup. It then sends the contacts in
 * order and checks which objects turn on or off, dialog text, materials and camera targets.
 * Engine.Run moves time forward to catch delayed effects such as level fail, level complete or
 * sand pouring.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TriggerTests : GameTest
{
	/// <summary>
	/// Puts the tag on a parent root and the collider on its child, so the tested scripts see the
	/// tag only through the collider's parent.
	/// </summary>
	static Collider Trigger(string name, string rootTag = "Untagged")
	{
		GameObject root = Scenes.Make(name + " Root");
		root.tag = rootTag;
		return Scenes.Make(name, true, root.transform).AddComponent<Collider>();
	}

	[Fact]
	public void TheRaisedHandInTheSandTakesALoadAndThePileShrinksOnce()
	{
		Gameplay_Script_Handler gsh = Level("Level3", Rigs.Excavation);
		Escavator_Hand_Sand_Detector pile = Find<Escavator_Hand_Sand_Detector>("Sand Pile");
		Collider hand = Scenes.Make("Excavator Hand Tip").AddComponent<Collider>();
		// While the hand is not raised, the contact must not fill it.
		pile.gameObject.SendMessage("OnTriggerStay", hand);
		Assert.False(pile.inHandSand.activeSelf);

		// With the hand raised, the next contact fills it, shrinks the pile's Y scale to 0.9,
		// enables the hand's dump script and turns its mesh collider into a trigger.
		gsh.vcs.hand_up = true;
		pile.gameObject.SendMessage("OnTriggerStay", hand);
		Assert.True(pile.inHandSand.activeSelf);
		Assert.Equal(0.9f, pile.transform.localScale.y, 3);
		Assert.True(gsh.vcs.escavatorHand.GetComponent<Hand_Over_Dump_Truck>().enabled);
		Assert.True(gsh.vcs.escavatorHand.GetComponent<MeshCollider>().isTrigger);

		// Emptying the hand and touching again fills it anew, but the pile stays at 0.9, so the
		// pile shrinks only once.
		pile.inHandSand.SetActive(false);
		pile.gameObject.SendMessage("OnTriggerStay", hand);
		Assert.True(pile.inHandSand.activeSelf);
		Assert.Equal(0.9f, pile.transform.localScale.y, 3);
	}

	[Fact]
	public void ThreeLoadsPouredIntoTheTruckHandTheLevelOverToIt()
	{
		Gameplay_Script_Handler gsh = Playing("Level3", Rigs.Excavation);
		gsh.changeEscavatorControls();
		Hand_Over_Dump_Truck hand = gsh.vcs.escavatorHand.GetComponent<Hand_Over_Dump_Truck>();
		// The dump script is enabled by hand after switching to digging controls, and one frame
		// runs before the first contact.
		hand.enabled = true;
		Engine.Frame();
		Collider truck = Find<Collider>("Sand_Getting_Dump_Truck_Escavator");
		hand.sand_InHand.SetActive(true);
		// A hand at its default angle must not pour: no particles appear.
		hand.gameObject.SendMessage("OnTriggerStay", truck);
		Assert.False(hand.sandParticles.activeSelf);

		// Tilting the hand to -20 degrees on X is the pose that pours. Each of the three loads
		// shows particles, empties the hand within 2.1 s and lights the matching load object in
		// the truck.
		hand.transform.localEulerAngles = new Vector3(-20, 0, 0);
		for (int load = 0; load < 3; load++)
		{
			hand.sand_InHand.SetActive(true);
			hand.gameObject.SendMessage("OnTriggerStay", truck);
			Assert.True(hand.sandParticles.activeSelf);
			Engine.Run(2.1f);
			Assert.False(hand.sand_InHand.activeSelf);
			Assert.True(hand.sands_InDumpTruck[load].activeSelf);
		}
		// After the third load the level passes from the excavator to the truck. Digging controls
		// and camera go off, the truck's main camera becomes the main one, and the dialog asks for
		// the mixing area.
		Assert.False(gsh.vcs.using_escavatorControls);
		Assert.False(gsh.vcs.escavator_escavateCamera.activeSelf || gsh.escavatorEscavateControls.activeSelf);
		Assert.Same(gsh.main_camera_temp, gsh.main_camera);
		Assert.True(gsh.main_camera.activeSelf);
		Assert.Equal("Now Dump the sand in the mixing area to make concrete mixture", Scenes.DialogText(gsh.secDialoug));

		// About 3 s later the three load objects give way to the single dumped-sand object in the
		// tipper, and the dumper truck camera is set.
		Engine.Run(3);
		Assert.True(hand.sandDumped_Tipper.activeSelf);
		Assert.All(hand.sands_InDumpTruck, sand => Assert.False(sand.activeSelf));
		Assert.Contains("Camera set for the dumper truck", Log);
	}

	[Fact]
	public void CraneHintsPlaceTheRoofPanelsThenTheTilesThenCompleteTheLevel()
	{
		// These are filled in by the setup lambda so the fact can send contacts to each hint
		// afterwards.
		HintDetected_SpawnSecond panelHint = null, lastPanelHint = null, tileHint = null, lastTileHint = null;
		Gameplay_Script_Handler gsh = Level("Level10", () =>
		{
			Gameplay_Script_Handler level = Scenes.Gameplay();
			GameObject panelOnHand = Scenes.Make("Upper Board on Hand"), tilesOnHand = Scenes.Make("All Bricks Panel-On Hand");
			panelOnHand.AddComponent<Collider>();
			tilesOnHand.AddComponent<Collider>();
			GameObject panelOnGround = Scenes.Make("Panel On Ground", false), tilesOnGround = Scenes.Make("Tiles On Ground", false);
			GameObject upperBoard = Scenes.Make("Upper Board", false), hintedRoof = Scenes.Make("Hinted Roof");
			GameObject completeCamera = Scenes.Make("Level Complete Camera", false);
			// All hints share the same on-hand, on-ground, board, roof and camera objects, but
			// each gets its own placed panel and tiles, so each step can be checked on the hint
			// that handled it.
			HintDetected_SpawnSecond Hint(string name, bool active)
			{
				HintDetected_SpawnSecond hint = Scenes.Make(name, active).AddComponent<HintDetected_SpawnSecond>();
				hint.gsh = level;
				hint.original_concretePanel = Scenes.Make("Placed Panel", false);
				hint.original_bricks = Scenes.Make("Placed Tiles", false);
				hint.onHand_Concrete = panelOnHand;
				hint.onGround_Concrete = panelOnGround;
				hint.onHand_bricks = tilesOnHand;
				hint.onGround_bricks = tilesOnGround;
				hint.Upper_Board = upperBoard;
				hint.hintedRoof = hintedRoof;
				hint.levelCompleteCamera = completeCamera;
				return hint;
			}
			panelHint = Hint("Upper Board Part Hint 1", true);
			lastPanelHint = Hint("Upper Board Part Hint 1 (3)", false);
			tileHint = Hint("All Bricks Panel Hint", false);
			lastTileHint = Hint("All Bricks Panel Hint (3)", false);
			// The chain runs first panel hint, last panel hint, first tile hint, last tile hint.
			// Only the first is active at the start.
			panelHint.otherHint = lastPanelHint.gameObject;
			lastPanelHint.hint1stBrick = tileHint.gameObject;
			tileHint.otherHint_bricks = lastTileHint.gameObject;
		});
		Collider panel = Find<Collider>("Upper Board on Hand"), tiles = Find<Collider>("All Bricks Panel-On Hand");
		// Placing a panel shows the placed panel and the ground stock, activates the next hint,
		// and hides both the current hint and the panel on the hook.
		panelHint.gameObject.SendMessage("OnTriggerEnter", panel);
		Assert.True(panelHint.original_concretePanel.activeSelf && panelHint.onGround_Concrete.activeSelf);
		Assert.True(lastPanelHint.gameObject.activeSelf);
		Assert.False(panelHint.gameObject.activeSelf || panelHint.onHand_Concrete.activeSelf);

		// The hook load is shown again before the next contact because the previous step hid it.
		panelHint.onHand_Concrete.SetActive(true);
		lastPanelHint.gameObject.SendMessage("OnTriggerEnter", panel);
		Assert.True(lastPanelHint.Upper_Board.activeSelf && tileHint.gameObject.activeSelf && tileHint.onGround_bricks.activeSelf);
		Assert.False(lastPanelHint.hintedRoof.activeSelf || lastPanelHint.gameObject.activeSelf);
		Assert.Equal("Now use crane and drop the roof tiles on the roof", Scenes.DialogText(gsh.secDialoug));

		tileHint.gameObject.SendMessage("OnTriggerEnter", tiles);
		Assert.True(tileHint.original_bricks.activeSelf && lastTileHint.gameObject.activeSelf);
		Assert.False(tileHint.gameObject.activeSelf);

		tileHint.onHand_bricks.SetActive(true);
		lastTileHint.gameObject.SendMessage("OnTriggerEnter", tiles);
		// The last tile turns the level-complete camera on and gp_1 off at once. level_complete
		// must appear within 5.1 s.
		Assert.True(lastTileHint.levelCompleteCamera.activeSelf);
		Assert.False(gsh.gp_1.activeSelf);
		Engine.Run(5.1f);
		Assert.True(gsh.level_complete.activeSelf);
		Assert.False(lastTileHint.gameObject.activeSelf);
	}

	[Fact]
	public void JumperCablesHandPicksUpPanelsAndBricks()
	{
		HandDetected_JumperCables hand = null;
		Load("Level10", () =>
		{
			Scenes.Gameplay();
			hand = Scenes.Make("Crane Hook").AddComponent<HandDetected_JumperCables>();
			Scenes.Make("Panel On Hook", false, hand.transform);
			Scenes.Make("Bricks On Hook", false, hand.transform);
			hand.onGroundPanel = Scenes.Make("Panels On Ground");
			hand.onGroundBricks = Scenes.Make("Bricks On Ground");
			Trigger("Panel Stack", "concrete_panels");
			Trigger("Brick Stack", "tile_panels");
		});
		// A panel-stack contact moves panels from the ground onto hook child 0 only. A brick-stack
		// contact then lights child 1.
		hand.gameObject.SendMessage("OnTriggerEnter", Find<Collider>("Panel Stack"));
		Assert.False(hand.onGroundPanel.activeSelf);
		Assert.True(hand.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(hand.transform.GetChild(1).gameObject.activeSelf);
		hand.gameObject.SendMessage("OnTriggerEnter", Find<Collider>("Brick Stack"));
		Assert.False(hand.onGroundBricks.activeSelf);
		Assert.True(hand.transform.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void AVehicleFallingOffStopsTheCameraAndFailsTheLevelTwoSecondsLater()
	{
		Gameplay_Script_Handler gsh = Playing("Level1", () =>
		{
			Scenes.Level1();
			Scenes.Make("Fall Trigger").AddComponent<LevelFail_FellDown>();
			Scenes.Make("Truck Body", true, GameObject.Find("Dump Truck").transform).AddComponent<Collider>();
			Trigger("Loose Crate");
		});
		VehicleCameraController vcc = Find<VehicleCameraController>("Main Camera");
		vcc.target = GameObject.Find("Dump Truck").transform;
		GameObject fall = GameObject.Find("Fall Trigger");
		// A contact from an untagged crate leaves the camera following the truck. Only the truck's
		// own body child clears the target.
		fall.SendMessage("OnTriggerEnter", Find<Collider>("Loose Crate"));
		Assert.NotNull(vcc.target);

		fall.SendMessage("OnTriggerEnter", Find<Collider>("Truck Body"));
		Assert.Null(vcc.target);
		// The fail dialog must still be hidden at 1.9 s and shown by 2.1 s.
		Engine.Run(1.9f);
		Assert.False(gsh.level_fail.activeSelf);
		Engine.Run(0.2f);
		Assert.True(gsh.level_fail.activeSelf);
	}

	[Fact]
	public void ParkingInLevel1TurnsTheSpotGreenAndHoldsTheTruckAndLeavingTurnsItRed()
	{
		Gameplay_Script_Handler gsh = Playing("Level1");
		Simple_parking parking = Find<Simple_parking>("Dump Truck");
		GameObject spot = GameObject.Find("Parking Spot");
		// Entering the spot in Level1 turns its material green and makes the truck kinematic. It
		// also hides the glow, the gameplay buttons and the main camera, and shows the completion
		// camera.
		parking.gameObject.SendMessage("OnTriggerEnter", spot.GetComponent<Collider>());
		Assert.Same(parking.green, spot.GetComponent<MeshRenderer>().material);
		Assert.True(parking.GetComponent<Rigidbody>().isKinematic);
		Assert.False(parking.glow.activeSelf || parking.GamePlayButtons.activeSelf || gsh.main_camera.activeSelf);
		Assert.True(parking.levelComCam.activeSelf);

		parking.gameObject.SendMessage("OnTriggerExit", spot.GetComponent<Collider>());
		Assert.Same(parking.red, spot.GetComponent<MeshRenderer>().material);
	}

	[Fact]
	public void ParkingOutsideLevel1DoesNothing()
	{
		// The same truck and spot in Level2 leave the material red and the body non-kinematic.
		Playing("Level2");
		Simple_parking parking = Find<Simple_parking>("Dump Truck");
		parking.gameObject.SendMessage("OnTriggerEnter", Find<Collider>("Parking Spot"));
		Assert.Same(parking.red, Find<MeshRenderer>("Parking Spot").material);
		Assert.False(parking.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void TipperDetectsTheParkingSpotWhileOverIt()
	{
		TipperDetected_State tipper = null;
		Load("Level6", () =>
		{
			Scenes.Level1();
			tipper = Scenes.Make("Tipper Detector").AddComponent<TipperDetected_State>();
			Trigger("Road");
		});
		Collider spot = Find<Collider>("Parking Spot");
		// Only the parking spot sets fromBack. A road contact does not, and leaving the spot
		// clears it.
		tipper.gameObject.SendMessage("OnTriggerEnter", Find<Collider>("Road"));
		Assert.False(tipper.fromBack);
		tipper.gameObject.SendMessage("OnTriggerEnter", spot);
		Assert.True(tipper.fromBack);
		tipper.gameObject.SendMessage("OnTriggerExit", spot);
		Assert.False(tipper.fromBack);
	}

	[Fact]
	public void TheTimerCountsDownToTheFailDialog()
	{
		Timerscript timer = null;
		Load("Level7", () =>
		{
			Scenes.Gameplay();
			timer = Scenes.Make("Timer").AddComponent<Timerscript>();
			timer.min = 1;
			timer.timeleft = 3;
			// The very small speed keeps the fill small enough for its rate to be checked after
			// 2.1 s.
			timer.speed = 0.0001f;
			timer.timer = Scenes.Make("Timer Text").AddComponent<Text>();
			timer.Level_fail_dialog = Scenes.Make("Timer Fail Dialog", false);
			timer.Sprite = Scenes.Make("Timer Fill");
			timer.Sprite.AddComponent<Image>().fillAmount = 0;
		});
		Engine.Run(2.1f);
		Assert.Equal("0:60", timer.timer.text);
		// The fill follows the time that passed, at speed * 60 / (min + 1) a second.
		Assert.Equal(0.0066f, timer.Sprite.GetComponent<Image>().fillAmount, 0.001f);
		// The fail dialog must not appear by about 62 s in total and must appear by 63 s. At that
		// point the text reads "0:0" and the time scale is near zero.
		Engine.Run(59);
		Assert.False(timer.Level_fail_dialog.activeSelf);
		Engine.Run(1);
		Assert.True(timer.Level_fail_dialog.activeSelf);
		Assert.Equal("0:0", timer.timer.text);
		Assert.True(Time.timeScale < 0.001f);
		// The fill is recorded when the level fails and checked again after 10 more seconds to
		// show it no longer moves.
		float fill = timer.Sprite.GetComponent<Image>().fillAmount;
		Engine.Run(10);
		Assert.Equal(fill, timer.Sprite.GetComponent<Image>().fillAmount, 0.0001f);
	}
}
