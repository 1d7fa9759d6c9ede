/*
 * Builds three configuration tables for the DI5 device: a running information table holding three
 * enum-valued command rows, and two tables of alarm setpoints that read and write separate blocks
 * of addresses. Each table has a header column, a value column and a header row, and every value
 * cell ties an address to the shared _analogReadWriteFunctions along with an editor factory, a
 * validator and converters to and from device commands. The two setpoint tables add their cells to
 * _runningParameterCells and _alarmConfigCells, and each table's second delegate returns the other
 * table's cells. Their first delegate returns the range kind, linear scale decimal place and alarm
 * mode cells. Setpoint cells look up their alarm mode cell only when they are edited, validated or
 * converted, so the alarm mode cells must exist by then but not while the tables are built.
 */
using System.Linq;
using System;
using System.Windows.Forms;
using NorroRio.Extensions;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.DISeries.Param;
using NorroRio.ProjectARC.DISeries.Properties;

namespace NorroRio.ProjectARC.DISeries
{
    public partial class DI5Device : IConfigure, IRecorder, IDevice
    {
        /// <summary>
        /// Builds a new table on each call with three editable rows under an empty header row:
        /// reset alarm at 40030, reset max/min at 49509 and PV hold at 49535.
        /// </summary>
        protected virtual ConfigDataTable CreateRunningInfomationTable()
        {
            var result = new ConfigDataTable("RunningInfomation");
            // The third argument is true for the header column and the header row and false for
            // the value column and the data rows, a pattern all three tables follow.
            var colHeader = new ConfigDataColumn(result, "Header", true)
                            {
                                Width = Resources.DI5_Table_RunningInfomation_ColumnWidth_Header.ConvertTo<int>(),
                                Caption = string.Empty
                            };
            result.Cols.Add(colHeader);
            var colValue = new ConfigDataColumn(result, "Value", false)
                           {
                               Width = Resources.DI5_Table_RunningInfomation_ColumnWidth_Value.ConvertTo<int>(),
                               Caption = Resources.DI5_Table_RunningInfomation_ColumnCaption_Value
                           };
            result.Cols.Add(colValue);
            var rowRunningInfomation = new ConfigDataRow(result, "Header", true)
                                       {
                                           Caption = string.Empty
                                       };
            result.Rows.Add(rowRunningInfomation);
            var rowResetAlarm = new ConfigDataRow(result, "ResetAlarm", false)
                                {
                                    Caption = Resources.DI5_Table_RunningInfomation_RowCaption_ResetAlarm
                                };
            result.Rows.Add(rowResetAlarm);
            // The constructor lambdas are, in order: an editor factory that builds a combo box
            // listing display names, a validator that accepts every value, a writer that turns the
            // chosen member into a command from its code, and a reader that maps a raw value back
            // to the member whose code matches.
            result[colValue, rowResetAlarm] = new ConfigDataCell<ResetAlarmMode>(40030, _analogReadWriteFunctions,
                                                                                  () =>
                                                                                  CreateComboEditor<ResetAlarmMode>(
                                                                                      r =>
                                                                                      r.GetDisplayName()),
                                                                                  r => true,
                                                                                  r => ToCommand(r.GetCode()),
                                                                                  r =>
                                                                                  ToEnumValue(r,
                                                                                              (ResetAlarmMode r2) =>
                                                                                              r2.GetCode()))
                                                  {
                                                      // The cast gives the member whose underlying value
                                                      // is zero; a cast does not check that such a member
                                                      // is declared.
                                                      DefaultValue = (ResetAlarmMode)0,
                                                      DataMap = CreateDataMap<ResetAlarmMode>(r => r.GetDisplayName())
                                                  };
            var rowResetMaxMin = new ConfigDataRow(result, "ResetMaxMin", false)
                                 {
                                     Caption = Resources.DI5_Table_RunningInfomation_RowCaption_ResetMaxMin
                                 };
            result.Rows.Add(rowResetMaxMin);
            // Follows the same pattern as the reset alarm cell, for ResetMaxMinMode at address
            // 49509.
            result[colValue, rowResetMaxMin] = new ConfigDataCell<ResetMaxMinMode>(49509, _analogReadWriteFunctions,
                                                                                    () =>
                                                                                    CreateComboEditor<ResetMaxMinMode>(
                                                                                        r =>
                                                                                        r.GetDisplayName()),
                                                                                    r => true,
                                                                                    r => ToCommand(r.GetCode()),
                                                                                    r =>
                                                                                    ToEnumValue(r,
                                                                                                (ResetMaxMinMode r2) =>
                                                                                                r2.GetCode()))
                                                    {
                                                        DefaultValue = (ResetMaxMinMode)0,
                                                        DataMap = CreateDataMap<ResetMaxMinMode>(r => r.GetDisplayName())
                                                    };
            var rowPvHold = new ConfigDataRow(result, "PvHold", false)
                            {
                                Caption = Resources.DI5_Table_RunningInfomation_RowCaption_PvHold
                            };
            result.Rows.Add(rowPvHold);
            // Follows the same pattern again, for PvHold at address 49535.
            result[colValue, rowPvHold] = new ConfigDataCell<PvHold>(49535, _analogReadWriteFunctions,
                                                                      () => CreateComboEditor<PvHold>(r => r.GetDisplayName()),
                                                                      r => true,
                                                                      r => ToCommand(r.GetCode()),
                                                                      r => ToEnumValue(r, (PvHold r2) => r2.GetCode()))
                                          {
                                              DefaultValue = (PvHold)0,
                                              DataMap = CreateDataMap<PvHold>(r => r.GetDisplayName())
                                          };
            return result;
        }

