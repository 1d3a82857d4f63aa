/*
 * Lazily created singleton with no state. Instance() builds it on the first call and returns the
 * same object afterwards, and Dispose does nothing and leaves the cached instance in place.
 */
using Autodesk.AutoCADM.Interop.ManagedWrapper;
using System;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
	public class ConstructionLineMode : System.IDisposable
	{
		private static ConstructionLineMode m_oInstance = null;

		public static ConstructionLineMode Instance()
		{
			if (m_oInstance == null)
			{
				m_oInstance = new ConstructionLineMode();
			}
			return m_oInstance;
		}

		private ConstructionLineMode()
		{
		}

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
