/// <summary>
/// The fast Monster kind; its MonsterType (SPEED or TRACKING_SPEED) is set on the object.
/// </summary>
public class FastMonster : Monster {
}
