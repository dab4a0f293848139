/*
 * Shows a text banner that bounces in from x -600 to the origin in 0.4 s, holds for 0.8 s, and
 * bounces out to x 600 in 0.4 s. It then deactivates and returns to DropItemManage's pool.
 */
using UnityEngine;
using DG.Tweening;

public class ShowLabel : MonoBehaviour
{
    public EasyFontTextMesh coutText;

    public void Show(string text)
    {
        // The component is fetched on every call, replacing whatever the Inspector field held.
        coutText = GetComponent<EasyFontTextMesh>();
        gameObject.SetActive(true);
        coutText.text = text;
        transform.position = new Vector3(-600, 0, 0);
        var se = DOTween.Sequence();
        se.Append(transform.DOMove(Vector3.zero, 0.4f).SetEase(Ease.OutBounce));
        se.Append(transform.DOMove(new Vector3(600, 0, 0), 0.4f).SetEase(Ease.InBounce).SetDelay(0.8f));
        se.OnComplete(Recycle);
    }

    void Recycle()
    {
        gameObject.SetActive(false);
        DropItemManage.Instance.Recycle(transform);
    }
}
