/*
 * Shows the build view and writes the given cost string into its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiBottomBuildView : MonoBehaviour
{
    public Text costText;

    public void SetUp(string cost)
    {
        this.gameObject.SetActive(true);
        costText.text = cost;
    }

}
