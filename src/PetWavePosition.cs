/*
 * Bobs the object up and down on local Y in a sine wave around the starting height recorded in
 * Start.
 */
using UnityEngine;

public class PetWavePosition : MonoBehaviour
{
    private Transform self;

    public float timeScale = 1;

    public float positionScale = 1;

    private float startY;

    private void Start()
    {
        self = transform;
        startY = self.localPosition.y;
    }

    /// <summary>
    /// The offset spans plus or minus positionScale, and one cycle takes 2π × timeScale seconds
    /// (about 6.28 s at 1).
    /// </summary>
    private void Update()
    {
        // y
        self.localPosition = new Vector3(self.localPosition.x, startY + Mathf.Sin(Time.time / timeScale) * positionScale
            , self.localPosition.z);
    }
}
