/// <summary>
/// The game's models, one of each for the whole session.
/// </summary>
public class GameModel {
	private static GameModel instance;

	public StoreModel store = new StoreModel();
	public TavernModel tavern = new TavernModel();
	public PlayerModel player = new PlayerModel();
	public QuestManager quest = new QuestManager();
	public AchievementManager achievement = new AchievementManager();

	public static GameModel GetInstance() {
		if (instance == null) instance = new GameModel();
		return instance;
	}
}
