// Stands in for Prime31's Google Play billing plug-in: one product the store offers.
namespace Prime31
{
	public class GoogleSkuInfo
	{
		public string productId;

		public override string ToString()
		{
			return "GoogleSkuInfo " + productId;
		}
	}
}
