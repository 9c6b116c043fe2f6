/*
 * Search-tree node that wraps a game state with a link to its parent, a rate and a depth.
 * Following Parent links rebuilds the path back to the root, and CompareTo orders nodes by rate
 * first, then by depth.
 */
using System;
using pt.quartz.pieces.motor;

namespace pt.quartz.pieces.solutionsearch
{
	public class Node : IComparable
	{
		private Node parent;

		private GameState gameState; 

		private float rate;

		private int deep;

		public Node(GameState gameState){
			 this.gameState = gameState;
		}

		public Node(GameState gameState,Node parent):this(gameState){
			this.parent = parent;
		}

		public Node(GameState gameState,Node parent,float rate,int deep):this(gameState,parent){
			this.rate = rate;
			this.deep = deep;
		}

		public Node Parent {
			get {
				return parent;
			}
		}

		public GameState GameState {
			get {
				return gameState;
			}
		}

		public float Rate {
			get {
				return rate;
			}
		}

		public int Deep {
			get {
				return deep;
			}
		}

		public bool IsImpossibleToWin(){
			return gameState.IsImpossibleToWin();
		}
		
		public int CompareTo(object obj) {
			  if (obj == null) return 1;

				if(obj is Node){
		           Node otherNode = (Node)obj;
			
					// Equal rates fall back to depth, so shallower nodes come first in ascending
					// order; for example, rates 5 and 3 give 2, and equal rates with depths 4 and
					// 6 give -2.
					if(rate==otherNode.rate){
						return this.Deep - otherNode.Deep;
					}else{
						return (int)(rate-otherNode.rate);
					}
		        }
		        return 0;	 
			}
		}
}
