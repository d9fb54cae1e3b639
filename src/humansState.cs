using UnityEngine;

/// <summary>   
/// 描述活动人物的状态
/// </summary>

// default is CG
public enum humansState
{
	/// <summary>
	/// CG is fixed at 0, so it is the default state.
	/// </summary>
	CG = 0,
	Game,
	Over,
	RideShark,
}
