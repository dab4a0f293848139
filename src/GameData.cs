/// <summary>
/// Holds shared state in one static instance: the id of the weapon the player tries to use, and the
/// ammo count.
/// </summary>
public class GameData
{
    public static readonly GameData Instance = new GameData();

    public int tryUseWeaponId;
    public int bulletCount;
}
