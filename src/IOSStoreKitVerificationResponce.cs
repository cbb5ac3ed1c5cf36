/// <summary>
/// Carries a verification status code, the receipt and the orijinalJSON string.
/// </summary>
public class IOSStoreKitVerificationResponce {
	public int status;
	public string receipt;
	public string orijinalJSON;
}
