/*
 * Checks the hero's quest panel on the character select and game-over screens, and the music each
 * scene loops. Each test opens a scene through open, which sets the hero to archer and applies
 * setup commands such as stored prefs. It then drives clicks, messages and frame steps through
 * Play and reads back texts, sprites, active flags, fame points and recorded sounds. Because open
 * restarts the host, a test can reopen a scene with other prefs partway through.
 */
using UnityEngine;
using Xunit;

public class QuestMusicTests {
	/// <summary>
	/// The host starts first, then the hero and commands are set, and only then is a frame stepped,
	/// so the scene's first update already sees the archer and the given prefs.
	/// </summary>
	static void open(string scene, params string[] prefs) {
		Host.start(scene);
		Game.player = "archer";
		Play.run(prefs);
		Host.step(1);
	}

	/// <summary>
	/// True when the n-th sword mark under the given rank is visible; the first test uses it to
	/// show that rank 1 has one sword and rank 3 none.
	/// </summary>
	static bool sword(int rank, int n) { return Play.shown("quests/rank" + rank + "/sword" + n); }

	[Fact]
	public void characterSelectShowsTheHerosQuestsRanksAndDismissButtons() {
		open("characterSelect", "pref quest_line_boss 1");
		Assert.Equal("quest_icon_archer", Play.sprite("quests/quest_char_icon"));
		Assert.Equal("Shoot 20 arrows", Play.text("quests/lbCharQuest"));
		Assert.Equal("No quests left", Play.text("quests/lbBossQuest"));
		Assert.True(sword(1, 1) && !sword(1, 2));
		Assert.False(sword(3, 1));
		Assert.False(Play.shown("quests/btnDismissQuest3/ButtonGraphic"));
		Assert.True(Play.shown("quests/btnDismissQuest1/ButtonGraphic"));
		Assert.False(Play.find("quests/questprogress1").activeSelf);
		Play.run("click quests/btnDismissQuest3");
		Assert.False(Play.find("quests/dismissPopup").activeSelf);
		// Reopening with boss rush on hides the whole quest panel.
		open("characterSelect", "set - Game.isBossRush true");
		Assert.False(Play.find("quests").activeSelf);
	}

	[Fact]
	public void dismissingAQuestPays500FamePointsAndShowsTheNextOneOrIsDeclined() {
		open("characterSelect", "pref fp 600", "set characterView CharacterView.selectedCharacter archer");
		Play.run("click quests/btnDismissQuest2");
		Assert.Equal("Skip this quest for 500 fame points?", Play.text("quests/dismissPopup/lblMessage"));
		Assert.Equal(-2.2f, Play.find("quests/cursor").transform.position.y, 3);
		Play.run("click quests/dismissPopup/btnNo");
		Assert.False(Play.find("quests/dismissPopup").activeSelf);
		Assert.True(Play.get<tk2dUIItem>("quests/btnDismissQuest1").enabled);
		Play.run("click quests/btnDismissQuest1", "click quests/dismissPopup/btnYes");
		// 600 fame points less the 500 paid for skipping leaves 100.
		Assert.Equal(100, GameModel.GetInstance().player.fp);
		Host.step(15);
		// A shine passes over the panel during the change, and 35 frames after paying, the
		// archer's next quest is shown.
		Assert.InRange(Play.find("quests/shine").transform.position.x, -4f, -2f);
		Host.step(20);
		Assert.Equal("Shoot 100 arrows", Play.text("quests/lbCharQuest"));
		Assert.True(Play.get<tk2dUIItem>("quests/btnDismissQuest1").enabled);
	}

