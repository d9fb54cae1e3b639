using UnityEngine;
using System;
/// <summary>
/// Game util.
/// </summary>
[System.Obsolete("该类中的方法大多已过时")]
public class GameUtil
{

	/// <summary>
	/// 根据几率的权重以及传入的值，选择抽到的ID；
	/// </summary>
	/// <returns>The I.</returns>
	/// <param name="rates">Rates.</param>
	/// <param name="p">P.</param>
	public static int GetIDByRateArray (int[] rates, int p)
	{
		if (rates.Length > 0) {
			int tMinvalue = rates [0];
			if (p < tMinvalue) {
				return 0;
			}
			// Each index covers the next band of p. With {10,20,30}, p 12 gives 1 and p 35 gives
			// 2. Past the total, it gives 0.
			for (int i = 1; i < rates.Length; i++) {
				if (p >= tMinvalue && p < tMinvalue + rates [i]) {
					return i;
				}
				tMinvalue += rates [i];
			}
		}
		return 0;
	}
}
