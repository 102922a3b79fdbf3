/// <summary>
/// The ad settings for Android. appId is the Mobile Ads app id that mainmenu starts the SDK with;
/// this one is the SDK's own sample id, to be replaced by the game's.
/// </summary>
public class AdNetworkID_Android {

	public static string appId = "ca-app-pub-3940256099942544~3347511713";
}
