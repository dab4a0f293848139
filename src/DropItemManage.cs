/*
 * Collects picked-up props and spent labels in one shared list: Recycle deactivates the object and
 * appends its transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropItemManage
{
    public static readonly DropItemManage Instance = new DropItemManage();

    public List<Transform> pool = new List<Transform>();

    public void Recycle(Transform item)
    {
        item.gameObject.SetActive(false);
        pool.Add(item);
    }
}
