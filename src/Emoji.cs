/*
 * Floats a spawned emoji upward and fades it out, then destroys it; SetId picks which sprite the
 * TextMeshPro text shows.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class Emoji : MonoBehaviour
{
    public float duration = 2f;
    public Ease animationEase = Ease.InQuad;
    public TextMeshProUGUI emojiText;

    private void Start()
    {
        Animate();
    }

    private void Animate()
    {
        // A random sideways jitter between -0.2 and 0.2 units, while the target is always 1.5
        // units above the start.
        float xOffset = Random.Range(-0.2f, 0.2f);
        Vector3 position = transform.position + new Vector3(xOffset, 1.5f, 0f);

        Sequence mySequence = DOTween.Sequence();

        // The CanvasGroup fades from 1 to 0.8 over the first half, then to 0 over the second half;
        // with duration 2, the second fade starts at 1s. Completion destroys the object.
        mySequence
            .Append(transform.DOMove(position, duration))
            .Join(transform.GetComponent<CanvasGroup>().DOFade(0.8f, duration / 2).From(1f))
            .Insert(duration / 2, transform.GetComponent<CanvasGroup>().DOFade(0, duration / 2))
            .SetEase(animationEase)
            .OnComplete(() => Destroy(gameObject));
    }

    public void SetId(int id)
    {
        emojiText.text = $"<sprite={id}>";
    }
}
