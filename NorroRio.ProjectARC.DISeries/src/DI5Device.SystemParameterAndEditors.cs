/*
 * Builds the "SystemParameter" configuration table and provides the cell editors, validators,
 * decimal-place helpers and byte encoders that such tables use. Each parameter row binds a value
 * cell to a numeric key, _analogReadWriteFunctions, an editor factory, a validator and a pair of
 * converters: values become command bytes on write, and bytes become values on read. Most numeric
 * editor factories define one closure that sets decimal places and limits, run it once, and attach
 * it to the ValueChanged events of _rangeKindCell, _linearScaleDecimalPlaceCell and, for alarm
 * editors, the alarm mode cell. When a linked cell changes, the editor's limits follow it. Raw
 * integer limits become scaled limits through ShiftDecimalPlace.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.Extensions;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls;
using NorroRio.ProjectARC.DISeries.Param;
using NorroRio.ProjectARC.DISeries.Properties;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ComponentOne.GridEditor;
using Res = NorroRio.ProjectARC.DISeries.Properties.Resources;

namespace NorroRio.ProjectARC.DISeries
{
    public partial class DI5Device : IConfigure, IRecorder, IDevice
    {
        #region 解析拡張コマンド系
        /// <summary>
        /// SystemParameterテーブルの作成を行う。
        /// </summary>
        /// <returns>SystemParameterテーブル。</returns>
        protected virtual ConfigDataTable CreateSystemParameterTable()
        {
            // The table starts empty, and the header column and header row are added first so that
            // they come before every parameter row and column.
            ConfigDataTable table = new ConfigDataTable("SystemParameter");

            // The width comes from a resource string converted to int, so a non-numeric resource
            // value fails here when the table is built.
            ConfigDataColumn headerColumn = new ConfigDataColumn(table, "Header", true)
            {
                Width = Res.DI5_Table_SystemParameter_ColumnWidth_Header.ConvertTo<int>(),
                Caption = string.Empty,
            };
            table.Cols.Add(headerColumn);

            // The single editable column; every parameter row below places its cell at this
            // column.
            ConfigDataColumn valueColumn = new ConfigDataColumn(table, "Value", false)
            {
                Width = Res.DI5_Table_SystemParameter_ColumnWidth_Value.ConvertTo<int>(),
                Caption = Res.DI5_Table_SystemParameter_ColumnCaption_Value,
            };
            table.Cols.Add(valueColumn);

            // The header row has an empty caption, matching the header column, so the top-left
            // corner stays blank.
            ConfigDataRow headerRow = new ConfigDataRow(table, "Header", true) { Caption = string.Empty };
            table.Rows.Add(headerRow);

            ConfigDataRow keyLockRow = new ConfigDataRow(table, "KeyLock", false)
            {
                Caption = Res.DI5_Table_SystemParameter_RowCaption_KeyLock,
            };
            table.Rows.Add(keyLockRow);
            // The enum rows (key lock, PV hold action, max/min stored) share one pattern. A combo
            // lists every enum member by display name, the validator accepts any value because the
            // combo offers only enum members, writing encodes the member's code, and reading maps
            // bytes back to a member using the same GetCode selector.
            table[valueColumn, keyLockRow] = new ConfigDataCell<KeyLock>(
                0xC15D, _analogReadWriteFunctions,
                () => CreateComboEditor<KeyLock>(r => r.GetDisplayName()),
                r => true,
                r => ToCommand(r.GetCode()),
                r => ToEnumValue<KeyLock>(r, r2 => r2.GetCode()))
            {
                // default(KeyLock) is the enum's zero value. DataMap gives the grid the same
                // display names the combo shows, so a cell that is not being edited still shows
                // the name and not the raw member.
                DefaultValue = default(KeyLock),
                DataMap = CreateDataMap<KeyLock>(r => r.GetDisplayName())
            };

            ConfigDataRow zeroCorrection = new ConfigDataRow(table, "ZeroCorrection", false)
            {
                Caption = Res.DI5_Table_SystemParameter_RowCaption_ZeroCorrection,
            };
            table.Rows.Add(zeroCorrection);
            // The editor, the validator and both converters all use 3 decimal places. This keeps
            // the value the user types, the range check and the wire scaling consistent. The
            // editor and the validator both allow -19.999 to 20.000.
            table[valueColumn, zeroCorrection] = new ConfigDataCell<decimal>(
                0x9F07, _analogReadWriteFunctions,
                CreateZeroCorrectionEditor,
                ValidateZeroCorrection,
                r => ToCommand(r, 3),
                r => ToDecimalValue(r, 3))
            {
                DefaultValue = 0M
            };

            ConfigDataRow spanCorrection = new ConfigDataRow(table, "SpanCorrection", false)
            {
                Caption = Res.DI5_Table_SystemParameter_RowCaption_SpanCorrection,
            };
            table.Rows.Add(spanCorrection);
            // Span correction uses 4 decimal places on the wire, but the editor shows 1 fractional
            // digit. The editor limits and the validator limits are both 0.9 to 1.1, and the
            // default of 1 lies inside that range.
            table[valueColumn, spanCorrection] = new ConfigDataCell<decimal>(
                0x9F08, _analogReadWriteFunctions,
                () => CreateNumericEditor(4, 1, 0.9M, 1.1M),
                r => ValidateScale(r, 0.9M, 1.1M),
                r => ToCommand(r, 4),
                r => ToDecimalValue(r, 4))
            {
                DefaultValue = 1M
            };

            ConfigDataRow pvHoldActionRow = new ConfigDataRow(table, "PvHoldAction", false)
            {
                Caption = Res.DI5_Table_SystemParameter_RowCaption_PvHoldAction,
            };
            table.Rows.Add(pvHoldActionRow);
            // Follows the same enum pattern as the key lock row, with a PvHoldAction value keyed
            // by 0xC12F.
            table[valueColumn, pvHoldActionRow] = new ConfigDataCell<PvHoldAction>(
                0xC12F, _analogReadWriteFunctions,
                () => CreateComboEditor<PvHoldAction>(r => r.GetDisplayName()),
                r => true,
                r => ToCommand(r.GetCode()),
                r => ToEnumValue<PvHoldAction>(r, r2 => r2.GetCode()))
            {
                DefaultValue = default(PvHoldAction),
                DataMap = CreateDataMap<PvHoldAction>(r => r.GetDisplayName())
            };

            ConfigDataRow maxMinStoredRow = new ConfigDataRow(table, "MaxMinStored", false)
            {
                Caption = Res.DI5_Table_SystemParameter_RowCaption_MaxMinStored,
            };
            table.Rows.Add(maxMinStoredRow);
            // Follows the same enum pattern again, with a MaxMinStored value keyed by 0xC12D.
            table[valueColumn, maxMinStoredRow] = new ConfigDataCell<MaxMinStored>(
                0xC12D, _analogReadWriteFunctions,
                () => CreateComboEditor<MaxMinStored>(r => r.GetDisplayName()),
                r => true,
                r => ToCommand(r.GetCode()),
                r => ToEnumValue<MaxMinStored>(r, r2 => r2.GetCode()))
            {
                DefaultValue = default(MaxMinStored),
                DataMap = CreateDataMap<MaxMinStored>(r => r.GetDisplayName())
            };

            // At this point the table holds one header row and five parameter rows, each with a
            // cell only in the value column.
            return table;
        }
        #endregion
        #region 解析拡張ユーティリティ系メソッド
        /// <summary>
        /// IntegerGridCellEditorを作成する。
        /// </summary>
        /// <param name="decimalPlace">小数点の位置。</param>
        /// <param name="decimalDigits">小数部を表示する桁数。</param>
        /// <param name="minimum">設定最小値。</param>
        /// <param name="maximum">設定最大値。</param>
        /// <returns></returns>
        protected NumericCellEditor CreateNumericEditor(int decimalPlace, int decimalDigits, decimal minimum, decimal maximum)
        {
            // Scale.
            NumericCellEditor scaleEditor = new NumericCellEditor(typeof(decimal))
            {
                DecimalPlace = decimalPlace,
                DecimalDigits = decimalDigits,
                AllowMinus = minimum < 0,
                Minimum = minimum,
                Maximum = maximum,
                ValidateAction = ValidateRangeAction.Force,
            };
            // AllowMinus is derived from the lower bound. For example, zero correction (-19.999)
            // allows a minus sign, while span correction (0.9) does not. Force makes the editor
            // apply Minimum and Maximum.
            return scaleEditor;
        }

        /// <summary>
        /// ComoboCellEditorを作成する。
        /// </summary>
        /// <typeparam name="T">enum型。</typeparam>
        /// <param name="converter">enumを文字列に変換するデリゲード。</param>
        /// <returns>ComoboCellEditor。</returns>
        protected ComboCellEditor CreateComboEditor<T>(Converter<T, string> converter) where T : struct, IComparable, IFormattable, IConvertible
        {
            ComboCellEditor comboEditor = new ComboCellEditor();
            // The combo items come from enum T, with the converter supplying each item's text. The
            // caller therefore picks the display text without touching the editor.
            comboEditor.ApplyDataSource<T>(converter);
            return comboEditor;
        }

        /// <summary>
        /// 警報値を編集するためのCellEditorを作成する。
        /// </summary>
        /// <returns>警報値を編集するためのCellEditor。</returns>
        protected NumericCellEditor CreateAlarmValueEditor(ConfigDataCell<AlarmMode> alarmModeCell)
        {
            // These three cells are every input read by GetDecimalPlaceOfAlarmMode and
            // GetDecimalPlaceOfRange, so a change to any of them recomputes the editor.
            IConfigDataCell[] linkedCells = new IConfigDataCell[]
            {
                _rangeKindCell,
                _linearScaleDecimalPlaceCell,
                alarmModeCell,
            };

            NumericCellEditor alarmEditor = new NumericCellEditor(typeof(decimal))
            {
                ValidateAction = ValidateRangeAction.Force,
            };

            // alarmEditorの値を初期化するメソッド。
            Action initializeMethod = () =>
            {
                // DecimalDigits is 5 minus the decimal place, and the raw limits -19999..30000 are
                // shifted by the same place. For example, with a place of 1 the editor shows 4
                // digits and allows -1999.9 to 3000.0. With AlarmMode.None or Fail the place is 0,
                // which gives -19999 to 30000.
                alarmEditor.DecimalPlace = GetDecimalPlaceOfAlarmMode(alarmModeCell.Value);
                alarmEditor.DecimalDigits = 5 - alarmEditor.DecimalPlace;
                alarmEditor.Minimum = ShiftDecimalPlace(-19999, alarmEditor.DecimalPlace);
                alarmEditor.Maximum = ShiftDecimalPlace(30000, alarmEditor.DecimalPlace);
            };
            // Running the closure once here makes the editor valid before any linked cell raises
            // ValueChanged.
            initializeMethod();

            // リンクされているcellのイベントハンドラに
            // IntegerEditorを制御するメソッドを追加する。
            foreach (IConfigDataCell linkedCell in linkedCells)
            {
                // Each call adds its own handler to every linked cell. Every editor built this way
                // therefore keeps tracking those cells independently.
                linkedCell.ValueChanged += (sender, e) =>
                {
                    initializeMethod();
                };
            }

            return alarmEditor;            
        }

        /// <summary>
        /// 警報モード拡張編集のCellEditorを作成する。
        /// </summary>
        /// <param name="alarmModeCell">警報出力状態のCell。</param>
        /// <returns>警報モード拡張編集のCellEditor。</returns>
        protected ComboCellEditor CreateAlarmModeExEditor(ConfigDataCell<AlarmMode> alarmModeCell)
        {
            // Unlike the numeric editors, this combo depends only on the alarm mode, so
            // alarmModeCell is the only cell it listens to.
            ComboCellEditor alarmModeExEditor = new ComboCellEditor();

            // alarmModeExEditorの値を初期化するメソッド。
            Action initializeMethod = () =>
            {
                // 警報モード拡張をコンボボックスにセットする。
                alarmModeExEditor.ApplyDataSource<AlarmModeEx>(
                    alarmModeCell.Value.GetAlarmModeEx(), 
                    r => r.GetDisplayName());
            };
            // The first fill uses the current alarm mode. Later fills replace the combo's data
            // source each time the mode changes, so only the AlarmModeEx values returned for that
            // mode are offered.
            initializeMethod();

            // 警報出力状態のCellの値が更新されたら
            // 警報モード拡張編集のCellEditorの値も更新する。
            alarmModeCell.ValueChanged += (sender, e) =>
            {
                initializeMethod();
            };

            return alarmModeExEditor;
        }

        /// <summary>
        /// 警報不感帯のCellEditorを作成する。
        /// </summary>
        /// <returns>警報不感帯のCellEditor。</returns>
        protected NumericCellEditor CreateAlarmDeadZoneEditor(ConfigDataCell<AlarmMode> alarmModeCell)
        {
            // The linked cells are the same as for the alarm value editor, because the dead zone's
            // decimal place comes from the same alarm-mode rule.
            IConfigDataCell[] linkedCells = new IConfigDataCell[]
            {
                _rangeKindCell,
                _linearScaleDecimalPlaceCell,
                alarmModeCell,
            };

            NumericCellEditor alarmEditor = new NumericCellEditor(typeof(decimal))
            {
                ValidateAction = ValidateRangeAction.Force,
            };

            // alarmEditorの値を初期化するメソッド。
            Action initializeMethod = () =>
            {
                // The dead zone uses one more decimal place than the alarm value, capped at 4, and
                // the range is never negative. For example, an alarm place of 2 gives place 3, 2
                // digits, and 0 to 20.000. An alarm place of 4 stays at 4, which gives 0 to
                // 2.0000.
                alarmEditor.DecimalPlace = Math.Min(4, GetDecimalPlaceOfAlarmMode(alarmModeCell.Value) + 1);
                alarmEditor.DecimalDigits = 5 - alarmEditor.DecimalPlace;
                alarmEditor.Minimum = 0;
                alarmEditor.Maximum = ShiftDecimalPlace(20000, alarmEditor.DecimalPlace);                
            };
            initializeMethod();

            // リンクされているcellのイベントハンドラに
            // IntegerEditorを制御するメソッドを追加する。
            foreach (IConfigDataCell linkedCell in linkedCells)
            {
                linkedCell.ValueChanged += (sender, e) =>
                {
                    initializeMethod();
                };
            }

            return alarmEditor;
        }

        /// <summary>
        /// レンジスケールエディタを作成する。
        /// </summary>
        /// <returns>レンジスケールエディタ。</returns>
        protected NumericCellEditor CreateRangeScaleEditor()
        {            
            IConfigDataCell[] linkedCells = new IConfigDataCell[]
            {
                _rangeKindCell,
                _linearScaleDecimalPlaceCell,
            };

            // The limits here come straight from the Range of the selected range kind and are not
            // shifted. Only the displayed decimal place depends on the linked cells.
            NumericCellEditor rangeScaleEditor = new NumericCellEditor(typeof(decimal))
            {
                ValidateAction = ValidateRangeAction.Force,
            };

            // scaleEditorの値を初期化するメソッド。
            Action initializeMethod = () =>
            {
                // The Range is re-read on every run, so changing the range kind swaps both the
                // limits and, through GetDecimalPlaceOfRangeScale, the decimal place.
                Range range = _rangeKindCell.Value.GetRange();
                rangeScaleEditor.DecimalPlace = GetDecimalPlaceOfRangeScale();
                rangeScaleEditor.DecimalDigits = 5 - rangeScaleEditor.DecimalPlace;
                rangeScaleEditor.Minimum = range.LimitMin;
                rangeScaleEditor.Maximum = range.LimitMax;
            };
            initializeMethod();

            // リンクされているcellのイベントハンドラに
            // IntegerEditorを制御するメソッドを追加する。
            foreach (IConfigDataCell linkedCell in linkedCells)
            {
                linkedCell.ValueChanged += (sender, e) =>
                {
                    initializeMethod();
                };
            }

            return rangeScaleEditor;
        }

        /// <summary>
        /// リニアスケール（表示値）エディタを作成する。
        /// </summary>
        /// <returns>リニアスケール（表示値）エディタ。</returns>
        protected NumericCellEditor CreateLinearScaleEditor()
        {
            // Only the linear scale decimal place cell is linked, because this closure never reads
            // the range kind.
            IConfigDataCell[] linkedCells = new IConfigDataCell[]
            {
                _linearScaleDecimalPlaceCell,
            };

            NumericCellEditor linearScaleEditor = new NumericCellEditor(typeof(decimal))
            {
                ValidateAction = ValidateRangeAction.Force,
            };

            // scaleEditorの値を初期化するメソッド。
            Action initializeMethod = () =>
            {
                // decimal.ToInt32 drops any fractional part of the stored place. For example, a
                // place of 2 gives 3 digits and limits of -199.99 to 300.00.
                linearScaleEditor.DecimalPlace = decimal.ToInt32(_linearScaleDecimalPlaceCell.Value);
                linearScaleEditor.DecimalDigits = 5 - linearScaleEditor.DecimalPlace;
                linearScaleEditor.Minimum = ShiftDecimalPlace(-19999, linearScaleEditor.DecimalPlace);
                linearScaleEditor.Maximum = ShiftDecimalPlace(30000, linearScaleEditor.DecimalPlace);
            };
            initializeMethod();

            // リンクされているcellのイベントハンドラに
            // IntegerEditorを制御するメソッドを追加する。
            foreach (IConfigDataCell linkedCell in linkedCells)
            {
                linkedCell.ValueChanged += (sender, e) =>
                {
                    initializeMethod();
                };
            }

            return linearScaleEditor;
        }

        /// <summary>
        /// センサー補正エディタを作成する。
        /// </summary>
        /// <returns>センサー補正エディタ。</returns>
        protected NumericCellEditor CreateSensorCorrectEditor()
        {
            IConfigDataCell[] linkedCells = new IConfigDataCell[]
            {
                _rangeKindCell,
                _linearScaleDecimalPlaceCell,
            };

            NumericCellEditor sensorCorrectEditor = new NumericCellEditor(typeof(decimal))
            {
                ValidateAction = ValidateRangeAction.Force,
            };

            Action initializeMethod = () =>
            {
                // Sensor correction uses one more place than the range, capped at 4, with raw
                // limits -19999..20000. For example, a range place of 1 gives place 2, 3 digits,
                // and -199.99 to 200.00.
                sensorCorrectEditor.DecimalPlace = Math.Min(4, GetDecimalPlaceOfRange() + 1);
                sensorCorrectEditor.DecimalDigits = 5 - sensorCorrectEditor.DecimalPlace;
                sensorCorrectEditor.Minimum = ShiftDecimalPlace(-19999, sensorCorrectEditor.DecimalPlace);
                sensorCorrectEditor.Maximum = ShiftDecimalPlace(20000, sensorCorrectEditor.DecimalPlace);
            };
            initializeMethod();

            foreach (IConfigDataCell linkedCell in linkedCells)
            {
                linkedCell.ValueChanged += (sender, e) =>
                {
                    initializeMethod();
                };
            }

            return sensorCorrectEditor;
        }

        /// <summary>
        /// ゼロ補正エディタを作成する。
        /// </summary>
        /// <returns>ゼロ補正エディタ。</returns>
        protected NumericCellEditor CreateZeroCorrectionEditor()
        {
            // Zero correction travels with 3 decimal places, so the raw span -19999..20000 gives
            // -19.999 to 20.000.
            return CreateNumericEditor(3, 2, ShiftDecimalPlace(-19999, 3), ShiftDecimalPlace(20000, 3));
        }

        /// <summary>
        /// ゼロ補正の値をチェックする。
        /// </summary>
        protected bool ValidateZeroCorrection(decimal value)
        {
            // The raw bounds and the 3 decimal places match CreateZeroCorrectionEditor, so the
            // editor and this check both accept -19.999 to 20.000.
            return ValidateScale(value, -19999, 20000, 3);
        }

        /// <summary>
        /// 伝送スケールエディタを作成する。
        /// </summary>
        /// <returns>伝送スケールエディタ。</returns>
        protected NumericCellEditor CreateTransmissionScaleEditor()
        {
            IConfigDataCell[] linkedCells = new IConfigDataCell[]
            {
                _rangeKindCell,
                _linearScaleDecimalPlaceCell,
            };

            NumericCellEditor transmissionScaleCellEditor = new NumericCellEditor(typeof(decimal))
            {
                ValidateAction = ValidateRangeAction.Force,
            };

            // scaleEditorの値を初期化するメソッド。
            Action initializeMethod = () =>
            {
                // Transmission scale uses the range's own decimal place without the extra place,
                // with raw limits -19999..30000. For example, a place of 0 gives -19999 to 30000
                // with 5 digits.
                transmissionScaleCellEditor.DecimalPlace = GetDecimalPlaceOfRange();
                transmissionScaleCellEditor.DecimalDigits = 5 - transmissionScaleCellEditor.DecimalPlace;
                transmissionScaleCellEditor.Minimum = ShiftDecimalPlace(-19999, transmissionScaleCellEditor.DecimalPlace);
                transmissionScaleCellEditor.Maximum = ShiftDecimalPlace(30000, transmissionScaleCellEditor.DecimalPlace);
            };
            initializeMethod();

            // リンクされているcellのイベントハンドラに
            // IntegerEditorを制御するメソッドを追加する。
            foreach (IConfigDataCell linkedCell in linkedCells)
            {
                linkedCell.ValueChanged += (sender, e) =>
                {
                    initializeMethod();
                };
            }

            return transmissionScaleCellEditor;
        }

        /// <summary>
        /// スケール（Range, Linear, Transimission)の値をチェックする。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="rangeKind">レンジの種類.</param>
        /// <returns>チェックした結果。</returns>
        protected bool ValidateScale(decimal value, RangeKind rangeKind)
        {            
            // The range kind is resolved to its Range, and the check is then left entirely to
            // Range.IsScale.
            return ValidateScale(value, rangeKind.GetRange());
        }

        /// <summary>
        /// スケール（Range, Linear, Transimission)の値をチェックする。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="range">レンジ。</param>
        /// <returns>チェックした結果。</returns>
        protected bool ValidateScale(decimal value, Range range)
        {
            return range.IsScale(value);
        }

        /// <summary>
        /// スケール（Range, Linear, Transimission)の値をチェックする。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="rawMin">生値の下限。</param>
        /// <param name="rawMax">生値の上限。</param>
        /// <param name="decimalPlace">小数点の位置。</param>
        /// <returns>チェックした結果。</returns>
        protected bool ValidateScale(decimal value, decimal rawMin, decimal rawMax, int decimalPlace)
        {
            // The raw bounds are scaled by the same decimal place before comparison. For example,
            // (-19999, 20000, 3) becomes -19.999 to 20.000.
            return ValidateScale(value, ShiftDecimalPlace(rawMin, decimalPlace), ShiftDecimalPlace(rawMax, decimalPlace));
        }

        /// <summary>
        /// スケール（Range, Linear, Transimission)の値をチェックする。
        /// </summary>
        /// <param name="value">チェックする値。</param>
        /// <param name="min">スケールの下限。</param>
        /// <param name="max">スケールの上限。</param>
        /// <returns>チェックした結果。</returns>
        protected bool ValidateScale(decimal value, decimal min, decimal max)
        {
            // The bounds reach this overload already scaled, so both values are compared in
            // display units.
            return value.IsRanged(min, max);
        }

        /// <summary>
        /// Rangeの小数点の位置を取得する。
        /// </summary>
        /// <returns>小数点の位置。</returns>
        protected int GetDecimalPlaceOfRange()
        {
            // Reads the current values of both linked cells. Editor closures that call this
            // therefore see the latest selection each time they run.
            return GetDecimalPlaceOfRange(_rangeKindCell.Value, _linearScaleDecimalPlaceCell.Value);
        }

        /// <summary>
        /// レンジの小数点の位置を取得する。
        /// </summary>
        /// <param name="rangeKind">レンジの種類。</param>
        /// <param name="linearScaleDecimalPlace">リニアスケールの小数点の位置。</param>
        /// <returns>レンジの小数点の位置。</returns>
        protected int GetDecimalPlaceOfRange(RangeKind rangeKind, decimal linearScaleDecimalPlace)
        {
            Range range = rangeKind.GetRange(); 
            // When the range's MinPos equals its MaxPos, the range's own DecimalPlaces is used.
            // Otherwise the user-set linear scale decimal place is used, truncated to int.
            return range.MinPos == range.MaxPos ? range.DecimalPlaces : decimal.ToInt32(linearScaleDecimalPlace);
        }

        /// <summary>
        /// レンジスケールの小数点の位置を取得する。
        /// </summary>
        /// <returns>レンジスケール。</returns>
        protected int GetDecimalPlaceOfRangeScale()
        {
            // Direct-current range kinds always use the range's own DecimalPlaces and ignore the
            // linear scale place. Other kinds follow GetDecimalPlaceOfRange.
            return _rangeKindCell.Value.IsDirectCurrent() ? _rangeKindCell.Value.GetRange().DecimalPlaces : GetDecimalPlaceOfRange(); 
        }

        /// <summary>
        /// 警報条件の小数点の位置を取得する。
        /// </summary>
        /// <param name="alarmMode">警報モード。</param>
        /// <returns>警報条件の小数点の位置。</returns>
        protected int GetDecimalPlaceOfAlarmMode(AlarmMode alarmMode)
        {
            // None and Fail return 0 whatever the range is. Alarm editors in those modes therefore
            // work in whole raw units.
            return (alarmMode == AlarmMode.None || alarmMode == AlarmMode.Fail) ? 0 : GetDecimalPlaceOfRange();
        }

        /// <summary>
        /// リニアスケールの小数点の位置を取得する。
        /// </summary>
        /// <returns>リニアスケールの小数点の位置。</returns>
        protected int GetDecimalPlaceOfScale()
        {
            // Truncates the stored linear scale place to an int, in the same way
            // CreateLinearScaleEditor does.
            return decimal.ToInt32(_linearScaleDecimalPlaceCell.Value);
        }

        /// <summary>
        /// 値の小数点を移動させる。
        /// </summary>
        /// <param name="value">値。</param>
        /// <param name="decimalPlace">移動させる小数点の位置。</param>
        /// <returns>小数点を移動させた結果。</returns>
        protected decimal ShiftDecimalPlace(decimal value, int decimalPlace)
        {
            // Divides by 10 to the power of decimalPlace. For example, (30000, 2) gives 300 and
            // (-19999, 3) gives -19.999. A place of 0 divides by 1, so the value is unchanged.
            return value / (decimal)Math.Pow(10, decimalPlace);
        }

        /// <summary>
        /// 指令に変換する。
        /// </summary>
        /// <param name="value">値。</param>
        /// <returns>指令。</returns>
        protected byte[] ToCommand(short value)
        {
            // BitConverter yields the two bytes in host order, and reversing them puts the high
            // byte first on a little-endian host. For example, 0x0102 becomes {0x01, 0x02}.
            return BitConverter.GetBytes(value).Reverse().ToArray();
        }

        protected byte[] ToCommand(decimal value, int decimalPlace)
        {
            // ToCommandValue turns the scaled decimal into the integer that the single-argument
            // ToCommand encodes. The decimalPlace passed here must match the one used by the row's
            // reader, as it does for zero correction (3) and span correction (4).
            return ToCommand(ToCommandValue(value, decimalPlace));
        }
        #endregion
    }
}
