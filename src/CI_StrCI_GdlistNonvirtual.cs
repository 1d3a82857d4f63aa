/*
 * Gives a 12-byte native value type copy and destroy hooks, each passing its raw pointers
 * unchanged to a Module1 helper.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Autodesk.AutoCAD.Runtime;

[StructLayout(LayoutKind.Sequential, Size = 12), MiscellaneousBits(64), NativeCppClass,
    DebugInfoInPDB]
internal struct CI_StrCI_GdlistNonvirtual
{
    /// <summary>
    /// SpecialName marks these two methods as marshaling hooks.
    /// </summary>
    [SpecialName]
    unsafe public static void MarshalCopy(CI_StrCI_GdlistNonvirtual* h, CI_StrCI_GdlistNonvirtual* p)
    {
        // Both pointers must address valid instances of this struct.
        Module1.CopyStrGdlist(h, p);
    }

    [SpecialName]
    unsafe public static void MarshalDestroy(CI_StrCI_GdlistNonvirtual* h)
    {
        Module1.DestroyStrGdlist(h);
    }
}
