/*
 * Component holding a spawn's type, duration, identifier and show rate.
 */
using UnityEngine;

public class SpawnBase : MonoBehaviour
{
    [HideInInspector]
    public SpawnType type;
    public float duration;
    public int spawnID = 1;
    public float showRate = 1;
}
