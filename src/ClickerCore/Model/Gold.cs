/*
 * Keeps a coin balance as a long. Add clamps it at PrestigeController.MaxCoins and raises the
 * static OnMaxCoins event when that cap is reached. Subtract reports the balance before the
 * deduction to SocialHelper. Reset zeroes the balance and saves it.
 */
using System;

namespace ClickerCore.Model
{
	[Serializable]
	public class Gold
	{
		private long quantity;

		public Gold()
		{
			quantity = 0;
		}

		public Gold(long quantity)
		{
			this.quantity = quantity;
		}

		public delegate void MaxCoins ();

		public static event MaxCoins OnMaxCoins;

		public long Quantity {
			get { return quantity; }
		}

		/// <param name="quantity"> Coins. may be negative</param>
		public void Add(long quantity)
		{
			// For example, with a cap of 100, a balance of 90 plus 15 becomes 100 and raises the
			// event; a sum exactly equal to the cap also takes this branch.
			if(this.quantity + quantity < PrestigeController.MaxCoins) {
				this.quantity += quantity;
			} else {
				this.quantity = PrestigeController.MaxCoins;
				OnMaxCoins();
			}
		}

		public void Subtract(long quantity)
		{
			SocialHelper.CheckLeaderboards(this.quantity);
			this.quantity -= quantity;

		}

		public void Reset()
		{
			quantity = 0L;
			StorageHelper.SaveGold(this);
		}
	}
}
