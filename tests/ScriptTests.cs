// The scripts' own rules, each run by the engine stand-in in a small scene of its own.
using System;
using SpeederRunGame;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class ScriptTests
{
	/// <summary>
	/// Any logged error fails the test. The host is reset, and the objects built by build are
	/// loaded as scene 2 under the given name.
	/// </summary>
	static void Scene(string name, Action build)
	{
		Host.Log = (line, error) => Assert.False(error, line);
		Host.Reset();
		Host.RegisterScene(2, name, build);
		Host.LoadScene(2);
	}

	[Fact]
	public void CoinSpawnerDropsFiveThenRemovesItself()
	{
		GameObject spawner = null, coin = null;
		Scene("GameplayRacing", () =>
		{
			coin = Host.Prefab(new GameObject("Coin"));
			spawner = new GameObject("Spawner");
			spawner.AddComponent<CoinSpawner>().itemsToSpawn = new[] { coin };
		});
		// The count is set after the load. Within 1.3 s five coins drop, the spawner destroys
		// itself and the count falls to 4.
		ActiveSpawner.totalCoinSpawners = 5;
		Host.Run(1.3f);
		Assert.Equal(5, System.Linq.Enumerable.Count(Host.Objects, g => g.name == "Coin(Clone)"));
		Assert.False(spawner);
		Assert.Equal(4f, ActiveSpawner.totalCoinSpawners);
	}

	[Fact]
	public void ActiveAIDogsSwitchesOnTheSameSlotInAllFour()
	{
		GameObject[][] slots = new GameObject[4][];
		Scene("GameplayRacing", () =>
		{
			var dogs = new GameObject("Dogs").AddComponent<ActiveAIDogs>();
			for (int a = 0; a < 4; a++)
			{
				slots[a] = new GameObject[3];
				for (int i = 0; i < 3; i++) { slots[a][i] = new GameObject("AI" + a + i); slots[a][i].SetActive(false); }
			}
			dogs.AIDog1 = slots[0]; dogs.AIDog2 = slots[1]; dogs.AIDog3 = slots[2]; dogs.AIDog4 = slots[3];
		});
		// After one frame, only the slot at index1 is active in each of the four arrays.
		Host.Frame();
		for (int a = 0; a < 4; a++)
			for (int i = 0; i < 3; i++)
				Assert.Equal(i == ActiveAIDogs.index1, slots[a][i].activeSelf);
	}

	[Fact]
	public void RigMovesAtMoveSpeedOnceRunningAndTurnsWithTilt()
	{
		PlayerDogController player = null;
		Scene("GameplayRacing", () =>
		{
			var rig = new GameObject("Player");
			player = rig.AddComponent<PlayerDogController>();
			player.enabled = false;
			rig.AddComponent<SRGGameController>();
		});
		PlayerPrefs.SetString("Controller", "tilt");
		PlayerPrefs.SetFloat("Senstivity", 0.5f);
		SRGGameController.moveSpeed = 6f;
		Host.Run(1f);
		// The rig stays at the origin until runNow is set. One second at moveSpeed 6 then moves it
		// 6 along z.
		Assert.Equal(Vector3.zero, player.transform.position);
		player.runNow = true;
		Host.Run(1f);
		Assert.Equal(6f, player.transform.position.z, 2);
		// A full sideways tilt at sensitivity 0.5 turns the rig to 45 degrees after a second.
		// Under Gamepad it keeps that angle.
		Input.acceleration = new Vector3(1f, 0f, 0f);
		Host.Run(1f);
		Assert.Equal(45f, player.transform.eulerAngles.y, 1);
		PlayerPrefs.SetString("Controller", "Gamepad");
		Host.Run(1f);
		Assert.Equal(45f, player.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void HeadChainTurnsTowardTargetWithinItsLimit()
	{
		HeadLookController look = null;
		Transform head = null;
		Scene("Test", () =>
		{
			var dog = new GameObject("Dog");
			var neck = new GameObject("Neck");
			neck.transform.SetParent(dog.transform);
			head = new GameObject("Head").transform;
			head.SetParent(neck.transform);
			head.localPosition = new Vector3(0f, 0.3f, 0.3f);
			look = dog.AddComponent<HeadLookController>();
			look.rootNode = dog.transform;
			look.segments = new[] { new BendingSegment { firstTransform = neck.transform, lastTransform = head, bendingMultiplier = 1f, maxBendingAngle = 50f } };
			// With no joints listed, only the neck-to-head segment bends.
			look.nonAffectedJoints = new NonAffectedJoints[0];
		});
		// A target at 45 degrees is reached. A target at 90 degrees stops at the 50-degree
		// maxBendingAngle.
		look.target = head.position + new Vector3(1f, 0f, 1f) * 10f;
		Host.Run(3f);
		Assert.Equal(45f, head.eulerAngles.y, 0);
		look.target = head.position + Vector3.right * 10f;
		Host.Run(3f);
		Assert.Equal(50f, head.eulerAngles.y, 0);
	}
}
