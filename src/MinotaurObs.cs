/*
 * Zombie variant with a charge skill. Each distance update ticks a 2-second cooldown, and when the
 * player is more than 10 units away it stops normal movement and runs SkillControl. Picking up an
 * item cancels a charge in progress and restores walking before the base handling.
 */
using UnityEngine;
using System.Collections;

public class MinotaurObs : ZombieObs
{
    float skillCoolTime = 0;

    protected override void UpdateDistanceToPlayer(float distance)
    {
        base.UpdateDistanceToPlayer(distance);
        if (skillCoolTime > 0)
        {
            skillCoolTime -= Time.deltaTime;
        }
        // Abs makes the test ignore the distance's sign. The cooldown is 2 s while the sequence
        // lasts 1.8 s, so if updates keep arriving with a far player, the next charge can start
        // about 0.2 s after the last one ends.
        if (Mathf.Abs(distance) > 10f && skillCoolTime <= 0)
        {
            isMoving = false;
            skillCoolTime = 2f;
            // Stopping by name before restarting keeps a single SkillControl running; string-based
            // StopCoroutine only affects coroutines started by name, which is why both calls use
            // the string.
            StopCoroutine("SkillControl");
            StartCoroutine("SkillControl");
        }
    }


    IEnumerator SkillControl()
    {
        // The Minotaur winds up for 0.6s, charges at 20 times moveDirection for 0.6s, then recovers
        // for 0.6s before it walks again.
        zombieAnimator.StartSkill();
        thisRigid.velocity = Vector3.zero;
        yield return new WaitForSeconds(0.6f);
        thisRigid.velocity = moveDirection * 20;
        yield return new WaitForSeconds(0.6f);
        thisRigid.velocity = Vector3.zero;
        zombieAnimator.StopSkill();
        yield return new WaitForSeconds(0.6f);
        zombieAnimator.Walk();
        isMoving = true;
    }

    public override void GetItem()
    {
        // Does nothing while the zombie is inactive or cannot be attacked. Otherwise the charge is
        // cut off, with velocity and skill flags cleared first.
        if (!isActive || !isCanBeAttacked) return;

        StopCoroutine("SkillControl");
        thisRigid.velocity = Vector3.zero;
        zombieAnimator.StopSkill();
        isMoving = true;
        base.GetItem();
    }
}
