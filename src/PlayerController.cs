/*
 * Gives other scripts a static handle to the player object and passes weapon changes to its
 * AnimatorManager, which Start fetches and initialises, so ChangeUseWeapon works only after the
 * first frame.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    private AnimatorManager animatorManager;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        animatorManager = GetComponent<AnimatorManager>();
        animatorManager.Init();
    }

    public void ChangeUseWeapon(int weaponId)
    {
        animatorManager.SetDiffWeaponAnimation(weaponId);
    }
}
