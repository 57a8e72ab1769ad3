/*
 * One prestige level, holding its id, gold cap, gems needed to upgrade and multiplier.
 */
using System;

namespace ClickerCore.Model
{
	[Serializable]
	public class PrestigeLevel
	{
		public PrestigeLevel (int levelID, long maxGold, int gemsToUpgrade, float multiplier)
		{
			LevelID = levelID;
			MaxGold = maxGold;
			GemsToUpgrade = gemsToUpgrade;
			Multiplier = multiplier;
		}

		public int LevelID { get; set; }

		public long MaxGold { get; set; }

		/// <summary>
		/// Returns MaxGold itself, so GemCost and MaxGold always read the same value.
		/// </summary>
		public long GemCost {
			get { return MaxGold; }
		}

		public int GemsToUpgrade { get; set; }

		/// <summary>
		/// Alias of GemsToUpgrade.
		/// </summary>
		public int MaxGems {
			get { return GemsToUpgrade; }
		}

		public float Multiplier { get; set; }

	}
}
