// Stand-in for the CAD host's native functions that the plug-in calls. Each acts on the state of
// the host stand-in (stubs/CadHost): its active document, or objects in its native memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using ATL;
using Autodesk.AutoCAD.ApplicationServices;

internal unsafe partial class Module1
{
    // The application.

    internal static void InitApp()
    {
        Application.IsPluginLoaded = true;
    }

    internal static void TerminateApp()
    {
        Application.IsPluginLoaded = false;
    }

    internal static int yc()
    {
        return Application.CompanionModellerAnswer;
    }

    internal static Document GetActiveDocument()
    {
        return Application.ActiveDocument;
    }

    internal static void OpenSettingsPage(Document doc, string page)
    {
        if (doc != null)
            doc.SettingsPage = page;
    }

    /// <summary>
    /// The system's release of a bitmap handle.
    /// </summary>
    internal static void DeleteObject(IntPtr bitmap)
    {
        // Win32 DeleteObject frees the GDI object and returns whether it succeeded; this stub
        // frees nothing and returns nothing, and only appends the handle to
        // Application.ReleasedBitmaps.
        Application.ReleasedBitmaps.Add(bitmap);
    }

    /// <summary>
    /// The next answer to a prompt or dialog; false when the user gave none.
    /// </summary>
    private static bool TryAsk<T>(out T answer)
    {
        Queue<object> input = Application.ActiveDocument.UserInput;
        bool answered = input.Count > 0;
        answer = answered ? (T)input.Dequeue() : default(T);
        return answered;
    }

    // The note in the in-place editor; with none open, nothing changes.

    private static void OnNote(Note note, Action<Note> change)
    {
        if (note != null)
            change(note);
    }

    internal static void DoAdjust(Document doc) => OnNote(doc?.Note, n => n.OpenedDialog = "Adjust");

    internal static void DoFindReplace(Document doc) => OnNote(doc?.Note, n => n.OpenedDialog = "FindReplace");

    internal static void DoAddSubSymbol(Document doc) => OnNote(doc?.Note, n => n.SubSymbols++);

    internal static void DoRemoveSubSymbol(Document doc) => OnNote(doc?.Note, n =>
    {
        // A note keeps at least one sub-symbol.
        if (n.SubSymbols > 1)
        {
            n.SubSymbols--;
            n.CurrentSubSymbol = Math.Min(n.CurrentSubSymbol, n.SubSymbols - 1);
        }
    });

    internal static void DoGoToPreviousSubSymbol(Document doc) => OnNote(doc?.Note, n => n.CurrentSubSymbol = Math.Max(n.CurrentSubSymbol - 1, 0));

    internal static void DoGoToNextSubSymbol(Document doc) => OnNote(doc?.Note, n => n.CurrentSubSymbol = Math.Min(n.CurrentSubSymbol + 1, n.SubSymbols - 1));

    internal static void DoSetTextJustification(Document doc, int value) => OnNote(doc?.Note, n => n.TextJustification = value);

    internal static void DoSetLeaderJustification(Document doc, int value) => OnNote(doc?.Note, n => n.LeaderJustification = value);

    internal static void DoSetFlowAlignment(Document doc, int value) => OnNote(doc?.Note, n => n.FlowAlignment = value);

    internal static void DoSetDimStyle(Document doc, int value) => OnNote(doc?.Note, n => n.DimStyle = value);

    internal static void DoSetDecimalPrecision(Document doc, int value) => OnNote(doc?.Note, n => n.DecimalPrecision = value);

    internal static void DoSetFractionalPrecision(Document doc, int value) => OnNote(doc?.Note, n => n.FractionalPrecision = value);

    internal static void DoCloseIPE(Document doc)
    {
        if (doc != null)
            doc.Note = null;
    }

    internal static int GetTextJustification(Document doc) => doc?.Note?.TextJustification ?? 0;

    internal static int GetLeaderJustification(Document doc) => doc?.Note?.LeaderJustification ?? 0;

    internal static int GetFlowAlignment(Document doc) => doc?.Note?.FlowAlignment ?? 0;

    internal static Note abm() => Application.ActiveDocument?.Note;

    internal static void abn(Note note) => OnNote(note, n => n.OpenedDialog = "Settings");

    internal static void abl(Note note) => OnNote(note, n => n.Leaders++);

    internal static void abk(Note note) => OnNote(note, n => n.Leaders = Math.Max(n.Leaders - 1, 0));

    internal static void abj(Note note) => OnNote(note, n => n.IsAttached = true);

    internal static void abi(Note note) => OnNote(note, n => n.IsAttached = false);

    // The dimension being edited.

    internal static Dimension getActiveDimensionId() => Application.ActiveDocument?.Dimension;

    internal static void closeDim(Dimension dim)
    {
        if (Application.ActiveDocument.Dimension == dim)
            Application.ActiveDocument.Dimension = null;
    }

