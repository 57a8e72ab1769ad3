/*
 * An item ID and its currency cost, as Economy prices it.
 */
using System;
using UnityEngine;

[Serializable]
public class Item
{
    public string itemID;
    public int cost;

    public Item(string itemID, int cost)
    {
        this.itemID = itemID;
        this.cost = cost;
    }
}
