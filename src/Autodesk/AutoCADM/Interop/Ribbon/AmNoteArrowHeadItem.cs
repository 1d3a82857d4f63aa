/*
 * Holds the display name, image number and Acm.ArrowType of one arrowhead choice;
 * AmNoteArrowHeadCtrl.getArrowHead picks entries by comparing Type.
 */
using System;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
    /// <summary>
    /// Read-only description of one arrowhead choice; the constructor sets all three fields.
    /// </summary>
    public class AmNoteArrowHeadItem
    {
        /// <summary>
        /// There are no setters, so each value stays as passed to the constructor, including a null
        /// name.
        /// </summary>
        private string mArrowHeadName;
        private int mArrowHeadImage;
        private Acm.ArrowType mArrowType;

        public AmNoteArrowHeadItem(string name, int image, Acm.ArrowType type)
        {
            mArrowHeadName = name;
            mArrowHeadImage = image;
            mArrowType = type;
        }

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
