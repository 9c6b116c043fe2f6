namespace pt.quartz.pieces.levels
{
	/// <summary>
	/// The piece that a level's tutorial brings in; NONE for a level without a tutorial.
	/// </summary>
	public enum TutorialType
	{
		NONE,
		REQUIRED_REACH_GOAL,
		NOT_REQUIRED_REACH_GOAL,
		FORBIDDEN_REACH_GOAL,
		PIECE_FIXED,
		CRUSHER
	}
}
