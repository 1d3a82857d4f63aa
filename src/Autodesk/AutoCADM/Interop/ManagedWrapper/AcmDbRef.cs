/*
 * Wraps a native DbRef pointer and resolves it to managed DBObject instances: each getter asks the
 * native reference for its object, returns null when none comes back, and otherwise builds a
 * wrapper through RXObject.Create.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCADM.Interop.ManagedWrapper;
using Autodesk.AutoCADM.Interop.UnmanagedWrapper;

namespace Autodesk.AutoCADM.Interop.ManagedWrapper
{
    public sealed class AcmDbRef : DisposableWrapper
    {
        public AcmDbRef(nint unmanagedPointer, bool autoDelete)
            : base(unmanagedPointer, autoDelete)
        {
        }

        public DBObject GetObject()
        {
            unsafe
            {
                AcDbObject* unmanagedObject = GetImpObj()->GetObject();
                // Passing false for autoDelete means the returned wrapper does not delete the
                // native object when it is disposed.
                return unmanagedObject == null ? null : (DBObject)RXObject.Create(new System.IntPtr(unmanagedObject), false);
            }
        }

        public DBObject GetConstObject()
        {
            unsafe
            {
                // Unlike GetObject, this call explicitly requests read mode.
                AcDbObject* unmanagedObject = GetImpObj()->GetObject(AcDb.OpenMode.kForRead);
                return unmanagedObject == null ? null : (DBObject)RXObject.Create(new System.IntPtr(unmanagedObject), false);
            }
        }

        internal unsafe DbRef* GetImpObj()
        {
            return (DbRef*)base.UnmanagedObject.ToPointer();
        }
    }
}
