/*
 * Checks the note in-place-editor ribbon commands against the active document's Note. Each command
 * reads its number from the clicked item's CommandParameter, which can be a string or an int, and
 * changes the note. The three justification and alignment commands also notify AmNoteIPETab, which
 * then reads the note's values back. Every command must leave things unchanged, and must not
 * throw, when no note or no document is open.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCADM.Interop.Ribbon;
using Xunit;
using static MgdInterop.Tests.Host;

namespace MgdInterop.Tests
{
    public class NoteTests
    {
        [Fact]
        public void InPlaceEditorCommandsChangeTheActiveNote()
        {
            var note = new Note();
            Document doc = Open(new Document { Note = note });
            List<string> raised = Record(AmNoteIPETab.Instance);
            // Two adds and three nexts end at 2, not 3, so next keeps the index within the
            // sub-symbols. A prev and a remove then leave 2 sub-symbols with current at 1.
            Click(new AmNoteIPEAddSubSymbolCmd());
            Click(new AmNoteIPEAddSubSymbolCmd());
            Click(new AmNoteIPENextSubSymbolCmd());
            Click(new AmNoteIPENextSubSymbolCmd());
            Click(new AmNoteIPENextSubSymbolCmd());
            Assert.Equal(2, note.CurrentSubSymbol);
            Click(new AmNoteIPEPrevSubSymbolCmd());
            Click(new AmNoteIPERemoveSubSymbolCmd());
            Assert.Equal(2, note.SubSymbols);
            Assert.Equal(1, note.CurrentSubSymbol);

            // String and int parameters both parse to int: "3" becomes 3, and 2 stays 2.
            Click(new AmNoteIPETextJustificationCmd(), "3");
            Click(new AmNoteIPELeaderJustificationCmd(), 2);
            Click(new AmNoteIPEFlowAlignmentCmd(), 1);
            Click(new AmNoteIPEDimStyleCmd(), 4);
            Click(new AmNoteIPEDecimalPrecisionCmd(), "5");
            Click(new AmNoteIPEFractionalPrecisionCmd(), 6);
            Assert.Equal(new[] { 3, 2, 1, 4, 5, 6 }, new[] { note.TextJustification, note.LeaderJustification, note.FlowAlignment, note.DimStyle, note.DecimalPrecision, note.FractionalPrecision });
            // Only these three commands notify the tab. DimStyle and the two precision commands
            // raise nothing.
            Assert.Equal(new[] { "TextJustification", "LeaderJustification", "FlowAlignment" }, raised);
            Assert.Equal(3, AmNoteIPETab.Instance.TextJustification);
            Assert.Equal(2, AmNoteIPETab.Instance.LeaderJustification);
            Assert.Equal(1, AmNoteIPETab.Instance.FlowAlignment);

            Click(new AmNoteIPEAdjustCmd());
            Assert.Equal("Adjust", note.OpenedDialog);
            Click(new AmNoteIPEFindReplaceCmd());
            Assert.Equal("FindReplace", note.OpenedDialog);
            Click(new AmNoteIPECloseCmd());
            Assert.Null(doc.Note);
        }

        [Fact]
        public void LeaderAndAttachCommandsChangeTheActiveNote()
        {
            var note = new Note();
            Open(new Document { Note = note });
            Click(new AmNoteIPEAddLeaderCmd());
            Click(new AmNoteIPEAddLeaderCmd());
            Click(new AmNoteIPERemoveLeaderCmd());
            Assert.Equal(1, note.Leaders);
            Click(new AmNoteIPEAttachCmd());
            Assert.True(note.IsAttached);
            Click(new AmNoteIPEDetachCmd());
            Assert.False(note.IsAttached);
            Click(new AmNoteIPESettingsCmd());
            Assert.Equal("Settings", note.OpenedDialog);
        }

        [Fact]
        public void WithNoNoteOpenEveryCommandLeavesTheDocumentAsItWas()
        {
            var commands = new System.Windows.Input.ICommand[]
            {
                new AmNoteIPEAdjustCmd(), new AmNoteIPEAddSubSymbolCmd(), new AmNoteIPERemoveSubSymbolCmd(),
                new AmNoteIPEPrevSubSymbolCmd(), new AmNoteIPENextSubSymbolCmd(), new AmNoteIPETextJustificationCmd(),
                new AmNoteIPELeaderJustificationCmd(), new AmNoteIPEFlowAlignmentCmd(), new AmNoteIPEDimStyleCmd(),
                new AmNoteIPEDecimalPrecisionCmd(), new AmNoteIPEFractionalPrecisionCmd(), new AmNoteIPEFindReplaceCmd(),
                new AmNoteIPECloseCmd(), new AmNoteIPESettingsCmd(), new AmNoteIPEAddLeaderCmd(),
                new AmNoteIPERemoveLeaderCmd(), new AmNoteIPEAttachCmd(), new AmNoteIPEDetachCmd(),
            };
            Document doc = Open(new Document());
            foreach (var command in commands)
                Click(command, 2);
            Assert.Null(doc.Note);
            Assert.Equal(0, AmNoteIPETab.Instance.TextJustification);

            // With no active document at all, each command must still return without throwing, so
            // the loop itself is the check.
            Open(null);
            foreach (var command in commands)
                Click(command, 2);
        }

        [Fact]
        public void AnItemWithoutACommandParameterSends0()
        {
            var note = new Note { DecimalPrecision = 4, DimStyle = 2 };
            Open(new Document { Note = note });
            // With no CommandParameter the command sends 0, which overwrites the 4.
            Click(new AmNoteIPEDecimalPrecisionCmd());
            Assert.Equal(0, note.DecimalPrecision);
            // A sender that is not a RibbonItem also gives 0.
            new AmNoteIPEDimStyleCmd().Execute(new object());
            Assert.Equal(0, note.DimStyle);
            // A string that is not a number fails to parse and throws FormatException.
            Assert.Throws<FormatException>(() => Click(new AmNoteIPEDimStyleCmd(), "left"));
        }
    }
}
