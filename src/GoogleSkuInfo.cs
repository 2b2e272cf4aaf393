/// <summary>
/// A product the in-app store sells (part of the billing stand-in, see GoogleInAppManager).
/// </summary>
public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string price;

	public GoogleSkuInfo(string productId, string title, string price)
	{
		this.productId = productId;
		this.title = title;
		this.price = price;
	}
}
