using System.Collections;
using System.Collections.Generic;

namespace pt.quartz.pieces.actions
{
	/// <summary>
	/// The ordered actions of a click. A cancelled list keeps its actions, but the board runs none.
	/// </summary>
	public class Actions : IEnumerable<Action>
	{
		private LinkedList<Action> actions = new LinkedList<Action> ();

		private bool canceled;

		public void AddFirst (Action action)
		{
			actions.AddFirst (action);
		}

		public void AddLast (Action action)
		{
			actions.AddLast (action);
		}

		public void cancel ()
		{
			canceled = true;
		}

		public bool Canceled {
			get { return canceled; }
		}

		public IEnumerator<Action> GetEnumerator ()
		{
			return actions.GetEnumerator ();
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return GetEnumerator ();
		}
	}
}