        /// <summary>
        /// Builds the alarm setpoint rows whose decimal places and limits follow the alarm mode and
        /// the range. Alarms 3 and 4 exist only on models with expanded alarms.
        /// </summary>
        protected virtual ConfigDataTable CreateRunningParameterTable()
        {
            // Both delegates are lambdas, so the fields are read only when the table invokes them,
            // not here; this lets the second delegate return _alarmConfigCells even if the alarm
            // config table has not been built yet.
            var result = new ConfigDataTable("RunningParameter",
                                             () =>
                                             Enumerable.Empty<IConfigDataCell>().Concat(_rangeKindCell)
                                                       .Concat(_linearScaleDecimalPlaceCell)
                                                       .Concat(_alarmModeCells),
                                             () => _alarmConfigCells);
            var colHeader = new ConfigDataColumn(result, "Header", true)
                            {
                                Width = Resources.DI5_Table_RunningParameter_ColumnWidth_Header.ConvertTo<int>(),
                                Caption = string.Empty
                            };
            result.Cols.Add(colHeader);
            var colValue = new ConfigDataColumn(result, "Value", false)
                           {
                               Width = Resources.DI5_Table_RunningParameter_ColumnWidth_Value.ConvertTo<int>(),
                               Caption = Resources.DI5_Table_RunningParameter_ColumnCaption_Value
                           };
            result.Cols.Add(colValue);
            var rowRunningParameter = new ConfigDataRow(result, "Header", true)
                                      {
                                          Caption = string.Empty
                                      };
            result.Rows.Add(rowRunningParameter);
            // A local helper that captures result and colValue; each call adds one data row, puts
            // an alarm setpoint cell in its value column and records that cell for the alarm
            // config table.
            Action<string, string, int, Func<ConfigDataCell<AlarmMode>>, decimal>
                createAlarmRow =
                    (name, caption, address, alarmMode, defaultValue) =>
                    {
                        var row = new ConfigDataRow(result, name, false)
                                  {
                                      Caption = caption
                                  };
                        result.Rows.Add(row);
                        var cell = CreateAlarmValueCell(address, alarmMode, defaultValue);
                        result[colValue, row] = cell;
                        // This field is what the alarm config table's second delegate returns, so
                        // each setpoint cell created here becomes visible to that table.
                        _runningParameterCells = _runningParameterCells.Concat(cell);
                    };
            // Setpoint addresses step by two per alarm (40181, 40183, 40185, 40187), and each
            // alarm uses the alarm mode cell at the same zero-based index.
            createAlarmRow("Alarm1", Resources.DI5_Table_RunningParameter_RowCaption_Alarm1Value, 40181,
                           () => _alarmModeCells.ElementAt(0), 3000.0m);
            createAlarmRow("Alarm2", Resources.DI5_Table_RunningParameter_RowCaption_Alarm2Value, 40183,
                           () => _alarmModeCells.ElementAt(1), -1999.9m);
            // Alarms 3 and 4 take alarm mode cells 2 and 3; ElementAt throws
            // ArgumentOutOfRangeException if _alarmModeCells holds too few cells when their
            // delegates run.
            if (HasExpandedAlarm())
            {
                createAlarmRow("Alarm3", Resources.DI5_Table_RunningParameter_RowCaption_Alarm3Value, 40185,
                               () => _alarmModeCells.ElementAt(2), 3000.0m);
                createAlarmRow("Alarm4", Resources.DI5_Table_RunningParameter_RowCaption_Alarm4Value, 40187,
                               () => _alarmModeCells.ElementAt(3), -1999.9m);
            }
            return result;
        }

