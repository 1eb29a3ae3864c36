/*
 * Animates a score text once. One second after Start, it snaps the scale to x 2 and y 0 and tweens
 * back to 1 over half a second. It then rises 30 units while fading out over two seconds, and
 * finally deactivates the object instead of destroying it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TextAddScoreController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Invoke finds the method by its string name, so renaming MoveAndRemove needs this string
        // changed too.
        Invoke("MoveAndRemove", 1.0f);
    }

    private void MoveAndRemove()
    {
        Vector3 scale = this.gameObject.transform.localScale;
        scale.x = 2;
        scale.y = 0f;
        this.gameObject.transform.localScale = scale;

        // Each Join runs alongside the preceding Append. The fade needs a CanvasGroup on the same
        // object.
        Sequence seq = DOTween.Sequence()
           .Append(this.gameObject.transform.DOScaleX(1, 0.5f))
           .Join(this.gameObject.transform.DOScaleY(1, 0.5f))
           .Append(this.gameObject.transform.DOLocalMoveY(this.transform.localPosition.y + 30, 2))
           .Join(this.gameObject.GetComponent<CanvasGroup>().DOFade(0, 2))
           .OnComplete(() =>
           {
               this.gameObject.SetActive(false);
           });

        seq.Play();
    }
}
