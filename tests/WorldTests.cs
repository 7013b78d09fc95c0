/*
 * Checks scenery and helpers in the racing scene: the moving cart, the crowd and arrow facing
 * their targets, the coin's spin, the arrow's removal at game over, the jump and slip animations,
 * and the slow-down when one dog runs into another. Each test starts with Play.Round on scene 2
 * and ends with Clean.
 */
using SpeederRunGame;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class WorldTests
{
	[Fact]
	public void PiecesBesideTheTrack()
	{
		var play = Play.Round(2, "QuickRace");
		var cart = Host.FindAny("MovingCart").transform;
		Vector3 cartStart = cart.position;
		play.Do("wait 2");
		// The cart moves 2 units in two seconds and logs Point 1.
		Assert.Equal(2f, Vector3.Distance(cartStart, cart.position), 1);
		Assert.Contains("Point 1", play.Logs);
		var crowd = Host.FindAny("Crowd").transform;
		Vector3 toPlayer = GameObject.FindGameObjectWithTag("Player").transform.position - crowd.position;
		Assert.True(Vector3.Angle(crowd.forward, toPlayer) < 1f);

		// AI1's agent is off at first and on 17 seconds later, when the arrow shows and points at
		// the bunny.
		Assert.False(Play.Get<NavMeshAgent>("AI1").enabled);
		play.Do("wait 17");
		Assert.True(Play.Get<NavMeshAgent>("AI1").enabled);
		Assert.True(Play.Active("DirectionalArrow"));
		var arrow = Host.FindAny("DirectionalArrow").transform;
		Assert.True(Vector3.Angle(arrow.forward, Host.FindAny("bunny").transform.position - arrow.position) < 1f);

		var coin = Object.Instantiate(Play.Get<CoinSpawner>("CoinSpawnerLane2").itemsToSpawn[0], new Vector3(30f, 0f, 0f), Quaternion.identity);
		play.Do("wait 1");
		// A coin placed at x 30 shows a yaw of 100 degrees after one second. After game over it is
		// destroyed within 30 s.
		Assert.Equal(100f, coin.transform.eulerAngles.y, 0);
		play.Until(() => Play.Int("GameOver") == 1);
		Assert.False(Host.FindAny("DirectionalArrow"));
		play.Until(() => !coin, 30);
		play.Clean();
	}

	[Fact]
	public void JumpIndicatorsAndBumps()
	{
		var play = Play.Round(2, "QuickRace");
		play.Do("wait 18.5");
		var ai1 = Host.FindAny("AI1");
		var set = Play.Get<HurdlesSpawner>("HurdlesSpline0").itemsToSpawn[0];
		// A hurdle set 1 behind AI1 on z sets its jumphigh flag.
		Object.Instantiate(set, ai1.transform.position + new Vector3(0f, 0f, -1f), Quaternion.identity);
		play.Do("wait 0.1");
		Assert.True(ai1.GetComponent<Animator>().GetBool("jumphigh"));

		// A dog that runs into the one ahead slips and slows.
		var ai2 = Host.FindAny("AI2").transform;
		// AI2 placed 0.8 ahead makes AI1 slip at speed 1. Placed 0.8 ahead of the player instead,
		// it sets moveSpeed to 1.5.
		ai2.position = ai1.transform.position + new Vector3(0f, 0f, 0.8f);
		play.Do("wait 0.1");
		Assert.True(ai1.GetComponent<Animator>().GetBool("slip"));
		Assert.Equal(1f, ai1.GetComponent<NavMeshAgent>().speed);
		ai2.position = Host.FindAny("PlayerRig").transform.position + new Vector3(0f, 0f, 0.8f);
		play.Do("wait 0.1");
		Assert.Equal(1.5f, SRGGameController.moveSpeed);
		play.Clean();
	}
}
