/*
 * Defines five ribbon commands that share the same enable-state handling. Each Execute calls
 * Module1.abm() first and passes its result to one other Module1 routine: abn, abl, abk, abj or
 * abi, one per class. The command parameter is never used, and none of these commands raises a
 * property notification afterwards. Commands start enabled, and SetCanExecute raises
 * CanExecuteChanged only when the flag changes.
 */
using Autodesk.AutoCADM.Interop.ManagedWrapper;
using System;
using System.Windows;
using System.Windows.Input;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
	public class AmNoteIPESettingsCmd : ICommand
	{
		/// <summary>
		/// Holds the attached handlers and is null until one is added. The accessors below combine
		/// handlers into it and remove them.
		/// </summary>
		private EventHandler _canExecuteChanged;

		private bool mCanExecute = true;

		public virtual event EventHandler CanExecuteChanged
		{
			add
			{
				_canExecuteChanged = (EventHandler)Delegate.Combine(_canExecuteChanged, value);
			}
			remove
			{
				_canExecuteChanged = (EventHandler)Delegate.Remove(_canExecuteChanged, value);
			}
		}

		protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
		{
			// Copying to a local before the null check keeps a concurrent removal from turning the
			// call into a null invocation.
			EventHandler handler = _canExecuteChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public virtual unsafe void Execute(object parameter)
		{
			// Module1.abm() is evaluated first and its result is passed directly to abn. The
			// parameter argument is ignored.
			Module1.abn(Module1.abm());
		}

		public virtual bool CanExecute(object parameter)
		{
			return mCanExecute;
		}

		/// <summary>
		/// A no-op when the value is unchanged, so listeners hear only real transitions.
		/// </summary>
		public void SetCanExecute(bool value)
		{
			if (mCanExecute != value)
			{
				mCanExecute = value;
				raise_CanExecuteChanged(this, EventArgs.Empty);
			}
		}
	}

	public class AmNoteIPEAddLeaderCmd : ICommand
	{
		private EventHandler _canExecuteChanged;

		private bool mCanExecute = true;

		public virtual event EventHandler CanExecuteChanged
		{
			add
			{
				_canExecuteChanged = (EventHandler)Delegate.Combine(_canExecuteChanged, value);
			}
			remove
			{
				_canExecuteChanged = (EventHandler)Delegate.Remove(_canExecuteChanged, value);
			}
		}

		protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
		{
			EventHandler handler = _canExecuteChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public virtual unsafe void Execute(object parameter)
		{
			// Same shape as the settings command: abm() supplies the argument, and here the
			// receiver is abl.
			Module1.abl(Module1.abm());
		}

		public virtual bool CanExecute(object parameter)
		{
			return mCanExecute;
		}

		public void SetCanExecute(bool value)
		{
			if (mCanExecute != value)
			{
				mCanExecute = value;
				raise_CanExecuteChanged(this, EventArgs.Empty);
			}
		}
	}

	public class AmNoteIPERemoveLeaderCmd : ICommand
	{
		private EventHandler _canExecuteChanged;

		private bool mCanExecute = true;

		public virtual event EventHandler CanExecuteChanged
		{
			add
			{
				_canExecuteChanged = (EventHandler)Delegate.Combine(_canExecuteChanged, value);
			}
			remove
			{
				_canExecuteChanged = (EventHandler)Delegate.Remove(_canExecuteChanged, value);
			}
		}

		protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
		{
			EventHandler handler = _canExecuteChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public virtual unsafe void Execute(object parameter)
		{
			// abm() supplies the argument again, and here the receiver is abk.
			Module1.abk(Module1.abm());
		}

		public virtual bool CanExecute(object parameter)
		{
			return mCanExecute;
		}

		public void SetCanExecute(bool value)
		{
			if (mCanExecute != value)
			{
				mCanExecute = value;
				raise_CanExecuteChanged(this, EventArgs.Empty);
			}
		}
	}

	public class AmNoteIPEAttachCmd : ICommand
	{
		private EventHandler _canExecuteChanged;

		private bool mCanExecute = true;

		public virtual event EventHandler CanExecuteChanged
		{
			add
			{
				_canExecuteChanged = (EventHandler)Delegate.Combine(_canExecuteChanged, value);
			}
			remove
			{
				_canExecuteChanged = (EventHandler)Delegate.Remove(_canExecuteChanged, value);
			}
		}

		protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
		{
			EventHandler handler = _canExecuteChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public virtual unsafe void Execute(object parameter)
		{
			// abm() result is handed to abj, and the parameter is again unused.
			Module1.abj(Module1.abm());
		}

		public virtual bool CanExecute(object parameter)
		{
			return mCanExecute;
		}

		public void SetCanExecute(bool value)
		{
			if (mCanExecute != value)
			{
				mCanExecute = value;
				raise_CanExecuteChanged(this, EventArgs.Empty);
			}
		}
	}

	public class AmNoteIPEDetachCmd : ICommand
	{
		private EventHandler _canExecuteChanged;

		private bool mCanExecute = true;

		public virtual event EventHandler CanExecuteChanged
		{
			add
			{
				_canExecuteChanged = (EventHandler)Delegate.Combine(_canExecuteChanged, value);
			}
			remove
			{
				_canExecuteChanged = (EventHandler)Delegate.Remove(_canExecuteChanged, value);
			}
		}

		protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
		{
			EventHandler handler = _canExecuteChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public virtual unsafe void Execute(object parameter)
		{
			// abm() result is handed to abi, and the parameter is again unused.
			Module1.abi(Module1.abm());
		}

		public virtual bool CanExecute(object parameter)
		{
			return mCanExecute;
		}

		public void SetCanExecute(bool value)
		{
			if (mCanExecute != value)
			{
				mCanExecute = value;
				raise_CanExecuteChanged(this, EventArgs.Empty);
			}
		}
	}
}
