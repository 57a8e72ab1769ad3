/*
 * Updates the fight's timer text and health bar. The one-argument overload changes only the bar,
 * leaving the timer at its last value.
 */
using ClickerCore;
using UnityEngine;
using UnityEngine.UI;

public class GuiTopFightView : MonoBehaviour
{
    public Text timeTxt;
    public Slider healthBar;

    public EnergyBar bar;

    public void Display(int timeLeft, float healthPercent)
    {
        timeTxt.text = timeLeft.ToString();
        bar.ValueF = healthPercent;
    }

    public void Display(float healthPercent)
    {
        bar.ValueF = healthPercent;
    }
}
