using System;

namespace Batch
{
	/// <summary>
	/// User profile.
	/// </summary>
	public class UserProfile
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Batch.UserProfile"/> class.
		/// </summary>
		public UserProfile ()
		{
		}

		/// <summary>
		/// Gets or sets the custom user I.
		/// </summary>
		/// <value>The custom user I.</value>
		public virtual String CustomUserID { get; set; }

		/// <summary>
		/// Gets or sets the application language.
		/// </summary>
		/// <value>The application language.</value>
		public virtual String ApplicationLanguage { get; set; }

		/// <summary>
		/// Gets or sets the application region.
		/// </summary>
		/// <value>The application region.</value>
		public virtual String ApplicationRegion { get; set; } 
	}
}
