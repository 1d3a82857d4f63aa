using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;

// The host's state is one per process, as in the host itself.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MgdInterop.Tests
{
    /// <summary>
    /// Plays the host's part: opens a drawing and clicks ribbon items.
    /// </summary>
    static class Host
    {
        public static Document Open(Document doc)
        {
            Application.ActiveDocument = doc;
            return doc;
        }

        public static void Click(ICommand command, object value = null)
        {
            command.Execute(new RibbonItem { CommandParameter = value });
        }

        /// <summary>
        /// The names a tab raises from now on, in order.
        /// </summary>
        public static List<string> Record(INotifyPropertyChanged tab)
        {
            var raised = new List<string>();
            tab.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            return raised;
        }
    }
}
