/*
 * Wraps a delegate as an ICommand: Execute stores the parameter in _parameter and passes it to the
 * action, while CanExecute returns the fixed flag given to the constructor.
 */
using System;
using System.Windows.Input;

namespace JalvaRix
{
    public class CommandHandler : ICommand
    {
        private Action<object> _action;
        private bool _canExecute;
        public object _parameter;
        public CommandHandler(Action<object> action, bool canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            _parameter = parameter;
            _action(parameter);
        }
    }
}
