/// <summary>
/// Every boss; trap arrows fly through them.
/// </summary>
public abstract class AbstractBossBehaviour : EnemyBehaviour {
}
