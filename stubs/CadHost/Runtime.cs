// Stand-in for the CAD host's managed API that the plug-in imports: the wrapper base classes, the
// wrapper factory and the interface of a loadable extension. Only the members the plug-in calls.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// A managed object that stands for a native one and keeps its pointer.
    /// </summary>
    public class DisposableWrapper
    {
        private IntPtr m_unmanagedObject;

        protected DisposableWrapper()
        {
        }

        protected DisposableWrapper(IntPtr unmanagedPointer, bool autoDelete)
        {
            m_unmanagedObject = unmanagedPointer;
        }

        public IntPtr UnmanagedObject => m_unmanagedObject;
    }

    public class RXObject : DisposableWrapper
    {
        protected RXObject(IntPtr unmanagedPointer, bool autoDelete)
            : base(unmanagedPointer, autoDelete)
        {
        }

        /// <summary>
        /// Builds the wrapper that a [Wrapper] attribute names for the native object's class, searched
        /// in the loaded assemblies that build on this API.
        /// </summary>
        public static unsafe RXObject Create(IntPtr unmanagedPointer, bool autoDelete)
        {
            string className = Marshal.PtrToStringUni(((AcDbObject*)unmanagedPointer)->ClassName);
            string api = typeof(RXObject).Assembly.GetName().Name;
            Type wrapper = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == api))
                .SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.GetCustomAttributes(typeof(WrapperAttribute), false)
                    .Cast<WrapperAttribute>().Any(w => w.Name == className));
            if (wrapper == null)
                throw new InvalidOperationException("No wrapper for native class " + className);
            return (RXObject)Activator.CreateInstance(wrapper, unmanagedPointer, autoDelete);
        }
    }

    /// <summary>
    /// Names the native class that a managed wrapper stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// What the host calls on a plug-in's extension class when it loads and unloads it.
    /// </summary>
    public interface IExtensionApplication
    {
        void Initialize();

        void Terminate();
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBObject : Autodesk.AutoCAD.Runtime.RXObject
    {
        protected DBObject(IntPtr unmanagedPointer, bool autoDelete)
            : base(unmanagedPointer, autoDelete)
        {
        }
    }
}
