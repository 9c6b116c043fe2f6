/*
 * Plain holder for a search's elapsed time and iteration count, both zero when the default
 * constructor is used.
 */
namespace pt.quartz.pieces.solutionsearch
{
	public class SearchStats
	{
		public float totalTime;
		public int iterations;


		public SearchStats() : this(0,0)
		{
		}

		public SearchStats (float totalTime, int iterations)
		{
			this.totalTime = totalTime;
			this.iterations = iterations;
		}

	}
}
