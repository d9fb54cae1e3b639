using UnityEngine;

/// <summary>   
/// 描述场景   
/// </summary>

public enum scenes
{
	/// <summary>
	/// Numbering starts at 1, so 0 names no scene.
	/// </summary>
	Scene01 = 1,
	Scene02,
	Scene03,
	SceneSp,
}
