/*
 * Supplies new instances of one serializable type T to the serializer, through one shared factory
 * object per T reached via Instance. GetInstance builds a T and passes it through
 * SetDefaultValues. For value types only, SetDefaultValues copies the defaults declared on each
 * public field's DataSerializable attribute into the boxed copy, which is then unboxed back to T.
 * Every instance reports type 0, and GetTypes lists that one type.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using Howin;
using UnityEngine;

//序列化类1/3：序列化数据数组的生成工厂
public class DefaultDataSerializableFactory<T> : IDataSerializableFactory where T : IDataSerializable, new()
{
	public static DefaultDataSerializableFactory<T> Instance {
		get {
			return factory;
		}
	}

	public int GetSerializableType (IDataSerializable data)
	{
		return 0;
	}

	public IDataSerializable GetInstance (int type)
	{
		// Value types start from default(T), and SetDefaultValues then fills their fields;
		// reference types are built with the parameterless constructor.
		T t = typeof(T).IsValueType ? default(T) : new T ();
		t = (T)SetDefaultValues (t);
		return t;
	}

	public static IDataSerializable SetDefaultValues (IDataSerializable data)
	{
		if (data == null)
			return null;
		Type t = data.GetType ();
		// Reference types skip this branch and come back unchanged. For a value type, data is a
		// box, so SetValue writes into that box and the caller's cast back to T picks up the
		// changes.
		if (t.IsValueType) {
			FieldInfo[] fis = t.GetFields (BindingFlags.Public | BindingFlags.Instance);
			for (int i = 0; i < fis.Length; i++) {		//遍历Type数据成员
				FieldInfo fi = fis [i];
				// Only the first DataSerializable attribute is read. Fields of any type not listed
				// below keep their value, and Color32 fields always get white, whatever the
				// attribute holds.
				DataSerializable[] dss = (DataSerializable[])fi.GetCustomAttributes (typeof(DataSerializable), true);
				if (dss.Length > 0) {
					if (fi.FieldType == typeof(int))	//根据不同的成员类型分配
						fi.SetValue (data, dss [0].defaultValueInt);
					else if (fi.FieldType == typeof(float))
						fi.SetValue (data, dss [0].defaultValueFloat);
					else if (fi.FieldType == typeof(string))
						fi.SetValue (data, dss [0].defaultValueString);
					else if (fi.FieldType == typeof(Vector2))
						fi.SetValue (data, new Vector2 (dss [0].defaultValueV1, dss [0].defaultValueV2));
					else if (fi.FieldType == typeof(Vector3))
						fi.SetValue (data, new Vector3 (dss [0].defaultValueV1, dss [0].defaultValueV2, dss [0].defaultValueV3));
					else if (fi.FieldType == typeof(Color32))
						fi.SetValue (data, (Color32)Color.white);
				}
			}
		}
		return data;
	}

	public Dictionary<int, string> GetTypes ()
	{
		Dictionary<int, string> d = new Dictionary<int, string> ();
		d [0] = "默认";
		return d;
	}

	/// <summary>
	/// There is one factory per closed generic type, created by the static initializer before
	/// Instance first returns it.
	/// </summary>
	static DefaultDataSerializableFactory<T> factory = new DefaultDataSerializableFactory<T> ();
}
