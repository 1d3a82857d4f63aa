/*
 * Checks the plain ribbon data holders. The arrow-head control looks up its first item of a given
 * type. The symbol library releases each bitmap handle once through Application while keeping
 * every entry, including null ones. The note library simply keeps the items and category names it
 * is given.
 */
using System;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCADM.Interop.Ribbon;
using Xunit;

namespace MgdInterop.Tests
{
    public class RibbonDataTests
    {
        /// <summary>
        /// Sets the mArrowHeads field directly so that each test controls the exact slots, nulls
        /// included.
        /// </summary>
        static AmNoteArrowHeadCtrl Arrows(params AmNoteArrowHeadItem[] items)
        {
            return new AmNoteArrowHeadCtrl { mArrowHeads = new ObservableCollection<AmNoteArrowHeadItem>(items) };
        }

        [Fact]
        public void getArrowHeadFindsTheFirstItemOfTheType()
        {
            AmNoteArrowHeadCtrl ctrl = Arrows(
                new AmNoteArrowHeadItem("Dot", 1, Acm.ArrowType.kDot),
                new AmNoteArrowHeadItem("Open", 2, Acm.ArrowType.kOpen),
                new AmNoteArrowHeadItem("Open 2", 3, Acm.ArrowType.kOpen));
            // Two items share kOpen, and the first in collection order wins, so the result is
            // "Open" with image 2, not "Open 2".
            AmNoteArrowHeadItem open = ctrl.getArrowHead(Acm.ArrowType.kOpen);
            Assert.Equal("Open", open.Name);
            Assert.Equal(2, open.Image);
        }

        [Fact]
        public void getArrowHeadSkipsNullSlotsAndGivesNullWithoutAMatch()
        {
            // The null slots are skipped rather than dereferenced. A type with no match gives
            // null, and so does an empty collection.
            AmNoteArrowHeadCtrl ctrl = Arrows(null, new AmNoteArrowHeadItem("Dot", 1, Acm.ArrowType.kDot), null);
            Assert.Equal("Dot", ctrl.getArrowHead(Acm.ArrowType.kDot).Name);
            Assert.Null(ctrl.getArrowHead(Acm.ArrowType.kNone));
            Assert.Null(Arrows().getArrowHead(Acm.ArrowType.kNone));
        }

        [Fact]
        public void TheSymbolLibraryReleasesEachBitmapOnceAndKeepsItsEntries()
        {
            var data = new SymbolLibData(SymbolLibData.GetNoteType(), "ISO", "Note");
            var first = new SymbolLibDatum("A", "cmdA", "tip", "General", true, 0, IntPtr.Zero, (IntPtr)11);
            data.SymLibs.Add(first);
            data.SymLibs.Add(null);
            data.SymLibs.Add(new SymbolLibDatum("B", "cmdB", "tip", "General", false, 1, IntPtr.Zero, (IntPtr)12));
            // ReleasedBitmaps is shared process state, so it is cleared before the count.
            Application.ReleasedBitmaps.Clear();
            data.DeleteBMPs();
            // The second call releases nothing more, since the first call zeroed each released
            // HBMP. The null entry is passed over, and all three slots remain.
            data.DeleteBMPs();
            Assert.Equal(new[] { (IntPtr)11, (IntPtr)12 }, Application.ReleasedBitmaps);
            Assert.Equal(IntPtr.Zero, first.HBMP);
            Assert.Equal(3, data.SymLibs.Count);

            var library = new AmNoteLibraryData();
            // The library holds the same datum object that was added, not a copy of it.
            library.LibraryItems.Add(first);
            library.CategoryNames.Add(first.Category);
            Assert.Same(first, library.LibraryItems[0]);
            Assert.Equal(new[] { "General" }, library.CategoryNames);
        }
    }
}
