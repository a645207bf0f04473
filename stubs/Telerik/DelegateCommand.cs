// Stand-in for the third-party WPF control library that can't be had here: an ICommand that runs
// the given action, optionally guarded by a predicate.
using System;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
	public class DelegateCommand : ICommand
	{
		private readonly Action<object> execute;
		private readonly Predicate<object> canExecute;

		public DelegateCommand(Action<object> execute)
			: this(execute, null)
		{
		}

		public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
		{
			if (execute == null)
				throw new ArgumentNullException("execute");
			this.execute = execute;
			this.canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return canExecute == null || canExecute(parameter);
		}

		public void Execute(object parameter)
		{
			if (CanExecute(parameter))
				execute(parameter);
		}

		/// <summary>Tells bound controls to ask CanExecute again.</summary>
		public void InvalidateCanExecute()
		{
			var handler = CanExecuteChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
