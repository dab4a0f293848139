/*
 * Collects spent bullets in one shared list: Recycle deactivates the bullet's object and appends
 * its transform for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletManager
{
    public static readonly BulletManager Instance = new BulletManager();

    public List<Transform> pool = new List<Transform>();

    public void Recycle(Transform bullet)
    {
        bullet.gameObject.SetActive(false);
        pool.Add(bullet);
    }
}
