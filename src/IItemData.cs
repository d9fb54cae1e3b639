/*
 * Exposes a single read-only Item; IPayData inherits this contract.
 */
using UnityEngine;

public interface IItemData
{
    Item Iitem {get;}
}
