/*
 * Wraps a parameterless action and an optional check as a WPF ICommand; the command parameter is
 * ignored in both calls.
 */
using System;
using System.Windows.Input;

namespace FenmeVex.Command
{
    /// <summary>
    /// A command that runs an action when its check allows it.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action mExecute;
        private readonly Func<bool> mCanExecute;

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            mExecute = execute;
            mCanExecute = canExecute;
        }

        /// <summary>
        /// Handlers go straight to CommandManager.RequerySuggested, so WPF re-queries CanExecute on
        /// its own input and focus changes, not on anything this class raises.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A null check makes the command always executable.
            return mCanExecute == null || mCanExecute();
        }

        public void Execute(object parameter)
        {
            mExecute();
        }
    }
}
