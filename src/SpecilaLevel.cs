/*
 * Opens the special page whose id is this GameObject's name read as an integer.
 */
using UnityEngine;

public class SpecilaLevel : MonoBehaviour
{
    public void OnSpecialClik()
    {
        ModelLevelManager.instance.ShowSpecialPage(int.Parse(gameObject.name));
    }

}
