/// <summary>
/// Holds the user info and signature strings passed to odActivate.
/// </summary>
public sealed class ActivationData
{
	public const string userInfo = "YOUR_USER_INFO";
	public const string userSignature = "YOUR_USER_SIGNATURE";
}
