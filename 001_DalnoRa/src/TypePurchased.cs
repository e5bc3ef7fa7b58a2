/*
 * Five purchase kinds, numbered 0 to 4 in declaration order.
 */
using UnityEngine;

public enum TypePurchased
{
    coinspack,
    sale,
    subscription,
    safe,
    spinX3,
}
