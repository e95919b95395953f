using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CanvasGroup))]
public class CanvesBehavior : MonoBehaviour
{
    private CanvasGroup canvasGroup;

    public float duration = 0.25f;
    public float alphaTreshold = 0.02f;

    void Awake()
    {
        canvasGroup = gameObject.GetComponent<CanvasGroup>();
    }

    public void Show(bool animated = true)
    {

        // Activated first, because a coroutine cannot start on an inactive object. Alpha is reset
        // to 0 so every show fades in from transparent. A fade still running is stopped first.
        gameObject.SetActive(true);
        StopAllCoroutines();

        if (canvasGroup == null)
            canvasGroup =  gameObject.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
        if (animated)
        {
            StartCoroutine(AnimateAlphaTo(1));
        }
        else
        {
            canvasGroup.alpha = 1;
        }
    }
    
    public void Hide(bool animated = true)
    {
        // Activated so the fade-out coroutine can run. Alpha jumps to 1 before fading. A fade still
        // running is stopped first.
        gameObject.SetActive(true);
        StopAllCoroutines();
        if (canvasGroup == null)
            canvasGroup = gameObject.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 1;
        if (animated)
        {
            StartCoroutine(AnimateAlphaTo(0));
        }
        else
        {
            canvasGroup.alpha = 0;
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves a fraction deltaTime/duration of the remaining gap each frame. At 60 fps with duration
    /// 0.25, that is about 6.7%. It snaps once within alphaTreshold and deactivates only on
    /// reaching 0.
    /// </summary>
    private IEnumerator AnimateAlphaTo(float value)
    {
        while (Mathf.Abs(canvasGroup.alpha - value) > alphaTreshold)
        {
            canvasGroup.alpha = Mathf.Lerp(canvasGroup.alpha, value, Time.deltaTime / duration);
            yield return null;
        }
        canvasGroup.alpha = value;

        if(value == 0)
        {
            gameObject.SetActive(false);
        }
    }
}
