/*
 * Checks how each kind of shot moves, hits and ends. The constructor runs afresh for every test,
 * starting the game scene and stepping one frame, with enemy1 at 2 health and enemy2 at 3.
 * Play.spawn takes a shot name and optional settings. A destroyed object tests false, so lifetimes
 * are pinned by stepping to the last live frame and then one more.
 */
using UnityEngine;
using Xunit;

public class ShotTests {
	public ShotTests() {
		Host.start("game");
		Host.step(1);
	}

	static EnemyBehaviour enemy(string name) { return Play.get<EnemyBehaviour>(name); }
	static tk2dSpriteAnimator anim(GameObject g) { return g.GetComponent<tk2dSpriteAnimator>(); }

	[Fact]
	public void ninjaShotDamagesAndVanishes() {
		GameObject shot = Play.spawn("ninja_shot");
		Assert.StartsWith("ninjaspell", shot.name);
		// The shot is alive through 29 frames and gone on the 30th.
		Host.step(29);
		Assert.True(shot);
		Host.step(1);
		Assert.False(shot);
		Assert.Equal(2, enemy("enemy1").health);
	}

	[Fact]
	public void scrollsOnTheGroundRunOnOrExplode() {
		// Facing left makes the firefox scroll run left with its sprite flipped, while the flame
		// scroll is gone and an explosion sits at y 0.64.
		Play.find("player").transform.localScale = new Vector3(-1, 1, 1);
		GameObject firefox = Play.spawn("firefox_scroll");
		GameObject flame = Play.spawn("flame_scroll");
		Host.step(12);
		Assert.Equal(-1f, firefox.GetComponent<AbstractMoveEntity>().direction.x);
		Assert.Equal("firefox_scroll", anim(firefox).CurrentClip.name);
		Assert.Equal(-1f, firefox.transform.localScale.x);
		Assert.False(flame);
		Assert.Equal(0.64f, Play.named("explosion").transform.position.y, 3);
	}

	[Fact]
	public void aShotThatStaysBurnsEveryFrameOfContactAndPassesInactiveEnemies() {
		EnemyBehaviour enemy1 = enemy("enemy1");
		Play.find("enemy2").SetActive(false);
		// Placed on enemy1, the firefox takes one health per frame until that enemy is destroyed,
		// then runs past x 4.5; the inactive enemy2 keeps its 3.
		GameObject fox = Play.spawn("firefox_scroll", "Transform.position=2,0.5");
		Assert.Equal(2, enemy1.health);
		Host.step(1);
		Assert.Equal(1, enemy1.health);
		Host.step(1);
		Assert.False(enemy1);
		Host.step(30);
		Assert.True(fox.transform.position.x > 4.5f);
		Assert.Equal(3, enemy("enemy2").health);
	}

	[Fact]
	public void kunaiStormLandsResumesAtEightFramesLeftAndExplodesIntoSpell17() {
		GameObject kunai = Play.spawn("kunai_storm");
		Assert.False(anim(kunai).Playing);
		// The kunai lands at y 0.16 with its animation stopped and restarts it on the 30th frame.
		// Eight frames later, it is replaced by spell shot 17, which is gone 31 frames after that.
		Host.step(29);
		Assert.Equal(0.16f, kunai.transform.position.y, 3);
		Assert.False(anim(kunai).Playing);
		Host.step(1);
		Assert.True(anim(kunai).Playing);
		Host.step(8);
		Assert.False(kunai);
		Assert.Equal(17, Object.FindObjectOfType<SpellShotBehaviour>().type);
		Assert.Contains("shurikenHit", Play.sounds());
		Host.step(31);
		Assert.Null(Object.FindObjectOfType<SpellShotBehaviour>());
	}

	[Fact]
	public void bombGoesOffAfter120FramesLogAfter240AndEitherAtOnceOnAnEnemy() {
		GameObject bomb = Play.spawn("ninja_bomb");
		GameObject log = Play.spawn("ninja_bomb", "NinjaBombBehaviour.isLog=true");
		// The name is saved because the destroyed log can't be read later; the explosion found
		// under that name uses fire_explode.
		string logName = log.name;
		Assert.StartsWith("ninjalog", logName);
		// The bomb is gone within 118 frames; the log survives 238 and is gone on the 239th.
		Host.step(118);
		Assert.False(bomb);
		Assert.True(log);
		Host.step(120);
		Assert.True(log);
		Host.step(1);
		Assert.False(log);
		Assert.Equal("fire_explode", Play.find(logName).GetComponent<ExplosionBehaviour>().clip);
		// A bomb spawned on enemy1 goes off at once.
		GameObject onEnemy = Play.spawn("ninja_bomb", "Transform.position=2,0.5");
		Assert.False(onEnemy);
		Assert.Equal(2, enemy("enemy1").health);
	}

	[Fact]
	public void protectionScrollLandsWaits20FramesAndBecomesSpell17() {
		GameObject scroll = Play.spawn("protection_scroll");
		// The landing sound plays on the ninth frame, and the scroll goes on the 28th, becoming
		// spell shot 17.
		Host.step(8);
		Assert.DoesNotContain("shurikenHit", Play.sounds());
		Host.step(1);
		Assert.Contains("shurikenHit", Play.sounds());
		Host.step(18);
		Assert.True(scroll);
		Host.step(1);
		Assert.False(scroll);
		Assert.Equal(17, Object.FindObjectOfType<SpellShotBehaviour>().type);
	}

