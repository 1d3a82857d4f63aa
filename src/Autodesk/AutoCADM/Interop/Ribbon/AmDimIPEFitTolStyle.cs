/*
 * Defines three fit-and-tolerance styles as integer values, from zero for none up to two for
 * tolerance.
 */
using System.Windows;
using CacheOption = System.Windows.Media.Imaging.BitmapCacheOption;
using Microsoft.VisualC;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Media.Imaging;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
    /// <summary>
    /// The explicit values, not the declaration order, fix each member's number.
    /// </summary>
    public enum AmDimIPEFitTolStyle
    {
        FttTolerance = 2,
        FttFit = 1,
        FttNone = 0
    }
}
