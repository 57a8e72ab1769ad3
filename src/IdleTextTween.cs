/*
 * On enable, drifts the text up 80 units while its scale pops from 0.8 to 1 and back, then
 * deactivates it after half a second.
 */
using UnityEngine;

public class IdleTextTween : MonoBehaviour
{
    Vector3 moveAmount = new Vector3(0, 80f, 0);
    Vector3 scaleAmount = new Vector3(1f, 1f, 1f);
    Vector3 rescaleAmount = new Vector3(0.8f, 0.8f, 0.8f);

    void Awake()
    {
    }

    void OnEnable()
    {
        gameObject.MoveBy(moveAmount, 1f, 0f, EaseType.linear);
        gameObject.ScaleTo(rescaleAmount, 0f, 0f, EaseType.easeOutSine);
        gameObject.ScaleTo(scaleAmount, 0.1f, 0f, EaseType.easeOutSine);
        gameObject.ScaleTo(rescaleAmount, 0.1f, 0.1f, EaseType.easeInOutSine);
        Invoke("Deactivate", 0.5f);
    }

    void OnDisable()
    {
        // Stopping the tweens on disable keeps an unfinished move or scale from carrying into the
        // next showing.
        iTween.Stop(gameObject);
    }

    void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
