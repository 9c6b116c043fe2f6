/*
 * Parses a level's board string into fixed pieces, crushers and movable pieces, and counts the
 * green ones. A cell's code is matched by building each candidate piece at that cell and comparing
 * its PieceType, so the codes themselves come from the piece classes. The width is taken from the
 * last row read.
 */
using System;
using System.Collections.Generic;
using pt.quartz.pieces.motor;
using pt.quartz.pieces.pieces;

namespace pt.quartz.pieces.levels
{
	/// <summary>
	/// A level whose board is written as Board.ToString prints one: cells joined by "|", rows by
	/// "-", each cell a piece code, so a board logged by the repair mode reads back as a level.
	/// </summary>
	public class Level
	{
		private string id;
		private int groupNumber;
		private int levelNumber;
		private int groupLevelNumber;
		private TutorialType tutorialType;

		private int height;
		private int widht;

		private IList<Movimentavel> movimentaveis = new List<Movimentavel> ();
		private IList<PieceFixed> piecesFixed = new List<PieceFixed> ();
		private IList<Crusher> crushers = new List<Crusher> ();
		private int numberOfMovimentaveisThatMustReachTheGoal;

		public Level (string id, int groupNumber, int levelNumber, int groupLevelNumber, TutorialType tutorialType, string board)
		{
			this.id = id;
			this.groupNumber = groupNumber;
			this.levelNumber = levelNumber;
			this.groupLevelNumber = groupLevelNumber;
			this.tutorialType = tutorialType;

			// Row index becomes y, so y grows down the string; "0|1-2|3" gives height 2 and width
			// 2.
			string[] rows = board.Split ('-');
			height = rows.Length;
			for (int y = 0; y < rows.Length; y++) {
				string[] cells = rows [y].Split ('|');
				// Overwritten on every row, so a ragged board gets the last row's width.
				widht = cells.Length;
				for (int x = 0; x < cells.Length; x++) {
					// A cell that is not a whole number makes Convert.ToInt32 throw a
					// FormatException.
					AddPiece (new Vector (x, y), Convert.ToInt32 (cells [x]));
				}
			}
		}

		/// <summary>
		/// A code that no piece gives, such as 12, is an empty cell.
		/// </summary>
		private void AddPiece (Vector position, int pieceType)
		{
			// Both candidates are built for every cell only to read their codes.
			PieceFixed pieceFixed = new PieceFixed (position);
			Crusher crusher = new Crusher (position);
			if (pieceType == pieceFixed.PieceType) {
				piecesFixed.Add (pieceFixed);
				return;
			}
			if (pieceType == crusher.PieceType) {
				crushers.Add (crusher);
				return;
			}
			// All 12 pairs are tried, 3 types times 4 directions, and each pair whose code matches
			// adds a piece.
			foreach (TypeMovimentavel type in Enum.GetValues (typeof(TypeMovimentavel))) {
				foreach (Direction direction in Enum.GetValues (typeof(Direction))) {
					Movimentavel movimentavel = new Movimentavel (position, type, direction);
					if (movimentavel.PieceType == pieceType) {
						movimentaveis.Add (movimentavel);
						// Only green pieces count toward those that must reach the goal.
						if (type == TypeMovimentavel.REQUIRED_REACH_GOAL) {
							numberOfMovimentaveisThatMustReachTheGoal++;
						}
					}
				}
			}
		}

		public string Id {
			get { return id; }
		}

		public int GroupNumber {
			get { return groupNumber; }
		}

		public int LevelNumber {
			get { return levelNumber; }
		}

		public int GroupLevelNumber {
			get { return groupLevelNumber; }
		}

		public TutorialType TutorialType {
			get { return tutorialType; }
		}

		public int Height {
			get { return height; }
		}

		public int Widht {
			get { return widht; }
		}

		public IList<Movimentavel> Movimentaveis {
			get { return movimentaveis; }
		}

		public IList<PieceFixed> PiecesFixed {
			get { return piecesFixed; }
		}

		public IList<Crusher> Crushers {
			get { return crushers; }
		}

		public int NumberOfMovimentaveisThatMustReachTheGoal {
			get { return numberOfMovimentaveisThatMustReachTheGoal; }
		}
	}
}
