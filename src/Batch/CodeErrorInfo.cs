using System;
using System.Collections.Generic;

namespace Batch
{
	/// <summary>
	/// Code error info.
	/// </summary>
	public class CodeErrorInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Batch.CodeErrorInfo"/> class.
		/// </summary>
		public CodeErrorInfo ()
		{
		}

		public CodeErrorInfo (CodeErrorInfoType type,List<Application> MissingApplications = null)
		{
			Type = type;
			// With no list passed, MissingApplications stays null. HasMissingApplications returns
			// false for a null list and for an empty one alike.
			if(MissingApplications != null)
				this.MissingApplications = MissingApplications;
		}

		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>The type.</value>
		public CodeErrorInfoType Type {get;protected set;}

		/// <summary>
		/// Gets the missing applications.
		/// </summary>
		/// <value>The missing applications.</value>
		public List<Application> MissingApplications {get;protected set;}

		/// <summary>
		/// Determines whether this instance has missing applications.
		/// </summary>
		/// <returns><c>true</c> if this instance has missing applications; otherwise, <c>false</c>.</returns>
		public bool HasMissingApplications()
		{
			return MissingApplications != null && MissingApplications.Count > 0;
		}
	}
}
