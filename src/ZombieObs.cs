using UnityEngine;

public class ZombieObs : MonoBehaviour
{
    public float moveSpeed = 2f;
    public int hp = 3;

    protected bool isActive;
    protected bool isCanBeAttacke;
    protected bool isMoving;
    protected Vector3 moveDirection;
    protected Rigidbody thisRigid;
    protected ZombieAnimator zombieAnimtor;

    void Start()
    {
        zombieAnimtor = GetComponent<ZombieAnimator>();
        zombieAnimtor.Init();
        thisRigid = GetComponent<Rigidbody>();
        zombieAnimtor.Walk();
        isActive = true;
        isCanBeAttacke = true;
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
        if (!isActive || !isCanBeAttacke) return;

        hp--;
        if (hp > 0)
        {
            zombieAnimtor.BeAttack();
            return;
        }
        isActive = false;
        isMoving = false;
        thisRigid.velocity = Vector3.zero;
        zombieAnimtor.IsDead = true;
    }
}
