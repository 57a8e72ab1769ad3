/*
 * Shows the pre-fight view by activating its game object and nothing else.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiBottomPreFightView : MonoBehaviour
{
    public void SetUp()
    {
        this.gameObject.SetActive(true);
    }
}
