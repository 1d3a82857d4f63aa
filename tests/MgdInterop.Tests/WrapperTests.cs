/*
 * Checks the managed wrappers over native structures. AcmDbRef turns a native pointer into a
 * PartPropTable or PPTemplateMgr, or into null when there is no object. ColumnProperties reads and
 * writes the table's native column data. ValVariant holds a typed value with an empty flag and
 * frees its native allocation once. The string, parameter and error-code helpers read from their
 * native forms.
 */
using System;
using ATL;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCADM.Interop;
using Autodesk.AutoCADM.Interop.ManagedWrapper;
using Xunit;

namespace MgdInterop.Tests
{
    public unsafe class WrapperTests
    {
        [Fact]
        public void AReferenceOpensAPartPropertyTableWithItsColumns()
        {
            // The arguments are language, codepage, row count and then each column as a (name,
            // unit, key) tuple, so this table has 3 rows and 2 columns.
            IntPtr native = AcmPartPropertiesTable.Create("en", "1252", 3, ("Length", "mm", 7), ("Angle", "rad", 8));
            var reference = new AcmDbRef(DbRef.Create(native), false);
            // Const and non-const access both wrap the same native object as a PartPropTable.
            Assert.IsType<PartPropTable>(reference.GetConstObject());
            var table = Assert.IsType<PartPropTable>(reference.GetObject());
            Assert.Equal(2u, table.columns());
            Assert.Equal(3u, table.rows());
            Assert.Equal("en", table.Language);
            Assert.Equal("1252", table.Codepage);

            ColumnProperties length = table.columnProp(0), angle = table.columnProp(1);
            Assert.Equal(new object[] { "Length", "mm", 7 }, new object[] { length.ColName, length.Unit, length.Key });
            length.Key = 9;
            Assert.Equal(9, length.Key);
            length.Dimension = ColumnProperties.ColumnUnitType.eCuForce;
            // Reading the raw struct through the pointer shows that the setter writes straight
            // into native column data, with the managed enum mapped to G3vColumnUnitType.
            Assert.Equal(G3vColumnUnitType.eCuForce, ((AcmPartPropertiesTable*)native)->ColumnData[0].Dimension);
            Assert.Equal(1.0, length.GetSysUnitFactor());
            // The "mm" column's factor is 1.0, and the "rad" column's factor is 180/π, which turns
            // radians into degrees.
            Assert.Equal(180 / Math.PI, angle.GetSysUnitFactor());
            // CopyFrom overwrites the name, unit and key together.
            length.CopyFrom(angle);
            Assert.Equal(new object[] { "Angle", "rad", 8 }, new object[] { length.ColName, length.Unit, length.Key });
            Assert.Equal("Double", ColumnProperties.CodeToLocString(TypeCode.Double));

            Assert.IsType<PPTemplateMgr>(new AcmDbRef(DbRef.Create(AcmPPTemplateMgr.Create()), false).GetObject());
        }

        [Fact]
        public void NoObjectAndNoColumnGiveNull()
        {
            // A null native pointer gives null from both accessors rather than a wrapper around
            // nothing.
            var empty = new AcmDbRef(DbRef.Create(IntPtr.Zero), false);
            Assert.Null(empty.GetObject());
            Assert.Null(empty.GetConstObject());
            var table = (PartPropTable)new AcmDbRef(DbRef.Create(AcmPartPropertiesTable.Create("en", "1252", 0, ("A", "mm", 1))), false).GetObject();
            // With only one column, index 1 is out of range and gives null.
            Assert.Null(table.columnProp(1));
        }

        [Fact]
        public void AValueHoldsCopiesComparesAndFreesItsNativeValue()
        {
            var flag = new ValVariant(true);
            var count = new ValVariant(42);
            var size = new ValVariant(2.5) { IsFlaggedEmpty = true };
            Assert.True(flag.Bool);
            Assert.Equal(42, count.Int);
            Assert.Equal(2.5, size.Double);

            var copy = new ValVariant(0);
            Assert.False(copy.IsSame(size));
            copy.CopyFrom(size);
            // CopyFrom carries over both the value and IsFlaggedEmpty.
            Assert.True(copy.IsSame(size));
            Assert.True(copy.IsFlaggedEmpty);
            // Copying from null leaves the current value and flag as they were.
            copy.CopyFrom(null);
            Assert.Equal(2.5, copy.Double);
            Assert.True(copy.IsFlaggedEmpty);
            // The stored type counts toward sameness, so int 1 and double 1.0 differ.
            Assert.False(new ValVariant(1).IsSame(new ValVariant(1.0)));

            int live = NativeHeap.Live;
            copy.Dispose();
            copy.Dispose();
            // Two Dispose calls free exactly one native allocation.
            Assert.Equal(live - 1, NativeHeap.Live);
        }

        [Fact]
        public void ATypedReadOfAnotherTypeGivesZero()
        {
            // Reading a value through an accessor for a different type gives that type's zero or
            // false, not a conversion.
            Assert.False(new ValVariant(7).Bool);
            Assert.Equal(0.0, new ValVariant(7).Double);
            Assert.Equal(0, new ValVariant(true).Int);
        }

        [Fact]
        public void StringsAndCodesAreReadFromTheirNativeForm()
        {
            var text = new CSimpleStringT("abc");
            // The wrapper is reinterpreted in place through a pointer cast, so it must stay on the
            // stack, where its address stays fixed.
            Assert.Equal("abc", StringUtil.CStringToString((CStringT*)&text));
            var acText = new AcString("xyz");
            Assert.Equal("xyz", StringUtil.AcStringToString(&acText));
            Assert.Equal(5, CommandUtil.GetParameterValue(new RibbonItem { CommandParameter = 5 }));
            // A sender that is not a RibbonItem gives null, not an exception.
            Assert.Null(CommandUtil.GetParameterValue(new object()));
            int code = 2;
            // The code is read through a pointer to a local int and mapped to an ErrCode.
            Assert.Equal(ErrCode.eInvalidInput, AcmGe.ToErrCode(&code));
        }
    }
}
