/*
 * Holds symbol library data for the ribbon. SymbolLibDatum carries one entry's name, command,
 * tooltip, category, default flag, reference count, object id and bitmap handle. SymbolLibData
 * groups entries for one symbol type, standard and class, together with a collection of recently
 * used indices. RecentLibSymbols keeps a collection of object ids for a type, standard and class.
 * Bitmap handles are released through Module1.DeleteObject only when DeleteBMP or DeleteBMPs is
 * called, because nothing here releases them automatically.
 */
using Autodesk.AutoCADM.Interop.ManagedWrapper;
using System;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCADM.Interop.Ribbon
{
	public partial class SymbolLibDatum
	{
		private string mSymLibName;

		private string mCmdStr;

		private string mTooltip;

		private string mCategory;

		private bool mIsDefault;

		private int mRefCount;

		/// <summary>
		/// Stored as given and exposed unchanged through ObjectId.
		/// </summary>
		private IntPtr mObjectId;

		private IntPtr mHBmp;

		public SymbolLibDatum(string name, string cmd, string ttip, string category, bool isDefault, int refCount, IntPtr objId, IntPtr bmp)
		{
			mSymLibName = name;
			mCmdStr = cmd;
			mTooltip = ttip;
			mCategory = category;
			mIsDefault = isDefault;
			mRefCount = refCount;
			mObjectId = objId;
			mHBmp = bmp;
		}

		public string Name => mSymLibName;

		public string Command => mCmdStr;

		public string Tooltip => mTooltip;

		public string Category => mCategory;

		public IntPtr ObjectId => mObjectId;

		public IntPtr HBMP => mHBmp;

		public bool IsDefault => mIsDefault;

		public int RefCount => mRefCount;

		/// <summary>
		/// Releases the bitmap once; HBMP is empty afterwards.
		/// </summary>
		public void DeleteBMP()
		{
			if (mHBmp != IntPtr.Zero)
			{
				Module1.DeleteObject(mHBmp);
				mHBmp = IntPtr.Zero;
			}
		}
	}

	public class RecentLibSymbols
	{
		private int symbolType;

		private string stdName;

		private string symStdClassName;

		private Collection<IntPtr> objIds;

		public RecentLibSymbols(int type, string standard, string className)
		{
			symbolType = type;
			stdName = standard;
			symStdClassName = className;
			objIds = new Collection<IntPtr>();
		}

		public int SymbolType => symbolType;

		public string Standard => stdName;

		public string SymStdClassName => symStdClassName;

		/// <summary>
		/// Returns the live collection, so callers add ids to it directly.
		/// </summary>
		public Collection<IntPtr> ObjIds => objIds;

	}

	public class SymbolLibData
	{
		private int mSymbolType;

		private string mStdName;

		private string mSymStdClassName;

		/// <summary>
		/// Starts empty. RecIndices returns this same collection, so callers fill it in place.
		/// </summary>
		private Collection<int> mRecentUsedIndices;

		private Collection<SymbolLibDatum> mSymbols;

		public static int GetNoteType()
		{
			// Fixed type codes: welding 0, surface 1, FCF 2, edge 3, note 4. They do not depend on
			// any instance.
			return 4;
		}

		public static int GetSurfType()
		{
			return 1;
		}

		public static int GetWeldingType()
		{
			return 0;
		}

		public static int GetFCFType()
		{
			return 2;
		}

		public static int GetEdgeType()
		{
			return 3;
		}

		public SymbolLibData(int type, string standard, string className)
		{
			mSymbolType = type;
			mStdName = standard;
			mSymStdClassName = className;
			mRecentUsedIndices = new Collection<int>();
			mSymbols = new Collection<SymbolLibDatum>();
		}

		public int SymbolType => mSymbolType;

		public string Standard => mStdName;

		public string SymStdClassName => mSymStdClassName;

		public Collection<int> RecIndices => mRecentUsedIndices;

		public Collection<SymbolLibDatum> SymLibs => mSymbols;

		public void DeleteBMPs()
		{
			// Null entries are skipped. Calling this twice is harmless because DeleteBMP zeroes
			// each handle after releasing it.
			if (mSymbols != null)
			{
				for (int index = 0; index < mSymbols.Count; index++)
				{
					SymbolLibDatum datum = mSymbols[index];
					if (datum != null)
					{
						datum.DeleteBMP();
					}
				}
			}
		}
	}
}
