/*
 * Abstract score of a game state, used by AStar to rank children.
 */
namespace pt.quartz.pieces.solutionsearch
{
    public abstract class Heuristic
    {
        public abstract float Calcular(GameState gameState);
    }
}
