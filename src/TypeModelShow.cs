public enum TypeModelShow
{
    /// <summary>
    /// Values run from 0, so an uninitialised field reads as Default.
    /// </summary>
    Default,                    // 默认
    PackageArmorHero,           // 背包选中机甲更改
    MapPet,                     // 主界面选中宠物
    UIPetNext,                  // 宠物界面点下一个
    UIPetShowCurrent,           // 宠物界面显示当前宠物
    UIGameSkill,                // 游戏内显示使用的技能
    UIPetHideParticle,          // UI移动宠物隐藏宠物特效
    MechButton,                 // 主界面点机甲按钮
    Failure,
    TurnBasedEnemy,             // 回合制敌人
    Develop,                    // 展示
}
