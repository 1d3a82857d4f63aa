using System;
using System.ComponentModel;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
	/// <summary>
	/// What the note tab shows of the note in the active document's in-place editor; each property
	/// is read from the note on every get, so the commands raise its name after a change.
	/// </summary>
	public class AmNoteIPETab : System.ComponentModel.INotifyPropertyChanged
	{
		private PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// Single shared tab, created on first access without locking.
		/// </summary>
		private static AmNoteIPETab m_instance = null;

		public static AmNoteIPETab Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new AmNoteIPETab();
				}
				return m_instance;
			}
		}

		private AmNoteIPETab()
		{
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

		public int TextJustification => Module1.GetTextJustification(Module1.GetActiveDocument());

		public int LeaderJustification => Module1.GetLeaderJustification(Module1.GetActiveDocument());

		public int FlowAlignment => Module1.GetFlowAlignment(Module1.GetActiveDocument());
	}
}
