using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Zombie scripts that the road scene does not hold, built the way a scene would hold them.</summary>
public class LooseZombieTests : SceneTest
{
	static GameObject Player ()
	{
		GameObject player = Scenes.Make ("Player", null, "Player");
		Scenes.Box (player, 4f, 2f, 4f, false);
		return player;
	}

	static SmartZombieController SmartZombie (Transform player, GameObject slot, float x, bool left)
	{
		GameObject zombie = Scenes.At (Scenes.Make ("SmartZombie", null, "Enemy"), x, 0f, 30f);
		zombie.transform.rotation = Quaternion.Euler (0f, 180f, 0f);
		zombie.AddComponent<Rigidbody> ();
		Scenes.Box (zombie, 1f, 2f, 1f, false);
		SmartZombieController smart = zombie.AddComponent<SmartZombieController> ();
		smart.speed = 10f;
		smart.moveSpeed = 2f;
		smart.isLeft = left;
		smart.isRight = !left;
		smart.zombiepositionLeft = smart.zombiepositionRight = slot;
		smart.ZombieAnim = zombie.AddComponent<Animator> ();
		smart.PlayerTransform = player;
		typeof(SmartZombieController).GetField ("health", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (smart, Scenes.Make ("Health", zombie));
		return smart;
	}

	[Fact]
	public void ASmartZombieWalksRunsJumpsToItsSlotAndGivesTheSlotBackWhenUnseen ()
	{
		GameObject player = Player ();
		GameObject[] slots = {
			Scenes.At (Scenes.Make ("LeftSlot0", player, "ZombiePositionLeft"), -2f, 0f, 1f),
			Scenes.At (Scenes.Make ("LeftSlot1", player, "ZombiePositionLeft"), -2f, 0f, -1f),
			Scenes.At (Scenes.Make ("RightSlot0", player, "ZombiePositionRight"), 2f, 0f, 1f)
		};
		GameObject targets = Scenes.Make ("Targets");
		targets.AddComponent<ZombiestargetLeft> ();
		targets.AddComponent<ZombiestargetRight> ();
		SmartZombieController jumper = SmartZombie (player.transform, slots [0], -1f, true);
		SmartZombieController past = SmartZombie (player.transform, slots [2], -1.5f, false);
		Scenes.Activate ();
		Assert.Equal (new[] { slots [0], slots [1] }, ZombiestargetLeft.Avalabletargets);
		Assert.Equal (new[] { slots [2] }, ZombiestargetRight.Avalabletargets);
		Host.Run (1f);
		Assert.Equal (28f, jumper.transform.position.z, 1);
		Assert.True (jumper.ZombieAnim.GetBool ("Walk"));
		Host.Run (4.1f);
		Assert.Equal (SmartZombieController.ZombieStates.run, jumper.PresentState);
		Host.Run (1f);
		Assert.Equal (SmartZombieController.ZombieStates.jumpToCar, jumper.PresentState);
		Assert.Equal (SmartZombieController.ZombieStates.run, past.PresentState);
		Host.Run (2f);
		Assert.True (Vector3.Distance (slots [0].transform.position, jumper.transform.position) < 1e-3f);
		jumper.gameObject.SendMessage ("OnBecameInvisible");
		Host.Frame (Frame);
		Assert.False (jumper);
		Assert.Equal (new[] { slots [0], slots [1], slots [0] }, ZombiestargetLeft.Avalabletargets);
	}

	static NormalZombieController NormalZombie (GameObject ragdoll, float x)
	{
		GameObject zombie = Scenes.At (Scenes.Make ("NormalZombie", null, "Enemy"), x, 0f, 10f);
		zombie.transform.rotation = Quaternion.Euler (0f, 180f, 0f);
		zombie.AddComponent<Rigidbody> ();
		Scenes.Box (zombie, 1f, 2f, 1f, false);
		NormalZombieController normal = zombie.AddComponent<NormalZombieController> ();
		normal.moveSpeed = 3f;
		normal.ZombieAnim = zombie.AddComponent<Animator> ();
		normal.DeadZombie = ragdoll;
		return normal;
	}

	static GameObject Ragdoll ()
	{
		GameObject ragdoll = Scenes.Prefab ("Ragdoll", "Ragdoll");
		DeadZombie1 dead = ragdoll.AddComponent<DeadZombie1> ();
		dead.rb = ragdoll.AddComponent<Rigidbody> ();
		dead.Force = 2f;
		Scenes.Make ("Arm", ragdoll).AddComponent<Rigidbody> ();
		ragdoll.transform.FindChild ("Arm").rotation = Quaternion.Euler (0f, 90f, 0f);
		return ragdoll;
	}

	[Fact]
	public void ANormalZombieWalksAndTheCarTriggerLeavesARagdollInItsPlace ()
	{
		NormalZombieController hit = NormalZombie (Ragdoll (), 0f);
		NormalZombieController clicked = NormalZombie (hit.DeadZombie, 5f);
		GameObject carTrigger = Scenes.At (Scenes.Make ("carTrigger"), 0f, 0f, 0f);
		Scenes.Box (carTrigger, 1f, 1f, 1f, true);
		Scenes.Activate ();
		Host.Run (1f);
		Assert.Equal (7f, hit.transform.position.z, 1);
		Assert.True (hit.ZombieAnim.GetBool ("Walk"));
		carTrigger.transform.position = hit.transform.position;
		Host.Frame (Frame);
		Assert.False (hit);
		GameObject ragdoll = Assert.Single (GameObject.FindGameObjectsWithTag ("Ragdoll"));
		Assert.Equal (carTrigger.transform.position.z, ragdoll.transform.position.z, 1);
		Host.Run (1.1f);
		Assert.False (ragdoll);
		clicked.gameObject.SendMessage ("OnMouseDown");
		Assert.Equal (1, Logged ("dumb zombie is destroyed"));
		Host.Frame (Frame);
		Assert.True (clicked.ZombieAnim.GetBool ("death"));
		clicked.ZombieAnim.SetBool ("death", false);
		Vector3 still = clicked.transform.position;
		Host.Frame (Frame);
		Assert.False (clicked.ZombieAnim.GetBool ("death"));
		Assert.Equal (still, clicked.transform.position);
	}

	[Fact]
	public void ARagdollTurnsToASixthHeadingAndItsPartsArePushedAlongTheirForwardAxes ()
	{
		GameObject ragdoll = Spawn (Ragdoll (), Vector3.zero);
		Host.Frame (Frame);
		float heading = ragdoll.transform.localEulerAngles.y;
		Assert.Equal (0f, System.Math.Round (heading) % 60);
		Transform arm = ragdoll.transform.FindChild ("Arm");
		Assert.True (Vector3.Distance (arm.forward * 2f, arm.GetComponent<Rigidbody> ().velocity) < 1e-3f);
		Vector3 push = (ragdoll.GetComponent<Rigidbody> ().velocity - ragdoll.transform.forward * 2f) / 2f;
		Assert.Contains ((float)System.Math.Round (push.z), new[] { 4f, 5f, 6f });
		Assert.Equal (0f, push.x, 3);
	}

	[Fact]
	public void TheRaycastLogsTheColliderUpToTwentyUnitsAlongMinusX ()
	{
		Scenes.Make ("Eye").AddComponent<XombieRaycast> ();
		GameObject wall = Scenes.At (Scenes.Make ("Wall"), -19f, 0f, 0f);
		Scenes.Box (wall, 1f, 1f, 1f, false);
		Scenes.Activate ();
		Host.Frame (Frame);
		Assert.Equal (1, Logged ("name of the collider Wall"));
		wall.transform.position = new Vector3 (-21f, 0f, 0f);
		Host.Frame (Frame);
		wall.transform.position = new Vector3 (19f, 0f, 0f);
		Host.Frame (Frame);
		Assert.Equal (1, Logged ("name of the collider Wall"));
	}
}
