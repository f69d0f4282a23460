using UnityEngine;

/// <summary>
/// Plain data holder, not a component. itemStats fills all three fields; the int durability is
/// stored as a float.
/// </summary>
public class ItemClass
{
    //Used to create a new item
   public string ItemName;
   public float Durability;
   public int Weight;

    //Item Stats
   public void itemStats(string item, int dp, int mass)
    {
        //Item name
        ItemName = item;
        //Durability of the specific item
        Durability = dp;
        //Weight of the specific item
        Weight = mass;
    }
}
