/*
 * Wraps native part-property and value objects for managed callers, turning native status codes,
 * enums and strings into .NET values. Each wrapper class gets its native object through GetImpObj,
 * which reads the pointer held by its base class. It then calls a Module1 native function and uses
 * GC.KeepAlive so the wrapper, and the native object it holds, stays reachable until that call
 * returns. ValVariant allocates and frees its own native value, while column and table wrappers
 * borrow pointers handed to them. MgdApp passes host load and unload to native setup and teardown,
 * and the layout structs at the end send destruction to native destroy functions.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

internal partial class Module1
{
}
namespace Autodesk.AutoCADM.Interop.ManagedWrapper
{
    public class AcmGe
    {
        /// <summary>
        /// Reads the int at pt and casts it without a range check, so a native code outside 0 to 4
        /// becomes an unnamed ErrCode value; pt must point to readable memory.
        /// </summary>
        public unsafe static ErrCode ToErrCode(int* pt)
        {
            return (ErrCode)(*pt);
        }
    }

    /// <summary>
    /// Status of a native geometry call; the values are the native codes.
    /// </summary>
    public enum ErrCode
    {
        eOk = 0,
        eFail = 1,
        eInvalidInput = 2,
        eOutOfMemory = 3,
        eNotImplemented = 4,
    }
}
namespace Autodesk.AutoCADM.Interop
{
    public class StringUtil
    {
        /// <summary>
        /// Gets the native buffer through CSimpleStringGetString and copies it as UTF-16 up to the
        /// first null character, so the result does not depend on the native string afterwards.
        /// </summary>
        public unsafe static string CStringToString(CStringT* cstr)
        {
            return Marshal.PtrToStringUni((IntPtr)Module1.CSimpleStringGetString((CSimpleStringT*)cstr));
        }

        /// <summary>
        /// Works like CStringToString, but gets the character pointer with AcStringKwszPtr.
        /// </summary>
        public unsafe static string AcStringToString(AcString* cstr)
        {
            return Marshal.PtrToStringUni((IntPtr)Module1.AcStringKwszPtr(cstr));
        }
    }

    public class AcmCIUtil
    {
    }

    public class MFCUtil
    {
    }

    public class ImageUtil
    {
    }

    public class CommandUtil
    {
        /// <summary>
        /// Finds a property named CommandParameter through TypeDescriptor, with the true argument
        /// making the name match case-insensitive. It returns null when the object has no such
        /// property, so callers cannot tell that case from a property whose value is null.
        /// </summary>
        public static object GetParameterValue(object parameter)
        {
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(parameter).Find("CommandParameter", true);
            if (propertyDescriptor == null)
            {
                return null;
            }

            return propertyDescriptor.GetValue(parameter);
        }
    }
}
namespace Autodesk.AutoCADM.Interop.ManagedWrapper
{
    public class ValVariant : IDisposable
    {
        /// <summary>
        /// Owns the native value built by a constructor; DeleteImpVariant sets it back to null.
        /// </summary>
        private unsafe AcRxValue* m_ImpVariant;

        /// <summary>
        /// Managed-only marker kept beside the native value; CopyFrom carries it over, but IsSame
        /// ignores it.
        /// </summary>
        private bool m_bIsFlaggedEmpty;

        /// <summary>
        /// Each constructor builds the 32-byte native value that DeleteImpVariant destroys and frees.
        /// </summary>
        public unsafe ValVariant([MarshalAs(UnmanagedType.U1)] bool value)
        {
            // The overload is picked by argument type, so the native value holds a bool, int or
            // double, which the matching getter below reads back.
            m_ImpVariant = Module1.AcRxValueConstruct((AcRxValue*)Module1.@new(32uL), value);
        }

        public unsafe ValVariant(int value)
        {
            m_ImpVariant = Module1.AcRxValueConstruct((AcRxValue*)Module1.@new(32uL), value);
        }

        public unsafe ValVariant(double value)
        {
            m_ImpVariant = Module1.AcRxValueConstruct((AcRxValue*)Module1.@new(32uL), value);
        }

        /// <summary>
        /// Runs the native destructor before releasing the 32 bytes, because the storage must still
        /// exist while it is torn down. Clearing the pointer afterwards turns a second Dispose into
        /// a no-op.
        /// </summary>
        private unsafe void DeleteImpVariant()
        {
            AcRxValue* imVariant = m_ImpVariant;
            if (imVariant != null)
            {
                Module1.AcRxValueDestroy(imVariant);
                Module1.delete(imVariant, 32uL);
                m_ImpVariant = null;
            }

            GC.KeepAlive(this);
        }

        public bool IsFlaggedEmpty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_bIsFlaggedEmpty;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_bIsFlaggedEmpty = value;
            }
        }

        public unsafe bool Bool
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Asks the native side for a bool view of the stored value; a null result is
                // treated as no bool.
                bool* ptr = Module1.RxValueCastBool(m_ImpVariant);
                GC.KeepAlive(this);
                bool result;
                if (ptr != null)
                {
                    // Reads the single byte and compares it with zero instead of trusting it to be
                    // exactly 0 or 1.
                    result = *(byte*)ptr != 0;
                }
                else
                {
                    // A null cast and a stored false both give false, so callers cannot tell them
                    // apart.
                    result = false;
                }

                return result;
            }
        }

        public unsafe int Int
        {
            get
            {
                int* ptr = Module1.RxValueCastInt(m_ImpVariant);
                GC.KeepAlive(this);
                int result;
                if (ptr != null)
                {
                    result = *ptr;
                }
                else
                {
                    // Falls back to 0 when the cast gives null, the same way Bool falls back to
                    // false.
                    result = 0;
                }

                return result;
            }
        }

        public unsafe double Double
        {
            get
            {
                // Starting at 0.0 means a null cast returns 0.0 without a separate branch.
                double result = 0.0;
                double* ptr = Module1.RxValueCastDouble(m_ImpVariant);
                GC.KeepAlive(this);
                if (ptr != null)
                {
                    result = *ptr;
                }

                return result;
            }
        }

        public unsafe void CopyFrom(ValVariant pSrc)
        {
            // A null source is ignored, which leaves both the native value and the flag unchanged.
            if (pSrc != null)
            {
                Module1.AcRxValueAssign(m_ImpVariant, pSrc.m_ImpVariant);
                m_bIsFlaggedEmpty = pSrc.m_bIsFlaggedEmpty;
                GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSame(ValVariant var)
        {
            // Equality is decided only by the native comparison of the two values, so variants
            // that differ only in IsFlaggedEmpty count as the same.
            bool result = Module1.AcRxValueIsEqual(m_ImpVariant, var.m_ImpVariant);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Native memory is freed only on the disposing path. The class has no finalizer, so an
        /// undisposed ValVariant keeps its 32 bytes.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DeleteImpVariant();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    public partial class ColumnProperties : DisposableWrapper
    {
        /// <summary>
        /// Holds a native G3vColumnProperties pointer and passes autoDelete unchanged to
        /// DisposableWrapper.
        /// </summary>
        public ColumnProperties(nint unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
            : base(unmanagedPointer, autoDelete)
        {
        }

        public unsafe void CopyFrom(ColumnProperties colProp)
        {
            // Gets the source pointer through the internal GetImpObj, so colProp must be non-null;
            // its native contents are copied into this object's native properties.
            G3vColumnProperties* impObj = colProp.GetImpObj();
            Module1.G3vColumnPropertiesCopyFrom(GetImpObj(), impObj);
            GC.KeepAlive(this);
        }

        public unsafe double GetSysUnitFactor()
        {
            // Always passes 0 and true as the fixed extra arguments of the native call.
            double result = Module1.G3vColumnPropertiesGetSysUnitFactor(GetImpObj(), 0L, true);
            GC.KeepAlive(this);
            return result;
        }

        public static unsafe string CodeToLocString(TypeCode tc)
        {
            // Casts the managed TypeCode to the native GeTypeCode by number, so the two enums must
            // share numeric values for the lookup to match.
            return Marshal.PtrToStringUni((IntPtr)Module1.GeTypeCodeToLocString((GeTypeCode)tc));
        }

        public unsafe string ColName
        {
            get
            {
                // The native call returns a string object, and CStringToPointer exposes its
                // buffer. The text is copied into a managed string before this wrapper can be
                // released.
                string result = Marshal.PtrToStringUni((IntPtr)Module1.CStringToPointer(Module1.G3vColumnPropertiesColName(GetImpObj())));
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe string Unit
        {
            get
            {
                string result = Marshal.PtrToStringUni((IntPtr)Module1.CStringToPointer(Module1.G3vColumnPropertiesUnit(GetImpObj())));
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Write-only; the enum number goes across unchanged, for example eCuLength becomes native
        /// unit type 8961.
        /// </summary>
        public unsafe ColumnUnitType Dimension
        {
            set
            {
                Module1.G3vColumnPropertiesSetDimension(GetImpObj(), (G3vColumnUnitType)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int Key
        {
            get
            {
                int result = Module1.G3vColumnPropertiesKey(GetImpObj());
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.G3vColumnPropertiesSetKey(GetImpObj(), value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Internal rather than private so CopyFrom can reach another instance's native pointer.
        /// </summary>
        internal unsafe G3vColumnProperties* GetImpObj()
        {
            void* result = base.UnmanagedObject.ToPointer();
            GC.KeepAlive(this);
            return (G3vColumnProperties*)result;
        }

        /// <summary>
        /// Reinterprets the unsigned bits as int before the cast, so for example 3 becomes
        /// eCfIsVisible | eCfEditAllowed.
        /// </summary>
        private unsafe ColumnFlags ToColFlag(uint* pt)
        {
            return (ColumnFlags)(*(int*)pt);
        }

        private unsafe ColumnUnitType ToColumnUnitType(G3vColumnUnitType* pt)
        {
            return (ColumnUnitType)(*pt);
        }

        public enum ColType
        {
            eNormal = 0,
            eGlobal = 1,
            eCalculate = 2,
            eUndefined = 3,
        }

        /// <summary>
        /// Values are single bits, so a column can combine several of them.
        /// </summary>
        [Flags]
        public enum ColumnFlags
        {
            eNone = 0,
            eCfIsVisible = 1,
            eCfEditAllowed = 2,
            eCfDeleteAllowed = 4,
            eCfConectionColumn = 8,
            eCfImportedColumn = 16,
        }

        /// <summary>
        /// The numbers are not in declaration order (eCuForce 8967 comes after eCuVolume 8966
        /// here), and conversions rely only on numeric equality.
        /// </summary>
        public enum ColumnUnitType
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
    }

    /// <summary>
    /// The Wrapper attribute ties this managed type to the named native class.
    /// </summary>
    [Wrapper("AcmPartPropertiesTable")]
    public class PartPropTable : DBObject
    {
        public PartPropTable(nint unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
            : base(unmanagedPointer, autoDelete)
        {
        }

        public unsafe ColumnProperties columnProp(uint index)
        {
            // Runs the native lookup once to test for null and again to build the wrapper; the
            // index is not range-checked here.
            if (Module1.AcmPartPropertiesTableColumnProp(GetImpObj(), index) != null)
            {
                // autoDelete false marks the column object as borrowed from the table, not owned
                // by this wrapper.
                ColumnProperties result = new ColumnProperties((nint)Module1.AcmPartPropertiesTableColumnProp(GetImpObj(), index), false);
                GC.KeepAlive(this);
                return result;
            }

            return null;
        }

        /// <summary>
        /// Column count straight from the native table; together with rows() it gives the table's
        /// size.
        /// </summary>
        public unsafe uint columns()
        {
            uint result = Module1.AcmPartPropertiesTableColumns(GetImpObj());
            GC.KeepAlive(this);
            return result;
        }

        public unsafe uint rows()
        {
            uint result = Module1.AcmPartPropertiesTableRows(GetImpObj());
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string Language
        {
            get
            {
                // Copies the native language string into a managed string, the same way ColName
                // does.
                string result = Marshal.PtrToStringUni((IntPtr)Module1.CStringToPointer(Module1.AcmPartPropertiesTableLanguage(GetImpObj())));
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe string Codepage
        {
            get
            {
                string result = Marshal.PtrToStringUni((IntPtr)Module1.CStringToPointer(Module1.AcmPartPropertiesTableCodepage(GetImpObj())));
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Same pattern as ColumnProperties.GetImpObj, but private and typed to the native table.
        /// </summary>
        private unsafe AcmPartPropertiesTable* GetImpObj()
        {
            void* result = base.UnmanagedObject.ToPointer();
            GC.KeepAlive(this);
            return (AcmPartPropertiesTable*)result;
        }

        private unsafe ColumnProperties.ColType ToColType(G3vColumnImp.ColType* pt)
        {
            return (ColumnProperties.ColType)(*pt);
        }

        /// <summary>
        /// Converts by number, so the native codes must equal the managed ones, for example cyclic
        /// dependency is 3.
        /// </summary>
        private unsafe ExpressionErrCode ToExpErrCode(AcmPartPropertiesTable.GeExpressionErrCode* pt)
        {
            return (ExpressionErrCode)(*pt);
        }

        public enum ExpressionErrCode
        {
            eExpressionOk = 0,
            eExpressionMismatchSymDataType = 1,
            eExpressionMismatchAssignedSymDataType = 2,
            eExpressionCyclicDependency = 3,
            eExpressionBadSyntax = 4,
        }
    }

    /// <summary>
    /// Wraps the native template manager, which only exposes its pointer and database-type
    /// conversion here.
    /// </summary>
    [Wrapper("AcmPPTemplateMgr")]
    public class PPTemplateMgr : DBObject
    {
        public PPTemplateMgr(nint unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
            : base(unmanagedPointer, autoDelete)
        {
        }

        private unsafe AcmPPTemplateMgr* GetImpObj()
        {
            void* result = base.UnmanagedObject.ToPointer();
            GC.KeepAlive(this);
            return (AcmPPTemplateMgr*)result;
        }

        /// <summary>
        /// Static because it reads only the passed value and no instance state.
        /// </summary>
        private static unsafe DBType ToDBType(G3vDBType* dbType)
        {
            return (DBType)(*dbType);
        }

        public enum DBType
        {
            eUnknownDb = 0,
            eServiceDb = 1,
            eRuleDb = 2,
            eStdpDb = 3,
            eVarioDb = 4,
            eCustomDb = 5,
        }
    }
}
namespace MgdInterop
{
    public partial class MgdApp : IExtensionApplication
    {
        public virtual void Initialize()
        {
            // Runs when the host loads the extension so the native side sets up what it needs.
            Module1.InitApp();
        }

        /// <summary>
        /// Counterpart to Initialize, called when the host unloads the extension.
        /// </summary>
        public virtual void Terminate()
        {
            Module1.TerminateApp();
        }
    }
}
namespace ATL
{
    /// <summary>
    /// Matches the 8-byte native string layout. The m_data field only reserves that space, and
    /// native code manages its contents.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    public struct CStringT
    {
        private long m_data;

        /// <summary>
        /// Hands teardown of the native string to CStringTDestroy.
        /// </summary>
        [SpecialName]
        public static unsafe void Destroy(CStringT* obj)
        {
            Module1.CStringTDestroy(obj);
        }
    }
}
/// <summary>
/// Size 16 pads the single 8-byte field out to the native variant's full layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct GeVariant
{
    private long m_data;

    [SpecialName]
    public static unsafe void Destroy(GeVariant* obj)
    {
        Module1.GeVariantDestroy(obj);
    }
}
/// <summary>
/// Same size as CStringT, and destroyed through CStringTDestroy after a pointer cast, so the two
/// layouts must stay identical.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CI_Str
{
    private long m_data;

    [SpecialName]
    public static unsafe void Destroy(CI_Str* obj)
    {
        Module1.CStringTDestroy((CStringT*)obj);
    }
}
/// <summary>
/// Matches an 8-byte native string, with teardown done by GeStringDestroy.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GeString
{
    private long m_data;

    [SpecialName]
    public static unsafe void Destroy(GeString* obj)
    {
        Module1.GeStringDestroy(obj);
    }
}
