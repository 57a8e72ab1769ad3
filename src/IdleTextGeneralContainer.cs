/*
 * Shows one idle amount at a time, animated, and hides it after one second.
 */
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class IdleTextGeneralContainer : MonoBehaviour
{
    [HideInInspector]
    public Text idleText;
    [HideInInspector]
    public Animator anim;

    void Awake()
    {
        idleText = GetComponentInChildren<Text>();
        anim = idleText.GetComponent<Animator>();
        idleText.gameObject.SetActive(false);
    }

    public void DisplayIdleText(string text, Vector3 pos)
    {
        // Cancelling the pending Hide stops an earlier call from cutting this one short: calls at
        // 0 s and 0.6 s hide the text at 1.6 s, not at 1.0 s.
        CancelInvoke();
        idleText.text = text;
        transform.position = pos;
        idleText.gameObject.SetActive(true);
        anim.SetTrigger("up_t");
        HideAfter(1f);
    }

    public void HideAfter(float sec)
    {
        Invoke("Hide", sec);
    }

    void Hide()
    {
        idleText.gameObject.SetActive(false);
    }
}
