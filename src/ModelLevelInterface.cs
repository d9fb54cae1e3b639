using System;
using System.Collections.Generic;

/// <summary>
/// Contract for the trial-level feature. Callers reach the feature only through these members, so
/// every implementing class must provide all of them, and adding a member here requires adding it
/// to each implementation.
/// </summary>
public interface ModelLevelInterface
{
    /// <summary>
    /// 购买钻石
    /// </summary>
    void PurchaseDiamond();
    
    /// <summary>
    /// 购买金币
    /// </summary>
    void PurchaseCoin();
    
    /// <summary>
    /// 进入体验关
    /// </summary>
    void EnterModelLevel();

    /// <summary>
    /// 游戏结束
    /// </summary>
    void GameOver();
    
    /// <summary>
    /// 刷新玩家资源
    /// </summary>
    /// <param name="isFirstTime">是否首次刷新</param>
    void UpdatePlayer(bool isFirstTime);

    /// <summary>
    /// 直接继续下一次游戏
    /// </summary>
    void ContinueGame();

    /// <summary>
    /// 挑战0星退出
    /// </summary>
    void ChallengeZeroStar();

    /// <summary>
    /// 购买体力
    /// </summary>
    /// <param name="id">道具ID</param>
    /// <param name="num">购买数量</param>
    /// <param name="buyResult">回调函数</param>
    void BuyPermanentPhysical(ItemID id, int num, CallBack_Void_B buyResult);

    /// <summary>
    /// 是否应该显示新手引导
    /// </summary>
    bool shouldShowHelp();
    /// <summary>
    /// 关闭战斗界面
    /// </summary>
    void GamePanelOnClose();

    /// <summary>
    /// 发送战斗日志
    /// </summary>
    void SendGameOverLog(bool result);

    /// <summary>
    /// 游戏结束时停止背景音乐
    /// </summary>
    void StopBGMWhenModelLevelGameOver();

    /// <summary>
    /// 返回关卡列表界面,不销毁ModelLevel接口
    /// </summary>
    void BackModelLevelListAndShow();

    /// <summary>
    /// 播放游戏结果语音
    /// </summary>
    void PlayGameResultVoice(bool isWin);

    /// <summary>
    /// 显示复活界面
    /// </summary>
    void ShowResurrectUI();

    /// <summary>
    /// 设置复活消息结果
    /// </summary>
    void SetResurrectMessage(ChallengeFailedResultMessage message);
        
    /// <summary>
    /// 显示属性详情界面
    /// </summary>
    void ShowRolePropertyUI();
    /// <summary>
    /// 获取推送失败礼包信息
    /// </summary>
    PushMessage GetPushMessage(int levelId, int Position);

    /// <summary> 关卡成功完成 </summary>
    void GameFinish(float point);
    
    /// <summary>
    /// 暂停游戏
    /// </summary>
    void PauseGame();
    
    /// <summary>
    /// 继续游戏
    /// </summary>
    void ResumeGame();

    /// <summary>
    /// 播放体验关剧情语音
    /// </summary>
    void PlayStorySound(int soundId);

    /// <summary>
    /// 显示特殊页面
    /// </summary>
    void ShowSpecialPage(PageType page);
    
    /// <summary>
    /// 播放体验关星星特效音效
    /// </summary>
    /// <param name="index">第几颗星星</param>
    void PlayStarReward(int index);

    /// <summary>
    /// 显示身上装备界面
    /// </summary>
    void ShowEquipGifUI();

    /// <summary>
    /// 显示装备强化领取界面
    /// </summary>
    void ShowEquipUI();
    
    /// <summary>
    /// 显示人物武器强化领取界面
    /// </summary>
    void ShowWeaponUI();
    
    /// <summary>
    /// 显示体验关伙伴资源界面
    /// </summary>
    void ShowElectricUI();
    /// <summary>
    /// Nothing here fixes the length or order of the returned list, so callers should not assume a
    /// particular count.
    /// </summary>
    List<int> GetElectricCounts();
    /// <summary>
    /// 电池是否可用
    /// </summary>
    bool IsShowElectricReward();

    /// <summary>
    /// 显示一键强化弹出面板
    /// </summary>
    void ShowPushOneKeyPanel(int roleID);

    /// <summary>
    /// 推送整页礼包消息
    /// </summary>
    void PushPage(int pageId);

    /// <summary>
    /// 推送双礼包消息
    /// </summary>
    void PushDoubleGiftBox(int pageId);

    void ShowComplainPanel();

    /// <summary>
    /// 显示下载伙伴界面
    /// </summary>
    /// <param name="itemId">下载的伙伴物品ID</param>
    void ShowDownloadPetPanel(int itemId, int depth = 0);

    /// <summary>
    /// 显示活动摇电池界面
    /// </summary>
    void ShowShakeGiftPanel();

    /// <summary>
    /// 显示回放
    /// </summary>
    void ShowReplay();
    
    /// <summary>
    /// 显示打死妖兽界面
    /// </summary>
    void ShowKillBeastPanel();

    /// <summary>
    /// 获取妖兽限时掉落的刷新周期时间(秒)
    /// </summary>
    int GetBeastCYCLETIME();

    /// <summary>
    /// 获取活动界面上次刷新时间
    /// </summary>
    DateTime GetLastRefreshTime();

    /// <summary>
    /// 是否显示妖兽倒计时计时器
    /// </summary>
    bool ShowBeastTimeCount();

    /// <summary>
    /// 设置活跃值srcID
    /// </summary>
    /// <param name="srcId">活动的获取来源配置ActiveValueSrcID</param>
    void SetActiveValue(ActiveValueSrcID srcId);

    /// <summary>
    /// 是否显示手指提示
    /// </summary>
    bool ShowFingerTips();

    /// <summary>
    /// 显示活跃值activePanel
    /// </summary>
    void ShowActiveValuePanel();

    /// <summary>
    /// Both trailing parameters have defaults, so callers may omit them; an implementation must
    /// accept a null callback and a depth of 0.
    /// </summary>
    void ShowStarReward(List<Item> items, CallBack_Void callback = null, int depth = 0);

    void ShowLevelChests();

    /// <summary>
    /// 播放体验关获取累计星星奖励音效
    /// </summary>
    void PlayStarRewardSound(int index);

    void ShowHomePanel();

    bool ShowValidateUI();
}
