/*
 * Builds the DI5 alarm parameter configuration table, with a header row and column, five data
 * columns, and one row per supported alarm. Alarms 1 and 2 are always added, while alarms 3 and 4
 * are added only when HasExpandedAlarm() returns true. Each alarm row's cells address consecutive
 * registers from its base reference: mode and mode extension share the base, and dead zone, phase
 * and delay timer use base +1, +2 and +3. The new cells are appended to the shared sequences
 * _alarmModeCells, _syncAlarmModeCells and _syncInputParameterCells, and the table reads
 * _syncAlarmModeCells back through a lambda.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using NorroRio.Extensions;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.DISeries.Param;
using NorroRio.ProjectARC.DISeries.Properties;
using NorroRio.ProjectARC.Recorder;

namespace NorroRio.ProjectARC.DISeries
{
    /// <summary>
    /// DI5
    /// </summary>
    public partial class DI5Device : IConfigure, IRecorder, IDevice
    {
        /// <summary>
        /// Returns a new table on each call and appends to the instance's cell sequences each time,
        /// so calling it twice would append the cells twice.
        /// </summary>
        protected virtual ConfigDataTable CreateAlarmParameterTable()
        {
            // Both lambdas read the fields when ConfigDataTable invokes them, not now, so the
            // second one sees every cell the loop below appends to _syncAlarmModeCells.
            var result = new ConfigDataTable("AlarmParameter",
                //入力設定（設定値同期対象）
                () => Enumerable.Empty<IConfigDataCell>()
                    .Concat(_rangeKindCell)
                    .Concat(_linearScaleDecimalPlaceCell),
                // 同期の有するセルを提供
                () => _syncAlarmModeCells
                );

            //Column
            var headerColumn = new ConfigDataColumn(result, "Header", true)
            {
                Width = Resources.DI5_Table_AlarmParameter_ColumnWidth_Header.ConvertTo<int>(),
                Caption = string.Empty,
            };
            // Widths come from resource strings converted to int, and the header column and header
            // row are the only ones created with the flag argument set to true.
            result.Cols.Add(headerColumn);
            var modeColumn = new ConfigDataColumn(result, "Mode", false)
            {
                Width = Resources.DI5_Table_AlarmParameter_ColumnWidth_Mode.ConvertTo<int>(),
                Caption = Resources.DI5_Table_AlarmParameter_ColumnCaption_Mode,
            };
            result.Cols.Add(modeColumn);
            var modeExtensionColumn = new ConfigDataColumn(result, "ModeExtension", false)
            {
                Width = Resources.DI5_Table_AlarmParameter_ColumnWidth_ModeExtension.ConvertTo<int>(),
                Caption = Resources.DI5_Table_AlarmParameter_ColumnCaption_ModeExtension,
            };
            result.Cols.Add(modeExtensionColumn);
            var deadZoneColumn = new ConfigDataColumn(result, "DeadZone", false)
            {
                Width = Resources.DI5_Table_AlarmParameter_ColumnWidth_DeadZone.ConvertTo<int>(),
                Caption = Resources.DI5_Table_AlarmParameter_ColumnCaption_DeadZone,
            };
            result.Cols.Add(deadZoneColumn);
            var phaseColumn = new ConfigDataColumn(result, "Phase", false)
            {
                Width = Resources.DI5_Table_AlarmParameter_ColumnWidth_Phase.ConvertTo<int>(),
                Caption = Resources.DI5_Table_AlarmParameter_ColumnCaption_Phase,
            };
            result.Cols.Add(phaseColumn);
            var delayTimerColumn = new ConfigDataColumn(result, "DelayTimer", false)
            {
                Width = Resources.DI5_Table_AlarmParameter_ColumnWidth_DelayTimer.ConvertTo<int>(),
                Caption = Resources.DI5_Table_AlarmParameter_ColumnCaption_DelayTimer,
            };
            result.Cols.Add(delayTimerColumn);

            //Row
            var headerRow = new ConfigDataRow(result, "Header", true)
            {
                Caption = string.Empty,
            };
            result.Rows.Add(headerRow);

            // The array and both HasExpandedAlarm() calls are evaluated here, but Where is
            // deferred and filters only when the foreach enumerates it.
            var alarms = new[]
            {
                new
                {
                    // Base references step by 5 while each alarm uses four registers; for Alarm2
                    // these are 40036 for mode, 40037 for dead zone, 40038 for phase and 40039 for
                    // delay timer.
                    Name = "Alarm1",
                    Caption = Resources.DI5_Table_AlarmParameter_RowCaption_Alarm1,
                    AlarmModeRef = 40031,
                    IsSupported = true,
                    DefaultMode = AlarmMode.PvH
                },
                new
                {
                    Name = "Alarm2",
                    Caption = Resources.DI5_Table_AlarmParameter_RowCaption_Alarm2,
                    AlarmModeRef = 40036,
                    IsSupported = true,
                    DefaultMode = AlarmMode.PvL
                },
                new
                {
                    Name = "Alarm3",
                    Caption = Resources.DI5_Table_AlarmParameter_RowCaption_Alarm3,
                    AlarmModeRef = 40041,
                    IsSupported = HasExpandedAlarm(),
                    DefaultMode = AlarmMode.PvH
                },
                new
                {
                    Name = "Alarm4",
                    Caption = Resources.DI5_Table_AlarmParameter_RowCaption_Alarm4,
                    AlarmModeRef = 40046,
                    IsSupported = HasExpandedAlarm(),
                    DefaultMode = AlarmMode.PvL
                }
            }.Where(r => r.IsSupported);

            foreach (var item in alarms)
            {
                // The anonymous record's Name becomes the row's name and its Caption the shown
                // caption.
                var row = new ConfigDataRow(result, item.Name, false)
                {
                    Caption = item.Caption,
                };
                result.Rows.Add(row);

                // Both variables are declared inside the loop before either cell exists, so each
                // cell's lambdas can capture the other cell of the same row and read it later,
                // when the lambdas run.
                ConfigDataCell<AlarmMode> alarmModeCell = null;
                ConfigDataCell<AlarmModeEx> alarmModeExCell = null;

                // Mode and extension share one register of two bytes, byte 0 holding the extension
                // code and byte 1 the mode code; writing the mode also writes the extension cell's
                // current value, and reading takes byte 1.
                alarmModeCell = new ConfigDataCell<AlarmMode>(
                    item.AlarmModeRef,
                    _analogReadWriteFunctions,
                    () => CreateComboEditor<AlarmMode>(AlarmModeExtensions.GetDisplayName),
                    r => true,
                    r => new byte[] { AlarmModeExExtensions.GetCode(alarmModeExCell.Value), AlarmModeExtensions.GetCode(r) },
                    r => ToEnumValue<byte, AlarmMode>(r[1], AlarmModeExtensions.GetCode))
                {
                    // Defaults alternate by alarm: PvH for alarms 1 and 3, and PvL for alarms 2
                    // and 4.
                    DefaultValue = item.DefaultMode,
                    DataMap = CreateDataMap<AlarmMode>(AlarmModeExtensions.GetDisplayName),
                };
                result[modeColumn, row] = alarmModeCell;
                // Only mode cells go into _alarmModeCells, while _syncAlarmModeCells also collects
                // the extension and dead zone cells.
                _alarmModeCells = _alarmModeCells.Concat(alarmModeCell);
                _syncAlarmModeCells = _syncAlarmModeCells.Concat<IConfigDataCell>(alarmModeCell);

                // Mirrors the mode cell on the same register, reading byte 0, and accepts only
                // extensions that GetAlarmModeEx lists for the row's current mode.
                alarmModeExCell = new ConfigDataCell<AlarmModeEx>(
                    item.AlarmModeRef,
                    _analogReadWriteFunctions,
                    () => CreateAlarmModeExEditor(alarmModeCell),
                    r => AlarmModeExtensions.GetAlarmModeEx(alarmModeCell.Value).Contains(r),
                    r => new byte[] { AlarmModeExExtensions.GetCode(r), AlarmModeExtensions.GetCode(alarmModeCell.Value) },
                    r => ToEnumValue<byte, AlarmModeEx>(r[0], AlarmModeExExtensions.GetCode))
                {
                    // default(AlarmModeEx) is the enum's zero value.
                    DefaultValue = default(AlarmModeEx),
                    DataMap = CreateDataMap<AlarmModeEx>(AlarmModeExExtensions.GetDisplayName),
                };
                result[modeExtensionColumn, row] = alarmModeExCell;
                _syncAlarmModeCells = _syncAlarmModeCells.Concat<IConfigDataCell>(alarmModeExCell);

                // Dead zone precision follows the mode: with GetDecimalPlaceOfAlarmMode returning
                // 2 the value uses 3 decimal places, and a result of 4 or more is capped at 4;
                // validation, encoding and decoding all recompute it from the mode cell's current
                // value, with a range of 0 to 20000.
                var alarmDeadZoneCell = new ConfigDataCell<decimal>(
                    item.AlarmModeRef + 1,
                    _analogReadWriteFunctions,
                    () => CreateAlarmDeadZoneEditor(alarmModeCell),
                    r => ValidateScale(r,
                        0m,
                        20000m,
                        Math.Min(4, GetDecimalPlaceOfAlarmMode(alarmModeCell.Value) + 1)),
                    r => ToCommand(r, Math.Min(4, GetDecimalPlaceOfAlarmMode(alarmModeCell.Value) + 1)),
                    r => ToDecimalValue(r, Math.Min(4, GetDecimalPlaceOfAlarmMode(alarmModeCell.Value) + 1)))
                {
                    DefaultValue = 2m,
                };
                result[deadZoneColumn, row] = alarmDeadZoneCell;
                // The dead zone is the only cell placed in both sync sequences, because its scale
                // depends on the mode cell.
                _syncInputParameterCells = _syncInputParameterCells.Concat<IConfigDataCell>(alarmDeadZoneCell);
                _syncAlarmModeCells = _syncAlarmModeCells.Concat<IConfigDataCell>(alarmDeadZoneCell);

                // Phase is stored as the single code from AlarmPhaseExtensions and accepts any
                // value.
                result[phaseColumn, row] = new ConfigDataCell<AlarmPhase>(
                    item.AlarmModeRef + 2,
                    _analogReadWriteFunctions,
                    () => CreateComboEditor<AlarmPhase>(AlarmPhaseExtensions.GetDisplayName),
                    r => true,
                    r => ToCommand(AlarmPhaseExtensions.GetCode(r)),
                    r => ToEnumValue<AlarmPhase>(r, AlarmPhaseExtensions.GetCode))
                {
                    DefaultValue = AlarmPhase.Normal,
                    DataMap = CreateDataMap<AlarmPhase>(AlarmPhaseExtensions.GetDisplayName),
                };

                // The delay timer is a decimal from 0 to 2000 with one decimal place, and it is
                // added to no sync sequence.
                result[delayTimerColumn, row] = new ConfigDataCell<decimal>(
                    item.AlarmModeRef + 3,
                    _analogReadWriteFunctions,
                    () => CreateNumericEditor(1, 4, 0m, 2000m),
                    r => ValidateScale(r, 0m, 2000m),
                    r => ToCommand(r, 1),
                    r => ToDecimalValue(r, 1))
                {
                    DefaultValue = 0m,
                };
            }

            // The returned table holds only the supported alarm rows, so it has three rows without
            // the expanded alarms and five rows with them.
            return result;
        }
    }
}
