/*
 * Checks the in-game store and the typed final text. open starts the game scene, sets the hero,
 * steps 60 frames, keeps the player model and opens the store. Tests then set gold, prices or
 * health directly and read back slots, texts, music and spawns. Clicking a slot once selects it;
 * clicking it again buys it, or closes the store on the exit slot.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopFinalTextTests {
	PlayerModel player;

	/// <summary>
	/// The first test's music-time check relies on these 60 frames passing before the store opens.
	/// </summary>
	void open(string hero) {
		Host.start("game");
		Game.player = hero;
		Host.step(60);
		player = GameModel.GetInstance().player;
		Play.run("send store showItems");
	}

	[Fact]
	public void shopSellsTheHerosGoodsAndLeavesWithTheGameMusicWhereItWas() {
		open("knight");
		// 60 frames over 60 gives one second, the point the game music had reached when the store
		// opened.
		float place = 60 / 60f;
		string[] icons = { "icon_item_sword", "icon_item_shield", "icon_item_lance", "icon_item_armor1", "icon_item_food", "icon_item_exit" };
		for (int i = 1; i <= 6; i++) Assert.Equal(icons[i - 1], Play.sprite("store/slot" + i + "/ButtonGraphic"));
		Assert.Equal("gameShop", Play.music().clip.name);
		Assert.Equal("Sword", Play.text("store/name"));
		Assert.Equal("60", Play.text("store/cost"));
		Host.step(30);
		// After 30 frames, every UI item is enabled except the pause button.
		Assert.All(Object.FindObjectsOfType<tk2dUIItem>(), item => Assert.Equal(item.name != "pause_btn", item.enabled));
		player.gold = 100;
		player.orbs = 1;
		Play.run("click store/slot2", "click store/slot2");
		Assert.Contains("shopBuy", Play.sounds());
		// 100 gold less the shield's 80 leaves 20, and the held item becomes id 22.
		Assert.Equal(20, player.gold);
		Assert.Equal(22, Play.get<PlayerControl>("player").getItem().id);
		Assert.Equal("merchant_slot_icon_soldout", Play.sprite("store/slot2/ButtonGraphic"));
		Play.run("click store/slot4");
		Assert.Equal("Leather armor", Play.text("store/name"));
		Play.run("click store/slot6", "click store/slot6");
		Assert.False(Play.find("store").activeSelf);
		Assert.Equal("bgSound", Play.music().clip.name);
		// Leaving resumes bgSound at the time it had reached when the store opened.
		Assert.Equal(place, Play.music().time, 3);
	}

	[Fact]
	public void shortOfGoldTheShopSaysSoDimsTheSlotAndBringsItBackAfter100Frames() {
		open("knight");
		Play.run("click store/slot1");
		Assert.Equal("You can't afford that!", Play.text("store/description"));
		Assert.Equal(0.5f, Play.get<tk2dSlicedSprite>("store/slot1/ButtonGraphic").color.a);
		// The warning holds through 99 frames, and the description returns on the 100th.
		Host.step(99);
		Assert.Equal("You can't afford that!", Play.text("store/description"));
		Host.step(1);
		Assert.Equal("Strikes harder", Play.text("store/description"));
	}

	[Theory]
	[InlineData("knave", 95, 100)]
	[InlineData("archer", 190, 200)]
	[InlineData("wizard", 98, 100)]
	public void foodStaysOnSaleAndItsPriceRisesByHero(string hero, int cost, int risen) {
		open(hero);
		Item food = GameModel.GetInstance().store.getFoodItem();
		food.cost = cost;
		player.gold = 1000;
		PlayerControl control = Play.get<PlayerControl>("player");
		control.health = 1;
		Play.run("click store/slot5", "click store/slot5");
		Assert.Equal(risen, food.cost);
		Assert.Equal(control.maxHealth, control.health);
		Assert.Equal("icon_item_food", Play.sprite("store/slot5/ButtonGraphic"));
	}

	[Fact]
	public void selectionWrapsAroundAndBackCloses() {
		open("tamer");
		Assert.Equal("icon_item_whip", Play.sprite("store/slot1/ButtonGraphic"));
		// Going left from the first slot wraps to the exit slot, and going right wraps back.
		Play.run("send store doLeft");
		Assert.Equal("Exit", Play.text("store/name"));
		Play.run("send store doRight");
		Assert.Equal("Whip", Play.text("store/name"));
		Play.run("key Escape", "step");
		Assert.False(Play.find("store").activeSelf);
		Assert.Equal("bgSound", Play.music().clip.name);
	}

	[Fact]
	public void finalTextTypesEachTextThenTheGameResumes() {
		open("knight");
		Game.pause = true;
		EnemyManager.Instance.pauseSpawn = true;
		Play.run("send finalText show final_1|final_2|final_3|final_4");
		Assert.Equal("finalBossDefeated", Play.music().clip.name);
		// At normal speed, the first letter appears on frame 12 and the second six frames later.
		Host.step(12);
		Assert.Equal("T", Play.text("finalText"));
		Host.step(6);
		Assert.Equal("Th", Play.text("finalText"));
		// After fast, letters come one frame apart. The loop then waits until the text moves,
		// which it does by 1.1 as it restarts from its first letter.
		Play.run("send finalText fast", "step 6");
		Assert.Equal("The", Play.text("finalText"));
		Host.step(1);
		Assert.Equal("The ", Play.text("finalText"));
		float x = Play.find("finalText").transform.position.x;
		while (Play.find("finalText").transform.position.x == x) Host.step(1);
		Assert.Equal(x + 1.1f, Play.find("finalText").transform.position.x, 3);
		// At slow speed, the second letter follows on the 20th frame.
		Play.run("send finalText slow", "step 19");
		Assert.Equal("T", Play.text("finalText"));
		Host.step(1);
		Assert.Equal("Th", Play.text("finalText"));
		// Steps until the game unpauses, at most 1000 frames, then checks that play resumed with
		// spawning, the bg_8 background, game music and the pause button.
		for (int i = 0; i < 1000 && Game.pause; i++) Host.step(1);
		Assert.False(Play.shown("finalText"));
		Assert.False(EnemyManager.Instance.pauseSpawn);
		Assert.Equal("bg_8", Play.sprite("background"));
		Assert.Equal("bgSound", Play.music().clip.name);
		Assert.True(Play.get<tk2dUIItem>("pause_btn").enabled);
		// The first enemy spawns on the 300th frame after resuming.
		Host.step(299);
		Assert.DoesNotContain(Engine.live(), g => g.name == "spawned1");
		Host.step(1);
		Assert.Contains(Engine.live(), g => g.name == "spawned1");
	}

	[Fact]
	public void inBossRushTheFinalTextLeavesForTheCharacterSelectASecondLater() {
		open("knight");
		Game.isBossRush = true;
		Play.run("send finalText show final_1", "send finalText fast");
		while (Play.get<TypeWriterText>("finalText").startShowing) Host.step(1);
		Host.step(59);
		Assert.Equal("game", Application.loadedLevelName);
		for (int i = 0; i < 100 && Application.loadedLevelName == "game"; i++) Host.step(1);
		Assert.Equal("characterSelect", Application.loadedLevelName);
	}
}
