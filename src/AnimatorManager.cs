/*
 * Drives the player's Animator from game code. Init caches the Animator and hands this manager to
 * every AnimatorStateCallBack on the controller. After that, the setters and trigger methods write
 * named parameters straight into it. SetDiffWeaponAnimation picks a per-weapon blend index, while
 * the bool properties and triggers select walking, attacking, death and showcase states. Init has
 * to run before any other member, because each one uses the cached Animator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimatorManager : MonoBehaviour
{
    private Animator anim;
    private AnimatorStateInfo animState;
    private CharacterController character;                      // Reference to the CharacterController 
    private static Dictionary<string, int> cy;
    Vector3 moveDelta = Vector3.zero;

    public void Init()
    {
        anim = GetComponent<Animator>(); //获取模型身上的Animator组件
        // GetBehaviours returns the behaviour instances on the controller's states, and giving
        // each one a back reference lets state callbacks reach this manager.
        var behaviours = anim.GetBehaviours<AnimatorStateCallBack>();
        for (int i = 0; i < behaviours.Length; i++)
        {
            behaviours[i].animatorController = this;
        }
    }

    #region Animation Event
    /// <summary>
    /// Looks up the weapon's prefab name and writes one index, 0 to 4, into all five state floats,
    /// so each blend tree picks that weapon's clip set. For example, a name in the third case
    /// writes 2 to each float. A name that matches no case writes nothing, so the previous weapon's
    /// values stay in place.
    /// </summary>
    public void SetDiffWeaponAnimation(int weaponId)
    {
        string wpName = WeaponData.Instance.GetPrefabName(weaponId);
        switch (wpName)
        {
            case "arm_shouqiang":
                anim.SetFloat("WalkState", 0);
                anim.SetFloat("IdleState", 0);
                anim.SetFloat("MoveAttackState", 0);
                anim.SetFloat("StandAttackState", 0);
                anim.SetFloat("BeAttackState", 0);
                break;
            case "arm_shuangqiang":
                anim.SetFloat("WalkState", 1);
                anim.SetFloat("IdleState", 1);
                anim.SetFloat("MoveAttackState", 1);
                anim.SetFloat("StandAttackState", 1);
                anim.SetFloat("BeAttackState", 1);
                break;
            // Two prefab names share index 2 here, and the next case also pairs two names at 3, so
            // each pair shares the same animations.
            case "arm_tujibuqiang":
            case "arm_danshouchongfengqiang":
                anim.SetFloat("WalkState", 2);
                anim.SetFloat("IdleState", 2);
                anim.SetFloat("MoveAttackState", 2);
                anim.SetFloat("StandAttackState", 2);
                anim.SetFloat("BeAttackState", 2);
                break;
            case "arm_feidanqiang":
            case "arm_nupao":
                anim.SetFloat("WalkState", 3);
                anim.SetFloat("IdleState", 3);
                anim.SetFloat("MoveAttackState", 3);
                anim.SetFloat("StandAttackState", 3);
                anim.SetFloat("BeAttackState", 3);
                break;
            case "arm_jiatelin":
                anim.SetFloat("WalkState", 4);
                anim.SetFloat("IdleState", 4);
                anim.SetFloat("MoveAttackState", 4);
                anim.SetFloat("StandAttackState", 4);
                anim.SetFloat("BeAttackState", 4);
                break;
        }
    }

    /// <summary>
    /// 设置走动运动动画
    /// </summary>
    public bool IsWalking
    {
        set
        {
            anim.SetBool("IsWalking", value);
        }
    }

    /// <summary>
    /// 设置是否持续攻击
    /// </summary>
    public bool IsHoldFire
    {
        set
        {
            anim.SetBool("IsAttack", value);
        }
    }

    /// <summary>
    /// 设置攻击一次动作
    /// </summary>
    public void Fire()
    {
        anim.SetTrigger("FireTrigger");
    }

    /// <summary>
    /// 设置死亡动画
    /// </summary>
    public bool IsDead
    {
        set
        {
            // Either value also forces IsWalking and IsAttack to false, so after IsDead is turned
            // off again the character is neither walking nor firing until those are set again.
            anim.SetBool("IsDead", value);
            anim.SetBool("IsWalking", false);
            anim.SetBool("IsAttack", false);
        }
    }

    /// <summary>
    /// 设置是否展示Idle
    /// </summary>
    public bool IsShowIdle
    {
        set
        {
            anim.SetBool("IsShowIdle", value);
        }
    }

    /// <summary>
    /// 设置开始场景动画
    /// </summary>
    public void OpenScene()
    {
        anim.SetTrigger("OpenSceneTrigger");
    }

    /// <summary>
    /// 设置展示动画
    /// </summary>
    public void Show()
    {
        anim.SetTrigger("ShowTrigger");
    }

    /// <summary>
    /// 设置进入展示动画
    /// </summary>
    public void ShowEnter()
    {
        anim.SetTrigger("ShowEnterTrigger");
    }

    /// <summary>
    /// 设置被攻击动画
    /// </summary>
    public void BeAttack()
    {
        anim.SetTrigger("BeAttackTrigger");
    }

    /// <summary>
    /// 设置动作时间的快慢
    /// </summary>
    public void SetSpeed(float speed)
    {
        // Animator.speed scales playback of every state: 1 is normal and 0.5 is half speed.
        anim.speed = speed;
    }

    /// <summary>
    /// 重置浮点值协程
    /// </summary>
    IEnumerator ResetFloatValue(string key, float value, float time)
    {
        // Counts the delay down by each frame's Time.deltaTime and writes the value once it
        // reaches zero or below. For example, time 0.5 at 60 fps waits about 30 frames. A time of
        // zero or less writes at once without yielding.
        while (time > 0)
        {
            time -= Time.deltaTime;
            yield return 0;
        }
        anim.SetFloat(key, value);
    }

    /// <summary>
    /// 重置bool值协程
    /// </summary>
    IEnumerator ResetBoolValue(string key, bool value, float time)
    {
        // Uses the same countdown as ResetFloatValue but ends with a bool write.
        while (time > 0)
        {
            time -= Time.deltaTime;
            yield return 0;
        }
        anim.SetBool(key, value);
    }
    #endregion
}
