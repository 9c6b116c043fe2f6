namespace Batch
{
	/// <summary>
	/// Feature.
	/// </summary>
	public class Feature : Item
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Batch.Feature"/> class.
		/// </summary>
		public Feature ()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Batch.Feature"/> class.
		/// </summary>
		/// <param name="reference">Reference.</param>
		/// <param name="bundleRef">Bundle reference.</param>
		/// <param name="value">Value.</param>
		/// <param name="ttl">Ttl.</param>
		public Feature (string reference, string bundleRef, string value, long ttl) : base(reference,bundleRef)
		{
			Value = value;
			Ttl = ttl;
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <value>The value.</value>
		public string Value {get;protected set;}

		/// <summary>
		/// Gets the ttl.
		/// </summary>
		/// <value>The ttl.</value>
		public long Ttl {get;protected set;}

		/// <summary>
		/// Determines whether this instance has value.
		/// </summary>
		/// <returns><c>true</c> if this instance has value; otherwise, <c>false</c>.</returns>
		public bool HasValue()
		{
			return Value != null;
		}

		/// <summary>
		/// Determines whether this instance is lifetime.
		/// </summary>
		/// <returns><c>true</c> if this instance is lifetime; otherwise, <c>false</c>.</returns>
		public bool IsLifetime()
		{
			// A ttl of zero or below means the feature never expires.
			return Ttl <= 0;
		}
	}
}
