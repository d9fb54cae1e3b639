/*
 * Delegate types whose names encode their return and parameter types, covering pay data, game
 * objects and string lists.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate bool Callback_B_IPayData(IPayData data);
public delegate GameObject Callback_GameObject_V();
public delegate IPayData Callback_IPayData_V();
public delegate int Callback_I_ListString(List<string> ls);
/// <summary>
/// Receives an item ID along with its level before and after.
/// </summary>
public delegate void Callback_V_III(int itemID, int oldLevel, int newLevel);
public delegate void Callback_Void_II(int finished, int Counted);
