// Stand-in for the CAD host's application and its documents: the state that the host keeps and that
// its native functions (stubs/Native) change. What the host would ask its user is queued beforehand
// in Document.UserInput by whoever plays the host's part.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static Document ActiveDocument { get; set; }

        public static bool IsPluginLoaded { get; set; }

        /// <summary>
        /// The host's answer to whether its companion 3D modeller is installed; nonzero means yes.
        /// </summary>
        public static int CompanionModellerAnswer { get; set; }

        /// <summary>
        /// Every bitmap handle released through the system, in order.
        /// </summary>
        public static List<IntPtr> ReleasedBitmaps { get; } = new List<IntPtr>();
    }

    public class Document
    {
        /// <summary>
        /// The note open in the in-place editor, or null.
        /// </summary>
        public Note Note { get; set; }

        /// <summary>
        /// The dimension being edited, or null.
        /// </summary>
        public Dimension Dimension { get; set; }

        /// <summary>
        /// The dimension whose settings are copied, and those queued to receive them.
        /// </summary>
        public Dimension SettingsSource { get; set; }

        public List<Dimension> ApplyQueue { get; } = new List<Dimension>();

        public ChamferSettings Chamfer { get; } = new ChamferSettings();

        public FilletSettings Fillet { get; } = new FilletSettings();

        /// <summary>
        /// The settings page last opened, or null.
        /// </summary>
        public string SettingsPage { get; set; }

        /// <summary>
        /// Answers to the host's prompts and dialogs, taken in order; an empty queue is a cancel.
        /// </summary>
        public Queue<object> UserInput { get; } = new Queue<object>();
    }

    public class Note
    {
        public int SubSymbols { get; set; } = 1;

        public int CurrentSubSymbol { get; set; }

        public int TextJustification { get; set; }

        public int LeaderJustification { get; set; }

        public int FlowAlignment { get; set; }

        public int DimStyle { get; set; }

        public int DecimalPrecision { get; set; }

        public int FractionalPrecision { get; set; }

        public int Leaders { get; set; }

        public bool IsAttached { get; set; }

        /// <summary>
        /// The dialog last opened for this note, or null.
        /// </summary>
        public string OpenedDialog { get; set; }
    }

    public enum DimEditMode
    {
        Dimension,
        Text,
        Geometry
    }

    public class Dimension
    {
        /// <summary>
        /// The symbols that the editor can insert, by index.
        /// </summary>
        public static readonly string[] Symbols = { "\u2300", "\u00B0", "\u00B1", "\u00B2", "\u00B3" };

        public string Text { get; set; } = "";

        /// <summary>
        /// Where the next character of the text goes.
        /// </summary>
        public int TextPosition { get; set; }

        public bool CanEditText { get; set; }

        public List<string> PredefinedTexts { get; } = new List<string>();

        public DimEditMode Editing { get; set; }

        public string OpenedDialog { get; set; }
    }

    public class ChamferSettings
    {
        public List<double> Lengths { get; set; } = new List<double>();

        public List<double> Angles { get; set; } = new List<double>();

        /// <summary>
        /// 0 takes two lengths; 1 takes a length and an angle, so size 2 is an angle.
        /// </summary>
        public int Mode { get; set; }

        public double Size1 { get; set; }

        public double Size2 { get; set; }

        public int DimensionRepresentation { get; set; }

        public bool IsSpecifyAllowed { get; set; }
    }

    public class FilletSettings
    {
        public List<double> Sizes { get; set; } = new List<double>();

        public double Size { get; set; }

        public bool IsSpecifyAllowed { get; set; }
    }

    /// <summary>
    /// A ribbon button or list item; the ribbon hands it to a command's Execute.
    /// </summary>
    public class RibbonItem
    {
        public object CommandParameter { get; set; }
    }
}
