/*
 * Adapts a delegate and an optional predicate to WPF's ICommand, so a bound control runs the
 * delegate with its command parameter and is enabled by the predicate.
 */
using System;
using System.Windows.Input;

namespace PRILETOR.LWCommonLibrary
{
    /// <summary>
    /// A WPF command that runs the given action; without a condition it can always run.
    /// </summary>
    public class LWRelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        public LWRelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Subscribers go to CommandManager.RequerySuggested, so WPF asks CanExecute again when it
        /// re-evaluates commands; nothing here raises the event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
