/*
 * Zombie variant that lunges. When the player is more than 15 units away and its 2-second cooldown
 * has run out, it stops normal movement and launches at ten times moveDirection for 1 s before
 * moving again.
 */
using UnityEngine;
using System.Collections;

public class SpiderObs : ZombieObs
{
    float skillCoolTime = 0;

    protected override void UpdateDistanceToPlayer(float distance)
    {
        base.UpdateDistanceToPlayer(distance);
        if (skillCoolTime > 0)
        {
            skillCoolTime -= Time.deltaTime;
        }
        if (Mathf.Abs(distance) > 15f && skillCoolTime <= 0)
        {
            isMoving = false;
            skillCoolTime = 2f;
            // Restarting by name keeps only one lunge running.
            StopCoroutine("SkillControl");
            StartCoroutine("SkillControl");
        }
    }


    IEnumerator SkillControl()
    {
        zombieAnimator.MoveAttack();
        thisRigid.velocity = moveDirection * 10;
        yield return new WaitForSeconds(1f);
        OnSkillComplete();
    }

    /// <summary>
    /// Only restores isMoving; velocity is not changed here.
    /// </summary>
    void OnSkillComplete()
    {
        isMoving = true;
    }
}
