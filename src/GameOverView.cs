/// <summary>
/// The game over screen over its quest panel: the fame total and, after the quests, the confirm.
/// </summary>
public class GameOverView : AbstractView {
	public void showConfirm() {
		visible("confirm", true);
	}

	/// <summary>
	/// Reached from the quest panel when the fame stars of a line have arrived.
	/// </summary>
	public void updateFP(int line) {
		updateText("lblFP", game.player.fp.ToString());
	}
}
