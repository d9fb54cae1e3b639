/*
 * Holds two GameObject references, a default object and a model object, both starting null.
 */
using UnityEngine;

public class ModelInfoItem
{


    public GameObject defaultObj = null;

    public GameObject modelObj = null;
}
