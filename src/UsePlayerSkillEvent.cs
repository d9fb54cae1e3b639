/*
 * An event, dispatched under the Name constant, that carries a skill type and an optional
 * duration, which defaults to 0.
 */
using UnityEngine;

public class UsePlayerSkillEvent : GameEvent
{
    public const string Name = "USE_PLAYER_SKILL_EVT";
    public SkillType skillType;

    public float duration;

    public UsePlayerSkillEvent(SkillType skillType,float duration = 0f)
        : base(Name)
    {
        this.skillType = skillType;
        this.duration = duration;
    }
}
