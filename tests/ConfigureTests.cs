/*
 * Tests the configuration data model: cells that check, convert and remember values; tables that
 * find cells by name, position and reference code; and the byte-order reader the cells use. Most
 * cells are built through ShortCell, which accepts values up to a maximum, packs a short as two
 * big-endian bytes and defaults to 5. The assembly attribute here turns off parallel test runs for
 * the whole test assembly, so dialog tests that scan every open form run one at a time.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Configure.CsLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorroRio.Tests
{
    public class ConfigureTests
    {
        static readonly DeviceFunction[] Functions = { DeviceFunction.ReadAnalogHoldingRegister };

        /// <summary>
        /// Writes the high byte, then the low byte, and decodes with the big-endian reader, so a
        /// value round-trips through GetCommandValue and SetCommandValue; for example, 42 becomes
        /// {0, 42}.
        /// </summary>
        static ConfigDataCell<short> ShortCell(int refCode, short max)
        {
            return new ConfigDataCell<short>(refCode, Functions, () => new TextBox(), r => r <= max,
                r => new[] { (byte)(r >> 8), (byte)r }, r => CsBitConverter.ToInt16(r, 0, CsBitConverter.Endianness.BigEndian))
            { DefaultValue = 5 };
        }

        [Fact]
        public void CurrentDateCellDefaultsToNowWhilePlainCellKeepsItsDefault()
        {
            // On initialization the DefaultValue of 1 January 2000 gives way to the current time.
            var date = new CurrentDateConfigCell(1, Functions, () => new TextBox(), r => true, r => new byte[0], r => DateTime.MinValue)
            { DefaultValue = new DateTime(2000, 1, 1) };
            var before = DateTime.Now;
            date.InitializeValue();
            // Taking times before and after the call lets the check pass without knowing the exact
            // clock value.
            Assert.InRange(date.Value, before, DateTime.Now);
            Assert.InRange((DateTime)date.GetDefaultValue(), before, DateTime.Now);

            var plain = ShortCell(2, 100);
            // A plain cell starts at its DefaultValue, and InitializeValue returns it there after
            // an edit.
            Assert.Equal((short)5, plain.Value);
            plain.SetValue((short)7);
            plain.InitializeValue();
            Assert.Equal((short)5, plain.GetValue());
        }

        [Fact]
        public void CellRefusesFailedCheckAndConvertsCommandBytes()
        {
            var cell = ShortCell(1, 100);
            var changed = 0;
            cell.ValueChanged += (s, e) => changed++;

            // 101 fails the max check and the text fails conversion; neither changes the value or
            // raises ValueChanged.
            Assert.False(cell.SetValue((short)101));
            Assert.False(cell.SetValue("not a number"));
            Assert.Equal((short)5, cell.Value);
            Assert.Equal(0, changed);

            // Text is converted to short, so "42" is accepted and packs to {0, 42}, while the
            // before value stays at the earlier 5.
            Assert.True(cell.SetValue("42"));
            Assert.Equal(new byte[] { 0, 42 }, cell.GetCommandValue());
            Assert.Equal((short)5, cell.GetBeforeValue());
            Assert.Equal(1, changed);

            // {0x00, 0x10} reads big-endian as 16.
            cell.SetCommandValue(new byte[] { 0x00, 0x10 });
            Assert.Equal((short)16, cell.Value);
            // A received value that fails the check is not taken.
            cell.SetCommandValue(new byte[] { 0x01, 0x00 });
            // {0x01, 0x00} decodes to 256, which is over the max of 100, so the value stays 16.
            Assert.Equal((short)16, cell.Value);
        }

        [Fact]
        public void TableFindsCellsByNameIndexAndReferenceCode()
        {
            var table = new ConfigDataTable("T", () => new IConfigDataCell[0], () => new IConfigDataCell[0]);
            // The header column and header row are added first at index 0, so data cells sit at
            // column 1 and at rows 1 and up.
            var header = new ConfigDataColumn(table, "Header", true);
            var value = new ConfigDataColumn(table, "Value", false) { Caption = "Value", Width = 80 };
            table.Cols.Add(header);
            table.Cols.Add(value);
            table.Rows.Add(new ConfigDataRow(table, "Header", true));
            var rowA = new ConfigDataRow(table, "A", false) { Caption = "A" };
            table.Rows.Add(rowA);
            table.Rows.Add(new ConfigDataRow(table, "B", false) { Caption = "B" });
            var a = ShortCell(40001, 100);
            var b = ShortCell(40001, 100);
            // A cell can be placed by column and row objects or by column object and row name;
            // either way the cell's Table is set.
            table[value, rowA] = a;
            table[value, "B"] = b;

            Assert.Same(a, table["Value", "A"]);
            // Index [1, 2] is the Value column and the third row, B. [0, 1] is the header column,
            // which holds no cell, and [5, 5] lies past the ends yet still yields null instead of
            // throwing.
            Assert.Same(b, table[1, 2]);
            Assert.Null(table[0, 1]);
            Assert.Null(table[5, 5]);
            Assert.Same(table, a.Table);
            // Both cells share reference 40001: FindCell returns a, FindAllCell returns a then b,
            // and an unknown code gives null.
            Assert.Same(a, table.FindCell(40001));
            Assert.Equal(new IConfigDataCell[] { a, b }, table.FindAllCell(40001));
            Assert.Null(table.FindCell(40002));

            a.SetValue((short)9);
            // Resets every cell to its default, so a's 9 goes back to 5.
            table.InitiallizeTable();
            Assert.Equal((short)5, a.Value);
        }

        [Fact]
        public void BitConverterReadsBothByteOrders()
        {
            var bytes = new byte[] { 0xFF, 0x12, 0x34 };
            // From offset 1, bytes 0x12 and 0x34 read as 0x1234 big-endian and 0x3412
            // little-endian. From offset 0, 0xFF12 is -238 as a signed short. Offset 2 leaves only
            // one byte and throws.
            Assert.Equal((short)0x1234, CsBitConverter.ToInt16(bytes, 1, CsBitConverter.Endianness.BigEndian));
            Assert.Equal((short)0x3412, CsBitConverter.ToInt16(bytes, 1, CsBitConverter.Endianness.LittleEndian));
            Assert.Equal((short)-238, CsBitConverter.ToInt16(bytes, 0, CsBitConverter.Endianness.BigEndian));
            Assert.Throws<ArgumentException>(() => CsBitConverter.ToInt16(bytes, 2, CsBitConverter.Endianness.BigEndian));
        }
    }
}
