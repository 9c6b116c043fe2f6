using System;

namespace Batch
{
	/// <summary>
	/// Item.
	/// </summary>
	public class Item
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Batch.Item"/> class.
		/// </summary>
		public Item ()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Batch.Item"/> class.
		/// </summary>
		/// <param name="reference">Reference.</param>
		/// <param name="bundleRef">Bundle reference.</param>
		public Item (string reference, string bundleRef)
		{
			// Reference is required here, while bundleRef may be null, meaning the item is outside
			// any bundle. The parameterless constructor leaves both null.
			if(reference == null)
				throw new ArgumentNullException();
			
			Reference = reference;
			BundleReference = bundleRef;
		}

		/// <summary>
		/// Gets the reference.
		/// </summary>
		/// <value>The reference.</value>
		public string Reference {get;protected set;}

		/// <summary>
		/// Gets the bundle reference.
		/// </summary>
		/// <value>The bundle reference.</value>
		public string BundleReference {get;protected set;}

		/// <summary>
		/// Determines whether this instance is in bundle.
		/// </summary>
		/// <returns><c>true</c> if this instance is in bundle; otherwise, <c>false</c>.</returns>
		public bool IsInBundle()
		{
			return BundleReference != null;
		}
	}
}
