// The host's scenes: only the objects, names, components and inspector fields that the scripts look
// up, prefabs kept outside the scene, blank placeholders for art and sound. A scene it does not know
// stays empty.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Each case builds one scene from nothing. An unknown name matches no case, so nothing is
	/// added. credits needs only its audio object.
	/// </summary>
	public static void build(string scene) {
		switch (scene) {
			case "logo": logo(); break;
			case "intro": intro(); break;
			case "characterSelect": characterSelect(); break;
			case "credits": clips(obj("audio").AddComponent<CreditsAudio>()); break;
			case "graveyard": graveyard(); break;
			case "game": game(); break;
		}
	}

	static GameObject obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) {
		GameObject g = new GameObject(name);
		// SetActive comes first, and the position is set after parenting, so x and y are world
		// coordinates. The defaults make an active root object at the origin.
		g.SetActive(active);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static GameObject prefab(string name) {
		GameObject g = obj(name);
		// Host.find ranks objects without this flag first, so a scene object wins over a prefab of
		// the same name.
		g.isPrefab = true;
		return g;
	}

	static T add<T>(GameObject g) where T : Component, new() {
		// The Renderer goes on before T, so every object built through add shows renderer=on or
		// renderer=off in Host.dump.
		g.AddComponent<Renderer>();
		return g.AddComponent<T>();
	}

	static tk2dTextMesh text(string name, GameObject parent) { return obj(name, parent).AddComponent<tk2dTextMesh>(); }

	static GameObject button(string name, GameObject parent, GameObject target, string method, float x = 0, float y = 0, bool active = true) {
		GameObject g = obj(name, parent, x, y, active);
		// A click, including Host's click command through SimulateClick, sends method to target.
		tk2dUIItem item = g.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target;
		item.SendMessageOnClickMethodName = method;
		return g;
	}

	/// <summary>Every AudioClip field gets a blank clip named after the field.</summary>
	static void clips(Component audio) {
		// GetFields with no flags returns public instance fields, inherited ones included.
		// Non-public AudioClip fields stay unset.
		foreach (FieldInfo f in audio.GetType().GetFields()) {
			if (f.FieldType == typeof(AudioClip)) f.SetValue(audio, new AudioClip(f.Name));
		}
	}

	static void logo() {
		// The frame starts inactive with an animated character child, and LogoBehaviour is given
		// the frame.
		GameObject pixelFrame = obj("pixelFrame", null, 0, 0, false);
		add<tk2dSpriteAnimator>(obj("character", pixelFrame));
		GameObject logo = obj("logo");
		logo.AddComponent<Renderer>();
		logo.AddComponent<LogoBehaviour>().pixelFrame = pixelFrame.transform;
	}

	static Transform frame<T>(string name, float x, float y) where T : AbstractIntroAnimation, new() {
		// Every intro frame starts inactive and holds its T component and a character actor at x,
		// y.
		GameObject frame = obj(name, null, 0, 0, false);
		frame.AddComponent<T>();
		actor("character", frame.transform, x, y);
		return frame.transform;
	}

	static void actor(string name, Transform frame, float x, float y) {
		GameObject g = obj(name, frame.gameObject, x, y);
		add<tk2dSpriteAnimator>(g);
		g.AddComponent<IntroActor>();
	}

	static Transform effect(string name, Transform frame) {
		// An inactive child whose animator's defaultClip equals its own name, so shuriken1 plays
		// clip shuriken1.
		GameObject g = obj(name, frame.gameObject, 0, 0, false);
		add<tk2dSpriteAnimator>(g).defaultClip = name;
		return g.transform;
	}

	static Transform effectPrefab(string name) {
		// The same as effect, but as a root-level prefab.
		GameObject g = prefab(name);
		add<tk2dSpriteAnimator>(g).defaultClip = name;
		return g.transform;
	}

	static void intro() {
		IntroAnimation intro = obj("intro").AddComponent<IntroAnimation>();
		intro.knightFrame = frame<KnightAnimation>("knightFrame", 6f, -1f);
		// In the knight and knave frames the enemy stands on the side opposite the character:
		// character at 6 and enemy at -9, and the reverse for the knave.
		actor("enemy", intro.knightFrame, -9f, -1f);
		intro.knaveFrame = frame<KnaveAnimation>("knaveFrame", -9f, -1f);
		actor("enemy", intro.knaveFrame, 9f, -1f);
		intro.knaveFrame.GetComponent<KnaveAnimation>().swoosh = effect("swoosh", intro.knaveFrame);
		intro.wizardFrame = frame<WizardAnimation>("wizardFrame", 0f, -6f);
		actor("enemy", intro.wizardFrame, -4f, -7f);
		// The three wizard enemies are told apart by name and stand at x -4, 3 and 5 on y -7.
		actor("enemy2", intro.wizardFrame, 3f, -7f);
		actor("enemy3", intro.wizardFrame, 5f, -7f);
		intro.wizardFrame.GetComponent<WizardAnimation>().tornado = effect("tornado", intro.wizardFrame);
		intro.archerFrame = frame<ArcherAnimation>("archerFrame", -9f, -1f);
		// The archer and tamer frames get only their character.
		intro.tamerFrame = frame<TamerAnimation>("tamerFrame", -9f, -2f);
		intro.ninjaFrame = frame<NinjaAnimation>("ninjaFrame", 0f, -6f);
		NinjaAnimation ninja = intro.ninjaFrame.GetComponent<NinjaAnimation>();
		ninja.shuriken1 = effect("shuriken1", intro.ninjaFrame);
		ninja.shuriken2 = effect("shuriken2", intro.ninjaFrame);
		intro.dragonFrame = frame<DragonAnimation>("dragonFrame", 0f, 8f);
		intro.dragonFrame.GetComponent<DragonAnimation>().title = effect("title", intro.dragonFrame);
		GameObject ember = prefab("ember");
		ember.AddComponent<Renderer>();
		intro.ember = ember.AddComponent<EmberBehaviour>().transform;
	}

	static void characterSelect() {
		clips(obj("audio").AddComponent<CharselectAudio>());
		obj("characterView").AddComponent<CharacterView>();
		// With a null parent, quests becomes a root object, and CharacterView's Start finds its
		// QuestView by type.
		questPanel(null);
	}

	/// <summary>The quest panel: three lines from y -1.61, 0.59 apart.</summary>
	static QuestView questPanel(GameObject parent) {
		GameObject panel = obj("quests", parent);
		// Two objects are named shine, one under cursor and one directly under the panel, so paths
		// must say which one.
		obj("shine", obj("cursor", panel, 0, -1.01f), 0, -1.01f);
		obj("shine", panel, 0, -1.61f);
		for (int i = 1; i <= 3; i++) {
			// Example: rows 1, 2 and 3 sit at y -1.61, -2.20 and -2.79. In each row the swords sit
			// at x -3.2, -2.9 and -2.6.
			float y = -1.61f - (i - 1) * 0.59f;
			GameObject rank = obj("rank" + i, panel, -3f, y);
			for (int j = 1; j <= 3; j++) obj("sword" + j, rank, -3.5f + j * 0.3f, y).AddComponent<Renderer>();
			GameObject progress = obj("questprogress" + i, panel, 3f, y);
			text("lblProgress", progress);
			obj("bar", progress, 3f, y).AddComponent<tk2dSprite>();
			// Each row's dismiss button sends dismissQuest to the panel, and its ButtonGraphic
			// child carries the renderer.
			obj("ButtonGraphic", button("btnDismissQuest" + i, panel, panel, "dismissQuest", 4f, y), 4f, y).AddComponent<Renderer>();
			obj("flag" + i, panel, -4f, y);
		}
		obj("quest_char_icon", panel).AddComponent<tk2dSprite>();
		text("lbCharQuest", panel);
		text("lbGlobalQuest", panel);
		text("lbBossQuest", panel);
		// Both popups start inactive and hold children with the same names, lblMessage, btnYes and
		// btnNo, so paths must go through dismissPopup or noMoneyPopup.
		GameObject dismiss = obj("dismissPopup", panel, 0, 0, false);
		text("lblMessage", dismiss);
		button("btnYes", dismiss, panel, "dismissQuestAccept");
		button("btnNo", dismiss, panel, "dismissQuestDecline");
		GameObject noMoney = obj("noMoneyPopup", panel, 0, 0, false);
		text("lblMessage", noMoney);
		text("label", button("btnYes", noMoney, panel, "NoMoneyPopup_buyMore"));
		text("label", button("btnNo", noMoney, panel, "NoMoneyPopup_close"));
		QuestView view = panel.AddComponent<QuestView>();
		view.dismissPopup = dismiss.transform;
		view.noMoneyPopup = noMoney.transform;
		return view;
	}

	static void graveyard() {
		GameObject graveyard = obj("graveyard");
		GraveyardBehaviour behaviour = graveyard.AddComponent<GraveyardBehaviour>();
		// Every top-level button sends its message to the graveyard object, which holds
		// GraveyardBehaviour.
		button("btnExit", null, graveyard, "exit");
		button("btnLeaderboards", null, graveyard, "openLeaderboards");
		button("btnAchievements", null, graveyard, "openAchievements");
		obj("gamePad");
		button("btnGraveyard", null, graveyard, "openCustomize");
		GameObject stone = obj("gravestone");
		add<tk2dSprite>(obj("base", stone));
		add<tk2dSprite>(obj("top", stone));
		GameObject bottom = obj("bottom", stone);
		add<tk2dSprite>(bottom);
		for (int i = 1; i <= 3; i++) obj("flame" + i, bottom).AddComponent<Renderer>();
		GameObject score = obj("lblScore", stone);
		// Score digits d1 to d6 sit 0.1 apart, from x 0.1 to 0.6. The comma at 0.35 falls between
		// d3 and d4.
		for (int i = 1; i <= 6; i++) add<tk2dSprite>(obj("d" + i, score, 0.1f * i, 0));
		obj("comma", score, 0.35f, 0).AddComponent<Renderer>();
		GameObject level = obj("lblLevel", stone, 0, -0.5f);
		// The level digits reuse the names d4 to d6 at the same x, so lblLevel must be in the path
		// to reach them.
		for (int i = 4; i <= 6; i++) add<tk2dSprite>(obj("d" + i, level, 0.1f * i, -0.5f));
		obj("icon", stone).AddComponent<tk2dSprite>();
		GameObject customize = obj("customize", null, 0, 0, false);
		GameObject warning = obj("warningPopup", customize, 0, 0, false);
		text("lblWarning", warning);
		button("btnClose", warning, customize, "closeWarning");
		// This prefab shares the name icon with the gravestone's child, and Host.find ranks the
		// scene object first when both match.
		GameObject icon = prefab("icon");
		icon.AddComponent<PickerIcon>();
		icon.AddComponent<tk2dUIItem>();
		obj("ButtonGraphic", icon).AddComponent<tk2dSlicedSprite>();
		PickerView picker = customize.AddComponent<PickerView>();
		picker.icon = icon.transform;
		picker.warningPopup = warning.transform;
		// customize and friendList start inactive. GraveyardBehaviour is given them and the
		// warning popup below.
		GameObject friendList = obj("friendList", null, 0, 0, false);
		friendList.AddComponent<FriendListBehaviour>();
		behaviour.customize = customize.transform;
		behaviour.warning = warning.transform;
		behaviour.friendList = friendList.transform;
		// AchievementManager finds this ServerManager by type after a successful sign-in, to load
		// friends.
		obj("server").AddComponent<ServerManager>();
		clips(obj("audio").AddComponent<GraveAudio>());
	}

	static EnemyBehaviour enemy<T>(string name, GameObject parent, float x, float y, string tag, int health, bool canStun) where T : EnemyBehaviour, new() {
		// Every enemy gets its tag, a BoxCollider2D, a Renderer through add, and its health and
		// stun settings on T.
		GameObject g = obj(name, parent, x, y);
		g.tag = tag;
		g.AddComponent<BoxCollider2D>();
		T enemy = add<T>(g);
		enemy.health = health;
		enemy.canStuned = canStun;
		return enemy;
	}

	static Transform shot<T>(string name, float dx, float dy, float sx, float sy, bool collider = true) where T : AbstractMoveEntity, new() {
		// Shots are prefabs. AbstractMoveEntity's base update moves them by direction times speed
		// on each axis, so the many with speed (0, 0) are not moved by it. Example: tamer_weapon,
		// with direction (1, 0) and speed (0.15, 0), moves 0.15 right each unpaused frame.
		GameObject g = prefab(name);
		if (collider) g.AddComponent<BoxCollider2D>();
		add<tk2dSpriteAnimator>(g);
		T shot = g.AddComponent<T>();
		shot.direction = new Vector2(dx, dy);
		shot.speed = new Vector2(sx, sy);
		return g.transform;
	}

	static void arrow<T>(string name, int id) where T : ArrowShotBehaviour, new() {
		// Arrows get no collider of their own; the hitbox child added below carries it.
		Transform t = shot<T>(name, 1, 1, 0, 0, false);
		t.GetComponent<Renderer>().spriteSize = new Vector2(0.64f, 0.08f);
		// Takes the item from the store by its id, 31 to 38 below. GetInstance creates the models
		// again if Host.start has just cleared them.
		t.GetComponent<T>().item = GameModel.GetInstance().store.getItemById(id);
		obj("hitbox", t.gameObject).AddComponent<BoxCollider2D>();
	}

	static void game() {
		// The player stands at (-5, 1) and carries the PlayerControl that Game.playerControl finds
		// by type.
		obj("player", null, -5f, 1f).AddComponent<BoxCollider2D>().gameObject.AddComponent<PlayerControl>();
		// The ground collider spans the screen: Game.right - Game.left gives 17.78 units wide, and
		// it is 1 unit high.
		obj("Background-grass", null, 0, -0.38f).AddComponent<BoxCollider2D>().size = new Vector2(Game.right - Game.left, 1);
		enemy<EnemyBehaviour>("enemy1", null, 2f, 0.5f, "e_slime", 3, true);
		enemy<EnemyBehaviour>("enemy2", null, 4f, 0.5f, "e_couatl", 3, false);
		enemy<EnemyBehaviour>("harpy", null, 3f, 1.5f, "e_harpy", 3, true);
		enemy<EnemyBehaviour>("spikes", null, 5f, 0.3f, "e_spikes", 3, false);
		// boss5 uses the boss subclass and has 20 health, where the other enemies have 3.
		enemy<Boss5Behaviour>("boss5", null, 7f, 1f, "e_boss5", 20, false);

		EffectsContainer effects = obj("effects").AddComponent<EffectsContainer>();
		effects.lightColumn = effectPrefab("lightColumn");
		effects.fire_arrow = effectPrefab("fire_arrow");
		GameObject explosion = prefab("explosion");
		add<tk2dSpriteAnimator>(explosion);
		explosion.AddComponent<BoxCollider2D>();
		explosion.AddComponent<ExplosionBehaviour>();
		effects.explosion = explosion.transform;
		effects.tamer_stun = effectPrefab("tamer_stun");
		effects.spell = shot<SpellShotBehaviour>("spell", 0, 0, 1, 0);
		// jump_arrow is built inactive in the scene with a Renderer, unlike the prefab effects
		// around it.
		effects.jump_arrow = obj("jump_arrow", null, 0, 0, false).transform;
		effects.jump_arrow.gameObject.AddComponent<Renderer>();

		StarManager stars = obj("stars").AddComponent<StarManager>();
		GameObject sparkle = prefab("sparkle");
		add<SparkleBehaviour>(sparkle);
		stars.sparkle = sparkle.transform;
		stars.fameCounter = obj("fameCounter", null, -7f, 4.5f).transform;
		EnemyManager spawner = obj("spawner").AddComponent<EnemyManager>();
		// The spawner's template is an ordinary enemy named enemy, flagged as a prefab on the next
		// line. Copies appear at x 8.39, which is Game.right - 0.5, and at the template's y of
		// 0.5.
		spawner.enemy = enemy<EnemyBehaviour>("enemy", null, 0, 0.5f, "e_slime", 3, true).transform;
		spawner.enemy.gameObject.isPrefab = true;
		clips(obj("audio").AddComponent<GameAudio>());

		GameObject store = obj("store");
		for (int i = 1; i <= 6; i++) {
			// The slots sit 1.2 apart, from x -3.0 to 3.0. Each sends clickSlot to the store, and
			// its ButtonGraphic holds a sliced sprite.
			GameObject slot = button("slot" + i, store, store, "clickSlot", -4.2f + i * 1.2f, 0);
			slot.AddComponent<CustomButton>();
			obj("ButtonGraphic", slot, -4.2f + i * 1.2f, 0).AddComponent<tk2dSlicedSprite>();
		}
		// The cursor starts at x -3, the first slot's place.
		obj("cursor", store, -3f, -0.1f);
		foreach (string label in new[] { "name", "description", "cost", "cost_orb" }) text(label, store);
		store.AddComponent<StoreView>();
		// GUIManager's store is this object, which closeStore deactivates.
		obj("gui").AddComponent<GUIManager>().store = store.transform;
		// pause_btn has a UI item, but no message target or method is set on it.
		obj("pause_btn").AddComponent<tk2dUIItem>();

		GameObject finalText = obj("finalText", null, -4f, 2f);
		finalText.AddComponent<tk2dTextMesh>();
		// finalText ends up with a text mesh and, through add, a Renderer and a TypeWriterText.
		add<TypeWriterText>(finalText);
		obj("guiView").AddComponent<GuiView>();
		obj("background").AddComponent<tk2dSprite>().gameObject.AddComponent<BgView>();
		GameObject gameOver = obj("gameOver");
		// Inside gameOver, the quest panel's paths begin with gameOver/quests.
		questPanel(gameOver);
		obj("confirm", gameOver, 0, 0, false);
		text("lblFP", gameOver);
		gameOver.AddComponent<GameOverView>();

		arrow<SturdyArrowBehaviour>("arrow_sturdy", 31);
		arrow<FeatherArrowBehaviour>("arrow_feather", 32);
		arrow<ClusterArrowBehaviour>("arrow_cluster", 33);
		arrow<BounceArrowBehaviour>("arrow_bounce", 34);
		arrow<LightArrowBehaviour>("arrow_light", 35);
		arrow<FlameArrowBehaviour>("arrow_flame", 36);
		arrow<TrapArrowBehaviour>("arrow_trap", 37);
		arrow<WaveArrowBehaviour>("arrow_wave", 38);
		shot<NinjaShotBehaviour>("ninja_shot", 1, -1, 0, 0);
		shot<FirefoxScrollBehaviour>("firefox_scroll", 1, -1, 0, 0);
		shot<FlameScrollBehaviour>("flame_scroll", 1, -1, 0, 0);
		shot<KunaiStormBehaviour>("kunai_storm", 1, -1, 0, 0);
		shot<NinjaBombBehaviour>("ninja_bomb", 0, 0, 0, 0);
		shot<ProtectionScrollBehaviour>("protection_scroll", 1, -1, 0, 0);
		shot<ShuricenShotBehaviour>("shuriken", 1, -1, 0, 0);
		shot<TrapBehaviour>("trap", 0, 0, 0, 0);
		shot<TamerWeaponBehaviour>("tamer_weapon", 1, 0, 0.15f, 0);
		// Only the tamer projectile has its type set, to e_couatl.
		shot<TamerProjectileBehaviour>("tamer_projectile", 1, 0, 0, 0).GetComponent<TamerProjectileBehaviour>().type = "e_couatl";
	}
}
