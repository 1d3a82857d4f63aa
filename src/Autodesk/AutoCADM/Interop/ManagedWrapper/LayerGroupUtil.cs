/*
 * Declares an empty public class with no members.
 */
using System.Runtime.CompilerServices;

namespace Autodesk.AutoCADM.Interop.ManagedWrapper
{
	public class LayerGroupUtil
	{
	}
}
