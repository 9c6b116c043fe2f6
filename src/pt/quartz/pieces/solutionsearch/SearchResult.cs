/*
 * Outcome of a solution search: found, not found or canceled.
 */
namespace pt.quartz.pieces.solutionsearch
{
	public enum SearchResult
	{
		SOLUTION_FOUND,
		SOLUTION_NOT_FOUND,
		SEARCH_CANCELED
	}
}
