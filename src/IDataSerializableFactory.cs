/*
 * Maps serializable instances to integer type codes and creates instances from codes.
 */
using System;
using System.Collections.Generic;

public interface IDataSerializableFactory
{
	Int32 GetSerializableType(IDataSerializable data);

	IDataSerializable GetInstance(Int32 type);

	Dictionary<Int32, String> GetTypes();
}
