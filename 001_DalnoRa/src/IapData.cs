/*
 * Serializable record of one in-app purchase and its time, cost, level, store id and type.
 */
using System;

[Serializable]
public class IapData
{
    public string time;
    public float cost;
    public int level;
    public string storeId;
    public TypePurchased type;
}
