/*
 * Tests GameBoard only through its public members. The Play helper runs a game loop over a list of
 * moves: it sets a mark, checks for a winner, then switches the active player, and returns how
 * many moves it made. The tests cover a win, a draw, each of the eight winning lines, and
 * occupancy before and after a reset.
 */
using TicTacToeLib;
using Xunit;

namespace TicTacToeLib.Tests
{
    public class GameBoardTests
    {
        /// <summary>
        /// Züge spielen wie das GamePageViewModel: Set, CheckWinner, dann Spielerwechsel
        /// </summary>
        private static int Play(GameBoard board, params int[] moves)
        {
            int played = 0;
            foreach (int index in moves)
            {
                board.Set(index);
                played++;
                if (board.CheckWinner())
                    break;
                // Players switch only after a move that does not win, so the winner stays in
                // ActivePlayer.
                board.ActivePlayer = board.ActivePlayer == Player.Player1 ? Player.Player2 : Player.Player1;
            }
            return played;
        }

        [Fact]
        public void GameEndsWithWinnerOnThirdMarkInARow()
        {
            GameBoard board = new GameBoard(null) { ActivePlayer = Player.Player2 };
            // Player2 starts and takes 0, 1 and 2. Its third mark is the fifth move, so the loop
            // stops there and field 5 is never set.
            Assert.Equal(5, Play(board, 0, 3, 1, 4, 2, 5));
            Assert.True(board.CheckWinner());
        }

        [Fact]
        public void NineMovesWithoutWinnerIsDraw()
        {
            GameBoard board = new GameBoard(null) { ActivePlayer = Player.Player1 };
            // Player1 gets 0, 2, 3, 7, 8 and Player2 gets 1, 4, 5, 6, so neither holds a full
            // line.
            Assert.Equal(9, Play(board, 0, 1, 2, 4, 3, 5, 7, 6, 8));
            Assert.False(board.CheckWinner());
        }

        [Fact]
        public void EveryRowColumnAndDiagonalWins()
        {
            int[][] lines =
            {
                new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 },
                new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 },
                new[] { 0, 4, 8 }, new[] { 2, 4, 6 }
            };
            foreach (int[] line in lines)
            {
                // Every Set here uses Player1, because the active player never switches.
                GameBoard board = new GameBoard(null) { ActivePlayer = Player.Player1 };
                board.Set(line[0]);
                board.Set(line[1]);
                Assert.False(board.CheckWinner());
                board.Set(line[2]);
                Assert.True(board.CheckWinner(), string.Join(",", line));
            }
        }

        [Fact]
        public void OccupiedFieldIsReportedAndResetEmptiesBoard()
        {
            Player[] fields = new Player[9];
            fields[4] = Player.Player2;
            fields[0] = fields[1] = fields[2] = Player.Player1;
            // The preset top row of Player1 makes CheckWinner true without any Set call.
            GameBoard board = new GameBoard(fields);
            Assert.True(board.IsOccupied(4));
            Assert.False(board.IsOccupied(3));
            Assert.True(board.CheckWinner());

            board.ResetBoard();
            for (int i = 0; i < 9; i++)
                Assert.False(board.IsOccupied(i));
            Assert.False(board.CheckWinner());
        }
    }
}
