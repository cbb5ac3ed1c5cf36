// Stand-in for the billing plugin's purchase result.
public enum BuyResult {
	success,
	cancel,
	fail,
}
