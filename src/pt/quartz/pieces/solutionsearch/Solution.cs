/*
 * Turns a goal node into the ordered clicks that lead to it, by walking Parent links back to the
 * root. CreateSubSolution reuses the same goal node to give only the clicks that remain from a
 * later state on that path.
 */
using System;
using System.Collections.Generic;

using pt.quartz.pieces.motor;

namespace pt.quartz.pieces.solutionsearch
{
	public class Solution
	{
		private IList<Vector> clicks;
		private GameState intialState;

		private Node objectiveNode;

		private Solution ()
		{
		}

		public Solution(GameState intialState,Node objectiveNode){
			this.intialState = intialState;
			this.objectiveNode = objectiveNode;

			clicks = new List<Vector>();
			// Each node's click is inserted at the front, and the root adds none, so a goal three
			// steps below the root yields three clicks in play order.
			for(Node n = objectiveNode;n.Parent != null ;n = n.Parent){
				clicks.Insert(0,n.GameState.Click);
			}
		}

		public Vector FirstClick {
			get {
				return clicks[0];
			}
		}

		public IList<Vector> Clicks {
			get {
				return clicks;
			}
		}

		public GameState IntialState {
			get {
				return intialState;
			}
		}

		public Solution CreateSubSolution(GameState intialState){
			Solution subSolution = new Solution();
			subSolution.intialState = intialState;
			subSolution.objectiveNode = objectiveNode;
			subSolution.clicks = new List<Vector>();
			
			Node n = objectiveNode;
			// Walks up from the goal and stops as soon as a parent equals the given state; if the
			// root is reached with no match, the method returns null.
			while(n.Parent != null){
				subSolution.clicks.Insert(0,n.GameState.Click);
				n = n.Parent;
				if(intialState.Equals(n.GameState)){
					return subSolution;
				}
			}
			return null;
		}

		public override string ToString ()
		{
			string text = string.Empty;
			foreach(Vector v in clicks){
				text+=v.ToString()+" ";
			}

			return text;
		}
	}
}
