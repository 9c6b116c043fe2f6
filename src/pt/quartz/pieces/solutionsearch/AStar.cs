/*
 * Adds one node per child state, scored by the heuristic and given a depth one greater than its
 * parent. After each expansion it re-sorts the whole frontier by node comparison.
 */
using System.Collections.Generic;

namespace pt.quartz.pieces.solutionsearch
{
    public class AStar : AGPSearch {
        private Heuristic heuristic;

        public AStar(Heuristic heuristic) {
            this.heuristic = heuristic;
        }

        public override void InsertNodes(IList<Node> nodes, Node parent, IList<GameState> gameStatesToInsert)
        {
            foreach (GameState gameState in gameStatesToInsert)
            {
                nodes.Add(new Node(gameState, parent, heuristic.Calcular(gameState), parent.Deep+1));
            }
            ((List<Node>)nodes).Sort((Node n1, Node n2) =>
            {
                return n1.CompareTo(n2);
            });
        }
    }
}
