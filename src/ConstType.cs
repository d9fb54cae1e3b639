/*
 * Holds the fixed sprite names and keys that the level UI reads for stars, result titles, icons,
 * backgrounds and VIP text, plus the physical-point price and amount values.
 */
using UnityEngine;

public class ConstType
{

    /// <summary>
    /// UI_LevelItem.Flush assigns LIANG_STAR to earned star slots and AN_STAR to the remaining
    /// slots.
    /// </summary>
    public const string LIANG_STAR = "yx_xiaoxingxing";
    public const string AN_STAR = "gq_anxingxing";
    public const string HEI_STAR = "yx_kongxingdi";

    //增加物品的永久体力 的 key
    public const string PERMANENT_PHYSICAL = "永久体力";

    //WorldName图片名称：宝箱获得  + 领取 +过关/失败
    public const string WIN_WORLDNAME = "guanqia_txt_success";
    public const string LOSE_WORLDNAME = "guanqia_txt_failed";

    //Icon图片名称： 过关 +失败
    public const string WIN_ICONNAME = "guanqia_dacheng_biaozhi";
    public const string lOSE_ICONNAME = "guanqia_weidacheng_biaozhi";

    //背景图片名称： 过关 +失败
    public const string WIN_BACNAME = "guanqia_successtitle_bg";
    public const string lOSE_BACNAME = "guanqia_failedtitle_bg";

    //Vip图片名称：
    public const string VIP_LINGQU_NAME = "gq_viplingqutext";
    public const string VIP_YILINGQU_NAME = "gq_vipyilingqutext";

    //过关界面显示 获得星星  //{"guanqia_star1"=金色星星,"guanqia_star2"=银色星星  }
    public const string LevelShow_AnStar = "guanqia_star2";
    public const string LevelShow_Star = "guanqia_star1";

    //增加体力价格/数量   
    public const int physical_coin_price = 2500;
    public const int physical_coin_number = 10;
    public const int physical_diamond_price = 70;
}
