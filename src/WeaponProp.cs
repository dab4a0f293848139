/*
 * Weapon pickup that equips its weapon id and tops ammo up to at least 130: for example, 40
 * bullets become 130, while 200 stay at 200.
 */
using UnityEngine;

public class WeaponProp : PropObs
{
    public override void GetItem()
    {
        base.GetItem();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetArm, 0f);
        GameData.Instance.tryUseWeaponId = id;
        PlayerController.Instance.ChangeUseWeapon(id);
        if (GameData.Instance.bulletCount < 130)
        {
            GameData.Instance.bulletCount = 130;
        }
    }
}
