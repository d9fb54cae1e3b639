/// <summary>
/// Where a purchase is offered (a page or a panel); purchase and intent logs carry it.
/// </summary>
public enum PayPos
{
    游戏结束 = 1,
    OneKeyUpgrade_PushPanel = 2,
    Onlinerewards = 3,
    POS_312 = 312,
}
