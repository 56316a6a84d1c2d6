/*
 * Checks the graveyard screen: the gravestone it builds from saved preferences, the part picker
 * that changes and saves the stone, and the ways back out. Each test starts in characterSelect and
 * sets preferences through host commands. It then loads graveyard and runs one frame, so the stone
 * is drawn from those preferences. The asserts read sprite names, renderer visibility and
 * positions through Play.
 */
using UnityEngine;
using Xunit;

public class GraveyardTests {
	/// <summary>
	/// Preferences are set before graveyard loads so the scene reads them when it builds. One frame
	/// is stepped so the stone is in place before the asserts.
	/// </summary>
	static void open(params string[] prefs) {
		Host.start("characterSelect");
		Play.run(prefs);
		Play.run("load graveyard", "step");
	}

	/// <summary>
	/// Gives the sprite name shown by the gravestone part at that path.
	/// </summary>
	static string stone(string part) { return Play.sprite("gravestone/" + part); }

	[Fact]
	public void graveyardAlignsItsButtonsAndShowsTheSavedStone() {
		// Score 1234 fills digits d3 to d6 with the comma shown and d2 hidden, while level 7 uses
		// only d6. The two buttons sit 0.04 inside Game.left and Game.right.
		open("pref score 1234", "pref level 7", "pref score_player archer", "pref grave_base 3", "pref grave_top 8", "pref grave_bottom 17");
		Assert.Equal(new Vector3(Game.left + 0.04f, 4.96f, 0), Play.find("btnExit").transform.position);
		Assert.Equal(new Vector3(Game.right - 0.04f, -4.96f, 0), Play.find("btnGraveyard").transform.position);
		Assert.Equal("grave_base03", stone("base"));
		Assert.Equal("grave_top01", stone("top"));
		Assert.Equal("grave_bottom05", stone("bottom"));
		Assert.True(Play.shown("gravestone/bottom"));
		Assert.False(Play.shown("gravestone/bottom/flame1"));
		Assert.True(Play.shown("gravestone/bottom/flame2") && Play.shown("gravestone/bottom/flame3"));
		Assert.False(Play.shown("gravestone/lblScore/d2"));
		Assert.Equal("grave_font_01", stone("lblScore/d3"));
		Assert.Equal("grave_font_04", stone("lblScore/d6"));
		Assert.True(Play.shown("gravestone/lblScore/comma"));
		Assert.Equal(0.117f - 0.2f, Play.find("gravestone/lblScore").transform.position.x, 3);
		Assert.False(Play.shown("gravestone/lblLevel/d5"));
		Assert.Equal("grave_font_07", stone("lblLevel/d6"));
		Assert.Equal("grave_icon_archer", stone("icon"));
	}

	[Fact]
	public void noPartsShowTheBareStoneAndSmallScoresHideTheComma() {
		// Score 999 leaves d3 and the comma hidden. With no base or top saved, the base shows 00
		// and the top is hidden.
		open("pref score 999", "pref level 1234", "pref grave_bottom 13");
		Assert.Equal("grave_base00", stone("base"));
		Assert.False(Play.shown("gravestone/top"));
		Assert.True(Play.shown("gravestone/bottom/flame1"));
		Assert.False(Play.shown("gravestone/lblScore/d3"));
		Assert.False(Play.shown("gravestone/lblScore/comma"));
		Assert.Equal("grave_font_03", stone("lblLevel/d6"));
		// A negative bottom hides the bottom and its flames once updateGraveStone redraws the
		// stone, without reloading the scene.
		Play.run("pref grave_bottom -4");
		Object.FindObjectOfType<GraveyardBehaviour>().updateGraveStone();
		Assert.False(Play.shown("gravestone/bottom"));
		Assert.False(Play.shown("gravestone/bottom/flame1"));
	}

	[Fact]
	public void pickerLocksPartsNotBoughtAndAppliesAndSavesTheOthers() {
		open("pref tavern_2_2 1");
		// Opening the picker plays coinPickup, disables btnExit and lays out 21 icons, with
		// icon_1_0 shown locked.
		Play.run("click btnGraveyard", "step");
		Assert.Contains("coinPickup", Play.sounds());
		Assert.False(Play.get<tk2dUIItem>("btnExit").enabled);
		Assert.Equal(21, Play.count<PickerIcon>());
		Assert.Equal("grave_icon_top_1", Play.sprite("customize/icon_0_1/ButtonGraphic"));
		Assert.Equal("grave_screen_picker_icon_lock", Play.sprite("customize/icon_1_0/ButtonGraphic"));
		Assert.Equal("grave_icon_base_3", Play.sprite("customize/icon_2_0/ButtonGraphic"));

		// While the warning from the locked icon is up, the click on icon_2_0 changes nothing.
		// Escape then closes only the warning and enables the icons again.
		Play.run("click customize/icon_1_0", "click customize/icon_2_0");
		Assert.Equal("Buy this part in the tavern first.", Play.text("customize/warningPopup/lblWarning"));
		Assert.Equal("grave_base00", stone("base"));
		Play.run("key Escape", "step");
		Assert.False(Play.find("customize/warningPopup").activeSelf);
		Assert.True(Play.find("customize").activeSelf);
		Assert.True(Play.get<tk2dUIItem>("customize/icon_2_0").enabled);

		// A click on an open part applies it, closes the picker and re-enables btnExit. The reload
		// shows the choice was saved.
		Play.run("click customize/icon_2_0");
		Assert.Equal("grave_base02", stone("base"));
		Assert.False(Play.find("customize").activeSelf);
		Assert.True(Play.get<tk2dUIItem>("btnExit").enabled);
		Play.run("load graveyard", "step");
		Assert.Equal("grave_base02", stone("base"));
		Play.run("click btnGraveyard", "step", "key Escape", "step");
		Assert.False(Play.find("customize").activeSelf);
	}

	[Fact]
	public void backLeavesToThePreviousSceneAndSignInOpensTheFriendListOnce() {
		// The first click opens the friend list. After it is hidden, loading friends again does
		// not reopen it.
		open();
		Play.run("click btnAchievements");
		Assert.Equal("achievements", Social.shownScreen);
		Assert.True(Play.find("friendList").activeSelf);
		Play.find("friendList").SetActive(false);
		Play.get<ServerManager>("server").loadFriends();
		Assert.False(Play.find("friendList").activeSelf);
		Play.run("click btnLeaderboards");
		Assert.Equal("leaderboard", Social.shownScreen);
		// Escape returns to characterSelect. So does btnExit, which also records graveyard as the
		// previous scene.
		Play.run("key Escape", "step");
		Assert.Equal("characterSelect", Application.loadedLevelName);
		Play.run("load graveyard", "click btnExit", "step");
		Assert.Equal("characterSelect", Application.loadedLevelName);
		Assert.Equal("graveyard", ScreenManager.getPrevScene());
	}
}
