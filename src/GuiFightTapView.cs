/*
 * Shows tap amounts at the screen centre by cycling through a fixed pool of child Text objects,
 * all hidden in Awake.
 */
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiFightTapView : MonoBehaviour
{
    Text[] tapTexts;
    Vector3 startPos;

    void Awake()
    {
        startPos = new Vector3(Screen.width / 2, Screen.height / 2);
        tapTexts = GetComponentsInChildren<Text>();

        foreach (var t in tapTexts)
        {
            t.gameObject.SetActive(false);
        }
    }

    int i = 0;

    public void DisplayTapText(string tapGold)
    {
        // The index wraps once it passes the end: with three texts, successive calls use slots 0,
        // 1, 2, 0.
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
