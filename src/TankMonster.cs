/// <summary>
/// The tank Monster kind; its MonsterType (TANK or TRACKING_TANK) is set on the object.
/// </summary>
public class TankMonster : Monster {
}
