/*
 * Unity component that attaches an integer id to its GameObject.
 */
using UnityEngine;

public class CameraAdjustTool: MonoBehaviour
{
    public int id;
}
