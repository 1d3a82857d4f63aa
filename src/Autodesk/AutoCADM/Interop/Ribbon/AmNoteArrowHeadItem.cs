using System;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
    /// <summary>
    /// Read-only description of one arrowhead choice. No member sets the fields, so Name stays null
    /// and Image and Type keep their default values.
    /// </summary>
    public class AmNoteArrowHeadItem
    {
        private string mArrowHeadName;
        private int mArrowHeadImage;
        private Acm.ArrowType mArrowType;

        public string Name
        {
            get { return mArrowHeadName; }
        }

        public int Image
        {
            get { return mArrowHeadImage; }
        }

        public Acm.ArrowType Type
        {
            get { return mArrowType; }
        }
    }
}