        /// <summary>
        /// Builds the second set of alarm setpoint rows, using the same rules as the running
        /// parameter table but at a different block of addresses.
        /// </summary>
        protected virtual ConfigDataTable CreateAlarmConfigTable()
        {
            // Mirrors the running parameter table, but its second delegate returns
            // _runningParameterCells, so each setpoint table is linked to the other's cells.
            var result = new ConfigDataTable("AlarmConfig",
                                             () =>
                                             Enumerable.Empty<IConfigDataCell>().Concat(_rangeKindCell)
                                                       .Concat(_linearScaleDecimalPlaceCell)
                                                       .Concat(_alarmModeCells),
                                             () => _runningParameterCells);
            var colHeader = new ConfigDataColumn(result, "Header", true)
                            {
                                Width = Resources.DI5_Table_AlarmConfig_ColumnWidth_Header.ConvertTo<int>(),
                                Caption = string.Empty
                            };
            result.Cols.Add(colHeader);
            var colValue = new ConfigDataColumn(result, "Value", false)
                           {
                               Width = Resources.DI5_Table_AlarmConfig_ColumnWidth_Value.ConvertTo<int>(),
                               Caption = Resources.DI5_Table_AlarmConfig_ColumnCaption_Value
                           };
            result.Cols.Add(colValue);
            var rowAlarmConfig = new ConfigDataRow(result, "Header", true)
                                 {
                                     Caption = string.Empty
                                 };
            result.Rows.Add(rowAlarmConfig);
            // This helper is a copy of the one in the running parameter table; only the table it
            // writes into differs.
            Action<string, string, int, Func<ConfigDataCell<AlarmMode>>, decimal>
                createAlarmRow =
                    (name, caption, address, alarmMode, defaultValue) =>
                    {
                        var row = new ConfigDataRow(result, name, false)
                                  {
                                      Caption = caption
                                  };
                        result.Rows.Add(row);
                        var cell = CreateAlarmValueCell(address, alarmMode, defaultValue);
                        result[colValue, row] = cell;
                        // The running parameter table's second delegate returns this field, which
                        // closes the link between the two tables.
                        _alarmConfigCells = _alarmConfigCells.Concat(cell);
                    };
            // This block starts at 40231 and also steps by two per alarm; 3000m is equal in value
            // to the 3000.0m used in the other table.
            createAlarmRow("Alarm1", Resources.DI5_Table_AlarmConfig_RowCaption_Alarm1Value, 40231,
                           () => _alarmModeCells.ElementAt(0), 3000m);
            createAlarmRow("Alarm2", Resources.DI5_Table_AlarmConfig_RowCaption_Alarm2Value, 40233,
                           () => _alarmModeCells.ElementAt(1), -1999.9m);
            // The same model check as in the running parameter table, so both tables always hold
            // the same number of alarm rows.
            if (HasExpandedAlarm())
            {
                createAlarmRow("Alarm3", Resources.DI5_Table_AlarmConfig_RowCaption_Alarm3Value, 40235,
                               () => _alarmModeCells.ElementAt(2), 3000m);
                createAlarmRow("Alarm4", Resources.DI5_Table_AlarmConfig_RowCaption_Alarm4Value, 40237,
                               () => _alarmModeCells.ElementAt(3), -1999.9m);
            }
            return result;
        }

        /// <summary>
        /// An alarm setpoint at the given address, scaled by the decimal place of its alarm mode.
        /// </summary>
        ConfigDataCell<decimal> CreateAlarmValueCell(int address, Func<ConfigDataCell<AlarmMode>> alarmMode, decimal defaultValue)
        {
            // Every lambda calls alarmMode() again, so the decimal place follows the alarm mode
            // cell's value at that moment; changing an alarm mode changes how an existing setpoint
            // is validated, written and read.
            return new ConfigDataCell<decimal>(address, _analogReadWriteFunctions,
                () => CreateAlarmValueEditor(alarmMode()),
                r => ValidateScale(r, -19999, 30000, GetDecimalPlaceOfAlarmMode(alarmMode().Value)),
                r => ToCommand(r, GetDecimalPlaceOfAlarmMode(alarmMode().Value)),
                r => ToDecimalValue(r, GetDecimalPlaceOfAlarmMode(alarmMode().Value)))
            {
                // The caller passes the default, so the odd-numbered alarms start at 3000.0 and
                // the even-numbered alarms at -1999.9.
                DefaultValue = defaultValue
            };
        }
    }
}
