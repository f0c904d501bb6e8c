namespace TicTacToeLib
{
    /// <summary>
    /// Spieler, dem ein Feld gehört; None für ein leeres Feld
    /// </summary>
    public enum Player
    {
        /// <summary>
        /// None must stay first, since zero is the default value of new and cleared fields.
        /// </summary>
        None,
        Player1,
        Player2
    }
}
