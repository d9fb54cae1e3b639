/*
 * Three values, Player_01 explicitly zero, then Player_02 one and Player_03 two.
 */
using UnityEngine;

/// <summary>   
/// 描述活动人物的四项状态   
/// </summary>

[AddComponentMenu("UrbanReignSystem/Animation/Animations")]
public enum playerStates
{
	Player_01=0,
	Player_02,
	Player_03,
}
