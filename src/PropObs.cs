using UnityEngine;

public class PropObs : MonoBehaviour
{
    public int id;

    /// <summary>
    /// The prop is picked up and handed back to DropItemManage.
    /// </summary>
    public virtual void GetItem()
    {
        DropItemManage.Instance.Recycle(transform);
    }
}
