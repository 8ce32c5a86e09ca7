// Stand-in for System.Waf.Applications.DelegateCommand: an ICommand that runs a delegate (with or without the
// command parameter); CanExecute asks the canExecute delegate (true when none is given), and
// RaiseCanExecuteChanged tells the bound controls to ask CanExecute again.
using System.Windows.Input;

namespace System.Waf.Applications
{
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> FExecute;
        private readonly Func<bool> FCanExecute;

        public DelegateCommand(Action execute) : this(execute, null) { }

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null) throw new ArgumentNullException(nameof(execute));
            FExecute = p => execute();
            FCanExecute = canExecute;
        }

        public DelegateCommand(Action<object> execute)
        {
            FExecute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => FCanExecute == null || FCanExecute();

        public void Execute(object parameter) => FExecute(parameter);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
