/*
 * Plain data holder with four public fields and no behavior.
 */
using UnityEngine;

public class SpecialLevelConfig {

	public int id;
	public int openLevelId;
	public int pageType;
	public bool isRandom;
}
