// Plays the CAD host's part: opens a drawing in the host stand-in, loads the plug-in, clicks some of
// its ribbon commands the way the ribbon does, reads its tabs and a part-property table, and unloads.
using System;
using System.Linq;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCADM.Interop.ManagedWrapper;
using Autodesk.AutoCADM.Interop.Ribbon;

static class Program
{
    /// <summary>
    /// Execute is called directly, without asking CanExecute, so a command's enabled state does not
    /// stop it here.
    /// </summary>
    static void Click(ICommand command, object value = null)
    {
        command.Execute(new RibbonItem { CommandParameter = value });
    }

    static void Main()
    {
        // The note and dimension stay in locals so they can still be printed after the close
        // commands set doc.Note and doc.Dimension to null.
        var note = new Note();
        // TextPosition starts at 0, so a symbol that insertDimSymbol inserts goes in front of
        // "25".
        var dim = new Dimension { Text = "25", CanEditText = true };
        var doc = new Document { Note = note, Dimension = dim };
        doc.Chamfer.Lengths.AddRange(new[] { 1.0, 2.0, 5.0 });
        doc.Chamfer.Angles.AddRange(new[] { 30.0, 45.0 });
        doc.Fillet.Sizes.AddRange(new[] { 0.5, 1.0, 3.0 });
        // TryAsk casts each dequeued answer to the type its prompt asks for, so this order must
        // match the prompts reached below: a string for the predefined text, then doubles for
        // chamfer size 1 and the fillet size; a mismatch throws InvalidCastException.
        doc.UserInput.Enqueue("TYP");
        doc.UserInput.Enqueue(2.0);
        doc.UserInput.Enqueue(3.0);
        // Set before the plug-in loads, because Module1 reads Application.ActiveDocument on every
        // call and TryAsk dereferences it without a null check.
        Application.ActiveDocument = doc;
        // Four rows and two columns; per s_unitFactors, "mm" has factor 1 and "rad" has 180 / π,
        // which prints as x57.296.
        IntPtr table = AcmPartPropertiesTable.Create("en", "1252", 4, ("Length", "mm", 1), ("Angle", "rad", 2));

        IExtensionApplication app = new MgdInterop.MgdApp();
        app.Initialize();
        Console.WriteLine("loaded: " + Application.IsPluginLoaded);

        // With one sub-symbol, the next-step clamp to SubSymbols - 1 would keep CurrentSubSymbol
        // at 0. After the add it moves from 0 to 1, printed as "2 of 2".
        Click(new AmNoteIPEAddSubSymbolCmd());
        Click(new AmNoteIPENextSubSymbolCmd());
        Click(new AmNoteIPETextJustificationCmd(), "2");
        Click(new AmNoteIPEDecimalPrecisionCmd(), 3);
        Click(new AmNoteIPEAddLeaderCmd());
        Click(new AmNoteIPEAttachCmd());
        // The tab's TextJustification reads the active document's note on each get, so it matches
        // note.TextJustification only while the editor is open; after the close below it would
        // read 0.
        Console.WriteLine("note: sub-symbol {0} of {1}, text justification {2} (tab reads {3}), decimal precision {4}, {5} leader(s), attached {6}",
            note.CurrentSubSymbol + 1, note.SubSymbols, note.TextJustification, AmNoteIPETab.Instance.TextJustification,
            note.DecimalPrecision, note.Leaders, note.IsAttached);
        Click(new AmNoteIPECloseCmd());
        Console.WriteLine("note editor open: " + (doc.Note != null));

        Click(new AddPredTextCommand());
        Click(new SpecialSymbolCommand(0));
        Click(new EditGeometryCommand());
        Console.WriteLine("dimension: text \"{0}\", predefined texts [{1}], editing {2}",
            dim.Text, string.Join(", ", dim.PredefinedTexts), dim.Editing);
        Click(new DimCloseCommand());
        // closeDim clears doc.Dimension only when it still refers to this dimension.
        Console.WriteLine("dimension being edited: " + (doc.Dimension != null));

        AmChamferTab chamfer = AmChamferTab.Instance;
        // Mode 1 pairs a length with an angle, so size 2 is taken from the angle list.
        chamfer.ChamferMode = 1;
        Click(chamfer.SpecifyChamSize1);
        chamfer.CurrentChamferSize2 = "45";
        // Lists and sizes are formatted with the invariant culture, giving "1, 2, 5" and "30, 45";
        // size 1 shows 2, the answer the prompt dequeued.
        Console.WriteLine("chamfer: lengths [{0}], angles [{1}], size 1 {2}, size 2 {3}",
            string.Join(", ", chamfer.ChamferSize1List), string.Join(", ", chamfer.ChamferSize2List),
            chamfer.CurrentChamferSize1, chamfer.CurrentChamferSize2);
        AmFilletTab fillet = AmFilletTab.Instance;
        // This prompt takes 3, the last queued answer; any further prompt finds the queue empty
        // and counts as a cancel.
        Click(fillet.SpecifyFilletSize);
        Console.WriteLine("fillet: sizes [{0}], size {1}", string.Join(", ", fillet.FilletSizeList), fillet.CurrentFilletSize);

        Click(Annotate.Launchers.BomSettings);
        Console.WriteLine("settings page: " + doc.SettingsPage);

        // The cast works only if the wrapper built for the pointer is the one for the table's
        // native class name, "AcmPartPropertiesTable".
        var parts = (PartPropTable)new AcmDbRef(DbRef.Create(table), false).GetObject();
        // columns() returns uint, so it is cast for Enumerable.Range; the ":0.###" format turns
        // 180 / π into 57.296 and 1 into 1.
        var columns = Enumerable.Range(0, (int)parts.columns()).Select(i => parts.columnProp((uint)i))
            .Select(c => $"{c.ColName} [{c.Unit}, x{c.GetSysUnitFactor():0.###}]");
        Console.WriteLine("part properties ({0}, {1}): {2} rows, columns {3}",
            parts.Language, parts.Codepage, parts.rows(), string.Join(", ", columns));

        // The second "loaded" line shows whether Terminate cleared the host's flag that Initialize
        // set.
        app.Terminate();
        Console.WriteLine("loaded: " + Application.IsPluginLoaded);
    }
}
