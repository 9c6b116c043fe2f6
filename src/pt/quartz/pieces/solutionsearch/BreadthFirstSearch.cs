/*
 * Appends each child to the end of the frontier. Because AGPSearch takes nodes from the front,
 * states are expanded first-in, first-out, shallowest first.
 */
using System.Collections.Generic;

namespace pt.quartz.pieces.solutionsearch
{
    /// <summary>
    /// Class for a  BreadthFirstSearch
    /// </summary>
    public class  BreadthFirstSearch: AGPSearch {

        /// <summary>
        /// construtor 
        /// </summary>
        public BreadthFirstSearch()
        {
        }

        public override void InsertNodes(IList<Node> nodes, Node parent, IList<GameState> gameStatesToInsert)
        {
            foreach (GameState gameState in gameStatesToInsert)
            {
                nodes.Add(new Node(gameState, parent));
            }
        }
    }
}
