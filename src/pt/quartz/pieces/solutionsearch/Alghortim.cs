using pt.quartz.pieces.motor;
using System;
using System.Collections.Generic;

namespace pt.quartz.pieces.solutionsearch
{
    /// <summary>
    /// Base of the solvers. onExpandNode, when set, is called for every node taken from the
    /// frontier, including ones later skipped.
    /// </summary>
    public abstract class Alghortim
    {
        //number of iterations
        public int totalIterations;
        public Action<Node> onExpandNode;
        /// <summary>
        /// Name of the algorithm
        /// </summary>
        public abstract string Name{ get;}

        /// <summary>
        /// Adds the nodes of the given game states to the searching list
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="parent"></param>
        /// <param name="gameStatesToInsert"></param>
        public abstract void InsertNodes(IList<Node> nodes, Node parent, IList<GameState> gameStatesToInsert);

        /// <summary>
        /// Searches a solution for the game
        /// </summary>
        public abstract SearchResult SolveProblem(Game game, float timeout, out Solution solution, out SearchStats searchStats);

        /// <summary>
        /// method for cancel the search
        /// </summary>
        public abstract void CancelSearch();
        

        /// <summary>
        /// Construtor 
        /// </summary>
        public Alghortim()
        {
            totalIterations = 0;
        }
    }
}
