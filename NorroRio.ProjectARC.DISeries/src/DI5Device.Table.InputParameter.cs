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
            ConfigDataTable r;   // 戻り値 
            ConfigDataCell<Decimal> rangeScaleMinCell = null;
            ConfigDataCell<Decimal> rangeScaleMaxCell = null;

            // 初期化
            r = new ConfigDataTable("InputParameter", null, () => _syncInputParameterCells);

            // 列の追加
            var c = new ConfigDataColumn(r, "Header", true) { Width = P.DI5_Table_InputParameter_ColumnWidth_Header.ConvertTo<Int32>(), Caption = string.Empty };
            r.Cols.Add(c);
            var v = new ConfigDataColumn(r, "Value", false) { Width = P.DI5_Table_InputParameter_ColumnWidth_Value.ConvertTo<Int32>(), Caption = P.DI5_Table_InputParameter_ColumnCaption_Value };
            r.Cols.Add(v);

            // 見出し
            r.Rows.Add(new ConfigDataRow(r, "Header", true) { Caption = String.Empty });

            // レンジ：40001               
            r.Rows.Add(new ConfigDataRow(r, "RangeKind", false) { Caption = P.DI5_Table_InputParameter_RowCaption_RangeKind });
            // _rangeKindCell is kept in a field because the validity checks and defaults of later
            // rows read its value; it must be assigned before any of those cells are built.
            _rangeKindCell = new ConfigDataCell<RangeKind>(
                40001,
                _analogReadWriteFunctions,
                () => CreateComboEditor<RangeKind>((r2) => r2.GetDisplayName()),
                (r2) => true,
                (r2) => ToCommand(r2.GetCode()),
                (r2) => ToEnumValue<RangeKind>(r2, (r3) => r3.GetCode())) { DefaultValue = RangeKind.S, DataMap = CreateDataMap<RangeKind>((r2) => r2.GetDisplayName()) };
            r[v, "RangeKind"] = _rangeKindCell;

            // RJスイッチ：40003
            r.Rows.Add(new ConfigDataRow(r, "RjSwitch", false) { Caption = P.DI5_Table_InputParameter_RowCaption_RjSwitch });
            r[v, "RjSwitch"] = new ConfigDataCell<RjSwitch>(
                40003,
                _analogReadWriteFunctions,
                () => CreateComboEditor<RjSwitch>((r2) => r2.GetDisplayName()),
                (r2) =>_rangeKindCell.Value.IsThermocouple(),
                (r2) => ToCommand(r2.GetCode()),
                (r2) => ToEnumValue<RjSwitch>(r2, (r3) => r3.GetCode())) { DefaultValue = RjSwitch.Active, DataMap = CreateDataMap<RjSwitch>((r2) => r2.GetDisplayName()) };

            // レンジスケール下限：40004
            r.Rows.Add(new ConfigDataRow(r, "RangeScaleMin", false) { Caption = P.DI5_Table_InputParameter_RowCaption_RangeScaleMin });
            // The validity check compares against rangeScaleMaxCell, which is still null here;
            // this works only because the lambda runs later, after the max cell is assigned below.
            // Validation must not be triggered before that assignment.
            rangeScaleMinCell = new ConfigDataCell<Decimal>(
                40004,
                _analogReadWriteFunctions,
                () => CreateRangeScaleEditor(),
                (r2) => ValidateScale(r2, _rangeKindCell.Value) && r2 < rangeScaleMaxCell.Value,
                (r2) => ToCommand(r2, GetDecimalPlaceOfRangeScale()),
                (r2) => ToDecimalValue(r2, GetDecimalPlaceOfRangeScale())) { DefaultValue = _rangeKindCell.Value.GetRange().LimitMin };
            r[v, "RangeScaleMin"] = rangeScaleMinCell;
            // Cells added to _syncInputParameterCells are the ones exposed through the table's
            // sync delegate; their register scaling depends on decimal-place settings held in
            // other cells.
            _syncInputParameterCells = _syncInputParameterCells.Concat(rangeScaleMinCell);

            // レンジスケール上限：40005
            r.Rows.Add(new ConfigDataRow(r, "RangeScaleMax", false) { Caption = P.DI5_Table_InputParameter_RowCaption_RangeScaleMax });
            // The min and max cells check each other, so a scale is accepted only when min is
            // strictly less than max; equal limits fail on both rows.
            rangeScaleMaxCell = new ConfigDataCell<Decimal>(
                40005,
                _analogReadWriteFunctions,
                () => CreateRangeScaleEditor(),
                (r2) => ValidateScale(r2, _rangeKindCell.Value) && r2 > rangeScaleMinCell.Value,
                (r2) => ToCommand(r2, GetDecimalPlaceOfRangeScale()),
                (r2) => ToDecimalValue(r2, GetDecimalPlaceOfRangeScale())) { DefaultValue = _rangeKindCell.Value.GetRange().LimitMax };
            r[v, "RangeScaleMax"] = rangeScaleMaxCell;
            _syncInputParameterCells = _syncInputParameterCells.Concat(rangeScaleMaxCell);

            // リニアスケール小数点位置：40008
            r.Rows.Add(new ConfigDataRow(r, "LinearScaleDecimalPlace", false) { Caption = P.DI5_Table_InputParameter_RowCaption_LinearScaleDecimalPlace });
            // This cell is registered before the linear scale rows even though its register
            // address is higher, because the zero and span conversions read the scale's decimal
            // place, which is probably taken from this setting.
            _linearScaleDecimalPlaceCell = new ConfigDataCell<Decimal>(
                40008,
                _analogReadWriteFunctions,
                () => CreateNumericEditor(0, 1, 0, 4),
                (r2) => ValidateScale(r2, 0, 4) && _rangeKindCell.Value.IsDirectCurrent(),
                (r2) => ToCommand(r2, 0),
                (r2) => ToDecimalValue(r2, 0)) { DefaultValue = 1 };
            r[v, "LinearScaleDecimalPlace"] = _linearScaleDecimalPlaceCell;

            // リニアスケール下限：40006
            r.Rows.Add(new ConfigDataRow(r, "LinearScaleZero", false) { Caption = P.DI5_Table_InputParameter_RowCaption_LinearScaleZero });
            var linearScaleZeroCell = new ConfigDataCell<Decimal>(
                40006,
                _analogReadWriteFunctions,
                () => CreateLinearScaleEditor(),
                (r2) => ValidateScale(r2, -19999, 30000, GetDecimalPlaceOfScale()) && _rangeKindCell.Value.IsDirectCurrent(),
                (r2) => ToCommand(r2, GetDecimalPlaceOfScale()),
                (r2) => ToDecimalValue(r2, GetDecimalPlaceOfScale())) { DefaultValue = 0 };
            r[v, "LinearScaleZero"] = linearScaleZeroCell;
            _syncInputParameterCells = _syncInputParameterCells.Concat(linearScaleZeroCell);

            // リニアスケールスパン：40007
            r.Rows.Add(new ConfigDataRow(r, "LinearScaleSpan", false) { Caption = P.DI5_Table_InputParameter_RowCaption_LinearScaleSpan });
            var linearScaleSpanCell = new ConfigDataCell<Decimal>(
                40007,
                _analogReadWriteFunctions,
                () => CreateLinearScaleEditor(),
                (r2) => ValidateScale(r2, -19999, 30000, GetDecimalPlaceOfScale()) && _rangeKindCell.Value.IsDirectCurrent(),
                (r2) => ToCommand(r2, GetDecimalPlaceOfScale()),
                (r2) => ToDecimalValue(r2, GetDecimalPlaceOfScale())) { DefaultValue = 2000 };
            r[v, "LinearScaleSpan"] = linearScaleSpanCell;
            _syncInputParameterCells = _syncInputParameterCells.Concat(linearScaleSpanCell);

            // 表示小数点位置：40020
            r.Rows.Add(new ConfigDataRow(r, "DisplayDecimalPlace", false) { Caption = P.DI5_Table_InputParameter_RowCaption_DisplayDecimalPlace });
            r[v, "DisplayDecimalPlace"] = new ConfigDataCell<Decimal>(
                40020,
                _analogReadWriteFunctions,
                () => CreateNumericEditor(0, 1, 0, 4),
                (r2) => ValidateScale(r2, 0, 4),
                (r2) => ToCommand(r2, 0),
                (r2) => ToDecimalValue(r2, 0)) { DefaultValue = 1 };

            // ユーザーズキャリブレーション：40213
            r.Rows.Add(new ConfigDataRow(r, "SensorCorrect", false) { Caption = P.DI5_Table_InputParameter_RowCaption_SensorCorrect });
            var sensorCorrectCell = new ConfigDataCell<Decimal>(
                40213,
                _analogReadWriteFunctions,
                () => CreateSensorCorrectEditor(),
                (r2) => ValidateScale(r2, -19999, 20000, Math.Min(4, GetDecimalPlaceOfRange() + 1)),
                (r2) => ToCommand(r2, Math.Min(4, GetDecimalPlaceOfRange() + 1)),
                (r2) => ToDecimalValue(r2, Math.Min(4, GetDecimalPlaceOfRange() + 1))) { DefaultValue = 0 };
            r[v, "SensorCorrect"] = sensorCorrectCell;
            _syncInputParameterCells = _syncInputParameterCells.Concat(sensorCorrectCell);

            // デジタルフィルタ：40012
            r.Rows.Add(new ConfigDataRow(r, "DigitalFilter", false) { Caption = P.DI5_Table_InputParameter_RowCaption_DigitalFilter });
            r[v, "DigitalFilter"] = new ConfigDataCell<Decimal>(
                40012,
                _analogReadWriteFunctions,
                () => CreateNumericEditor(1, 2, 0, 99.9M),
                (r2) => ValidateScale(r2, 0, 99.9M),
                (r2) => ToCommand(r2, 1),
                (r2) => ToDecimalValue(r2, 1)) { DefaultValue = 0.1M };

            // 開平演算：40014
            r.Rows.Add(new ConfigDataRow(r, "SquareRootOperation", false) { Caption = P.DI5_Table_InputParameter_RowCaption_SquareRootOperation });
            var squareRootOperationCell = new ConfigDataCell<SquareRootOperation>(
                40014,
                _analogReadWriteFunctions,
                () => CreateComboEditor<SquareRootOperation>((r2) => r2.GetDisplayName()),
                (r2) => _rangeKindCell.Value.IsDirectCurrent(),
                (r2) => ToCommand(r2.GetCode()),
                (r2) => ToEnumValue<SquareRootOperation>(r2, (r3) => r3.GetCode())) { DefaultValue = SquareRootOperation.OFF, DataMap = CreateDataMap<SquareRootOperation>((r2) => r2.GetDisplayName()) };
            r[v, "SquareRootOperation"] = squareRootOperationCell;

            // 高速開平演算のドロップアウト設定値
            r.Rows.Add(new ConfigDataRow(r, "Dropout", false) { Caption = P.DI5_Table_InputParameter_RowCaption_Dropout });
            r[v, "Dropout"] = new ConfigDataCell<Decimal>(
                40015,
                _analogReadWriteFunctions,
                () => CreateNumericEditor(1, 3, 0, 100),
                (r2) => ValidateScale(r2, 0, 100) && _rangeKindCell.Value.IsDirectCurrent() && squareRootOperationCell.Value == SquareRootOperation.ON,
                (r2) => ToCommand(r2, 1),
                (r2) => ToDecimalValue(r2, 1)) { DefaultValue = 0 };

            // 戻り値
            return r;
        }
        #endregion
    }
}
