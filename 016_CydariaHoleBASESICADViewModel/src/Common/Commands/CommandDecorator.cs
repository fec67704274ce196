using System;
using System.Windows.Input;

namespace Cydaria.HoleBASESI_CAD.ViewModel.Common.Commands
{
	/// <summary>
	/// Wraps a command and hands every call on to it; subclasses narrow when it may run.
	/// </summary>
	public class CommandDecorator : HBViewModel, ICommand
	{
		private readonly ICommand _iCommand;

		public CommandDecorator(ICommand iCommand)
		{
			_iCommand = iCommand;
		}

		public event EventHandler CanExecuteChanged
		{
			add { _iCommand.CanExecuteChanged += value; }
			remove { _iCommand.CanExecuteChanged -= value; }
		}

		public virtual bool CanExecute(object parameter)
		{
			return _iCommand.CanExecute(parameter);
		}

		public virtual void Execute(object parameter)
		{
			_iCommand.Execute(parameter);
		}
	}
}
