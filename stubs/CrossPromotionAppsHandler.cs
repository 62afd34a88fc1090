// Stand-in for the cross-promotion ad service, which only exists on a phone: it keeps the callback
// and shows no app.
public class CrossPromotionAppsHandler
{
	private static CrossPromotionAppsHandler mInstance;
	public static CrossPromotionAppsHandler Instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = new CrossPromotionAppsHandler();
			}
			return mInstance;
		}
	}

	private CrossPromotionCallBack mCallBack;

	public void GetPromotedApp(bool pShowNow , CrossPromotionCallBack pCallBack)
	{
		mCallBack = pCallBack;
	}
}
