/*
 * Each class plays one scene through Play's helpers: Load builds a new world with that scene, Drag
 * and Tap act on named objects, Wait moves time on, and At and Alpha check where objects ended up
 * and whether they show. Most tests follow a scene's whole task and end with Next, which checks
 * that NextBtn sits at its place and that tapping it loads the following scene. The others check a
 * wrong drop, a tap made too early, or a menu button.
 */
using UnityEngine;
using Xunit;
using static Play;

public class Scene1Tests {
	[Fact]
	public void FlourAndSugarThroughConveyorAndMixerBringNextBtn() {
		Load(1);
		foreach (string pack in new[] { "Flour1", "Flour2", "Sugar1", "Sugar2" }) {
			// Each pack is dropped on the conveyor, settles at (-8.681, -1.771) within 3 s, and is
			// then dropped on the mixer, after which its Drag component is gone, so it can't be
			// moved again.
			Drag(pack, -8.22f, -1.2f);
			Wait(3);
			At(-8.681f, -1.771f, pack);
			Drag(pack, -3, 0);
			Assert.Null(Find(pack).GetComponent<Drag>());
		}
		At(-5.84f, 0.03f, "Flour1");
		At(-3.69f, 0.03f, "Sugar2");
		Wait(2);
		Next(2);
	}

	[Fact]
	public void PackReleasedOffConveyorOrOffMixerGoesBack() {
		Load(1);
		// A drop on an empty spot sends Flour1 back to its start at (-7.91, -0.45).
		Drag("Flour1", -3, 3);
		At(-7.91f, -0.45f, "Flour1");
		Drag("Flour1", -8.22f, -1.2f);
		Wait(3);
		// A release away from the mixer sends the pack back to its conveyor spot, and it can still
		// be dragged.
		Drag("Flour1", -8, 2);
		At(-8.681f, -1.771f, "Flour1");
		Assert.NotNull(Find("Flour1").GetComponent<Drag>());
	}
}

