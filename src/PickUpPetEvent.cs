/// <summary>
/// Game event under tag Evt_Tag that carries a picked-up pet's ID.
/// </summary>
public class PickUpPetEvent : GameEvent
{
    public const string Evt_Tag = "PickUpPetEvent";
    public int petId;

    public PickUpPetEvent(int petId) : base(Evt_Tag)
    {
        this.petId = petId;
    }
}
