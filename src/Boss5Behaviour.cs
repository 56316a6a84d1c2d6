/// <summary>
/// The fifth boss; it removes an arrow at once, whatever its piercing.
/// </summary>
public class Boss5Behaviour : AbstractBossBehaviour {
}
