using UnityEngine;

/// <summary>
/// Pet models: each pet's model view is the Resources path its PetConfig row names; a model is
/// loaded when that view is there.
/// </summary>
public class PetModelManager
{
    private static PetModelManager _instance;

    public static PetModelManager SharedPetModelManager()
    {
        if (_instance == null) {
            _instance = new PetModelManager();
        }
        return _instance;
    }

    private PetModelManager() { }

    GameObject LoadModel(int petId)
    {
        PetConfig config = PetManager.SharedPetManager().GetPetConfig(petId);
        if (config == null)
            return null;
        return Resources.Load(config.model) as GameObject;
    }

    public bool IsLoadPetModel(int petId)
    {
        return LoadModel(petId) != null;
    }

    /// <summary>
    /// A new instance of the pet's 3D model in the scene.
    /// </summary>
    public GameObject GetPetModel(int petId, ModelType type)
    {
        return Object.Instantiate(LoadModel(petId)) as GameObject;
    }

    /// <summary>
    /// A new instance of the pet's Spine model (with its SkeletonAnimation) in the scene.
    /// </summary>
    public GameObject getPetSpine(int petId)
    {
        return Object.Instantiate(LoadModel(petId)) as GameObject;
    }
}
