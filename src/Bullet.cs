/*
 * Pooled projectile base: Fire loads the per-shot stats and resets the counters, and Recycle hands
 * the transform back to BulletManager's pool.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    protected bool isActive;
    protected float activeTime = 0;
    protected float damage;
    protected float speed;
    protected bool isCritical;
    protected int throughZombieCount = 0; //穿过的僵尸数量
    protected int throughZombieNum = 1;

    public virtual void Fire(float damage,float speed,bool isCritical,int throughNum)
    {
        this.damage = damage;
        this.speed = speed;
        this.isCritical = isCritical;
        this.throughZombieNum = throughNum;
        // The counters are reset here because a recycled bullet still holds the previous shot's
        // values.
        activeTime = 0;
        throughZombieCount = 0;
        isActive = true;
    }

    public virtual void Recycle()
    {
        // The isActive guard turns a second Recycle call into a no-op, so the same transform is
        // not returned to the pool twice.
        if (!isActive)
        {
            return;
        }
        isActive = false;
        BulletManager.Instance.Recycle(transform);
    }
}
