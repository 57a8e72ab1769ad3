/*
 * Serializable opponent group: count, destroyed flag and health, which default to zero, false and
 * zero with the empty constructor.
 */
using System;

namespace ClickerCore.Model
{
	[Serializable]
	public class Opponents
	{
		public Opponents()
		{
		}

		public Opponents(int quantity, bool destroyed, long health)
		{
			Quantity = quantity;
			Destroyed = destroyed;
			Health = health;
		}

		public int Quantity { get; set; }

		public bool Destroyed { get; set; }

		public long Health { get; set; }
	}
}
