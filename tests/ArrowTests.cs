/*
 * Fires arrows in the "game" scene with the archer as player, then runs whole frames to check how
 * the arrows fly, land, expire, pierce enemies and count for quests. It also covers how each
 * special arrow behaves. Each shot comes from Play.spawn, which has already run the shot's first
 * frame. So a step count in these tests is one frame short of the frames the shot has lived. The
 * constructor builds a fresh scene for every test, and no state carries between them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ArrowTests {
	/// <summary>
	/// Each test starts the "game" scene, chooses the archer and runs one frame before its body
	/// spawns anything.
	/// </summary>
	public ArrowTests() {
		Host.start("game");
		Game.player = "archer";
		Host.step(1);
	}

	[Fact]
	public void arrowFliesInThePlayersFacingWithGravityAndSpinAndLiesOnTheGrass() {
		// Start is taken after the spawn frame, so the ten frames that follow move the arrow 0.8
		// in x, 0.08 a frame, away from the player.
		GameObject arrow = Play.spawn("arrow_sturdy");
		Assert.StartsWith("arrow", arrow.name);
		Vector3 start = arrow.transform.position;
		Host.step(10);
		Assert.Equal(start.x + 0.8f, arrow.transform.position.x, 2);
		Assert.True(arrow.transform.position.y > start.y);
		Assert.Equal(12f, arrow.transform.rotation.eulerAngles.z, 1);
		Transform hitbox = arrow.transform.FindChild("hitbox");
		// The hitbox child stays at 0 degrees while the arrow has turned 12. Its box is as tall as
		// the arrow's turned renderer bounds.
		Assert.Equal(0f, hitbox.rotation.eulerAngles.z);
		Assert.Equal(arrow.GetComponent<Renderer>().bounds.size.y, hitbox.GetComponent<BoxCollider2D>().size.y, 3);
		// After the spawn frame, the arrow is still falling after 40 frames and lies at y 0.12,
		// turned 273 degrees, after 41. It stays put through 87 more and is gone after one
		// further: 1 + 40 + 1 + 87 + 1 = 130 frames, the sturdy lifespan in the theory below.
		Host.step(30);
		Assert.True(arrow.transform.position.y > 0.12f);
		Host.step(1);
		Assert.Equal(0.12f, arrow.transform.position.y, 3);
		Assert.Equal(273f, arrow.transform.rotation.eulerAngles.z, 1);
		Vector3 lying = arrow.transform.position;
		Host.step(87);
		Assert.Equal(lying, arrow.transform.position);
		Host.step(1);
		Assert.False(arrow);
		// An arrow that landed before it expired leaves the archer's quest progress at 0.
		Assert.Equal(0, GameModel.GetInstance().quest.getCharQuest("archer").progress);

		// Flipping the player's x scale turns its facing, so the next shot flies toward smaller x.
		Play.find("player").transform.localScale = new Vector3(-1, 1, 1);
		GameObject left = Play.spawn("arrow_sturdy");
		Host.step(5);
		Assert.True(left.transform.position.x < start.x);
	}

	[Fact]
	public void arrowThatEndsInFlightCountsForArrowQuests() {
		// From (-5, 3), the cluster arrow stays in the air for its whole 45 frame life, and its
		// expiry adds 1 to the quest.
		Play.at(Play.find("player"), -5, 3);
		GameObject arrow = Play.spawn("arrow_cluster");
		Host.step(43);
		Assert.True(arrow);
		Host.step(1);
		Assert.False(arrow);
		Assert.Equal(1, GameModel.GetInstance().quest.getCharQuest("archer").progress);
	}

	[Theory]
	[InlineData("arrow_sturdy", 130)]
	[InlineData("arrow_feather", 100)]
	[InlineData("arrow_cluster", 45)]
	public void arrowExpiresAfterItsLifespan(string prefab, int lifespan) {
		GameObject arrow = Play.spawn(prefab);
		// With the spawn frame, lifespan - 2 steps make lifespan - 1 frames, so the shot is still
		// alive. One more step makes lifespan frames, and then it is gone.
		Host.step(lifespan - 2);
		Assert.True(arrow);
		Host.step(1);
		Assert.False(arrow);
	}

	[Fact]
	public void arrowPiercesAsManyEnemiesAsItsPiercingAllows() {
		// From (1.5, 0.6), a plain shot meets enemy1 in its first frame and is used up there.
		// Enemy1 is left at health 2 with affectedSpell 31.
		Play.run("set player Transform.position 1.5,0.6");
		GameObject plain = Play.spawn("arrow_sturdy");
		Host.step(1);
		Assert.False(plain);
		EnemyBehaviour enemy1 = Play.get<EnemyBehaviour>("enemy1");
		Assert.Equal(2, enemy1.health);
		Assert.Equal(31, enemy1.affectedSpell);

		// With piercing 2, the shot outlives that hit. It is gone within two frames of being
		// placed at (4, 0.6), with enemy1 down to 1 and enemy2 still at 2.
		GameObject piercing = Play.spawn("arrow_sturdy", "ArrowShotBehaviour.piercing=2");
		Host.step(1);
		Assert.True(piercing);
		Play.at(piercing, 4, 0.6f);
		Host.step(2);
		Assert.False(piercing);
		Assert.Equal(1, enemy1.health);
		Assert.Equal(2, Play.get<EnemyBehaviour>("enemy2").health);
	}

	[Fact]
	public void boss5RemovesTheArrowAtOnce() {
		// Even with piercing 5, the shot is gone in the frame it reaches boss5 at (7, 1), which is
		// left at health 19.
		GameObject arrow = Play.spawn("arrow_sturdy", "ArrowShotBehaviour.piercing=5");
		Play.at(arrow, 7, 1);
		Host.step(1);
		Assert.False(arrow);
		Assert.Equal(19, Play.get<EnemyBehaviour>("boss5").health);
	}

	[Fact]
	public void goldenArrowShowsFrameNinePiercesFourAndLeavesASparkleTrail() {
		// A golden shot gets an arrowgolden name, sprite frame 9 and piercing 4, and menuSelect
		// plays as it is made. Three frames on, a sparkle sits up to 0.2 behind it in x. 20 frames
		// after the shot reaches boss5, no sparkle is left.
		GameObject arrow = Play.spawn("arrow_sturdy", "ArrowShotBehaviour.isGolden=true");
		Assert.StartsWith("arrowgolden", arrow.name);
		Assert.Equal(9, arrow.GetComponent<tk2dSpriteAnimator>().CurrentFrame);
		Assert.Equal(4, arrow.GetComponent<ArrowShotBehaviour>().piercing);
		Assert.Contains("menuSelect", Play.sounds());
		Host.step(3);
		SparkleBehaviour sparkle = Object.FindObjectOfType<SparkleBehaviour>();
		Assert.InRange(sparkle.transform.position.x, arrow.transform.position.x - 0.2f, arrow.transform.position.x);
		Play.at(arrow, 7, 1);
		Host.step(20);
		Assert.Equal(0, Play.count<SparkleBehaviour>());
	}

	[Fact]
	public void bounceArrowBouncesOnceAndSticksOnTheSecondLanding() {
		// The bounce shot is rising again between 41 and 44 steps after its spawn frame. It sticks
		// at y 0.12 on the next landing, 1 + 41 + 3 + 28 + 1 = 74 frames from the spawn.
		GameObject arrow = Play.spawn("arrow_bounce");
		Host.step(41);
		float y = arrow.transform.position.y;
		Host.step(3);
		Assert.True(arrow.transform.position.y > y);
		Host.step(28);
		Assert.True(arrow.transform.position.y > 0.12f);
		Host.step(1);
		Assert.Equal(0.12f, arrow.transform.position.y, 3);
	}

	[Fact]
	public void lightFlameAndWaveArrowsKeepTheirOwnLanding() {
		// A light shot is gone after the same 41 steps after which a sturdy shot lies on the
		// grass, and it leaves a lightColumn at y 1.262.
		GameObject light = Play.spawn("arrow_light");
		Host.step(41);
		Assert.False(light);
		Assert.Equal(1.262f, Play.named("lightColumn").transform.position.y, 3);

		// A flame shot has one fire_arrow object after nine steps. By 41 steps it is gone, with a
		// fire_explode explosion. A golden flame shot gets piercing 999 and adds no fire_arrow
		// objects over 20 frames.
		GameObject flame = Play.spawn("arrow_flame");
		Host.step(9);
		Assert.Single(Engine.live().Where(g => g.name.StartsWith("fire_arrow")));
		Host.step(8);
		Host.step(24);
		Assert.False(flame);
		Assert.Equal("fire_explode", Play.named("explosion").GetComponent<ExplosionBehaviour>().clip);
		int trail = Engine.live().Count(g => g.name.StartsWith("fire_arrow"));
		GameObject golden = Play.spawn("arrow_flame", "ArrowShotBehaviour.isGolden=true");
		Host.step(20);
		Assert.Equal(999, golden.GetComponent<ArrowShotBehaviour>().piercing);
		Assert.Equal(trail, Engine.live().Count(g => g.name.StartsWith("fire_arrow")));

		// The wave shot stays between y 0.27 and 2.13 on every one of 60 frames and is still alive
		// after them.
		GameObject wave = Play.spawn("arrow_wave");
		for (int i = 0; i < 60; i++) {
			Host.step(1);
			Assert.InRange(wave.transform.position.y, 0.27f, 2.13f);
		}
		Assert.True(wave);
	}

	[Fact]
	public void clusterArrowChangesSpeedByItsOrderAt20FramesLeft() {
		// The spawn frame plus 24 steps makes 25 of the cluster shot's 45 frames, leaving 20. In
		// that frame, order 0 takes speed.x from 0.08 to 0.04, with piercing 1.
		GameObject arrow = Play.spawn("arrow_cluster", "ClusterArrowBehaviour.order=0");
		Host.step(23);
		Assert.Equal(0.08f, arrow.GetComponent<ArrowShotBehaviour>().speed.x, 3);
		Host.step(1);
		Assert.Equal(0.04f, arrow.GetComponent<ArrowShotBehaviour>().speed.x, 3);
		Assert.Equal(1, arrow.GetComponent<ArrowShotBehaviour>().piercing);
	}

	[Fact]
	public void trapArrowRidesOrdinaryEnemiesAndExplodesOnlyWhereItSticks() {
		// Placed on boss5 and then at (5, 0.7), the trap shot is not stuck, so explode() leaves it
		// unparented and makes no explosion.
		GameObject arrow = Play.spawn("arrow_trap");
		Assert.Equal("arrow_trap", arrow.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Play.at(arrow, 7, 1);
		Host.step(1);
		Play.at(arrow, 5, 0.7f);
		Host.step(1);
		arrow.GetComponent<TrapArrowBehaviour>().explode();
		Host.step(1);
		Assert.True(arrow);
		Assert.Null(arrow.transform.parent);
		Assert.Equal(0, Play.count<ExplosionBehaviour>());

		// At (2, 0.5) the shot becomes a child of enemy1. Moving the enemy by 1 carries the shot
		// along, because the Transform stub moves children by their parent's change in position.
		// Enemy1 keeps health 3.
		Play.at(arrow, 2, 0.5f);
		Host.step(1);
		Transform enemy = Play.find("enemy1").transform;
		Assert.Equal(enemy, arrow.transform.parent);
		enemy.position = enemy.position + new Vector3(1, 0, 0);
		Host.step(5);
		Assert.Equal(enemy.position.x, arrow.transform.position.x, 3);
		Assert.Equal(3, enemy.GetComponent<EnemyBehaviour>().health);
		// Explode sent as a host command destroys the stuck shot and puts a trap_explode at the
		// enemy's x.
		Play.run("send " + arrow.name + " explode", "step");
		Assert.False(arrow);
		GameObject explosion = Play.named("explosion");
		Assert.Equal("trap_explode", explosion.GetComponent<ExplosionBehaviour>().clip);
		Assert.Equal(enemy.position.x, explosion.transform.position.x, 3);

		// A shot lying on the ground after 41 steps explodes as fire_explode instead, and a golden
		// trap shot is gone after one frame at (4, 0.6).
		GameObject grounded = Play.spawn("arrow_trap");
		Host.step(41);
		grounded.GetComponent<TrapArrowBehaviour>().explode();
		Host.step(1);
		Assert.Equal("fire_explode", Play.named("explosion").GetComponent<ExplosionBehaviour>().clip);

		GameObject golden = Play.spawn("arrow_trap", "ArrowShotBehaviour.isGolden=true");
		Play.at(golden, 4, 0.6f);
		Host.step(1);
		Assert.False(golden);
	}
}
