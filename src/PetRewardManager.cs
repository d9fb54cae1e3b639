/// <summary>
/// Opening a pet's egg: the pet's model has to be there (PetModelManager). This build has no
/// download of models, so an egg whose model is missing cannot be opened.
/// </summary>
public class PetRewardManager
{
    private static PetRewardManager _instance;

    public static PetRewardManager SharedPetRewardManager()
    {
        if (_instance == null) {
            _instance = new PetRewardManager();
        }
        return _instance;
    }

    private PetRewardManager() { }

    /// <summary>
    /// True, after calling onLoaded, when the pet's model is there; false when it is not.
    /// </summary>
    public bool OpenEgg(int petId, CallBack_Void onLoaded)
    {
        if (!PetModelManager.SharedPetModelManager().IsLoadPetModel(petId)) {
            return false;
        }
        if (onLoaded != null) {
            onLoaded();
        }
        return true;
    }
}
