/// <summary>
/// Gives panel names as string members of one class. Most members are const, so their values are
/// compiled into any code that uses them. Name and RetreatPanel are static fields instead and can
/// be reassigned at run time. Some values differ from their member names: RoleChoosePanel holds
/// "RolesPanel", TaskPanel holds "BearTaskPanel", and UnlockRole holds "UnlockRolePanel". Anything
/// that matches panels by string sees the value, not the member name.
/// </summary>
public class PanelNames
{
    public static string Name = "BearPetAtlasPanel";
    public const string MainPanel = "MainPanel";
    public const string ShopPanel = "ShopPanel";
    public const string UpgradeMaxPanel = "UpgradeMaxPanel";
    public const string UnlockRole = "UnlockRolePanel";
    public const string LoadGameScene = "LoadGameScenePanel";
    public const string ChargePanel = "ChargePanel";
    public const string ExitGame = "ExitGamePanel";
    public static string RetreatPanel = "GameRetreatPanel";
    public const string TutorialPanel = "TutorialPanel";
    public const string UseGamePropsPanel = "UseGamePropsPanel";
    public const string NoNetworkAlertView = "NoNetworkAlertView";
    public const string ExchangePanel = "ExchangePanel";
    public const string ActivityPanel = "ActivityPanel";
    public const string LotteryPanel = "LotteryPanel";
    public const string PopAdPanel = "PopAdPanel";
    public const string GifPanel = "GifPanel";
    public const string SkipCGPanel = "SkipCGPanel";
    public const string UpdateNicknamePanel = "UpdateNicknamePanel";
    public const string BuyDiamondTipOnResurrection6 = "BuyDiamondTipOnResurrection6Panel";
    public const string BuyDiamondTipOnResurrection12 = "BuyDiamondTipOnResurrection12Panel";
    public const string ToyExchangePanel = "ToyExchangePanel";
    public const string RideChoosePanel = "RideChoosePanel";
    public const string PetChoosePanel = "PetChoosePanel";
    public const string RoleChoosePanel = "RolesPanel";
    public const string LoadingAllPetAssetPanel = "LoadingAllPetAssetPanel";
 
    public const string TaskPanel = "BearTaskPanel";
}
