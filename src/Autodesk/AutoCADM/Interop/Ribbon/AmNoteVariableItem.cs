/*
 * Mutable record of a category, name and value, stored as strings with no checks, so any of them
 * may be null.
 */
namespace Autodesk.AutoCADM.Interop.Ribbon
{
    public class AmNoteVariableItem
    {
        private string mCategory;
        private string mName;
        private string mValue;
        public string Category
        {
            get { return mCategory; }
            set { mCategory = value; }
        }
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
        public string Value
        {
            get { return mValue; }
            set { mValue = value; }
        }
    }
}
