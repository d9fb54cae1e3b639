/*
 * Serializable pair mapping an old item id to a new one.
 */
using System;
using UnityEngine;

[Serializable]
public class FixItem
{
    public int oldId;
    public int newId;
}
