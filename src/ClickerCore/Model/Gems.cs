/*
 * Wraps a gem count in a serializable Quantity, which starts at zero.
 */
using System;

namespace ClickerCore.Model
{
  [Serializable]
  public class Gems
  {
    public Gems()
    {
      Quantity = 0;
    }

    public Gems(int quantity)
    {
      Quantity = quantity;
    }

    public int Quantity
    {
      get; set;
    }
  }
}
