/*
 * ICommand that wraps delegates in two forms, with or without the command parameter. CanExecute
 * and Execute prefer the parameterized delegates when present. CanExecuteChanged is tied to
 * CommandManager, so WPF requeries the command on its own schedule.
 */
using System;
using System.Windows.Input;

namespace BelleLor
{
    public class CommandHandler : ICommand
    {
        private Func<object, bool> _canExecuteFunc;
        private Action<object> _executeAction;

        private Action _executeWithOutPrmAction;
        private Func<bool> _canExecuteWithOutPrmFunc;


        public CommandHandler(Action<object> execute) : this(execute, null) { }
        /// <summary>
        /// Only this parameterized form rejects a null execute.
        /// </summary>
        public CommandHandler(Action<object> execute, Func<object, bool> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");
            _executeAction = execute;
            _canExecuteFunc = canExecute;
        }

        public CommandHandler(Action execute) : this(execute, null) { }
        /// <summary>
        /// A null execute is accepted here; Execute then does nothing.
        /// </summary>
        public CommandHandler(Action execute, Func<bool> canExecute)
        {
            _executeWithOutPrmAction = execute;
            _canExecuteWithOutPrmFunc = canExecute;
        }


        /// <summary>
        /// No predicate means always executable; otherwise the parameterized predicate wins over
        /// the parameterless one.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_canExecuteFunc == null && _canExecuteWithOutPrmFunc == null)
                return true;
            else if (_canExecuteFunc != null)
                return _canExecuteFunc(parameter);
            else if (_canExecuteWithOutPrmFunc != null)
                return _canExecuteWithOutPrmFunc();
            else
                return true;
        }

        /// <summary>
        /// Forces every command subscribed through CommandManager to requery, not just this one;
        /// sender is unused.
        /// </summary>
        public void OnCanExecuteChanged(object sender)
        {
            CommandManager.InvalidateRequerySuggested();
        }

        public virtual event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Exceptions from the action are caught, passed to L.Exception and shown through
        /// WELVOLORMessageBox.ShowException, so they never reach the caller.
        /// </summary>
        public void Execute(object parameter)
        {
            L.Debug();
            L.Debug("Enter method: parameter={0}", parameter);
            try
            {
                try
                {

                    if (_executeAction != null)
                        _executeAction(parameter);
                    else if (_executeWithOutPrmAction != null)
                        _executeWithOutPrmAction();
                }
                catch (Exception ex)
                {
                    L.Exception(ex);
                    WELVOLORMessageBox.ShowException(ex);
                }
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
    }
}
