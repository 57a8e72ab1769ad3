/*
 * Shows idle amounts at given positions by reusing child Text objects in turn. The pool and index
 * are static, so the latest instance to wake supplies the pool and callers need no instance
 * reference.
 */
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiFigtIdleView : MonoBehaviour
{
    static Text[] idleTexts = null;

    void Awake()
    {
        idleTexts = GetComponentsInChildren<Text>();

        foreach (var t in idleTexts)
        {
            t.gameObject.SetActive(false);
        }
    }

    static int i = 0;

    public static void DisplayIdleText(string text, Vector3 pos)
    {
        if (i >= idleTexts.Length)
        {
            i = 0;
        }
        
        idleTexts[i].text = text;
        idleTexts[i].transform.position = pos;
        idleTexts[i].gameObject.SetActive(true);
        
        i++;
    }
}
