/*
 * Manager contract: a read-only pay data list, plus a settable current ID and a settable ID list.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IManager
{
    List<IPayData> IData { get;  }
    int ICurrentID { get; set; }
    List<int> ICurrentIDs {get;set;}

}