	[Fact]
	public void shurikenLandsAndVanishesTheNextFrame() {
		GameObject shuriken = Play.spawn("shuriken");
		Host.step(19);
		Assert.True(shuriken);
		Host.step(1);
		Assert.False(shuriken);
	}

	[Fact]
	public void knaveTrapDamagesEveryEnemyExplodesOnTheFirstAndIsGoneWhenTheClipEnds() {
		// Spanning both enemies, the trap starts its explode clip at once. After one frame, enemy2
		// drops from 3 to 2 while enemy1 stays at 2, and the trap is gone on the 30th frame.
		GameObject trap = Play.spawn("trap", "Transform.position=2.6,0.12");
		Assert.Equal(2, enemy("enemy1").health);
		Assert.Equal(3, enemy("enemy2").health);
		Assert.Equal(2.25f, trap.GetComponent<BoxCollider2D>().size.y);
		Assert.Equal("knave_trap_explode", anim(trap).CurrentClip.name);
		Host.step(1);
		Assert.Equal(2, enemy("enemy1").health);
		Assert.Equal(2, enemy("enemy2").health);
		Host.step(28);
		Assert.True(trap);
		Host.step(1);
		Assert.False(trap);
	}

	[Fact]
	public void tamerWeaponTakesItsKindFromTheItemAndStunsOrDamages() {
		// With no item bought, the weapon has no clip; at x 3.4 it takes enemy2 from 3 to 2 and
		// stays. Moved onto enemy1, it stuns it, adds a nimb child and is destroyed.
		GameObject bare = Play.spawn("tamer_weapon", "Transform.position=3.4,0.5");
		Assert.Null(anim(bare).CurrentClip);
		Assert.True(bare);
		Assert.Equal(2, enemy("enemy2").health);
		Play.at(bare, 2, 0.5f);
		Host.step(1);
		Assert.False(bare);
		Assert.True(enemy("enemy1").stunned);
		Assert.Equal("nimb", Play.find("enemy1/nimb").name);
		// A shot at y 1.5 shows the jump arrow at y 2.14.
		Play.spawn("tamer_weapon", "Transform.position=3,1.5");
		Assert.True(Play.find("jump_arrow").activeSelf);
		Assert.Equal(2.14f, Play.find("jump_arrow").transform.position.y, 3);

		// Item 42 gives the weapon42 clip and a shot lasting 89 frames; item 43, thrown from x -8,
		// rises above y 1 and is gone on the 46th frame.
		Play.run("send player buy 42");
		GameObject lasso = Play.spawn("tamer_weapon");
		Assert.Equal("weapon42", anim(lasso).CurrentClip.name);
		Host.step(10);
		Assert.Equal(0.139f, lasso.GetComponent<AbstractMoveEntity>().speed.x, 3);
		Host.step(79);
		Assert.False(lasso);

		Play.run("send player buy 43", "set player Transform.position -8,1");
		GameObject boomerang = Play.spawn("tamer_weapon");
		Host.step(10);
		Assert.True(boomerang.transform.position.y > 1f);
		Host.step(35);
		Assert.True(boomerang);
		Host.step(1);
		Assert.False(boomerang);
	}

	[Fact]
	public void mountedEnemiesShotsKeepTheirKind() {
		// The default projectile starts at x -4.44, rises above 1.5 and is gone by frame 39.
		GameObject couatl = Play.spawn("tamer_projectile");
		Assert.Equal(-4.44f, couatl.transform.position.x, 2);
		Host.step(10);
		Assert.True(couatl.transform.position.y > 1.5f);
		Host.step(29);
		Assert.False(couatl);

		// e_couatl2 reaches y 0.12 on frame 38 and turns into spell shot 17.
		GameObject light = Play.spawn("tamer_projectile", "TamerProjectileBehaviour.type=e_couatl2");
		Host.step(37);
		Assert.True(light.transform.position.y > 0.12f);
		Host.step(1);
		Assert.Equal(0.12f, light.transform.position.y, 3);
		Assert.Equal(17, Object.FindObjectOfType<SpellShotBehaviour>().type);

		// e_zombie turns to face left between frames 47 and 49, stays that way, and is gone on
		// frame 94.
		GameObject zombie = Play.spawn("tamer_projectile", "TamerProjectileBehaviour.type=e_zombie");
		Host.step(47);
		Assert.True(zombie);
		Assert.Equal(1f, zombie.transform.localScale.x);
		Host.step(2);
		Assert.Equal(-1f, zombie.transform.localScale.x);
		Host.step(20);
		Assert.Equal(-1f, zombie.transform.localScale.x);
		Host.step(24);
		Assert.True(zombie);
		Host.step(1);
		Assert.False(zombie);

		// e_ghost starts its animation on frame 7 and is gone by frame 29.
		GameObject ghost = Play.spawn("tamer_projectile", "TamerProjectileBehaviour.type=e_ghost");
		Host.step(6);
		Assert.False(anim(ghost).Playing);
		Host.step(1);
		Assert.True(anim(ghost).Playing);
		Host.step(22);
		Assert.False(ghost);
	}
}
