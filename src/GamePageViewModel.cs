/*
 * Drives a tic-tac-toe page: three visibility flags switch between the welcome, board and result
 * views, and per-field label, enabled and color arrays feed nine bound properties of each kind.
 * Commands call StartGame, SelectField and EndGame. StartGame resets the board and picks a random
 * starting player. Each accepted SelectField marks a field and asks GameBoard for a winner, then
 * either shows the result or toggles the player and counts the move. The active player is kept in
 * three places (the Player value, Board.ActivePlayer and the display name), and StartGame and
 * TogglePlayer update all three together.
 */
using System;
using FirstFloor.ModernUI.Presentation;
using System.Windows.Input;
using System.Windows.Media;
using TicTacToeLib;
using System.Windows;
using FirstFloor.ModernUI.Windows.Controls;

namespace JalvaRix
{
    public class GamePageViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Each command object is created on the first read of its property and cached here, so
        /// bindings keep getting the same instance.
        /// </summary>
        private ICommand _startGameCommand, _selectFieldCommand, _endGameCommand;
        #region Member
        /// <summary>
        /// At start the welcome view is shown and the board and result are hidden; StartGame
        /// collapses welcome and result and shows the board.
        /// </summary>
        private Visibility _welcomeIsVisible = Visibility.Visible;
        public Visibility WelcomeIsVisible
        {
            get
            {
                return _welcomeIsVisible;
            }
            set
            {
                _welcomeIsVisible = value;
                OnPropertyChanged("WelcomeIsVisible");
            }
        }

        private Visibility _gameboardIsVisible = Visibility.Hidden;
        public Visibility GameBoardIsVisible
        {
            get
            {
                return _gameboardIsVisible;
            }
            set
            {
                _gameboardIsVisible = value;
                OnPropertyChanged("GameBoardIsVisible");
            }
        }

        private Visibility _resultIsVisible = Visibility.Hidden;
        public Visibility ResultIsVisible
        {
            get
            {
                return _resultIsVisible;
            }
            set
            {
                _resultIsVisible = value;
                OnPropertyChanged("ResultIsVisible");
            }
        }

        /// <summary>
        /// Returns the live array rather than a copy, so LabelConverter reads the current labels
        /// through Converters.Model.
        /// </summary>
        public string[] FieldLabels {
            get {
                return _fieldLabels;
            }
        }
        /// <summary>
        /// Ten slots for nine fields: slot 0 is never written, so UI field n uses slot n while
        /// GameBoard uses index n-1; for example, field 5 is board index 4.
        /// </summary>
        string[] _fieldLabels = new string[] { "?", "?", "?", "?", "?", "?", "?", "?", "?", "?"};
        public string Field1Label { get => _fieldLabels[1]; }
        public string Field2Label { get => _fieldLabels[2]; }
        public string Field3Label { get => _fieldLabels[3]; }
        public string Field4Label { get => _fieldLabels[4]; }
        public string Field5Label { get => _fieldLabels[5]; }
        public string Field6Label { get => _fieldLabels[6]; }
        public string Field7Label { get => _fieldLabels[7]; }
        public string Field8Label { get => _fieldLabels[8]; }
        public string Field9Label { get => _fieldLabels[9]; }

        bool[] _fieldEnabled = new bool[] { true, true, true, true, true, true, true, true, true, true };
        public bool Field1Enabled { get => _fieldEnabled[1]; }
        public bool Field2Enabled { get => _fieldEnabled[2]; }
        public bool Field3Enabled { get => _fieldEnabled[3]; }
        public bool Field4Enabled { get => _fieldEnabled[4]; }
        public bool Field5Enabled { get => _fieldEnabled[5]; }
        public bool Field6Enabled { get => _fieldEnabled[6]; }
        public bool Field7Enabled { get => _fieldEnabled[7]; }
        public bool Field8Enabled { get => _fieldEnabled[8]; }
        public bool Field9Enabled { get => _fieldEnabled[9]; }

