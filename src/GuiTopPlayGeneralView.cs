/*
 * Top panel texts for the building name, gold, gold per second, gems and prestige. Values arrive
 * as formatted strings, and every gold-per-second setter appends " PER SEC".
 */
using UnityEngine;
using UnityEngine.UI;

public class GuiTopPlayGeneralView : MonoBehaviour
{
	public Text buildingNameTxt;
	public Text goldTxt;
	public Text goldPerSecTxt;

	public Text gemsText;
	public Text prestigeText;

	public TopPrestigeIconsView topPrestigeIconsView;

	/// <summary>
	/// The icons stay hidden until DisplayPrestigeAndGems first runs and turns them on.
	/// </summary>
	void Awake ()
	{
		//hide ui that will be shown on prestige complete
		topPrestigeIconsView.gameObject.SetActive (false);
	}

	public void SetUp (string buildingName, string gold, string goldPerSec)
	{	
		buildingNameTxt.text = buildingName;
		goldTxt.text = gold;
		goldPerSecTxt.text = goldPerSec + " PER SEC";
	}

	public void DisplayGold (string gold)
	{
		goldTxt.text = gold;
	}

	public void DisplayGold (string gold, string goldPerSec)
	{
		goldTxt.text = gold;
		goldPerSecTxt.text = goldPerSec + " PER SEC";
	}

	public void DisplayGoldPerSec (string goldPerSec)
	{
		goldPerSecTxt.text = goldPerSec + " PER SEC";
	}

	/// <summary>
	/// GUIView calls this on each gem balance change, passing the new balance as gemsCount.
	/// </summary>
	public void DisplayPrestigeAndGems (int prestigeLevel, int gemsCount)
	{
		gemsText.text = gemsCount.ToString ();
		prestigeText.text = prestigeLevel.ToString ();
		topPrestigeIconsView.gameObject.SetActive (true);
	}

}
