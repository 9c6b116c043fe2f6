/*
 * Runs one play of a level: it builds a Board from the Level, passes clicks to it and keeps a
 * win/lose state alongside. Every move goes through BoardClick, which acts only while the game is
 * ongoing and, after the board has handled the click, checks whether enough goal-bound pieces have
 * arrived to mark the game won. Losing is decided outside: a caller sets it with MarkAsGameLost.
 * Clone and the copy constructor give a separate game whose board is rebuilt from the current one,
 * so later clicks on one do not reach the other's board through this class.
 */
using System;
using System.Collections.Generic;
using pt.quartz.pieces.actions;
using pt.quartz.pieces.pieces;
using pt.quartz.pieces.levels;

namespace pt.quartz.pieces.motor
{
    public class Game
    {

        enum State
        {
            PRE_GAME,
            ONGOING,
            WON,
            LOST
        }

        private Board board;
        private Game.State state;
        /// <summary>
        /// Target copied from the level once; compared with the board's arrival count after each
        /// click.
        /// </summary>
        private int numberOfMovimentaveisThatMustReachTheGoal;

        private Level level;

        public Game(Level level)
        {
            this.level = level;
            board = new Board(level);
            this.numberOfMovimentaveisThatMustReachTheGoal = level.NumberOfMovimentaveisThatMustReachTheGoal;
            state = State.ONGOING;
        }

        public Game(Game game)
        {
            this.level = game.level;
            // The board is rebuilt through Board's copy constructor, while the Level object is
            // shared between both games.
            board = new Board(game.board);
            this.numberOfMovimentaveisThatMustReachTheGoal = game.numberOfMovimentaveisThatMustReachTheGoal;
            state = game.state;
        }

        public Level Level
        {
            get
            {
                return level;
            }
        }

        public int BoardHeight
        {
            get
            {
                return board.Height;
            }
        }

        public int BoardWidht
        {
            get
            {
                return board.Widht;
            }
        }

        public virtual List<Piece> BoardListPieces
        {
            get
            {
                return board.GetListPieces(false);
            }
        }

        public virtual Actions BoardLastActions
        {
            get
            {
                return board.Actions;
            }
        }

        public virtual bool WinnedGame
        {
            get
            {
                return state == State.WON;
            }
        }

        public virtual bool OngoingGame
        {
            get
            {
                return state == State.ONGOING;
            }
        }

        public virtual bool LostGame
        {
            get
            {
                return state == State.LOST;
            }
        }

        /// <summary>
        /// Clicks are ignored unless the state is ONGOING. Example: a level needing 2 arrivals
        /// becomes WON on the click after which the board reports 2; at 1 it stays ONGOING.
        /// </summary>
        public virtual void BoardClick(int x, int y)
        {
            Vector vector = new Vector(x, y);

            if (state == State.ONGOING && vector != null)
            {
                board.clickPiece(vector);

                //Game is won here
                if (numberOfMovimentaveisThatMustReachTheGoal == board.NumberOfMovimentaveisThatAlreadyReachTheGoal)
                {
                    state = State.WON;
                }
            }

        }

        public bool CanBeApplied(Vector position)
        {
            return board.CanBeApplied(position);
        }

        /// <summary>
        /// The only shown path to LOST; afterwards OngoingGame is false and BoardClick does
        /// nothing.
        /// </summary>
        public void MarkAsGameLost()
        {
            this.state = State.LOST;
        }
        public virtual int BoardNumberOfMoviments
        {
            get
            {
                return board.NumberOfMovements;
            }
        }

        public Game Clone()
        {
            return new Game(this);
        }

        public override string ToString()
        {
            return board.ToString();
        }

        public long GetSumDistanceOfGreenMovs()
        {
            return board.GetSumDistanceOfGreenMovs();
        }

        /// <summary>
        /// Compares boards only; state and level are not part of the comparison.
        /// </summary>
        public bool EqualsBoard(Game game)
        {
            return board.Equals(game.board);
        }

        public bool IsImpossibleToWin()
        {
            return board.IsImpossibleToWin();
        }

        public List<Movimentavel> GetStuckMovimentaveis()
        {
            return board.GetStuckMovimentaveis();
        }

        public void modifyTypePiece(Vector position)
        {
            board.modifyTypePiece(position);
        }

    }
}
