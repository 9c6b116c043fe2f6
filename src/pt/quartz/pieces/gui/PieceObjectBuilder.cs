/*
 * Builds the scene object for one model piece. The prefab is copied under the board, placed at the
 * given world position, scaled, turned and given its kind's sprite. Its PieceGO is then told the
 * board and the piece's cell, so clicks and moves reach the board. The sprites and the scale come
 * in once through the constructor and serve every piece built.
 */
using pt.quartz.pieces.pieces;
using UnityEngine;

namespace pt.quartz.pieces.gui
{
	/// <summary>
	/// Makes a piece's view from the prefab: placed, scaled, with its kind's sprite and turned to
	/// its direction.
	/// </summary>
	public class PieceObjectBuilder
	{
		private Sprite spriteGreenPiece;
		private Sprite spriteYellowPiece;
		private Sprite spriteRedPiece;
		private Sprite spriteEmptySpace;
		private Sprite spritePieceFixed;
		private Sprite spriteCrusher;
		/// <summary>
		/// Applied to x and y only; z is left at 1.
		/// </summary>
		private float scale;

		public PieceObjectBuilder (Sprite spriteGreenPiece, Sprite spriteYellowPiece, Sprite spriteRedPiece,
		                           Sprite spriteEmptySpace, Sprite spritePieceFixed, Sprite spriteCrusher, float scale)
		{
			this.spriteGreenPiece = spriteGreenPiece;
			this.spriteYellowPiece = spriteYellowPiece;
			this.spriteRedPiece = spriteRedPiece;
			this.spriteEmptySpace = spriteEmptySpace;
			this.spritePieceFixed = spritePieceFixed;
			this.spriteCrusher = spriteCrusher;
			this.scale = scale;
		}

		public PieceGO InstantiatePiece (BoardGO boardGO, GameObject prefab, Vector3 worldPosition, Piece piece)
		{
			GameObject instance = (GameObject)Object.Instantiate (prefab);
			// Parenting comes first so that the local scale set below is relative to the board.
			// The world position is then set outright, so the false flag does not change where the
			// piece lands.
			instance.transform.SetParent (boardGO.transform, false);
			instance.transform.position = worldPosition;
			instance.transform.localScale = new Vector3 (scale, scale, 1);
			// The direction codes count quarter turns counterclockwise from UP.
			instance.transform.eulerAngles = new Vector3 (0, 0, piece.DirectionVector.Direction * 90);
			instance.GetComponent<SpriteRenderer> ().sprite = GetSprite (piece.TypePiece);

			PieceGO pieceGO = instance.GetComponent<PieceGO> ();
			pieceGO.Init (boardGO, (int)piece.Position.X, (int)piece.Position.Y);
			return pieceGO;
		}

		private Sprite GetSprite (TypePiece typePiece)
		{
			switch (typePiece) {
			case TypePiece.REQUIRED_REACH_GOAL:
				return spriteGreenPiece;
			case TypePiece.NOT_REQUIRED_REACH_GOAL:
				return spriteYellowPiece;
			case TypePiece.FORBIDDEN_REACH_GOAL:
				return spriteRedPiece;
			case TypePiece.PIECE_FIXED:
				return spritePieceFixed;
			case TypePiece.CRUSHER:
				return spriteCrusher;
			// NONE, EMPTY_SPACE, GOAL and any value outside the enum all end here and show the
			// empty-space sprite.
			default:
				return spriteEmptySpace;
			}
		}
	}
}
