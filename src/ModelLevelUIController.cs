/*
 * A static slot through which panels reach the shared ModelLevelInterface; it stays null until
 * something assigns it.
 */
using UnityEngine;

public class ModelLevelUIController
{

    private static ModelLevelInterface modelLevelImpl;

    public static ModelLevelInterface ModelLevelImpl
    {
        get { return ModelLevelUIController.modelLevelImpl; }
        set { ModelLevelUIController.modelLevelImpl = value; }
    }
}
