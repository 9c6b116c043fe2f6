using UnityEngine;

namespace pt.quartz.pieces.gui
{
	/// <summary>
	/// World positions of the board's cells: the board is centred on x 0 and y yDifference, row 0
	/// on top, and the goal row, -1, above it.
	/// </summary>
	public class WorldBoardPositionMap
	{
		private float cellHeight;
		private float cellWidth;
		private int boardHeight;
		private int boardWidth;
		private float yDifference;

		public WorldBoardPositionMap (float boardDimH, float boardDimW, int boardHeight, int boardWidth, float yDifference)
		{
			this.cellHeight = boardDimH / boardHeight;
			this.cellWidth = boardDimW / boardWidth;
			this.boardHeight = boardHeight;
			this.boardWidth = boardWidth;
			this.yDifference = yDifference;
		}

		public Vector3 getWorldPositionByBoardPosition (long x, long y)
		{
			return new Vector3 ((x - (boardWidth - 1) / 2f) * cellWidth, yDifference + ((boardHeight - 1) / 2f - y) * cellHeight, 0);
		}
	}
}
