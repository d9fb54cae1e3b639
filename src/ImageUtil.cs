using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets uGUI images from sprites found by name under Resources/Sprites.
/// </summary>
public static class ImageUtil
{
    public const string SpriteFolder = "Sprites/";

    public static void SetSprite(Image image, string spriteName)
    {
        image.sprite = Resources.Load<Sprite>(SpriteFolder + spriteName);
    }
}

public static class UGUIExtensions
{
    /// <summary>
    /// The first transform named name below t, searched depth first; null when there is none.
    /// </summary>
    public static Transform FindChildByName(this Transform t, string name)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.name == name)
                return child;
            Transform found = child.FindChildByName(name);
            if (found != null)
                return found;
        }
        return null;
    }

    public static void SetSpriteCustom(this Image image, string spriteName)
    {
        ImageUtil.SetSprite(image, spriteName);
    }
}
