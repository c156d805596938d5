namespace CIG
{
	/// <summary>
	/// Hands out what a paid product of its category gives.
	/// </summary>
	public interface IProductConsumer
	{
		bool ConsumeProduct(TOCIStoreProduct product);

		void FireProductConsumedEvent(TOCIStoreProduct product);
	}
}
