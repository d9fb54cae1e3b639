/*
 * Groups reflection metadata for one field of an IDataSerializable object: the owning object, its
 * factory, the FieldInfo, the element type and a display name.
 */
using System;
using System.Reflection;

public struct DataSerializableArrayInfo
{
	public IDataSerializable data;
	public IDataSerializableFactory factory;
	public FieldInfo field;
	public Type elementType;
	public string niceFieldName;
	public bool editable;
	public bool visible;
	public bool isIDataSerializable;
}

/// <summary>
/// Holds the array struct's data without the editable and visible flags.
/// </summary>
public struct DataSerializableNonInlineInfo
{
	public IDataSerializable data;
	public IDataSerializableFactory factory;
	public FieldInfo field;
	public Type elementType;
	public string niceFieldName;
	public bool isIDataSerializable;
}
