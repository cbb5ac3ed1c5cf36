/// <summary>
/// Holds a StoreKit product identifier, receipt and error string, defaulting to "no_errors".
/// </summary>
public class IOSStoreKitResponce {
	public string productIdentifier;
	public string receipt;
	public string error =  "no_errors";
}