        Color[] _fieldColors = new Color[] { Colors.White, Colors.White, Colors.White, Colors.White, Colors.White, Colors.White,
            Colors.White, Colors.White, Colors.White, Colors.White};
        /// <summary>
        /// Each read builds a new brush from the stored color, and the view only picks up a change
        /// when NotifyField raises the matching Brush property.
        /// </summary>
        public SolidColorBrush Field1Brush { get => new SolidColorBrush(_fieldColors[1]); }
        public SolidColorBrush Field2Brush { get => new SolidColorBrush(_fieldColors[2]); }
        public SolidColorBrush Field3Brush { get => new SolidColorBrush(_fieldColors[3]); }
        public SolidColorBrush Field4Brush { get => new SolidColorBrush(_fieldColors[4]); }
        public SolidColorBrush Field5Brush { get => new SolidColorBrush(_fieldColors[5]); }
        public SolidColorBrush Field6Brush { get => new SolidColorBrush(_fieldColors[6]); }
        public SolidColorBrush Field7Brush { get => new SolidColorBrush(_fieldColors[7]); }
        public SolidColorBrush Field8Brush { get => new SolidColorBrush(_fieldColors[8]); }
        public SolidColorBrush Field9Brush { get => new SolidColorBrush(_fieldColors[9]); }       
        #endregion

        #region Model
        /// <summary>
        /// Holds the display name shown in the UI, whereas _ActivePlayer below holds the Player
        /// value that is handed to GameBoard.
        /// </summary>
        private string _Player = string.Empty;
        /// <summary>
        /// Aktiver Spieler bekommen, sonst leerer String
        /// </summary>
        public string ActivePlayer
        {
            get
            {
                return _Player;
            }
            set
            {
                _Player = value;
                OnPropertyChanged("ActivePlayer");
            }
        }

        private string _GameResult = string.Empty;
        public string GameResult
        {
            get
            {
                return _GameResult;
            }
            set
            {
                _GameResult = value;
                OnPropertyChanged("GameResult");
            }
        }
        GameBoard Board = new GameBoard(null);
        private Player _ActivePlayer;
        private const int _Fields = 9;
        private const string _Player1 = "Spieler 1";
        private const string _Player2 = "Spieler 2";
        /// <summary>
        /// Counts moves made without a win since the last reset; SelectField declares a draw once
        /// this passes 8.
        /// </summary>
        private int _Zug = 0; 
        #endregion

        public ICommand StartGameCommand
        {
            get
            {
                if (_startGameCommand == null)
                    _startGameCommand = new CommandHandler((parameter) => StartGame(), true);
                return _startGameCommand;
            }
        }

        public ICommand SelectFieldCommand
        {
            get
            {
                if (_selectFieldCommand == null)
                    _selectFieldCommand = new CommandHandler((parameter) => SelectField(parameter), true);
                return _selectFieldCommand;
            }
        }

        public ICommand EndGameCommand
        {
            get
            {
                if (_endGameCommand == null)
                    _endGameCommand = new CommandHandler((parameter) => EndGame(), true);
                return _endGameCommand;
            }
        }

        /// <summary>
        /// Spielfeld für neues Spiel vorbereiten
        /// </summary>
        private void ResetGame()
        {
            // Clears GameBoard first, then UI fields 1 to 9; the first reset also changes the
            // initial White backgrounds to WhiteSmoke.
            Board.ResetBoard();
            _Zug = 0;
            for (int i = 1; i <= _Fields; i++)
            {
                _fieldLabels[i] = "?";
                _fieldEnabled[i] = true;
                _fieldColors[i] = Colors.WhiteSmoke;
                NotifyField(i);
            }
        }

        /// <summary>
        /// Alle Properties für ein bestimmtes Feld im UI aktualisieren.
        /// </summary>
        private void NotifyField(int index)
        {
            // The names are built from the index, so they must exactly match the FieldnLabel,
            // FieldnEnabled and FieldnBrush property names, or the view will not refresh that
            // field.
            OnPropertyChanged(string.Format("Field{0}Label", index));
            OnPropertyChanged(string.Format("Field{0}Enabled", index));
            OnPropertyChanged(string.Format("Field{0}Brush", index));
        }
     
