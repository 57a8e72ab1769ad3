/*
 * Serializable soldier roster: current and maximum counts plus a cost array. CurrentQuantity
 * starts at zero.
 */
using System;

namespace ClickerCore.Model
{
	[Serializable]
	public class Soldiers
	{
		public Soldiers ()
		{
		}

		public Soldiers(int maxQuantity, long[] costs)
		{
			MaxQuantity = maxQuantity;
			Costs = costs;
		}

		public int CurrentQuantity { get; set; }

		public int MaxQuantity { get; set; }

		public long[] Costs { get; set; }

	}
}
