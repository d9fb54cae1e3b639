/*
 * Tells buying from selling: Buy is zero and Sell is one.
 */
using UnityEngine;
using UnityEngine.UI;

public enum TypeFishBuySell
{
  Buy,
  Sell,
}
