/*
 * Wraps a zombie's Animator with named actions for birth, walking, idling, attacks, hits, death,
 * and the skill start/stop pair used by the charge. Init caches the Animator and must run before
 * the other members. Born and Walk both clear the birth trigger, so it cannot fire late.
 */
using UnityEngine;
using System.Collections;

public class ZombieAnimator : MonoBehaviour
{
    private Animator anim;

    public void Init()
    {
        // The null check lets Init be called again on a reused zombie without another lookup.
        if (anim == null)
        {
            anim = GetComponent<Animator>();
        }
    }

    public void SetSpeed(float speed)
    {
        anim.speed = speed;
    }

    public void Walk()
    {
        // Clears a BornTrigger that was never consumed, so the birth animation cannot replay
        // later.
        anim.ResetTrigger("BornTrigger");
        anim.SetBool("IsWalk", true);
    }

    public void StandAttack()
    {
        anim.SetTrigger("StandAttackTrigger");
    }

    public void MoveAttack()
    {
        anim.SetTrigger("MoveAttackTrigger");
    }

    public void Born()
    {
        anim.SetTrigger("BornTrigger");
        // If the controller has not consumed the trigger within 1 s, this coroutine clears it.
        StartCoroutine(ResetTriggerValue("BornTrigger", 1f));
    }

    public bool IsDead
    {
        set
        {
            anim.SetBool("IsDead", value);
            // Death also drops idle, walk and any pending hit trigger, while setting false only
            // clears IsDead.
            if (value)
            {
                anim.SetBool("IsIdle", false);
                anim.SetBool("IsWalk", false);
                anim.ResetTrigger("BeAttackTrigger");
            }
        }
    }

    public void BeAttack()
    {
        anim.SetTrigger("BeAttackTrigger");
    }

    public void Idle()
    {
        anim.SetBool("IsIdle", true);
        anim.SetBool("IsWalk", false);
    }

    public void StartSkill()
    {
        anim.SetTrigger("SkillTrigger");
        anim.SetBool("IsSkilling", true);
    }

    public void StopSkill()
    {
        // Resetting the trigger as well stops an unconsumed SkillTrigger from starting the skill
        // again after IsSkilling goes false.
        anim.ResetTrigger("SkillTrigger");
        anim.SetBool("IsSkilling", false);
    }

    IEnumerator ResetTriggerValue(string key, float time)
    {
        // Counts down by Time.deltaTime each frame before resetting the trigger.
        while (time > 0)
        {
            time -= Time.deltaTime;
            yield return 0;
        }
        anim.ResetTrigger(key);
    }
}
