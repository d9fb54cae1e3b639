/*
 * Serializable settings for a trigger's outcome: a replacement prefab, bounce and mechanism
 * transforms, an animation clip, motion tuning values and pickup objects.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerResultData
{
    public GameObject newPrefab;

    public Transform bounceTarget;

    public Transform bounceStart;

    public Transform openMechanism1;

    public Transform openMechanism2;

    public Transform openMechanism3;

    public Transform openMechanism4;

    public int mechanismCount;

    public bool isCanShift;

    public ObstacleAnimClip triggerAnimClip = new ObstacleAnimClip();

    /// <summary>
    /// The speeds and gravity each default to 15 and accTime to 0.7.
    /// </summary>
    public float upSpeed = 15f;

    public float flySpeed = 15f;

    public float gravity = 15f;

    public float accTime = 0.7f;

    public GameObject[] pickupTrigger;
}
