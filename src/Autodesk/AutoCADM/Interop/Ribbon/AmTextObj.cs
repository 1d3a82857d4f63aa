/*
 * Immutable pair of an integer index and a text, set once by the public constructor.
 */
using System;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
	public class AmTextObj
	{
		private int m_index;

		private string m_text;

		private AmTextObj()
		{
		}

		public AmTextObj(int index, string text)
		{
			m_index = index;
			m_text = text;
		}

		public int Index => m_index;

		public string Text => m_text;
	}
}
