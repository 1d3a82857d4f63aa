/*
 * Exposes a managed handle whose stored unmanaged pointer is reinterpreted as an AcMeDbAccess, and
 * declares a four-value TransType enumeration inside the class.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCADM.Interop.UnmanagedWrapper;

namespace Autodesk.AutoCADM.Interop.ManagedWrapper
{
    public sealed class AcmDbAccess : DisposableWrapper
    {
        internal unsafe AcMeDbAccess* GetImpObj()
        {
            return (AcMeDbAccess*)base.UnmanagedObject.ToPointer();
        }

        public enum TransType
        {
            kNone,
            kUseOpen,
            kUseTrans,
            kUseNestedTrans
        }
    }
}
