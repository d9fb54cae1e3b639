/// <summary>
/// Skill kinds where the members after None count up implicitly from 1 to 11.
/// </summary>
public enum SkillTypeV2
{
    None = 0,
    SpeedUp ,
    Fly , 
    Magnet ,
    GrowUp , 
    ClearObstacle , 
    Resurrect , 
    DeathGoOn ,
    ObstacleToGold ,
    Shield ,
    Mech ,
    PetSkill ,
}
