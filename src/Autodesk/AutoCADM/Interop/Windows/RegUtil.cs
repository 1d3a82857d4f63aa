/*
 * IsIvInstalled is true whenever Module1.yc() returns nonzero, and it is evaluated afresh on every
 * read.
 */
using Autodesk.AutoCADM.Interop;
using Autodesk.AutoCADM.Interop.ManagedWrapper;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace Autodesk.AutoCADM.Interop.Windows
{
	public class RegUtil
	{
		public static bool IsIvInstalled
		{
			get
			{
				return Module1.yc() != 0;
			}
		}
	}
}
