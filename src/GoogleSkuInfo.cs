// Stand-in for the Google Play billing plug-in: a product the store knows.
/// <summary>
/// A product the in-app store sells (part of the billing stand-in, see GoogleInAppManager).
/// </summary>
public class GoogleSkuInfo
{
	public string productId;

	public GoogleSkuInfo(string productId)
	{
		this.productId = productId;
	}
}
