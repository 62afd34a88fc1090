/// <summary>
/// Parameterless callback type; LoadingScene wraps NextScene in one for
/// CrossPromotionAppsHandler.GetPromotedApp.
/// </summary>
public delegate void CrossPromotionCallBack();
