using System;

namespace TicTacToeLib
{
    /// <summary>
    /// Spielfeld mit neun Feldern, zeilenweise von 0 bis 8 nummeriert
    /// </summary>
    public class GameBoard
    {
        private const int _Fields = 9;
        /// <summary>
        /// The eight winning lines: three rows, three columns and two diagonals. A field's index is
        /// row * 3 + column.
        /// </summary>
        private static readonly int[][] _Lines = new int[][]
        {
            new int[] { 0, 1, 2 }, new int[] { 3, 4, 5 }, new int[] { 6, 7, 8 },
            new int[] { 0, 3, 6 }, new int[] { 1, 4, 7 }, new int[] { 2, 5, 8 },
            new int[] { 0, 4, 8 }, new int[] { 2, 4, 6 }
        };
        /// <summary>
        /// New entries hold Player.None, because None is the enum's zero value.
        /// </summary>
        private readonly Player[] _fields = new Player[_Fields];

        /// <summary>
        /// Spielfeld mit den neun Startfeldern anlegen, null für ein leeres Spielfeld
        /// </summary>
        public GameBoard(Player[] fields)
        {
            // A non-null array must have at least nine entries, or Array.Copy throws. Null leaves
            // every field None.
            if (fields != null)
                Array.Copy(fields, _fields, _Fields);
        }

        /// <summary>
        /// Spieler, dessen Zeichen Set setzt
        /// </summary>
        public Player ActivePlayer { get; set; }

        /// <summary>
        /// Alle Felder leeren
        /// </summary>
        public void ResetBoard()
        {
            // Clearing sets each entry to zero, which is Player.None.
            Array.Clear(_fields, 0, _Fields);
        }

        /// <summary>
        /// Prüfen, ob ein Feld schon besetzt ist
        /// </summary>
        public bool IsOccupied(int index)
        {
            return _fields[index] != Player.None;
        }

        /// <summary>
        /// Feld für den aktiven Spieler besetzen
        /// </summary>
        public void Set(int index)
        {
            // The index must be 0 to 8, or the array access throws.
            _fields[index] = ActivePlayer;
        }

        /// <summary>
        /// Prüfen, ob ein Spieler eine ganze Zeile, Spalte oder Diagonale hält
        /// </summary>
        public bool CheckWinner()
        {
            foreach (int[] line in _Lines)
            {
                Player p = _fields[line[0]];
                // Checking for None keeps a line of three empty fields from counting as a win.
                if (p != Player.None && _fields[line[1]] == p && _fields[line[2]] == p)
                    return true;
            }
            return false;
        }
    }
}
