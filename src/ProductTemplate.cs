using UnityEngine;

/// <summary>
/// Plain data holder for a product's id, title, description and price strings.
/// </summary>
public class ProductTemplate  {
	public string id;
	public string title;
	public string description;
	public string price;
	public string localizedPrice;
}
