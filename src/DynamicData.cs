/*
 * Holds run time, distance, score and prop-use time in static fields, each stored minus a random
 * offset chosen once, so the field never holds the value its property returns.
 */
using UnityEngine;

public class DynamicData
{
	private static float runTime;
	private static float runDistance;
	private static float runScore;
	private static int RandomTime=1;
	private static int RandomScore=2;
	private static int RandomDistance=3;
	private static int RandomPropTime=4;
	private static float usePropTime;

	static DynamicData()
	{
		// Integer Random.Range excludes the maximum, so RandomTime falls between 105 and 665.
		RandomTime = Random.Range(105, 666);
		RandomScore = Random.Range(584, 1258);
		RandomDistance = Random.Range(32, 985);
		RandomPropTime = Random.Range(85, 875);
	}

	public static float RunTime
	{
		get { return runTime + RandomTime; }
		set { runTime = value - RandomTime;}
	}
	public static float RunDistance
	{
		get { return runDistance + RandomDistance; }
		set { runDistance = value - RandomDistance; }
	}
	public static float RunScore
	{
		get { return runScore + RandomScore; }
		set { runScore = value - RandomScore; }
	}

	public static float UsePropTime
	{
		get { return usePropTime + RandomPropTime; }
		set { usePropTime = value - RandomPropTime; }
	}

	/// <summary>
	/// Setting 0 stores minus each offset, so every getter then returns 0.
	/// </summary>
	public static void Clear()
	{
		RunTime = 0;
		RunScore = 0;
		RunDistance = 0;
		UsePropTime = 0;
	}
}
