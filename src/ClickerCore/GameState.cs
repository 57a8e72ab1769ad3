/*
 * Game-wide states, from play and pause to fight, GUI, ad and quest.
 */
namespace ClickerCore
{
	[System.Serializable]
	public enum GameState
	{
		PLAY,
		PAUSE,
		PRE_FIGHT,
		FIGHT,
		ON_GUI,
		DOUBLE_COINS,
		AD,
		QUEST
	}
}
