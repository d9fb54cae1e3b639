/// <summary>
/// Page identifiers numbered 1 to 14, with no page using 3.
/// </summary>
public enum PageID {
    主菜单界面 = 1,
    选人界面 = 2,
    宠物界面 = 4,
    机甲界面 = 5,
    技能界面 = 6,
    备战界面 = 7,
    游戏中界面 = 8,
    暂停界面 = 9,
    死亡复活界面 = 10,
    结算界面 = 11,
    提升战力界面 = 12,
    VIP界面 = 13,
    商店界面 = 14,
}