    internal static void startDimTransform(Dimension dim) => Application.ActiveDocument.SettingsSource = dim;

    internal static void queueApplyDim(Dimension dim) => Application.ActiveDocument.ApplyQueue.Add(dim);

    internal static void addUserDefinedPredText(Dimension dim)
    {
        if (TryAsk(out string text))
            dim.PredefinedTexts.Add(text);
    }

    internal static void deletePredText(Dimension dim, int index)
    {
        if (index >= 0 && index < dim.PredefinedTexts.Count)
            dim.PredefinedTexts.RemoveAt(index);
    }

    internal static bool canEditText(Dimension dim) => dim.CanEditText;

    internal static void insertDimSymbol(Dimension dim, int index)
    {
        string symbol = Dimension.Symbols[index];
        dim.Text = dim.Text.Insert(dim.TextPosition, symbol);
        dim.TextPosition += symbol.Length;
    }

    internal static void goTextHome(Dimension dim) => dim.Editing = DimEditMode.Text;

    internal static void goGeometry(Dimension dim) => dim.Editing = DimEditMode.Geometry;

    internal static void goDimHome(Dimension dim) => dim.Editing = DimEditMode.Dimension;

    internal static void openFitTextDialog(Dimension dim) => dim.OpenedDialog = "FitText";

    // Chamfer and fillet settings, as the ribbon shows them.

    private static string Format(double value) => value.ToString(CultureInfo.InvariantCulture);

    private static double Parse(string value) => double.Parse(value, CultureInfo.InvariantCulture);

    private static ChamferSettings Chamfer => Application.ActiveDocument.Chamfer;

    private static FilletSettings Fillet => Application.ActiveDocument.Fillet;

    internal static IEnumerable<string> getChamferLengthList() => Chamfer.Lengths.Select(Format);

    internal static IEnumerable<string> getChamferAngleList() => Chamfer.Angles.Select(Format);

    internal static bool isChamferAngleMode() => Chamfer.Mode == 1;

    internal static int getChamferMode() => Chamfer.Mode;

    internal static void setChamferMode(int mode) => Chamfer.Mode = mode;

    internal static string getChamferSize1() => Format(Chamfer.Size1);

    internal static void setChamferSize1(string size) => Chamfer.Size1 = Parse(size);

    internal static string getChamferSize2() => Format(Chamfer.Size2);

    internal static void setChamferSize2(string size) => Chamfer.Size2 = Parse(size);

    internal static int getChamferDimRepresentation() => Chamfer.DimensionRepresentation;

    internal static void setChamferDimRepresentation(int representation) => Chamfer.DimensionRepresentation = representation;

    internal static bool isSpecifyChamferSizeAllowed() => Chamfer.IsSpecifyAllowed;

    /// <summary>
    /// The size dialog: the user edits the lengths, then the angles.
    /// </summary>
    internal static void configChamferSizes()
    {
        if (TryAsk(out double[] lengths))
            Chamfer.Lengths = lengths.ToList();
        if (TryAsk(out double[] angles))
            Chamfer.Angles = angles.ToList();
    }

    internal static void specifyChamferSize1()
    {
        if (TryAsk(out double size))
            Chamfer.Size1 = size;
    }

    internal static void specifyChamferSize2()
    {
        if (TryAsk(out double size))
            Chamfer.Size2 = size;
    }

    internal static IEnumerable<string> getFilletSizeList() => Fillet.Sizes.Select(Format);

    internal static string getFilletSize() => Format(Fillet.Size);

    internal static void setFilletSize(string size) => Fillet.Size = Parse(size);

    internal static bool isSpecifyFilletSizeAllowed() => Fillet.IsSpecifyAllowed;

    internal static void configFilletSizes()
    {
        if (TryAsk(out double[] sizes))
            Fillet.Sizes = sizes.ToList();
    }

    internal static void specifyFilletSize()
    {
        if (TryAsk(out double size))
            Fillet.Size = size;
    }

    // Native memory, strings and values.

    internal static void* @new(ulong size) => (void*)NativeHeap.Alloc((int)size);

    internal static void delete(void* block, ulong size) => NativeHeap.Free((IntPtr)block);

    internal static char* CSimpleStringGetString(CSimpleStringT* str) => (char*)str->Data;

    internal static char* CStringToPointer(CStringT* str) => CSimpleStringGetString((CSimpleStringT*)str);

    internal static char* AcStringKwszPtr(AcString* str) => (char*)str->Data;

    internal static void CStringTDestroy(CStringT* str)
    {
        CSimpleStringT* s = (CSimpleStringT*)str;
        Marshal.FreeHGlobal(s->Data);
        s->Data = IntPtr.Zero;
    }

    /// <summary>
    /// A native string is one pointer to its characters, as CStringT is.
    /// </summary>
    internal static void GeStringDestroy(GeString* str) => CStringTDestroy((CStringT*)str);

