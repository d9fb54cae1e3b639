/// <summary>
/// Codes for moving between screens, numbered 1 to 10, with None as zero.
/// </summary>
public enum TypePos {
    None = 0,
    loading到封面=1,
    封面到选人 =2,
    选人到宠物 = 3,
    选人到机甲 = 4,
    选人到备战 = 5,
    暂停到选人 = 6,
    游戏内到死亡复活 = 7,
    死亡复活到结算 = 8,
    结算到选人 = 9,
    选人到封面 = 10,
}
