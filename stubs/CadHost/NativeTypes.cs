// Stand-in for the CAD host's native types that the plug-in's pointer casts name. They live in
// native memory (NativeHeap) with plain layouts; the host's native functions (stubs/Native) act on
// them. The Create methods are how the host's part builds objects in a drawing.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The host's native heap; counts the blocks that are allocated and not yet freed.
/// </summary>
public static class NativeHeap
{
    public static int Live { get; private set; }

    public static unsafe IntPtr Alloc(int size)
    {
        IntPtr block = Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
            ((byte*)block)[i] = 0;
        Live++;
        return block;
    }

    public static void Free(IntPtr block)
    {
        Marshal.FreeHGlobal(block);
        Live--;
    }
}

/// <summary>
/// Header of every database object: its native class name.
/// </summary>
public struct AcDbObject
{
    public IntPtr ClassName;

    internal static IntPtr Create(int size, string className)
    {
        IntPtr obj = NativeHeap.Alloc(size);
        Marshal.WriteIntPtr(obj, Marshal.StringToHGlobalUni(className));
        return obj;
    }
}

/// <summary>
/// A reference to a database object, which it opens on request.
/// </summary>
public unsafe struct DbRef
{
    public AcDbObject* Object;

    public AcDbObject* GetObject()
    {
        return Object;
    }

    public AcDbObject* GetObject(AcDb.OpenMode mode)
    {
        return Object;
    }

    public static IntPtr Create(IntPtr obj)
    {
        IntPtr reference = NativeHeap.Alloc(sizeof(DbRef));
        ((DbRef*)reference)->Object = (AcDbObject*)obj;
        return reference;
    }
}

public struct AcString
{
    public IntPtr Data;

    public AcString(string text)
    {
        Data = Marshal.StringToHGlobalUni(text);
    }
}

/// <summary>
/// A value of one of a few types, in a 32-byte block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct AcRxValue
{
    public enum Kind
    {
        Empty,
        Bool,
        Int,
        Double
    }

    public Kind Type;

    /// <summary>
    /// The value's bytes, from the first; the rest stay zero so that equal values compare equal.
    /// </summary>
    public long Data;
}

/// <summary>
/// Type codes numbered as System.TypeCode, which the plug-in casts to them.
/// </summary>
public enum GeTypeCode
{
    Empty = 0,
    Object = 1,
    DBNull = 2,
    Boolean = 3,
    Char = 4,
    SByte = 5,
    Byte = 6,
    Int16 = 7,
    UInt16 = 8,
    Int32 = 9,
    UInt32 = 10,
    Int64 = 11,
    UInt64 = 12,
    Single = 13,
    Double = 14,
    Decimal = 15,
    DateTime = 16,
    String = 18
}

public enum G3vColumnUnitType
{
    eCuNone = 8192,
    eCuLength = 8961,
    eCuAngle = 8962,
    eCuForce = 8967,
    eCuTime = 8963,
    eCuMass = 8964,
    eCuArea = 8965,
    eCuVolume = 8966,
    eCuSpringRate = 8968,
    eCuPressure = 8969,
    eCuDensity = 8970,
    eCuSpeed = 8971,
    eCuPower = 8972,
    eCuTorque = 8973,
    eCuThreadFactor = 8974,
    eCuLinDensity = 8975,
    eCuVoltage = 8976,
    eCuCurrent = 8977,
    eCuResistance = 8978,
}

public struct G3vColumnProperties
{
    public ATL.CSimpleStringT Name;

    public ATL.CSimpleStringT Unit;

    public int Key;

    public G3vColumnUnitType Dimension;
}

public struct G3vColumnImp
{
    public enum ColType
    {
        eNormal,
        eGlobal,
        eCalculate,
        eUndefined
    }
}

public enum G3vDBType
{
    eUnknownDb,
    eServiceDb,
    eRuleDb,
    eStdpDb,
    eVarioDb,
    eCustomDb
}

public unsafe struct AcmPartPropertiesTable
{
    public AcDbObject Header;

    public uint Columns;

    public uint Rows;

    public G3vColumnProperties* ColumnData;

    public ATL.CSimpleStringT Language;

    public ATL.CSimpleStringT Codepage;

    public enum GeExpressionErrCode
    {
        eOk,
        eMismatchSymDataType,
        eMismatchAssignedSymDataType,
        eCyclicDependency,
        eBadSyntax
    }

    public static IntPtr Create(string language, string codepage, uint rows, params (string name, string unit, int key)[] columns)
    {
        AcmPartPropertiesTable* table = (AcmPartPropertiesTable*)AcDbObject.Create(sizeof(AcmPartPropertiesTable), "AcmPartPropertiesTable");
        table->Columns = (uint)columns.Length;
        table->Rows = rows;
        table->ColumnData = (G3vColumnProperties*)NativeHeap.Alloc(sizeof(G3vColumnProperties) * columns.Length);
        for (int i = 0; i < columns.Length; i++)
        {
            table->ColumnData[i].Name = new ATL.CSimpleStringT(columns[i].name);
            table->ColumnData[i].Unit = new ATL.CSimpleStringT(columns[i].unit);
            table->ColumnData[i].Key = columns[i].key;
        }
        table->Language = new ATL.CSimpleStringT(language);
        table->Codepage = new ATL.CSimpleStringT(codepage);
        return (IntPtr)table;
    }
}

public struct AcmPPTemplateMgr
{
    public AcDbObject Header;

    public static unsafe IntPtr Create()
    {
        return AcDbObject.Create(sizeof(AcmPPTemplateMgr), "AcmPPTemplateMgr");
    }
}

namespace ATL
{
    /// <summary>
    /// A string: one pointer to its UTF-16 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct CSimpleStringT
    {
        public IntPtr Data;

        public CSimpleStringT(string text)
        {
            Data = Marshal.StringToHGlobalUni(text);
        }
    }
}

namespace AcDb
{
    public enum OpenMode
    {
        kForRead = 0,
        kForWrite = 1,
        kForNotify = 2
    }
}

namespace Acm
{
    public enum ArrowType
    {
        kNone,
        kClosedFilled,
        kClosedBlank,
        kOpen,
        kDot,
        kTick,
        kIntegral
    }
}

namespace Autodesk.AutoCADM.Interop.UnmanagedWrapper
{
    /// <summary>
    /// The native side of the plug-in's database access.
    /// </summary>
    public struct AcMeDbAccess
    {
    }
}
