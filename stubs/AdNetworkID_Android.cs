// Stand-in for the ad network's id settings (not its code), with neutral values.
public static class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.example.constructiongame";
	public const string EMAIL_SUBJECT = "Construction Game";
}
