/*
 * Wraps a Game together with the click that produced it, and generates successor states for the
 * search. For every click the current game accepts, AplicarClicks clones the whole state, applies
 * the click to the copy and records it there. This state's own game stays unchanged.
 */
using pt.quartz.pieces.motor;
using System.Collections.Generic;

namespace pt.quartz.pieces.solutionsearch
{
    /// <summary>
    /// Estado do Jogo
    /// </summary>
    public class GameState {
        private Game game;
        private Vector click;

        public GameState(Game game)
        {
            this.game = game;
        }

        public GameState(GameState gameState)
        {
            this.game = gameState.game.Clone();
            // The click is copied rather than shared. The initial state has no click.
            this.click = gameState.Click == null? null : new Vector(gameState.Click);
        }

        public Game Game
        {
            get {
                return game;
            }
        }

        public Vector Click
        {
            get
            {
                return click;
            }
            set
            {
                click = value;
            }
        }
        /// <summary>
        /// Colocar os Estados de jogo possíveis nos Nós de nós
        /// Confirma se cada estado é possível antes de o inserir
        /// </summary>
        public IList<GameState> AplicarClicks(IList<Vector> clicks)
        {
            IList<GameState> toInsert = new List<GameState>();
            foreach (Vector click in clicks)
            {
                if (game.CanBeApplied(click) )
                {
                    GameState novo = Clone();
                    // The coordinates are narrowed from long to int for BoardClick.
                    novo.game.BoardClick((int)click.x, (int)click.y);
                    novo.Click = new Vector(click);
                    toInsert.Add(novo);
                }
            }

            return toInsert;
        }

        public GameState Clone()
        {
            return new GameState(this);
        }

        /// <summary>
        /// This overloads rather than overrides object.Equals, so it applies only where the
        /// argument is typed as GameState. It compares boards only, not clicks.
        /// </summary>
        public bool Equals(GameState gameState)
        {
            return game.EqualsBoard(gameState.game);
        }


        public bool IsImpossibleToWin()
        {
            return game.IsImpossibleToWin();
        }
    }
}
