using UnityEngine;

namespace pt.quartz.pieces.gui
{
	/// <summary>
	/// The view of one piece at board cell X, Y. It moves to its new place over the frames after a
	/// move, then leaves the board if it reached the goal or a crusher.
	/// </summary>
	public class PieceGO : MonoBehaviour
	{
		public float speed;
		public Color hintColor;

		private BoardGO boardGO;
		private SpriteRenderer spriteRenderer;
		private int x;
		private int y;
		private Vector3 target;
		private bool animating;
		private bool reachGoal;
		private bool destruction;
		private bool hintEnable;

		public int X {
			get { return x; }
		}

		public int Y {
			get { return y; }
		}

		void Awake ()
		{
			spriteRenderer = GetComponent<SpriteRenderer> ();
		}

		public void Init (BoardGO boardGO, int x, int y)
		{
			this.boardGO = boardGO;
			this.x = x;
			this.y = y;
			this.target = transform.position;
		}

		public void updatePositions (int x, int y, Vector3 worldPosition, bool reachGoal, bool destruction)
		{
			this.x = x;
			this.y = y;
			this.target = worldPosition;
			this.reachGoal = reachGoal;
			this.destruction = destruction;
			this.animating = true;
		}

		public bool isAnimating ()
		{
			return animating;
		}

		void Update ()
		{
			if (!animating) {
				return;
			}
			transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
			if (transform.position.Equals (target)) {
				animating = false;
				if (reachGoal) {
					boardGO.EliminatePiece (this, true);
				} else if (destruction) {
					// A crushed piece is already out of the board's map, and its cell is the
					// crusher's, so it goes by itself.
					Eliminate (true);
				}
			}
		}

		public void Eliminate (bool effect)
		{
			Destroy (gameObject);
		}

		public void EnableHint ()
		{
			hintEnable = true;
			spriteRenderer.color = hintColor;
		}

		public void DisableHint ()
		{
			hintEnable = false;
			spriteRenderer.color = Color.white;
		}

		public bool IsHintEnable ()
		{
			return hintEnable;
		}

		void OnMouseDown ()
		{
			boardGO.click (x, y);
		}
	}
}
