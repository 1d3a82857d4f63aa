/*
 * Checks that the chamfer and fillet ribbon tabs mirror the active document's settings. List
 * properties show the document's numbers as strings, setters parse strings back into the document,
 * and the specify and config commands take their answers in order from the document's UserInput
 * queue. Each test records the PropertyChanged names from its tab, which pins down which
 * notifications fire and in what order.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCADM.Interop.Ribbon;
using Xunit;
using static MgdInterop.Tests.Host;

namespace MgdInterop.Tests
{
    public class ChamferFilletTests
    {
        [Fact]
        public void ChamferTabShowsAndChangesTheHostsSettings()
        {
            Document doc = Open(new Document());
            doc.Chamfer.Lengths.AddRange(new[] { 1.0, 2.5 });
            doc.Chamfer.Size1 = 1;
            doc.Chamfer.DimensionRepresentation = 2;
            doc.Chamfer.IsSpecifyAllowed = true;
            AmChamferTab tab = AmChamferTab.Instance;
            // Recording starts here, so every name raised by the setters and clicks below lands in
            // raised.
            List<string> raised = Record(tab);

            // The doubles are formatted without trailing zeros, so 1.0 shows as "1" and 2.5 as
            // "2.5". Outside angle mode, both size lists come from Lengths.
            Assert.Equal(new[] { "1", "2.5" }, tab.ChamferSize1List);
            Assert.Equal(new[] { "1", "2.5" }, tab.ChamferSize2List);
            // Each read builds a new array, so holding a reference to one cannot change the tab's
            // view.
            Assert.NotSame(tab.ChamferSize1List, tab.ChamferSize1List);
            Assert.Equal("1", tab.CurrentChamferSize1);
            Assert.Equal(2, tab.CurrentDimensionRepresentation);
            Assert.True(tab.IsSpecifyChamferSizeAllowed);
            tab.CurrentChamferSize2 = "2.5";
            tab.CurrentDimensionRepresentation = 1;
            Assert.Equal(2.5, doc.Chamfer.Size2);
            Assert.Equal(1, doc.Chamfer.DimensionRepresentation);

            // The prompts use up the queue in order: 4.0 answers SpecifyChamSize1 and 0.5 answers
            // SpecifyChamSize2.
            doc.UserInput.Enqueue(4.0);
            doc.UserInput.Enqueue(0.5);
            Click(tab.SpecifyChamSize1);
            Click(tab.SpecifyChamSize2);
            Assert.Equal("4", tab.CurrentChamferSize1);
            Assert.Equal(0.5, doc.Chamfer.Size2);
            // An array entry answers the config prompt and replaces the lengths wholesale, so both
            // lists then show "3" and "6".
            doc.UserInput.Enqueue(new[] { 3.0, 6.0 });
            Click(tab.ConfigChamSize);
            Assert.Equal(new[] { "3", "6" }, tab.ChamferSize1List);
            // The direct setters raised nothing. The two specify clicks raised one name each, and
            // the config click raised both list names.
            Assert.Equal(new[] { "CurrentChamferSize1", "CurrentChamferSize2", "ChamferSize1List", "ChamferSize2List" }, raised);

            raised.Clear();
            tab.UpdateUI();
            // UpdateUI raises six names, and each one must be a real property of the tab for a
            // binding to refresh it.
            Assert.Equal(6, raised.Count);
            Assert.All(raised, name => Assert.NotNull(typeof(AmChamferTab).GetProperty(name)));
        }

        [Fact]
        public void InAnAngleModeTheSecondChamferSizeChoosesFromTheAngles()
        {
            Document doc = Open(new Document());
            doc.Chamfer.Lengths.Add(1);
            doc.Chamfer.Angles.Add(45);
            // Mode 1 writes through to the document and makes the second list read Angles, while
            // the first list keeps the lengths.
            AmChamferTab.Instance.ChamferMode = 1;
            Assert.Equal(1, doc.Chamfer.Mode);
            Assert.Equal(new[] { "45" }, AmChamferTab.Instance.ChamferSize2List);
            Assert.Equal(new[] { "1" }, AmChamferTab.Instance.ChamferSize1List);

            // In angle mode the config command prompts twice, first for lengths (2.0) and then for
            // angles (30, 60), in queue order.
            doc.UserInput.Enqueue(new[] { 2.0 });
            doc.UserInput.Enqueue(new[] { 30.0, 60.0 });
            Click(AmChamferTab.Instance.ConfigChamSize);
            Assert.Equal(new[] { "30", "60" }, AmChamferTab.Instance.ChamferSize2List);
        }

        [Fact]
        public void FilletTabShowsAndChangesTheHostsSettings()
        {
            Document doc = Open(new Document());
            doc.Fillet.Sizes.AddRange(new[] { 0.5, 1.0 });
            AmFilletTab tab = AmFilletTab.Instance;
            List<string> raised = Record(tab);

            Assert.Equal(new[] { "0.5", "1" }, tab.FilletSizeList);
            Assert.NotSame(tab.FilletSizeList, tab.FilletSizeList);
            // Nothing on a fresh document allows specifying, so the flag reads false.
            Assert.False(tab.IsSpecifyFilletSizeAllowed);
            tab.CurrentFilletSize = "1";
            Assert.Equal(1, doc.Fillet.Size);

            doc.UserInput.Enqueue(2.5);
            Click(tab.SpecifyFilletSize);
            Assert.Equal("2.5", tab.CurrentFilletSize);
            doc.UserInput.Enqueue(new[] { 3.0 });
            Click(tab.ConfigFilletSize);
            Assert.Equal(new[] { "3" }, tab.FilletSizeList);
            // As with chamfer, the setter raised nothing. The specify click and the config click
            // each raised one name.
            Assert.Equal(new[] { "CurrentFilletSize", "FilletSizeList" }, raised);

            raised.Clear();
            tab.UpdateUI();
            Assert.Equal(2, raised.Count);
            Assert.All(raised, name => Assert.NotNull(typeof(AmFilletTab).GetProperty(name)));
        }
    }
}
