/*
 * Wraps delegates as an ICommand for binding. The constructor chosen decides whether Execute calls
 * a parameterless action or passes the command parameter through. CanExecute uses the
 * parameter-taking predicate if one is set, then the parameterless one, and otherwise returns
 * true. CanExecuteChanged fires only when RaiseCanExecuteChanged is called, so owners must call it
 * whenever the enabling conditions change.
 */
using System;
using System.Windows.Input;

namespace com.minera.Mvvm.Common
{
    public class RelayCommand : ICommand
    {
        private readonly Func<bool> _canExecute;
        private readonly Action _execute;

        private readonly ExecuteParamDelegate _executeParam;
        private readonly CanExecuteParamDelegate _canExecuteParam;

        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// The cast picks the constructor that takes two delegates and leaves both predicates null,
        /// so CanExecute always returns true for this command.
        /// </summary>
        public RelayCommand(ExecuteParamDelegate execute)
            : this(execute, (CanExecuteParamDelegate)null)
        {
        }

        public RelayCommand(ExecuteParamDelegate execute, Func<bool> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _executeParam = execute;
            _canExecute = canExecute;
        }

        public RelayCommand(ExecuteParamDelegate execute, CanExecuteParamDelegate canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _executeParam = execute;
            _canExecuteParam = canExecute;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            if(_canExecuteParam != null)
            {
                return _canExecuteParam(parameter);
            }

            return _canExecute == null || _canExecute();
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot leave a null to invoke.
            var handler = CanExecuteChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each constructor sets exactly one of the two execute delegates and rejects a null one,
        /// so the else branch never calls a null action.
        /// </summary>
        public void Execute(object parameter)
        {
            if(_executeParam != null)
            {
                _executeParam(parameter);
            }
            else
            {
                _execute();
            }
        }

        public delegate bool CanExecuteParamDelegate(object o);

        public delegate void ExecuteParamDelegate(object o);
    }
}
