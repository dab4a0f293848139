/*
 * Base zombie: Update points it at PlayerController.Instance and, while it moves, sets its
 * Rigidbody's velocity so the engine carries it toward the player. Subclasses act on the distance
 * by overriding UpdateDistanceToPlayer. Start must run first, since it fetches the animator and
 * body and sets the flags that Update and GetItem check.
 */
using UnityEngine;

public class ZombieObs : MonoBehaviour
{
    public float moveSpeed = 2f;
    public int hp = 3;

    protected bool isActive;
    protected bool isCanBeAttacked;
    protected bool isMoving;
    protected Vector3 moveDirection;
    protected Rigidbody thisRigid;
    protected ZombieAnimator zombieAnimator;

    void Start()
    {
        zombieAnimator = GetComponent<ZombieAnimator>();
        zombieAnimator.Init();
        thisRigid = GetComponent<Rigidbody>();
        zombieAnimator.Walk();
        isActive = true;
        isCanBeAttacked = true;
        isMoving = true;
    }

    void Update()
    {
        if (!isActive)
        {
            return;
        }
        Vector3 toPlayer = PlayerController.Instance.transform.position - transform.position;
        moveDirection = toPlayer.normalized;
        UpdateDistanceToPlayer(toPlayer.magnitude);
    }

    /// <summary>
    /// While moving, the zombie walks toward the player at moveSpeed.
    /// </summary>
    protected virtual void UpdateDistanceToPlayer(float distance)
    {
        if (isMoving)
        {
            thisRigid.velocity = moveDirection * moveSpeed;
        }
    }

    /// <summary>
    /// The zombie is hit: each hit takes one hp, and the last one kills it.
    /// </summary>
    public virtual void GetItem()
    {
        if (!isActive || !isCanBeAttacked) return;

        hp--;
        if (hp > 0)
        {
            zombieAnimator.BeAttack();
            return;
        }
        isActive = false;
        isMoving = false;
        // Update returns early once isActive is false and never overwrites the velocity again, so
        // it is cleared here or the body would keep drifting.
        thisRigid.velocity = Vector3.zero;
        zombieAnimator.IsDead = true;
    }
}
