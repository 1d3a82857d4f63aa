/*
 * Checks that each dimension-editor ribbon command acts on the active document's Dimension and
 * does nothing when there is none. Predefined texts come from the UserInput queue. Symbols are
 * inserted at a text position that moves forward, copy and apply work through the document's
 * SettingsSource and ApplyQueue, and closing clears the dimension.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCADM.Interop.Ribbon;
using Xunit;
using static MgdInterop.Tests.Host;

namespace MgdInterop.Tests
{
    public class DimensionEditorTests
    {
        [Fact]
        public void CommandsWorkOnTheActiveDimension()
        {
            var dim = new Dimension { Text = "12", CanEditText = true };
            Document doc = Open(new Document { Dimension = dim });
            doc.UserInput.Enqueue("TYP");
            // AddPredTextCommand takes its text from the front of the UserInput queue.
            Click(new AddPredTextCommand());
            Assert.Equal(new[] { "TYP" }, dim.PredefinedTexts);

            Click(new SpecialSymbolCommand(0));
            Click(new SpecialSymbolCommand(1));
            // The result matches insertion at a position that starts before "12" and moves forward
            // one step per symbol: symbol 0, then symbol 1, leaving the position at 2.
            Assert.Equal(Dimension.Symbols[0] + Dimension.Symbols[1] + "12", dim.Text);
            Assert.Equal(2, dim.TextPosition);

            Click(new CopyFromCommand());
            // CopyFromCommand only records the source. ApplyQueue stays empty until ApplyToCommand
            // adds the dimension.
            Assert.Same(dim, doc.SettingsSource);
            Assert.Empty(doc.ApplyQueue);
            Click(new ApplyToCommand());
            Assert.Equal(new[] { dim }, doc.ApplyQueue);

            Click(new EditGeometryCommand());
            Assert.Equal(DimEditMode.Geometry, dim.Editing);
            Click(new TextHomeCommand());
            Assert.Equal(DimEditMode.Text, dim.Editing);
            Click(new EditDimensionCommand());
            Assert.Equal(DimEditMode.Dimension, dim.Editing);
            Click(new FitDialogCommand());
            Assert.Equal("FitText", dim.OpenedDialog);

            // Closing clears the document's Dimension, so any later command has no target.
            Click(new DimCloseCommand());
            Assert.Null(doc.Dimension);
        }

        [Fact]
        public void WithNoActiveDimensionEveryCommandDoesNothing()
        {
            Document doc = Open(new Document());
            doc.UserInput.Enqueue("TYP");
            var commands = new System.Windows.Input.ICommand[]
            {
                new DimCloseCommand(), new CopyFromCommand(), new ApplyToCommand(), new AddPredTextCommand(),
                new DeletePredTextCommand(0, true), new SpecialSymbolCommand(0), new TextHomeCommand(),
                new EditGeometryCommand(), new EditDimensionCommand(), new FitDialogCommand(),
            };
            foreach (var command in commands)
                Click(command);
            Assert.Null(doc.SettingsSource);
            Assert.Empty(doc.ApplyQueue);
            // The single remaining entry shows that no command used up the queued "TYP" while no
            // dimension was open.
            Assert.Single(doc.UserInput);
        }

        [Fact]
        public void SpecialSymbolIsIgnoredWhileTheTextCannotBeEdited()
        {
            // CanEditText stays false here, so the symbol insert is refused.
            var dim = new Dimension { Text = "12" };
            Open(new Document { Dimension = dim });
            Click(new SpecialSymbolCommand(0));
            Assert.Equal("12", dim.Text);
        }

        [Fact]
        public void DeletePredTextRemovesTheEntryAtItsIndex()
        {
            var dim = new Dimension();
            dim.PredefinedTexts.AddRange(new[] { "A", "B", "C" });
            Open(new Document { Dimension = dim });
            var delete = new DeletePredTextCommand(1, false);
            // Both commands use index 1, so the second constructor argument alone decides
            // CanExecute.
            Assert.False(delete.CanExecute(null));
            Assert.True(new DeletePredTextCommand(1, true).CanExecute(null));
            // Click calls Execute directly without asking CanExecute, so "B" is removed even
            // though CanExecute is false.
            Click(delete);
            Assert.Equal(new[] { "A", "C" }, dim.PredefinedTexts);
        }
    }
}
