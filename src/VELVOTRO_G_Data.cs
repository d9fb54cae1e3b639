/*
 * Holds one game value as an int, float or string, plus an optional list of child values. The int
 * and float are stored shifted by a random offset chosen for each instance. mType records which
 * setter ran last. Getters read their own field unless tryParse is set; then they convert from the
 * field that mType names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public enum G_ValueType
{
	Int,
	Float,
	String
}

[Serializable]
public class G_Data
{
	internal G_ValueType mType;

	private int iVal;
	private float fVal;
	private string sVal;

	public List<G_Data> list;

	private int offset;

    public G_Data()
	{
		// Random.Range with int arguments excludes the upper bound, so offsets run from 124 to
		// 878.
		offset = Random.Range(124, 879);

		Reset();
	}

	public void Reset()
	{
		// With offset 200, the raw field becomes 200 and reads back as 0.
		Ival=0;
		Fval=0;
		sVal="";

		if (list == null)
		{
			list = new List<G_Data>();
		}

		// Reset recurses into the children but keeps them, so list lengths survive a reset.
		for (int i = 0; i < list.Count; ++i)
		{
			list[i].Reset();
		}
	}

	public void setVal(int val)
	{
		mType = G_ValueType.Int;
		Ival = val;
	}

	/// <summary>
	/// With offset 300, storing 5 keeps 305, and reading subtracts 300 back to 5.
	/// </summary>
	private int Ival
	{
		get
		{
			return iVal - offset; 
		}
		set
		{ 
			iVal = value + offset; 
		}
	}

	private float Fval
	{
		get
		{ 
			return fVal - offset; 
		}
		set
		{ 
			fVal = value + offset;
		}
	}

	public void addVal(int val)
	{
		mType = G_ValueType.Int;
		Ival += val;
	}

	public void setVal(string val)
	{
		mType = G_ValueType.String;
		sVal = val;
    }

	public float getValf(bool tryParse = false)
	{
		if (tryParse)
		{
			switch (mType)
			{
				case G_ValueType.Int:
					return Ival;
				case G_ValueType.Float:
					return Fval;
				case G_ValueType.String:
					// float.TryParse writes 0 on failure, so an unparseable string returns 0, not
					// -1.
					float val = -1;
					float.TryParse(sVal, out val);
					return val;
				default:
					break;
			}
		}

		return Fval;
	}

	public int getVali(bool tryParse = false)
	{
		if (tryParse)
		{
			switch (mType)
			{
				case G_ValueType.Int:
					return Ival;
				case G_ValueType.Float:
					return (int)Fval;
				case G_ValueType.String:
					// Likewise, a failed int parse returns 0.
					int val = -1;
					int.TryParse(sVal, out val);
					return val;
				default:
					break;
			}
		}

		return Ival;
	}

	public string getValstr(bool tryParse = false)
	{
		if (tryParse)
		{
			switch (mType)
			{
				case G_ValueType.Int:
					return Ival.ToString();
				case G_ValueType.Float:
					return Fval.ToString();
				case G_ValueType.String:
					return sVal;
				default:
					break;
			}
		}

		return sVal;
	}
}
