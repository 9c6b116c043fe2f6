namespace pt.quartz.pieces.pieces
{
	/// <summary>
	/// Green pieces must reach the goal, yellow ones may, red ones may not.
	/// </summary>
	public enum TypeMovimentavel
	{
		REQUIRED_REACH_GOAL,
		NOT_REQUIRED_REACH_GOAL,
		FORBIDDEN_REACH_GOAL
	}
}
