/*
 * Backs a chamfer ribbon panel for WPF data binding. The lazily created AmChamferTab singleton
 * reads and writes the chamfer mode, both sizes and the dimension representation straight through
 * Module1, and it holds three ICommand objects. Each command runs a host routine in Module1 and
 * then asks the singleton to raise PropertyChanged for the property names it affected, so bound
 * controls read the new values back through the getters. Nothing is cached apart from the last
 * angle list: every getter calls Module1 again, and the list getters build a new collection on
 * each read. Commands start enabled, and SetCanExecute raises CanExecuteChanged only when the flag
 * actually changes.
 */
using Autodesk.AutoCADM.Interop.ManagedWrapper;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
	public partial class ConfigChamSizeCmd : ICommand
	{
		/// <summary>
		/// Multicast delegate behind CanExecuteChanged. The add and remove accessors combine
		/// handlers into it and take them out again, and it is null while no handler is attached.
		/// </summary>
		private EventHandler _canExecuteChanged;

		/// <summary>
		/// Starts true, so the command is enabled from creation. Only SetCanExecute changes it.
		/// </summary>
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
			// The delegate is copied to a local before the null check, so a handler removed
			// between the check and the call cannot leave a null to invoke.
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

		/// <summary>
		/// The host's size dialog edits both lists, so the ribbon reads both again.
		/// </summary>
		public virtual void Execute(object parameter)
		{
			// The host dialog must finish before the two notifications go out. Otherwise the
			// bindings would re-read the lists before the edits and keep showing the old entries.
			Module1.configChamferSizes();
			AmChamferTab.Instance.UpdateChamferSize1List();
			AmChamferTab.Instance.UpdateChamferSize2List();
		}

		/// <summary>
		/// Raises CanExecuteChanged only on a real change. For example, SetCanExecute(false) twice
		/// in a row raises the event once.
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

	public partial class SpecifyChamSize1Cmd : ICommand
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
			Module1.specifyChamferSize1();
			// Only the current size 1 is re-announced. The size 1 list is left as it was.
			AmChamferTab.Instance.UpdateChamferSize1();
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

	public partial class SpecifyChamSize2Cmd : ICommand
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
			// Mirrors SpecifyChamSize1Cmd for the second size, and only CurrentChamferSize2 is
			// re-announced afterwards.
			Module1.specifyChamferSize2();
			AmChamferTab.Instance.UpdateChamferSize2();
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

	public partial class AmChamferTab : System.ComponentModel.INotifyPropertyChanged, System.IDisposable
	{
		private PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// Holds the last angle list built by ChamferSize2List. The constructor starts it empty,
		/// and each read in angle mode replaces it.
		/// </summary>
		private ObservableCollection<string> m_chamferAngleList;

		private ConfigChamSizeCmd m_configChamSize;

		private SpecifyChamSize1Cmd m_specifyChamSize1;

		private SpecifyChamSize2Cmd m_specifyChamSize2;

		private static AmChamferTab m_instance = null;

		public static AmChamferTab Instance
		{
			get
			{
				if (m_instance == null)
				{
					// The instance is created on the first read of Instance and is never cleared
					// afterwards. The private constructor makes this the only way to obtain one.
					m_instance = new AmChamferTab();
				}
				return m_instance;
			}
		}

		private AmChamferTab()
		{
			// The commands are made once here, so ConfigChamSize, SpecifyChamSize1 and
			// SpecifyChamSize2 always return the same objects.
			m_configChamSize = new ConfigChamSizeCmd();
			m_specifyChamSize1 = new SpecifyChamSize1Cmd();
			m_specifyChamSize2 = new SpecifyChamSize2Cmd();
			m_chamferAngleList = new ObservableCollection<string>();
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
		/// Raises one notification for each bound value so that every binding re-reads from
		/// Module1. IsSpecifyChamferSizeAllowed is not included; UpdateSpecifySizeButtonState
		/// raises that one.
		/// </summary>
		public void UpdateUI()
		{
			OnPropertyChanged("ChamferMode");
			OnPropertyChanged("ChamferSize1List");
			OnPropertyChanged("ChamferSize2List");
			OnPropertyChanged("CurrentChamferSize1");
			OnPropertyChanged("CurrentChamferSize2");
			OnPropertyChanged("CurrentDimensionRepresentation");
		}

		public void UpdateChamferSize1()
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs("CurrentChamferSize1"));
		}

		public void UpdateChamferSize2()
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs("CurrentChamferSize2"));
		}

		public void UpdateChamferSize1List()
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs("ChamferSize1List"));
		}

		public void UpdateChamferSize2List()
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs("ChamferSize2List"));
		}

		public void UpdateSpecifySizeButtonState()
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs("IsSpecifyChamferSizeAllowed"));
		}

		/// <summary>
		/// Every read builds a fresh collection from Module1.getChamferLengthList. A binding
		/// therefore receives a new list after each notification rather than an edited copy of the
		/// old one.
		/// </summary>
		public ObservableCollection<string> ChamferSize1List
		{
			get
			{
				return loadChamferLengthList();
			}
		}

		/// <summary>
		/// Where the mode takes an angle, the second size is an angle and its choices are the
		/// angles, kept in m_chamferAngleList.
		/// </summary>
		public ObservableCollection<string> ChamferSize2List
		{
			get
			{
				if (!Module1.isChamferAngleMode())
				{
					// Outside angle mode the second size is a length, so it shares the same length
					// list as size 1.
					return loadChamferLengthList();
				}
				m_chamferAngleList = new ObservableCollection<string>(Module1.getChamferAngleList());
				return m_chamferAngleList;
			}
		}

		private ObservableCollection<string> loadChamferLengthList()
		{
			return new ObservableCollection<string>(Module1.getChamferLengthList());
		}

		/// <summary>
		/// The int is passed to Module1 unchanged, with no range check here.
		/// </summary>
		public int ChamferMode
		{
			get { return Module1.getChamferMode(); }
			set { Module1.setChamferMode(value); }
		}

		/// <summary>
		/// Sizes travel as strings in both directions and are not parsed or validated here.
		/// </summary>
		public string CurrentChamferSize1
		{
			get { return Module1.getChamferSize1(); }
			set { Module1.setChamferSize1(value); }
		}

		public string CurrentChamferSize2
		{
			get { return Module1.getChamferSize2(); }
			set { Module1.setChamferSize2(value); }
		}

		public int CurrentDimensionRepresentation
		{
			get { return Module1.getChamferDimRepresentation(); }
			set { Module1.setChamferDimRepresentation(value); }
		}

		/// <summary>
		/// Evaluated on every read, but a binding sees a change only after
		/// UpdateSpecifySizeButtonState raises the notification.
		/// </summary>
		public bool IsSpecifyChamferSizeAllowed => Module1.isSpecifyChamferSizeAllowed();

		public ICommand ConfigChamSize => m_configChamSize;

		public ICommand SpecifyChamSize1 => m_specifyChamSize1;

		public ICommand SpecifyChamSize2 => m_specifyChamSize2;

		/// <summary>
		/// The body is empty, so Dispose releases nothing and leaves the singleton in m_instance.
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
