/// <summary>
/// Game event named USE_PET_SKILL_EVT that carries a pet skill type and a duration, which defaults
/// to zero.
/// </summary>
public class UsePetSkillEvent : GameEvent
{
    public UsePetSkillEvent(SkillType skillType, float duration = 0f) : base("USE_PET_SKILL_EVT")
    {
        this.skillType = skillType;
        this.duration = duration;
    }

    public const string Name = "USE_PET_SKILL_EVT";

    public SkillType skillType;

    public float duration;
}