        private void StartGame()
        {
            ResetGame();
            // Zufallsgenerator für Bestimmung des Spielers
            Random r = new Random();
            int iPlayer;
            // Spieler zufällig bestimmen.
            iPlayer = r.Next(1, 3);
            // Random.Next excludes its upper bound, so iPlayer is 1 or 2 and one of the two cases
            // always runs.
            switch (iPlayer)
            {
                case 1:
                    {
                        _ActivePlayer = Player.Player1;
                        Board.ActivePlayer = Player.Player1;
                        ActivePlayer = _Player1;
                        break;
                    }
                case 2:
                    {
                        _ActivePlayer = Player.Player2;
                        Board.ActivePlayer = Player.Player2;
                        ActivePlayer = _Player2;
                        break;
                    }
            }
            // Also hides the result view of a previous game, so StartGame works as a restart too.
            WelcomeIsVisible = Visibility.Collapsed;
            ResultIsVisible = Visibility.Collapsed;
            GameBoardIsVisible = Visibility.Visible;
        }

        /// <summary>
        /// Aktiven Spieler wechseln
        /// </summary>
        private void TogglePlayer()
        {
            _ActivePlayer = _ActivePlayer == Player.Player1 ? Player.Player2 : Player.Player1;
            Board.ActivePlayer = _ActivePlayer;
            ActivePlayer = (_ActivePlayer == Player.Player1 ? _Player1 : _Player2);
        }

        /// <summary>
        /// Aktuellen Spieler anzeigen, Feld markieren, für weitere Bedienung sperren
        /// </summary>
        private void SelectField(object Parameter)
        {
            int Index = 0;
            // A non-numeric string is ignored without a message, because the else below pairs with
            // the range check; only numbers outside 1 to 9, such as "0" or "10", show the message.
            if (int.TryParse((string)Parameter, out Index))
                if (Index >= 1 && Index <= _Fields)
                {
                    // A click on an occupied field does nothing, which also keeps _Zug from
                    // counting it.
                    if (!Board.IsOccupied(Index - 1))
                    {
                        Board.Set(Index - 1);
                        // Player1 is marked O on light green and Player2 X on light coral;
                        // disabling the field stops further clicks on it.
                        _fieldLabels[Index] = _ActivePlayer == Player.Player1 ? "O" : "X";
                        _fieldColors[Index] = _ActivePlayer == Player.Player1 ? Colors.LightGreen : Colors.LightCoral;
                        _fieldEnabled[Index] = false;
                        NotifyField(Index);
                        // The win check runs before the player toggle, so on a win _ActivePlayer
                        // and the displayed name still show the winner, and a win on the ninth
                        // move counts as a win, not a draw.
                        if (Board.CheckWinner())
                        {
                            SetWinner();
                        }
                        else
                        {
                            TogglePlayer();
                            _Zug++;
                            // Moves 1 to 9 raise _Zug from 1 to 9, so the draw branch runs only
                            // after the ninth non-winning move has filled the board.
                            if (_Zug > 8)
                            {
                                EndGameNoWinner();
                            }
                        }
                    }
                }
                else
                    MessageBox.Show(string.Format(
                        "Es wurde ein falscher Parameter eingegeben: {0}", Parameter));
        }
                             
        /// <summary>
        /// Anwendung schließen
        /// </summary>
        private void EndGame()
        {
            // Ends the whole process with exit code 0, not just the page.
            Environment.Exit(0);
        }
        
        private void SetWinner()
        {
            // ActivePlayer is left unchanged, so it still names the winner alongside GameResult.
            ResultIsVisible = Visibility.Visible;
            GameBoardIsVisible = Visibility.Collapsed;
            GameResult = "Sieg";
        }

        private void EndGameNoWinner()
        {
            ResultIsVisible = Visibility.Visible;
            GameBoardIsVisible = Visibility.Collapsed;
            GameResult = "Unentschieden";
            // Clears the player name, since a draw has no winner to show.
            ActivePlayer = "";
        }
    }
}
