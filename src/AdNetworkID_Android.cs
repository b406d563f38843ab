/// <summary>
/// The game's store settings on Android.
/// </summary>
public class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.vg.wildlife.africancheetah";
	public const string MORE_APPS_URL = "https://play.google.com/store/search?q=com.vg.wildlife&c=apps";
}
