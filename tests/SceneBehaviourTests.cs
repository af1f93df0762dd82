/*
 * Opens the road or builds small scenes by hand to check single behaviours: driving, the boost
 * pad, road recycling, mouse look, scrolling textures, the timer, reload on R and the brake zone
 * gizmos. Hand-built objects are made with Scenes.Make, Scenes.Box and Scenes.At, and
 * Scenes.Activate runs once their parts are set. Positions changed later take effect on the next
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneBehaviourTests : SceneTest
{
	[Fact]
	public void TheCarDrivesForwardSteersWithinItsLimitsAndYawsWithItsSideSpeed ()
	{
		RoadScene scene = OpenRoad ();
		Rigidbody car = scene.Player.GetComponent<Rigidbody> ();
		float z = car.position.z;
		// The car moves forward 24 units a second.
		Host.Run (1f);
		Assert.Equal (24f, car.position.z - z, 1);
		// Full right steering gives 15 units a second of side speed and a 30 degree yaw after 1 s,
		// with height held at −0.443.
		scene.Control.moveHorizontal = 1f;
		Host.Run (1f);
		Assert.Equal (15f, car.velocity.x, 3);
		Assert.InRange (car.position.x, -15f, -14.7f);
		Assert.Equal (-0.443f, car.position.y, 3);
		Assert.Equal (30f, car.rotation.eulerAngles.y, 2);
		// speedMultiplier scales forward speed: 2 × 24 = 48.
		playerCarControl.speedMultiplier = 2;
		Host.Frame (Frame);
		Assert.Equal (48f, car.velocity.z, 3);
	}

	[Fact]
	public void AWheelOnABoostPadLightsTheTrailsAndDoublesTheSpeed ()
	{
		GameObject pad = Scenes.Make ("BoostPad");
		Scenes.Box (pad, 4f, 1f, 4f, true);
		speedboost boost = pad.AddComponent<speedboost> ();
		ParticleSystem[] particles = new ParticleSystem[3];
		GameObject[] trails = new GameObject[2];
		for (int i = 0; i < 3; i++) {
			GameObject effect = Scenes.Make (i < 2 ? "FireTrail" : "Snow");
			particles [i] = effect.AddComponent<ParticleSystem> ();
			if (i < 2) {
				trails [i] = effect;
				effect.AddComponent<fireTrail> ();
			} else
				effect.AddComponent<snowFlakes> ();
		}
		boost.fireTrailL = trails [0];
		boost.fireTrailR = trails [1];
		// The object made as colBumper does not trigger the pad, while the one made as colLB does,
		// though both carry the wheel component.
		GameObject bumper = Scenes.At (Scenes.Make ("colBumper"), 0f, 0f, 10f);
		bumper.AddComponent<wheel> ();
		Scenes.Box (bumper, 1f, 1f, 1f, false);
		GameObject wheelCollider = Scenes.At (Scenes.Make ("colLB"), 0f, 0f, 20f);
		wheelCollider.AddComponent<wheel> ();
		Scenes.Box (wheelCollider, 1f, 1f, 1f, false);
		Scenes.Activate ();
		trails [0].SetActive (false);
		trails [1].SetActive (false);
		bumper.transform.position = Vector3.zero;
		Host.Frame (Frame);
		Assert.False (trails [0].activeSelf || trails [1].activeSelf);
		Assert.Equal (1f, playerCarControl.speedMultiplier);
		wheelCollider.transform.position = Vector3.zero;
		Host.Frame (Frame);
		Assert.True (trails [0].activeSelf && trails [1].activeSelf);
		Assert.Equal (2f, playerCarControl.speedMultiplier);
		Host.Frame (Frame);
		// Trail particles only run once turned on: two frames plus 1 s give 1.02. The snow has run
		// since activation, so three frames plus 1 s give 1.06.
		Host.Run (1f);
		Assert.Equal (1.02f, particles [0].time, 3);
		Assert.Equal (1.02f, particles [1].time, 3);
		Assert.Equal (1.06f, particles [2].time, 3);
	}

	[Fact]
	public void TheRoadMovesAheadEachTimeThePlayerPassesItsTrigger ()
	{
		RoadScene scene = OpenRoad ();
		GameObject road = scene.RoadGenerator.Road;
		// A hurdle at the road trigger leaves the road in place.
		Spawn (scene.Spawner.left_Hurdles [0], scene.RoadGenerator.transform.position);
		Host.Frame (Frame);
		Assert.Equal (0f, road.transform.position.z);
		// A player at z 698 moves the road to z 1468, and it stays there while the player does not
		// move.
		scene.Player.transform.position = new Vector3 (-24f, -0.443f, 698f);
		Host.Frame (Frame);
		Assert.Equal (1468f, road.transform.position.z);
		Host.Run (0.5f);
		Assert.Equal (1468f, road.transform.position.z);
	}

	[Fact]
	public void MouseLookTurnsYawAndClampedPitchByItsAxes ()
	{
		GameObject eye = Scenes.Make ("Camera");
		eye.AddComponent<Rigidbody> ();
		MouseLook look = eye.AddComponent<MouseLook> ();
		Scenes.Activate ();
		Host.Frame (Frame);
		Assert.True (eye.GetComponent<Rigidbody> ().freezeRotation);
		// A Mouse X of 1 gives a yaw of 15, and a Mouse Y of 10 stops pitch at 300 degrees (−60),
		// within its clamp.
		Host.SetAxis ("Mouse X", 1f);
		Host.SetAxis ("Mouse Y", 10f);
		Host.Frame (Frame);
		Assert.Equal (300f, eye.transform.localEulerAngles.x, 2);
		Assert.Equal (15f, eye.transform.localEulerAngles.y, 2);
		// In MouseX mode only yaw turns. In MouseY mode only pitch turns, and a Mouse Y of −1
		// lands at 315.
		look.axes = MouseLook.RotationAxes.MouseX;
		eye.transform.rotation = Quaternion.identity;
		Host.SetAxis ("Mouse X", 2f);
		Host.SetAxis ("Mouse Y", 10f);
		Host.Frame (Frame);
		Assert.Equal (new Vector3 (0f, 15f, 0f), eye.transform.localEulerAngles);
		look.axes = MouseLook.RotationAxes.MouseY;
		Host.SetAxis ("Mouse X", 2f);
		Host.SetAxis ("Mouse Y", -1f);
		Host.Frame (Frame);
		Assert.Equal (315f, eye.transform.localEulerAngles.x, 2);
		Assert.Equal (15f, eye.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void ScrollingUVsMoveTheChosenTextureWhileTheRendererIsOn ()
	{
		GameObject water = Scenes.Make ("Water");
		Renderer renderer = water.AddComponent<Renderer> ();
		renderer.materials = new[] { new Material (), new Material () };
		water.AddComponent<ScrollingUVs> ().materialIndex = 1;
		Scenes.Activate ();
		// Material 1's offset grows by 1 a second, and material 0 is untouched.
		Host.Run (1f);
		Assert.Equal (1f, renderer.materials [1].GetTextureOffset ("_MainTex").x, 3);
		Assert.Equal (0f, renderer.materials [0].GetTextureOffset ("_MainTex").x);
		// With the renderer off the offset is not written, but time still counts, so one frame
		// after re-enabling it reads 2.02.
		renderer.enabled = false;
		Host.Run (1f);
		Assert.Equal (1f, renderer.materials [1].GetTextureOffset ("_MainTex").x, 3);
		renderer.enabled = true;
		Host.Frame (Frame);
		Assert.Equal (2.02f, renderer.materials [1].GetTextureOffset ("_MainTex").x, 3);
	}

	[Fact]
	public void TheTimerCountsDownFromTheTotal ()
	{
		TimeManager timer = Scenes.Make ("Timer").AddComponent<TimeManager> ();
		timer.Total_time = 10f;
		Scenes.Activate ();
		Host.Run (1f);
		// 10 − 1 s gives 9.
		Assert.Equal (9f, timer.R_time, 3);
	}

	[Fact]
	public void ReleasingRReloadsTheActiveScene ()
	{
		RoadScene first = OpenRoad ();
		Host.Frame (Frame);
		Assert.Same (first, Scenes.Road);
		// Releasing R builds a new scene at build index 1 and destroys the old player.
		Host.ReleaseKey (KeyCode.R);
		Host.Frame (Frame);
		Assert.NotSame (first, Scenes.Road);
		Assert.False (first.Player);
		Assert.Equal (1, UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void BrakeZonesAreDrawnAsTranslucentRedCubesOfTheirBoxSize ()
	{
		RCC_AIBrakeZonesContainer container = Scenes.Make ("BrakeZones").AddComponent<RCC_AIBrakeZonesContainer> ();
		GameObject zone = Scenes.At (Scenes.Make ("Zone", container.gameObject), 1f, 2f, 3f);
		zone.AddComponent<RCC_AIBrakeZone> ();
		Scenes.Box (zone, 4f, 5f, 6f, true);
		container.brakeZones = new List<Transform> { zone.transform };
		Scenes.Activate ();
		// Each zone is drawn as a red cube with alpha 0.25 at its position, sized to its box.
		container.gameObject.SendMessage ("OnDrawGizmos");
		Assert.Equal (1, Logged ("Gizmo cube at (1.00, 2.00, 3.00), RGBA(1.00, 0.00, 0.00, 0.25), size (4.00, 5.00, 6.00)"));
	}
}
