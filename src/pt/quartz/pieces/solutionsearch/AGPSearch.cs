/*
 * Runs a shared state-space graph search in which subclasses decide only the order of the
 * frontier, through InsertNodes. SolveProblem repeatedly takes the node at index 0 and skips it if
 * its Game.ToString() was already seen. It stops at the first won game, prunes states reported
 * unwinnable, and otherwise expands every possible click into child states. CancelSearch sets a
 * volatile flag, possibly from another thread, and the loop checks that flag after each expansion.
 */
using pt.quartz.pieces.motor;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace pt.quartz.pieces.solutionsearch
{
    /// <summary>
    /// Modelo de Busca Grafo de Espaço de Estados
    /// </summary>
    public abstract class AGPSearch : Alghortim
    {
        //Indica se é pedido para cancelar a procura
        private volatile bool stopSearching;

        protected AGPSearch()
        {
        }

        public override SearchResult SolveProblem(Game game, float timeout, out Solution solution, out SearchStats searchStats)
        {
            SearchResult searchResult = SearchResult.SOLUTION_NOT_FOUND;
            solution = null;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            
            
            float elapsedSeconds;
            IList<Vector> clicksPossible = new List<Vector>();
            for (int x = 0; x < game.BoardWidht; x++)
            {
                for (int y = 0; y < game.BoardHeight; y++)
                {
                    // One candidate click per board cell. A 3 by 4 board yields 12 candidates,
                    // tried on each expanded state.
                    clicksPossible.Add(new Vector(y, x));
                }
            }
            GameState initialGameState = new GameState(game.Clone());
            IList<Node> nodes = new List<Node>();
            Dictionary<string, GameState> estadosVisitados = new Dictionary<string, GameState>();
            nodes.Add(new Node(initialGameState));
            int iterations = 0;
            while (nodes.Count != 0)
            {
                if(iterations % 100 == 0)
                {
                    UnityEngine.Debug.Log("Iteration:" + iterations);
                }
                Node aBuscar = nodes[0];
                nodes.Remove(aBuscar);
                // onExpandNode sees every popped node, including the duplicates skipped just
                // below.
                if(onExpandNode != null)
                    onExpandNode(aBuscar);
                if (estadosVisitados.ContainsKey(aBuscar.GameState.Game.ToString()))
                {
                    continue;
                }
                estadosVisitados.Add(aBuscar.GameState.Game.ToString(), aBuscar.GameState);
                if (aBuscar.GameState.Game.WinnedGame)
                {
                    searchResult = SearchResult.SOLUTION_FOUND;
                    solution = new Solution(initialGameState, aBuscar);
                    break;
                }
                // Pruned states stay in the visited set, so the same board reached again later is
                // skipped as well.
                if(aBuscar.IsImpossibleToWin())
                {
                    continue;
                }
                
                IList<GameState> nodesToInsert = aBuscar.GameState.AplicarClicks(clicksPossible);
                InsertNodes(nodes, aBuscar, nodesToInsert);
                // Only nodes that were actually expanded are counted.
                iterations++;
                //Verifica se é pedido para cancelar
                if (stopSearching)
                {
                    searchResult = SearchResult.SEARCH_CANCELED;
                    // The flag is reset so the same instance can run another search.
                    stopSearching = false;
                    break;
                }
            }
            stopWatch.Stop();
            // ElapsedMilliseconds holds whole milliseconds, so 2500 ms becomes 2.5 seconds.
            elapsedSeconds = stopWatch.ElapsedMilliseconds/1000f;
            searchStats = new SearchStats(elapsedSeconds, iterations);
            return searchResult;
        }

        //Pede a procura para parar
        public override void CancelSearch()
        {
            this.stopSearching = true;
        }

        public override string Name
        {
            get { return GetType().Name; }
        }
    }
}
