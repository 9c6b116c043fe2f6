namespace Batch
{
	/// <summary>
	/// Resource.
	/// </summary>
	public class Resource : Item
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Batch.Resource"/> class.
		/// </summary>
		public Resource ()
		{
		}

		public Resource (string reference, string bundleRef,int quantity) : base(reference,bundleRef)
		{
			// Quantity is stored exactly as given, with no range check.
			Quantity = quantity;
		}

		/// <summary>
		/// Gets the quantity.
		/// </summary>
		/// <value>The quantity.</value>
		public int Quantity { get; protected set; }
	}
}
