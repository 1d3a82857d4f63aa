/*
 * Holds two collections, symbol library entries and category names, which the constructor creates
 * empty and the properties hand out directly, so that every caller fills and reads the same
 * instances.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
    public class AmNoteLibraryData : IDisposable
    {
        private Collection<SymbolLibDatum> m_symbolDatum;
        private Collection<string> m_categoryNames;

        public AmNoteLibraryData()
        {
            m_symbolDatum = new Collection<SymbolLibDatum>();
            m_categoryNames = new Collection<string>();
        }

        /// <summary>
        /// Returns the live collection, not a copy, so items added by one caller are seen by every
        /// other holder; it is never null.
        /// </summary>
        public Collection<SymbolLibDatum> LibraryItems
        {
            get
            {
                return m_symbolDatum;
            }
        }
        public Collection<string> CategoryNames
        {
            get
            {
                return m_categoryNames;
            }
        }
        /// <summary>
        /// Has nothing to release and is empty; Dispose() still calls it with true and then
        /// suppresses finalization, following the standard dispose pattern.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "Propretary for HostMgd and use for garbage collection only")]
        protected virtual void Dispose(bool isDisposing)
        {
        }
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "Propretary for HostMgd and use for garbage collection only")]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
