/*
 * Looks up an arrowhead entry by arrow type in a list that callers supply, returning the first
 * match or null.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;


namespace Autodesk.AutoCADM.Interop.Ribbon
{
    public class AmNoteArrowHeadCtrl
    {
        public ObservableCollection<AmNoteArrowHeadItem> mArrowHeads;
        public AmNoteArrowHeadCtrl()
        {
            mArrowHeads = null;
        }
        /// <summary>
        /// The scan starts at index 0 and skips null slots. mArrowHeads must be assigned before
        /// this call, because the constructor leaves it null and Count is read without a check. For
        /// example, with [null, A of type X], asking for X returns A.
        /// </summary>
        public AmNoteArrowHeadItem getArrowHead(Acm.ArrowType arrowType)
        {
            int index = 0;

            if (0 < mArrowHeads.Count)
            {
                while (mArrowHeads[index] == null || mArrowHeads[index].Type != arrowType)
                {
                    index++;
                    if (index >= mArrowHeads.Count)
                        return null;
                }
                return mArrowHeads[index];
            }

            return null;
        }
    }
}
