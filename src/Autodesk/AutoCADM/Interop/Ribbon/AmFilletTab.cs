/*
 * Backs a fillet-size ribbon panel for data binding. The lazily created AmFilletTab singleton
 * passes the current size and the size list straight to and from Module1, and it holds two
 * ICommand objects. Each command calls a host routine in Module1 and then has the singleton raise
 * PropertyChanged for the affected property name, so bound controls read the new value back
 * through the getters. Nothing is cached: every getter calls Module1 again, and the list getter
 * builds a new collection per read.
 */
using Autodesk.AutoCADM.Interop.ManagedWrapper;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
	public partial class ConfigFilletSizeCmd : ICommand
	{
		/// <summary>
		/// Handlers for CanExecuteChanged, combined and removed by the accessors below. It stays
		/// null until the first handler is added.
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
			// A local copy is taken so that a concurrent removal cannot null the delegate between
			// the test and the call.
			EventHandler handler = _canExecuteChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public virtual bool CanExecute(object parameter)
		{
			return mCanExecute;
		}

		public virtual void Execute(object parameter)
		{
			Module1.configFilletSizes();
			// Runs after the host configuration call, so the binding re-reads a list that already
			// contains the edits. Only the list is re-announced, not the current size.
			AmFilletTab.Instance.UpdateFilletSizeList();
		}

		public void SetCanExecute(bool value)
		{
			// The event fires only when the flag flips; repeating the same value is silent.
			if (mCanExecute != value)
			{
				mCanExecute = value;
				raise_CanExecuteChanged(this, EventArgs.Empty);
			}
		}
	}

	public partial class SpecifyFilletSizeCmd : ICommand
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

		public virtual bool CanExecute(object parameter)
		{
			return mCanExecute;
		}

		public virtual void Execute(object parameter)
		{
			// The host prompts for the size in the drawing.
			Module1.specifyFilletSize();
			// Re-announces only CurrentFilletSize, which makes the bound control fetch the value
			// the host prompt just set.
			AmFilletTab.Instance.UpdateFilletSize();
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

	public partial class AmFilletTab : System.ComponentModel.INotifyPropertyChanged, System.IDisposable
	{
		private PropertyChangedEventHandler _propertyChanged;

		private ConfigFilletSizeCmd m_configFilletSize;

		private SpecifyFilletSizeCmd m_specifyFilletSize;

		private static AmFilletTab m_instance = null;

		public static AmFilletTab Instance
		{
			get
			{
				if (m_instance == null)
				{
					// Built on the first read and kept from then on. The constructor is private,
					// so this is the only instance.
					m_instance = new AmFilletTab();
				}
				return m_instance;
			}
		}

		private AmFilletTab()
		{
			// Each command is created once, so ConfigFilletSize and SpecifyFilletSize hand out the
			// same objects every time.
			m_configFilletSize = new ConfigFilletSizeCmd();
			m_specifyFilletSize = new SpecifyFilletSizeCmd();
		}

		public void OnPropertyChanged(string propName)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propName));
		}

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				_propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value);
			}
			remove
			{
				_propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value);
			}
		}

		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = _propertyChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// Refreshes both bound values from Module1. IsSpecifyFilletSizeAllowed is left to
		/// UpdateSpecifySizeButtonState.
		/// </summary>
		public void UpdateUI()
		{
			OnPropertyChanged("FilletSizeList");
			OnPropertyChanged("CurrentFilletSize");
		}

		public void UpdateFilletSize()
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs("CurrentFilletSize"));
		}

		public void UpdateFilletSizeList()
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs("FilletSizeList"));
		}

		public void UpdateSpecifySizeButtonState()
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs("IsSpecifyFilletSizeAllowed"));
		}

		public ObservableCollection<string> FilletSizeList
		{
			get
			{
				// Returns a new collection on every read, filled from Module1.getFilletSizeList.
				return loadFilletSizeList();
			}
		}

		private ObservableCollection<string> loadFilletSizeList()
		{
			return new ObservableCollection<string>(Module1.getFilletSizeList());
		}

		/// <summary>
		/// The string goes to and from Module1 unchanged, with no validation here.
		/// </summary>
		public string CurrentFilletSize
		{
			get { return Module1.getFilletSize(); }
			set { Module1.setFilletSize(value); }
		}

		public bool IsSpecifyFilletSizeAllowed => Module1.isSpecifyFilletSizeAllowed();

		public ICommand ConfigFilletSize => m_configFilletSize;

		public ICommand SpecifyFilletSize => m_specifyFilletSize;

		/// <summary>
		/// Empty body: disposing releases nothing and the singleton stays cached.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
