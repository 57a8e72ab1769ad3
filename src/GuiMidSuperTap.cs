/*
 * Shows super-tap amounts at the screen centre, taking child Text objects from a fixed pool in
 * round-robin order.
 */
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiMidSuperTap : MonoBehaviour
{
    Text[] tapTexts;
    Vector3 startPos;

    void Awake()
    {
        // The centre is captured once in Awake, and every later call reuses this position.
        startPos = new Vector3(Screen.width / 2, Screen.height / 2);
        tapTexts = GetComponentsInChildren<Text>();

        foreach (var t in tapTexts)
        {
            t.gameObject.SetActive(false);
        }
    }

    int i = 0;

    public void DisplaySuperTapText(string tapGold)
    {
        if (i >= tapTexts.Length)
        {
            i = 0;
        }

        tapTexts[i].transform.position = startPos;
        tapTexts[i].text = tapGold;
        tapTexts[i].gameObject.SetActive(true);
        i++;
    }
}
