using UnityEngine;
/// <summary>
/// 特殊关卡类型
/// </summary>
public enum TypeLevelSpecial {
    /// <summary>
    /// Explicit codes starting at 501; 520 and 600 leave gaps, so new codes must avoid the existing
    /// ones.
    /// </summary>
    经典模式=501,//经典模式
    Boss争霸= 502,//Boss争霸

    回合游戏503 = 503,//回合游戏人方死
    回合游戏504 = 504,//回合游戏怪死了
    回合游戏505 = 505,//回合游戏人方完成
    回合游戏506 = 506,//回合游戏敌方完成
    回合游戏507 = 507,//回合游戏超时
    回合游戏VS = 520,//对手打败
    特殊关卡=600


}
