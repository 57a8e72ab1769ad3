/*
 * Merchant state: a tap-bonus Skill at level 1 of 10, gift times and a daily gift count, with
 * LastGiftTime set one day before construction.
 */
using System;

namespace ClickerCore.Model
{
	[Serializable]
	public class Merchant
	{
		public Merchant()
		{
			MerchantTapBonus = new Skill(1, 10, 1, 1.05, 0, 0.0);
            LastGiftTime = DateTime.Now.AddDays(-1);
            TodayGiftCounter = 0;
		}

		public Skill MerchantTapBonus { get; set; }

        public DateTime NextGiftTime { get; set; }

        public DateTime LastGiftTime { get; set; }

        public int TodayGiftCounter { get; set; }

    }
}
