namespace Batch
{
	/// <summary>
	/// Application.
	/// </summary>
	public class Application
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Batch.Application"/> class.
		/// </summary>
		public Application()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Batch.Application"/> class.
		/// </summary>
		/// <param name="value">Value.</param>
		/// <param name="isScheme">If set to <c>true</c> is scheme.</param>
		public Application (string value, bool isScheme)
		{
			// This constructor sets exactly one of Scheme or BundleId. The other stays null, which
			// is what HasScheme and HasBundleId test.
			if(isScheme)
				Scheme = value;
			else
				BundleId = value;
		}

		/// <summary>
		/// Gets the bundle identifier.
		/// </summary>
		/// <value>The bundle identifier.</value>
		public string BundleId {get;protected set;}

		/// <summary>
		/// Gets the scheme.
		/// </summary>
		/// <value>The scheme.</value>
		public string Scheme {get;protected set;}

		/// <summary>
		/// Applications the has scheme.
		/// </summary>
		/// <returns><c>true</c>, if has scheme was applicationed, <c>false</c> otherwise.</returns>
		public bool HasScheme()
		{
			return Scheme != null;
		}

		/// <summary>
		/// Applications the has bundle identifier.
		/// </summary>
		/// <returns><c>true</c>, if has bundle identifier was applicationed, <c>false</c> otherwise.</returns>
		public bool HasBundleId()
		{
			return BundleId != null;
		}
	}
}