    /// <summary>
    /// A variant holds plain values only, so destroying it leaves it empty.
    /// </summary>
    internal static void GeVariantDestroy(GeVariant* variant) => *variant = default(GeVariant);

    internal static void DestroyDbRef(DbRef* reference) => reference->Object = null;

    private static AcRxValue* Construct(AcRxValue* value, AcRxValue.Kind type)
    {
        value->Type = type;
        value->Data = 0;
        return value;
    }

    internal static AcRxValue* AcRxValueConstruct(AcRxValue* value, bool b)
    {
        *(bool*)&Construct(value, AcRxValue.Kind.Bool)->Data = b;
        return value;
    }

    internal static AcRxValue* AcRxValueConstruct(AcRxValue* value, int i)
    {
        *(int*)&Construct(value, AcRxValue.Kind.Int)->Data = i;
        return value;
    }

    internal static AcRxValue* AcRxValueConstruct(AcRxValue* value, double d)
    {
        *(double*)&Construct(value, AcRxValue.Kind.Double)->Data = d;
        return value;
    }

    internal static void AcRxValueDestroy(AcRxValue* value) => Construct(value, AcRxValue.Kind.Empty);

    internal static void AcRxValueAssign(AcRxValue* target, AcRxValue* source) => *target = *source;

    internal static bool AcRxValueIsEqual(AcRxValue* a, AcRxValue* b) => a->Type == b->Type && a->Data == b->Data;

    internal static bool* RxValueCastBool(AcRxValue* value) => value->Type == AcRxValue.Kind.Bool ? (bool*)&value->Data : null;

    internal static int* RxValueCastInt(AcRxValue* value) => value->Type == AcRxValue.Kind.Int ? (int*)&value->Data : null;

    internal static double* RxValueCastDouble(AcRxValue* value) => value->Type == AcRxValue.Kind.Double ? (double*)&value->Data : null;

    // Part-property tables and their columns.

    internal static G3vColumnProperties* AcmPartPropertiesTableColumnProp(AcmPartPropertiesTable* table, uint index)
    {
        return index < table->Columns ? &table->ColumnData[index] : null;
    }

    internal static uint AcmPartPropertiesTableColumns(AcmPartPropertiesTable* table) => table->Columns;

    internal static uint AcmPartPropertiesTableRows(AcmPartPropertiesTable* table) => table->Rows;

    internal static CStringT* AcmPartPropertiesTableLanguage(AcmPartPropertiesTable* table) => (CStringT*)&table->Language;

    internal static CStringT* AcmPartPropertiesTableCodepage(AcmPartPropertiesTable* table) => (CStringT*)&table->Codepage;

    internal static CStringT* G3vColumnPropertiesColName(G3vColumnProperties* column) => (CStringT*)&column->Name;

    internal static CStringT* G3vColumnPropertiesUnit(G3vColumnProperties* column) => (CStringT*)&column->Unit;

    internal static int G3vColumnPropertiesKey(G3vColumnProperties* column) => column->Key;

    internal static void G3vColumnPropertiesSetKey(G3vColumnProperties* column, int key) => column->Key = key;

    internal static void G3vColumnPropertiesSetDimension(G3vColumnProperties* column, G3vColumnUnitType unit) => column->Dimension = unit;

    internal static void G3vColumnPropertiesCopyFrom(G3vColumnProperties* target, G3vColumnProperties* source)
    {
        CStringTDestroy((CStringT*)&target->Name);
        CStringTDestroy((CStringT*)&target->Unit);
        *target = *source;
        // Each column owns its strings.
        target->Name = new CSimpleStringT(Marshal.PtrToStringUni(source->Name.Data));
        target->Unit = new CSimpleStringT(Marshal.PtrToStringUni(source->Unit.Data));
    }

    /// <summary>
    /// Units by their factor to the system unit of their kind: millimetres, degrees, grams.
    /// </summary>
    private static readonly Dictionary<string, double> s_unitFactors = new Dictionary<string, double>
    {
        { "mm", 1 }, { "cm", 10 }, { "m", 1000 }, { "in", 25.4 }, { "ft", 304.8 },
        { "deg", 1 }, { "rad", 180 / Math.PI }, { "g", 1 }, { "kg", 1000 },
    };

    internal static double G3vColumnPropertiesGetSysUnitFactor(G3vColumnProperties* column, long unitSystem, bool useDefault)
    {
        return s_unitFactors.TryGetValue(Marshal.PtrToStringUni(column->Unit.Data), out double factor) ? factor : 1.0;
    }

    private static readonly Dictionary<GeTypeCode, IntPtr> s_typeCodeNames = new Dictionary<GeTypeCode, IntPtr>();

    internal static char* GeTypeCodeToLocString(GeTypeCode code)
    {
        if (!s_typeCodeNames.TryGetValue(code, out IntPtr name))
            s_typeCodeNames[code] = name = Marshal.StringToHGlobalUni(code.ToString());
        return (char*)name;
    }
}
