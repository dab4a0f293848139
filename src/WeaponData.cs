public class WeaponData
{
    public static readonly WeaponData Instance = new WeaponData();

    // The weapon table: ids 1 to 7, in the order of the pose sets in AnimatorManager.
    private static readonly string[] prefabNames =
    {
        "arm_shouqiang", "arm_shuangqiang", "arm_tujibuqiang", "arm_danshouchongfengqiang",
        "arm_feidanqiang", "arm_nupao", "arm_jiatelin"
    };

    /// <summary>
    /// An unknown id gives null.
    /// </summary>
    public string GetPrefabName(int weaponId)
    {
        if (weaponId < 1 || weaponId > prefabNames.Length)
        {
            return null;
        }
        return prefabNames[weaponId - 1];
    }
}
