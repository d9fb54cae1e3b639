/*
 * Serializable holder of the G_Data slot array that GameDataManager indexes by type.
 */
using System;

[Serializable]
class G_DataInfo
{
	public G_Data[] data;
}
