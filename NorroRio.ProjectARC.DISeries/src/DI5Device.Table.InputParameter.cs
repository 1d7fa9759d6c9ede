/*
 * Builds the DI5 device's input parameter configuration table: a header column and a value column,
 * a header row, then one row per device register. Each value cell is a typed ConfigDataCell built
 * from six parts: its register address, the shared analog read/write functions, an editor factory,
 * a validity predicate, a converter to a command and a converter back from the register. The
 * validity checks of most rows read the range kind cell at check time, so whether a row is
 * accepted depends on the current range kind. Cells whose register scaling depends on
 * decimal-place settings are appended to _syncInputParameterCells, which the table reads through
 * its lambda. The range kind cell must be built first, and the range scale min and max cells refer
 * to each other through locals.
 */
using NorroRio.Extensions;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.DISeries.Param;
using System;
using System.Linq;
using System.Windows.Forms;

using P = NorroRio.ProjectARC.DISeries.Properties.Resources;

namespace NorroRio.ProjectARC.DISeries
{
    /// <summary>
    /// 入力パラメータテーブル
    /// </summary>
    public partial class DI5Device
    {
        #region 入力パラメータ

        /// <summary>
        /// 入力パラメータテーブルを作成します。
        /// </summary>
        protected virtual ConfigDataTable CreateInputParameterTable()
        {
            // Assigned only once the table is constructed below, and returned unchanged after
            // every row is filled.
            ConfigDataTable table;   // 戻り値 
            // Both locals start as null so that each range scale lambda can capture the other
            // variable. The closures read the variable when they run, not its value at capture.
            ConfigDataCell<Decimal> rangeScaleMinCell = null;
            // Read by the min cell's validity lambda, which is created before this variable is
            // assigned.
            ConfigDataCell<Decimal> rangeScaleMaxCell = null;

            // 初期化
            table = new ConfigDataTable("InputParameter", null, () => _syncInputParameterCells);

            // 列の追加
            var headerColumn = new ConfigDataColumn(table, "Header", true) { Width = P.DI5_Table_InputParameter_ColumnWidth_Header.ConvertTo<Int32>(), Caption = string.Empty };
            // Column widths come from resource strings converted to Int32, so a resource that
            // cannot be converted fails while the table is being built.
            table.Cols.Add(headerColumn);
            // The value column is the one every parameter cell below is placed in.
            var valueColumn = new ConfigDataColumn(table, "Value", false) { Width = P.DI5_Table_InputParameter_ColumnWidth_Value.ConvertTo<Int32>(), Caption = P.DI5_Table_InputParameter_ColumnCaption_Value };
            // Each cell is addressed by this column together with a row name, so the row names
            // used below must match the names given to ConfigDataRow exactly.
            table.Cols.Add(valueColumn);

            // 見出し
            table.Rows.Add(new ConfigDataRow(table, "Header", true) { Caption = String.Empty });

            // レンジ：40001               
            table.Rows.Add(new ConfigDataRow(table, "RangeKind", false) { Caption = P.DI5_Table_InputParameter_RowCaption_RangeKind });
            // _rangeKindCell is kept in a field because the validity checks and defaults of later
            // rows read its value; it must be assigned before any of those cells are built.
            _rangeKindCell = new ConfigDataCell<RangeKind>(
                40001,
                _analogReadWriteFunctions,
                () => CreateComboEditor<RangeKind>((r) => r.GetDisplayName()),
                (r) => true,
                (r) => ToCommand(r.GetCode()),
                (r) => ToEnumValue<RangeKind>(r, (r2) => r2.GetCode())) { DefaultValue = RangeKind.S, DataMap = CreateDataMap<RangeKind>((r) => r.GetDisplayName()) };
            // The range kind value is sent as its enum code and mapped back from a register value
            // through the same code.
            table[valueColumn, "RangeKind"] = _rangeKindCell;

            // RJスイッチ：40003
            table.Rows.Add(new ConfigDataRow(table, "RjSwitch", false) { Caption = P.DI5_Table_InputParameter_RowCaption_RjSwitch });
            // The predicate ignores the entered value. The RJ switch counts as valid only while
            // the current range kind is a thermocouple.
            table[valueColumn, "RjSwitch"] = new ConfigDataCell<RjSwitch>(
                40003,
                _analogReadWriteFunctions,
                () => CreateComboEditor<RjSwitch>((r) => r.GetDisplayName()),
                (r) =>_rangeKindCell.Value.IsThermocouple(),
                (r) => ToCommand(r.GetCode()),
                (r) => ToEnumValue<RjSwitch>(r, (r2) => r2.GetCode())) { DefaultValue = RjSwitch.Active, DataMap = CreateDataMap<RjSwitch>((r) => r.GetDisplayName()) };

            // レンジスケール下限：40004
            table.Rows.Add(new ConfigDataRow(table, "RangeScaleMin", false) { Caption = P.DI5_Table_InputParameter_RowCaption_RangeScaleMin });
            // The validity check compares against rangeScaleMaxCell, which is still null here;
            // this works only because the lambda runs later, after the max cell is assigned below.
            // Validation must not be triggered before that assignment.
            rangeScaleMinCell = new ConfigDataCell<Decimal>(
                40004,
                _analogReadWriteFunctions,
                () => CreateRangeScaleEditor(),
                (r) => ValidateScale(r, _rangeKindCell.Value) && r < rangeScaleMaxCell.Value,
                (r) => ToCommand(r, GetDecimalPlaceOfRangeScale()),
                (r) => ToDecimalValue(r, GetDecimalPlaceOfRangeScale())) { DefaultValue = _rangeKindCell.Value.GetRange().LimitMin };
            // Both scale defaults come from _rangeKindCell.Value.GetRange() when this method runs,
            // so they reflect the range kind held at construction and do not follow later changes.
            table[valueColumn, "RangeScaleMin"] = rangeScaleMinCell;
            // Cells added to _syncInputParameterCells are the ones exposed through the table's
            // sync delegate; their register scaling depends on decimal-place settings held in
            // other cells.
            _syncInputParameterCells = _syncInputParameterCells.Concat(rangeScaleMinCell);

            // レンジスケール上限：40005
            table.Rows.Add(new ConfigDataRow(table, "RangeScaleMax", false) { Caption = P.DI5_Table_InputParameter_RowCaption_RangeScaleMax });
            // The min and max cells check each other, so a scale is accepted only when min is
            // strictly less than max; equal limits fail on both rows.
            rangeScaleMaxCell = new ConfigDataCell<Decimal>(
                40005,
                _analogReadWriteFunctions,
                () => CreateRangeScaleEditor(),
                (r) => ValidateScale(r, _rangeKindCell.Value) && r > rangeScaleMinCell.Value,
                (r) => ToCommand(r, GetDecimalPlaceOfRangeScale()),
                (r) => ToDecimalValue(r, GetDecimalPlaceOfRangeScale())) { DefaultValue = _rangeKindCell.Value.GetRange().LimitMax };
            // The max cell takes the same ValidateScale check and decimal place as the min cell,
            // so only the ordering test differs between them.
            table[valueColumn, "RangeScaleMax"] = rangeScaleMaxCell;
            // Both limits go into the sync set because their decimal place comes from
            // GetDecimalPlaceOfRangeScale rather than being fixed.
            _syncInputParameterCells = _syncInputParameterCells.Concat(rangeScaleMaxCell);

            // リニアスケール小数点位置：40008
            table.Rows.Add(new ConfigDataRow(table, "LinearScaleDecimalPlace", false) { Caption = P.DI5_Table_InputParameter_RowCaption_LinearScaleDecimalPlace });
            // This cell is registered before the linear scale rows even though its register
            // address is higher, because the zero and span conversions read the scale's decimal
            // place, which is probably taken from this setting.
            _linearScaleDecimalPlaceCell = new ConfigDataCell<Decimal>(
                40008,
                _analogReadWriteFunctions,
                () => CreateNumericEditor(0, 1, 0, 4),
                (r) => ValidateScale(r, 0, 4) && _rangeKindCell.Value.IsDirectCurrent(),
                (r) => ToCommand(r, 0),
                (r) => ToDecimalValue(r, 0)) { DefaultValue = 1 };
            // Accepts 0 to 4 with no decimals, and only for direct-current range kinds. Any other
            // range kind makes even the default of 1 fail.
            table[valueColumn, "LinearScaleDecimalPlace"] = _linearScaleDecimalPlaceCell;

            // リニアスケール下限：40006
            table.Rows.Add(new ConfigDataRow(table, "LinearScaleZero", false) { Caption = P.DI5_Table_InputParameter_RowCaption_LinearScaleZero });
            // Zero and span share one editor and the same -19999 to 30000 check at
            // GetDecimalPlaceOfScale(), and both are valid only for direct-current ranges.
            var linearScaleZeroCell = new ConfigDataCell<Decimal>(
                40006,
                _analogReadWriteFunctions,
                () => CreateLinearScaleEditor(),
                (r) => ValidateScale(r, -19999, 30000, GetDecimalPlaceOfScale()) && _rangeKindCell.Value.IsDirectCurrent(),
                (r) => ToCommand(r, GetDecimalPlaceOfScale()),
                (r) => ToDecimalValue(r, GetDecimalPlaceOfScale())) { DefaultValue = 0 };
            // Held in a local only long enough to place it in the table and add it to the sync
            // set.
            table[valueColumn, "LinearScaleZero"] = linearScaleZeroCell;
            // Added to the sync set because its command and value conversions use a decimal place
            // that is read from elsewhere each time they run.
            _syncInputParameterCells = _syncInputParameterCells.Concat(linearScaleZeroCell);

            // リニアスケールスパン：40007
            table.Rows.Add(new ConfigDataRow(table, "LinearScaleSpan", false) { Caption = P.DI5_Table_InputParameter_RowCaption_LinearScaleSpan });
            // Defaults to 2000 and otherwise matches the zero cell. No check compares zero with
            // span.
            var linearScaleSpanCell = new ConfigDataCell<Decimal>(
                40007,
                _analogReadWriteFunctions,
                () => CreateLinearScaleEditor(),
                (r) => ValidateScale(r, -19999, 30000, GetDecimalPlaceOfScale()) && _rangeKindCell.Value.IsDirectCurrent(),
                (r) => ToCommand(r, GetDecimalPlaceOfScale()),
                (r) => ToDecimalValue(r, GetDecimalPlaceOfScale())) { DefaultValue = 2000 };
            // Placed in the value column under the row added just above.
            table[valueColumn, "LinearScaleSpan"] = linearScaleSpanCell;
            // Joins the sync set for the same reason as the zero cell.
            _syncInputParameterCells = _syncInputParameterCells.Concat(linearScaleSpanCell);

            // 表示小数点位置：40020
            table.Rows.Add(new ConfigDataRow(table, "DisplayDecimalPlace", false) { Caption = P.DI5_Table_InputParameter_RowCaption_DisplayDecimalPlace });
            // Kept neither in a field nor in the sync set, because its validity and conversions
            // use fixed arguments. It accepts 0 to 4 with no decimals for any range kind.
            table[valueColumn, "DisplayDecimalPlace"] = new ConfigDataCell<Decimal>(
                40020,
                _analogReadWriteFunctions,
                () => CreateNumericEditor(0, 1, 0, 4),
                (r) => ValidateScale(r, 0, 4),
                (r) => ToCommand(r, 0),
                (r) => ToDecimalValue(r, 0)) { DefaultValue = 1 };

            // ユーザーズキャリブレーション：40213
            table.Rows.Add(new ConfigDataRow(table, "SensorCorrect", false) { Caption = P.DI5_Table_InputParameter_RowCaption_SensorCorrect });
            // Uses one more decimal place than the range, capped at 4. A range decimal place of 1
            // gives 2, and 3 or 4 both give 4. The same expression appears in the validity check
            // and both conversions so that they agree.
            var sensorCorrectCell = new ConfigDataCell<Decimal>(
                40213,
                _analogReadWriteFunctions,
                () => CreateSensorCorrectEditor(),
                (r) => ValidateScale(r, -19999, 20000, Math.Min(4, GetDecimalPlaceOfRange() + 1)),
                (r) => ToCommand(r, Math.Min(4, GetDecimalPlaceOfRange() + 1)),
                (r) => ToDecimalValue(r, Math.Min(4, GetDecimalPlaceOfRange() + 1))) { DefaultValue = 0 };
            // The sensor correction cell is placed in the value column under its own row name.
            table[valueColumn, "SensorCorrect"] = sensorCorrectCell;
            // Synced because its decimal place follows GetDecimalPlaceOfRange().
            _syncInputParameterCells = _syncInputParameterCells.Concat(sensorCorrectCell);

            // デジタルフィルタ：40012
            table.Rows.Add(new ConfigDataRow(table, "DigitalFilter", false) { Caption = P.DI5_Table_InputParameter_RowCaption_DigitalFilter });
            // Fixed at one decimal place with a range of 0 to 99.9 and a default of 0.1. It does
            // not depend on the range kind.
            table[valueColumn, "DigitalFilter"] = new ConfigDataCell<Decimal>(
                40012,
                _analogReadWriteFunctions,
                () => CreateNumericEditor(1, 2, 0, 99.9M),
                (r) => ValidateScale(r, 0, 99.9M),
                (r) => ToCommand(r, 1),
                (r) => ToDecimalValue(r, 1)) { DefaultValue = 0.1M };

            // 開平演算：40014
            table.Rows.Add(new ConfigDataRow(table, "SquareRootOperation", false) { Caption = P.DI5_Table_InputParameter_RowCaption_SquareRootOperation });
            // Kept in a local so that the dropout cell's validity lambda can read its current
            // value.
            var squareRootOperationCell = new ConfigDataCell<SquareRootOperation>(
                40014,
                _analogReadWriteFunctions,
                () => CreateComboEditor<SquareRootOperation>((r) => r.GetDisplayName()),
                (r) => _rangeKindCell.Value.IsDirectCurrent(),
                (r) => ToCommand(r.GetCode()),
                (r) => ToEnumValue<SquareRootOperation>(r, (r2) => r2.GetCode())) { DefaultValue = SquareRootOperation.OFF, DataMap = CreateDataMap<SquareRootOperation>((r) => r.GetDisplayName()) };
            // Only the dropout row below reads this cell, through the captured local.
            table[valueColumn, "SquareRootOperation"] = squareRootOperationCell;

            // 高速開平演算のドロップアウト設定値
            table.Rows.Add(new ConfigDataRow(table, "Dropout", false) { Caption = P.DI5_Table_InputParameter_RowCaption_Dropout });
            // Valid only when the value is between 0 and 100, the range kind is direct current and
            // square root operation is ON. All three conditions are evaluated when the check runs.
            // The value is stored with one decimal place and defaults to 0.
            table[valueColumn, "Dropout"] = new ConfigDataCell<Decimal>(
                40015,
                _analogReadWriteFunctions,
                () => CreateNumericEditor(1, 3, 0, 100),
                (r) => ValidateScale(r, 0, 100) && _rangeKindCell.Value.IsDirectCurrent() && squareRootOperationCell.Value == SquareRootOperation.ON,
                (r) => ToCommand(r, 1),
                (r) => ToDecimalValue(r, 1)) { DefaultValue = 0 };

            // 戻り値
            return table;
        }
        #endregion
    }
}
