/*
 * Enumerates two load-finish results: SET is zero and CALLBACK is one.
 */
using UnityEngine;

public enum LoadOverResault
{
  SET,
  CALLBACK,
}
