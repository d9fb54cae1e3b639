/// <summary>
/// 控制推送数据
/// </summary>
public class PushMessage
{
    //道具ID，金额，buff等级
    public int itemIdOrDegree;
    //付费方式
    public int priceId;
    //推送类型
    public PushType pushType;
    //位置描述
    public string positionDes;
    //卡片描述
    public string cardDes;
}