public class Scene3Tests {
	[Fact]
	public void MachineTappedBeforeStandArrivesDoesNothing() {
		Load(3);
		// The tap comes at once, before the 3 s wait the full run uses, so even 2.4 s later no
		// dough has grown and no particles are playing.
		Tap("Machine1");
		Wait(2.4f);
		Assert.Equal(0, Find("Dough1").transform.localScale.x);
		Assert.False(Find("P1").GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void MachinesPressersCountdownsAndLidsBringNextBtn() {
		Load(3);
		Wait(3);
		for (int i = 1; i <= 3; i++) Tap("Machine" + i);
		Wait(6);
		for (int i = 1; i <= 3; i++) Tap("Presser" + i);
		// The countdown must still be running 8.5 s after the pressers are tapped and must show 0
		// a second later.
		Wait(8.5f);
		Assert.NotEqual("0", Find("Time1").GetComponent<tk2dTextMesh>().text);
		Wait(1);
		for (int i = 1; i <= 3; i++) {
			Assert.Equal("0", Find("Time" + i).GetComponent<tk2dTextMesh>().text);
			Tap("Presser" + i);
		}
		Wait(0.6f);
		// Within 0.6 s of the second tap each presser is back at full height.
		Assert.Equal(1, Find("Presser1").transform.localScale.y, 2);
		Wait(3.5f);
		Next(4);
	}
}

public class Scene4Tests {
	[Fact]
	public void AirWallsThenWheelsBringNextBtn() {
		Load(4);
		Wait(3);
		foreach (string wall in new[] { "First1Wall1", "Second1Wall1", "Third1Wall1" }) Tap(wall);
		Wait(10);
		// Ten seconds after the walls are tapped the cone is fully opaque.
		Assert.Equal(1, Find("ConeD1").GetComponent<Renderer>().material.color.a);
		for (int i = 1; i <= 3; i++) Tap("Wheel" + i);
		Wait(2.5f);
		Assert.Equal(1, Find("ConeLayer3").GetComponent<Animator>().speed);
		Next(5);
	}
}

public class Scene5Tests {
	/// <summary>
	/// Loads scene 5 and taps the three wheels, then waits 6 s so the cones are ready to drag.
	/// </summary>
	static void ConesOnTheTray() {
		Load(5);
		for (int i = 1; i <= 3; i++) Tap("Wheel" + i);
		Wait(6);
	}

	[Fact]
	public void ConeStationRunsToNextBtnAndTheAd() {
		ConesOnTheTray();
		Drag("Cone1", -4.5f, -1.2f);
		Drag("Cone2", -3.5f, -1.2f);
		Drag("Cone3", -2.5f, -1.2f);
		Assert.Equal(1, Alpha("Cone3Tray"));
		Wait(3);
		Drag("Cone1Tray", -0.9f, 0);
		Drag("Cone2Tray", 0.6f, 0);
		Drag("Cone3Tray", 2.1f, 0);
		// The tray x positions are also where each ball is dropped, at y 0.88 above its tray.
		float[] x = { -0.9f, 0.6f, 2.1f };
		for (int i = 1; i <= 3; i++) {
			Wait(1.5f);
			Drag("Ball" + i, x[i - 1], 0.88f);
			Assert.Equal(1, Alpha("Balls" + i));
		}
		Tap("MachinePress");
		Wait(12);
		// After the press the second cone shows the broken sprite; tapping it swaps in the good
		// sprite and hides it within 2 s.
		Assert.Equal("ConeBreak", Find("MachineCone2").GetComponent<SpriteRenderer>().sprite.name);
		Tap("MachineCone2");
		Wait(2);
		Assert.Equal("ConeGood", Find("MachineCone2").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, Alpha("MachineCone2"));
		Drag("BigCone", 0.6f, 0);
		Wait(1.5f);
		Drag("BigBall", 0.6f, 0.88f);
		Tap("MachinePress");
		Wait(16);
		string output = Output(() => Next(6));
		// The ad's printed line must come at or before "scene 6 loaded" in the output; if either
		// line is missing, IndexOf gives -1 and the range check fails.
		Assert.InRange(output.IndexOf("ads stand-in"), 0, output.IndexOf("scene 6 loaded"));
	}

	[Fact]
	public void ConeReleasedAwayGoesBack() {
		ConesOnTheTray();
		Drag("Cone1", 0, 0);
		// Cone1 goes back to (3.29, -1.66), and its tray copy stays hidden.
		At(3.29f, -1.66f, "Cone1");
		Assert.Equal(0, Alpha("Cone1Tray"));
	}
}

public class Scene6Tests {
	[Fact]
	public void SixConesAndLidThreeTimesThenNextBtn() {
		// sceneRepeat is set before the load; the loop then expects three passes, each still in
		// scene 6, before NextBtn leads to scene 7.
		GameManager.Instance.sceneRepeat = 1;
		Load(6);
		for (int pass = 1; pass <= 3; pass++) {
			Assert.Equal(6, Player.Scene);
			Wait(2.1f);
			for (int i = 1; i <= 6; i++) {
				Drag("ConeTray" + i, -1.39f, -1.26f);
				Assert.Equal(1, Alpha("C" + i));
				// The wait after the third cone gives the filled cones time before the next three
				// are dropped.
				if (i == 3) Wait(1.6f);
			}
			Wait(1.6f);
			Tap("LidMachine");
			Wait(6);
		}
		Next(7);
	}
}

public class Scene7Tests {
	[Fact]
	public void ThreeBowlsOntoTheTruckThenItLeaves() {
		Load(7);
		Wait(1);
		// The truck drives right, so its tyres turn clockwise (negative z), as on the drive out.
		Assert.True(Find("Tyre1").transform.localEulerAngles.z < 0);
		Wait(5);
		for (int i = 1; i <= 3; i++) {
			Drag("Bowl" + i, 3.7f, -0.3f);
			Wait(3.5f);
		}
		// A delivered bowl is hidden.
		Assert.Equal(0, Alpha("Bowl1"));
		Wait(3);
		At(12.9f, -0.31f, "Truck");
		Next(8);
	}

	[Fact]
	public void BowlReleasedAwayGoesBackAndHidesTheArrow() {
		Load(7);
		Wait(6);
		Drag("Bowl1", 0, 3);
		// Bowl1 goes back to (-4.15, -1.44), the arrow is hidden, and the bowl keeps its DragBox,
		// so it can be dragged again.
		At(-4.15f, -1.44f, "Bowl1");
		Assert.Equal(0, Find("Arrow").GetComponent<tk2dSprite>().color.a);
		Assert.NotNull(Find("Bowl1").GetComponent<DragBox>());
	}
}

public class Scene8Tests {
	[Fact]
	public void TruckRunEndsWithNextBtn() {
		Load(8);
		Wait(11);
		// After 11 s the truck has reached (18.13, -1.55).
		At(18.13f, -1.55f, "Truck");
		Next(9);
	}
}

public class Scene9Tests {
	[Fact]
	public void HomeLoadsSceneZeroWithRepeatReset() {
		Load(9);
		// sceneRepeat is set after the load, so going home must be what sets it back to 1.
		GameManager.Instance.sceneRepeat = 3;
		Wait(2);
		Tap("HomeBtn");
		Player.Frame();
		Assert.Equal(0, Player.Scene);
		Assert.Equal(1, GameManager.Instance.sceneRepeat);
	}

	[Fact]
	public void ReplayOpensTheFlourStep() {
		Load(9);
		Tap("ReplayBtn");
		Player.Frame();
		Assert.Equal(1, Player.Scene);
		Assert.True(GameManager.Instance.FirstFlour1);
		Assert.NotNull(Find("Flour1").GetComponent<Drag>());
	}

	[Fact]
	public void RateReachesTheRatingStandIn() {
		Load(9);
		// Rate only prints the rating line, and the scene stays 9.
		Assert.Contains("rating page", Output(() => Tap("RateBtn")));
		Assert.Equal(9, Player.Scene);
	}
}
