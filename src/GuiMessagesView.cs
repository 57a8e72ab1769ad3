/*
 * Controls a set of message texts over the game view. Most of them are hidden on wake and again on
 * disable, and each Show method turns on its own text. The fight result hides itself after one
 * second through a coroutine. The mascot text is static, so other code can place it without a
 * reference to this view.
 */
using System.Collections;
using System.Collections.Generic;
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiMessagesView : MonoBehaviour
{
    public Text doubleCoinsText;
    public Text counterText;
    public Text fightEndText;
    public Text maxCoinsText;
    public static Text mascottText;
    public Text giftText;

    void Awake()
    {
        // The mascot text must be found before HideMessages, which deactivates it. Being static,
        // it is reassigned by each instance that wakes.
        mascottText = GetComponentInChildren<mascottexttext>().GetComponent<Text>();
        HideMessages();
    }

    void OnDisable()
    {
        HideMessages();
    }

    public void HideMessages()
    {
        doubleCoinsText.gameObject.SetActive(false);
        counterText.gameObject.SetActive(false);
        fightEndText.gameObject.SetActive(false);
        maxCoinsText.gameObject.SetActive(false);
        mascottText.gameObject.SetActive(false);
    }

    public void DoubleCoinsActivate()
    {
        doubleCoinsText.gameObject.SetActive(true);
    }

    public void DoubleCoinsDeactivate()
    {
        doubleCoinsText.gameObject.SetActive(false);
    }

    public void ShowCounter(int counter)
    {
        counterText.gameObject.SetActive(true);
        counterText.text = counter.ToString();
    }

    public void ShowFightEndMessage(bool won)
    {
        fightEndText.gameObject.SetActive(true);

        if (won)
        {
            fightEndText.text = "Victory!";
        }
        else
        {
            fightEndText.text = "Defeat!";
        }

        // If the object is disabled before the second passes, Unity stops the coroutine, but
        // OnDisable hides this text anyway.
        StartCoroutine(HideElement(fightEndText.gameObject, 1f));
    }

    /// <summary>
    /// Only the text changes, and giftText stays active or inactive as it was.
    /// </summary>
    public void ShowGiftMessage(string message)
    {
        giftText.text = message;
    }

    public void ShowMaxCoins(string coins)
    {
        maxCoinsText.gameObject.SetActive(true);
        maxCoinsText.text = "You reached max coins! Upgrade Prestige.";
    }

    public void HideMaxCoins()
    {
        maxCoinsText.gameObject.SetActive(false);
    }

    public static void ShowMascottMessage(string message, Vector3 mascottPosition)
    {
        // The mascot's world position is projected through the main camera into screen space,
        // where the UI text is placed.
        mascottText.transform.position = Camera.main.WorldToScreenPoint(mascottPosition);
        mascottText.text = message;
        mascottText.gameObject.SetActive(true);
    }

    IEnumerator HideElement(GameObject element, float time)
    {
        yield return new WaitForSeconds(time);
        element.SetActive(false);
    }
}
