/*
 * Scores a state as the game's GetSumDistanceOfGreenMovs value, converted to float.
 */
namespace pt.quartz.pieces.solutionsearch
{
    public class HeuristicSumDistanceOfGreensMovs : Heuristic
    {
        public override float Calcular(GameState gameState)
        {
            return gameState.Game.GetSumDistanceOfGreenMovs();
        }
    }
}
