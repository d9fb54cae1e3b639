/*
 * Enumerates four guess states, which take the default values zero through three.
 */
using UnityEngine;
using UnityEngine.UI;

public enum GuessState
{
  ChooseStart,
  Choosing,
  Choosed,
  Refreshing,
}
