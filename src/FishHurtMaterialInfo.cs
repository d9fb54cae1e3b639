/*
 * Serializable pairing of one material with the fish names it applies to.
 */
using UnityEngine;

[System.Serializable]
public class FishHurtMaterialInfo
{
    public Material material;
    public string[] fishName;
}