	[Theory]
	[InlineData("en", 4f)]
	[InlineData("ru", 3f)]
	public void withoutFamePointsTheNoMoneyPopupOffersTheTavern(string language, float scale) {
		open("characterSelect", "pref language " + language);
		Play.run("click quests/btnDismissQuest1", "click quests/dismissPopup/btnYes");
		Assert.Equal("Not enough fame points.", Play.text("quests/noMoneyPopup/lblMessage"));
		Assert.Equal("Buy more", Play.text("quests/noMoneyPopup/btnYes/label"));
		Assert.Equal("Not now", Play.text("quests/noMoneyPopup/btnNo/label"));
		// The No label is scaled to 4 in English and 3 in Russian.
		Assert.Equal(scale, Play.get<tk2dTextMesh>("quests/noMoneyPopup/btnNo/label").scale.x);
		Play.run("click quests/noMoneyPopup/btnNo");
		Assert.False(Play.find("quests/noMoneyPopup").activeSelf);
		// Choosing Buy more and stepping one frame loads the tavern scene.
		Play.run("click quests/btnDismissQuest1", "click quests/dismissPopup/btnYes", "click quests/noMoneyPopup/btnYes", "step");
		Assert.Equal("tavern", Application.loadedLevelName);
	}

	[Fact]
	public void inGameEachQuestShowsItsProgress() {
		open("game", "pref quest_progress_31 5");
		Play.run("send quests showInGame");
		Assert.Equal("25%", Play.text("gameOver/quests/questprogress1/lblProgress"));
		// Progress of 5 against the 20-arrow goal reads 25%, and the bar's x scale is 0.125 at
		// that point.
		Assert.Equal(0.125f, Play.get<tk2dSprite>("gameOver/quests/questprogress1/bar").scale.x);
		Assert.False(Play.find("gameOver/quests/btnDismissQuest1").activeSelf);
	}

	[Fact]
	public void gameOverReplaysTheLinesAndPaysTheQuestsCompletedInTheRun() {
		open("game", "pref quest_progress_31 20", "pref fp 100");
		// Quest 31 already stands at its goal of 20, so it completes in this run. Its flag appears
		// on the eleventh frame with a levelUp sound, and after release the label shows 200 fame
		// points from the starting 100, and the archer's quest becomes 32.
		Play.run("send quests showInGameOver", "mouse down", "step 10");
		Assert.False(Play.find("gameOver/quests/flag1").activeSelf);
		Host.step(1);
		Assert.True(Play.find("gameOver/quests/flag1").activeSelf);
		Assert.Contains("levelUp", Play.sounds());
		Play.run("mouse up", "step 40");
		Assert.Equal("200", Play.text("gameOver/lblFP"));
		Assert.False(Play.find("gameOver/quests/flag1").activeSelf);
		Assert.Equal(32, GameModel.GetInstance().quest.getCharQuest("archer").id);
		// Steps until the panel closes, at most 1000 frames, checking that the other two lines
		// never raise a completion flag.
		for (int i = 0; i < 1000 && Play.find("gameOver/quests").activeSelf; i++) {
			Host.step(1);
			Assert.False(Play.find("gameOver/quests/flag2").activeSelf || Play.find("gameOver/quests/flag3").activeSelf);
		}
		Assert.True(Play.find("gameOver/confirm").activeSelf);
		// Over the whole run, fameBlip and levelUp sounds together number three.
		Assert.Equal(3, Play.sounds().FindAll(s => s == "fameBlip").Count + Play.sounds().FindAll(s => s == "levelUp").Count);
	}

	[Theory]
	[InlineData("characterSelect", "theme")]
	[InlineData("credits", "theme")]
	[InlineData("graveyard", "theme")]
	[InlineData("game", "bgSound")]
	public void sceneMusicLoopsItsThemeUnlessMuted(string scene, string theme) {
		open(scene);
		Assert.True(Play.music().isPlaying);
		Assert.Equal(theme, Play.music().clip.name);
		// With sound_off set, the theme is not playing and a direct PlaySound records nothing.
		open(scene, "pref sound_off 1");
		Assert.False(Play.music().isPlaying);
		SoundManager.PlaySound(new AudioClip("coinPickup"));
		Assert.Empty(Play.sounds());
	}
}
