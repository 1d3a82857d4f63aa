/*
 * Gives a 12-byte native value type a destroy hook that forwards its pointer to Module1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Autodesk.AutoCAD.Runtime;

[StructLayout(LayoutKind.Sequential, Size = 12), MiscellaneousBits(64), NativeCppClass,
    DebugInfoInPDB]
internal struct DbRef__AcDbEntity
{
    [SpecialName]
    unsafe public static void MarshalDestroy(DbRef__AcDbEntity* h)
    {
        // The cast hands the memory at h to a helper that expects a DbRef.
        Module1.DestroyDbRef((DbRef*)h);
    }
}
