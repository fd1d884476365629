// Stands in for Prime31's Google Play billing plug-in: one owned purchase.
namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;

		public override string ToString()
		{
			return "GooglePurchase " + productId;
		}
	}
}
