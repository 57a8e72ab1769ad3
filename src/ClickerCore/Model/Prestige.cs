/*
 * Serializable prestige state: a list of levels and a current level number starting at 1.
 * UpdatePrestige replaces the list and leaves CurrentLevel unchanged.
 */
using System;
using System.Collections.Generic;

namespace ClickerCore.Model
{
	[Serializable]
	public class Prestige
	{
		public Prestige(List<PrestigeLevel> levels)
		{
			Levels = levels;
			CurrentLevel = 1;
		}

		public int CurrentLevel { get; set; }

		public List<PrestigeLevel> Levels { get; set; }

		public void UpdatePrestige(List<PrestigeLevel> levels)
		{
			this.Levels = levels;
		}
	}
}
