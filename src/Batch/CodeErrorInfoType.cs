namespace Batch
{
	/// <summary>
	/// Code error info type.
	/// </summary>
	public enum CodeErrorInfoType
	{
		UNKNOWN,
		MISSING_APPLICATIONS
	}
}
