/*
 * Builds three configuration tables for the DI5 device: transmission parameters, external input
 * parameters and display settings. Each method creates a table, adds a header column and a value
 * column with widths read from resource strings, and adds a header row. It then adds one row per
 * setting and places a typed cell where the value column meets that row. Every cell gets a number,
 * the shared _analogReadWriteFunctions, and delegates that build its editor, check a value, turn a
 * value into a command and turn a read value back into the typed value. The transmission table
 * also reads _rangeKindCell and appends its two scale cells to the shared _syncInputParameterCells
 * sequence, so the range kind cell must exist before that method runs.
 */
namespace NorroRio.ProjectARC.DISeries
{
    using NorroRio.Extensions;
    using NorroRio.ProjectARC.Configure;
    using NorroRio.ProjectARC.Configure.ConfigDataSet;
    using NorroRio.ProjectARC.DISeries.Param;
    using NorroRio.ProjectARC.DISeries.Properties;
    using NorroRio.ProjectARC.Recorder;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// DI5 デバイス.
    /// </summary>
    public partial class DI5Device : IConfigure, IRecorder, IDevice
    {
        /// <summary>
        /// プロパティ 'TransmissionParameter'.
        /// </summary>
        protected virtual ConfigDataTable CreateTransmissionParameterTable()
        {
            // テーブル 'TransmissionParameter'
            var table = new ConfigDataTable(@"TransmissionParameter", () => Enumerable.Empty<IConfigDataCell>().Concat(_rangeKindCell).Concat(_linearScaleDecimalPlaceCell));

            // The table above gets a delegate rather than a fixed list, so _rangeKindCell and
            // _linearScaleDecimalPlaceCell are read from those fields each time the delegate runs
            // and are not captured as values here. Each column width comes from a resource string
            // parsed with ConvertTo<int>, and the header column has an empty caption.
            var headerColumn = new ConfigDataColumn(table, "Header", true)
                               {
                                   Width = Resources.DI5_Table_TransmissionParameter_ColumnWidth_Header.ConvertTo<int>(),
                                   Caption = string.Empty
                               }; // カラム
            // Columns are added header first, then value, and every setting cell below goes into
            // the value column.
            table.Cols.Add(headerColumn);
            var valueColumn = new ConfigDataColumn(table, "Value", false)
                              {
                                  Width = Resources.DI5_Table_TransmissionParameter_ColumnWidth_Value.ConvertTo<int>(),
                                  Caption = Resources.DI5_Table_TransmissionParameter_ColumnCaption_Value
                              }; // カラム
            table.Cols.Add(valueColumn);

            var headerRow = new ConfigDataRow(table, "Header", true)
                            {
                                Caption = string.Empty
                            }; // 行：ヘッダ
            // The header row has an empty caption, like the header column, and gets no cell of its
            // own.
            table.Rows.Add(headerRow);
            var transmissionTypeRow = new ConfigDataRow(table, "TransmissionType", false)
                                      {
                                          Caption = Resources.DI5_Table_TransmissionParameter_RowCaption_TransmissionType
                                      }; // 行：項目
            table.Rows.Add(transmissionTypeRow);

            // The transmission type cell follows the combo pattern used for every enum cell in
            // this file. The editor lists each TransmissionType by display name and the validator
            // accepts every value. A value is sent as a command built from its code, and a read
            // value is matched back to an enum member by comparing codes.
            table[valueColumn, transmissionTypeRow] = new ConfigDataCell<TransmissionType>(40051, 
                                                                                       _analogReadWriteFunctions, 
                                                                                       () => CreateComboEditor((TransmissionType r) => r.GetDisplayName()), 
                                                                                       (r) => true, 
                                                                                       (r) => ToCommand(r.GetCode()), 
                                                                                       (r) => ToEnumValue<TransmissionType>(r, (r2) => r2.GetCode()))
                                                  {
                                                      // default(TransmissionType) is the enum member whose
                                                      // underlying value is zero.
                                                      DefaultValue = default(TransmissionType), 
                                                      DataMap = this.CreateDataMap((TransmissionType r) => r.GetDisplayName())
                                                  };

            var transmissionScaleZeroRow = new ConfigDataRow(table, "TransmissionScaleZero", false)
                                           {
                                               Caption = Resources.DI5_Table_TransmissionParameter_RowCaption_TransmissionScaleZero
                                           }; // 行：項目
            table.Rows.Add(transmissionScaleZeroRow);

            // Zero and span are decimal cells. Validation bounds the value to -19999 through 30000
            // at the decimal places from GetDecimalPlaceOfScale, while conversion to and from a
            // command uses GetDecimalPlaceOfRange. Both getters are called inside the delegates,
            // so each check or conversion uses the decimal places current at that moment, not the
            // ones present when the table was built.
            var transmissionScaleZeroCell = new ConfigDataCell<decimal>(40052, 
                                                                        _analogReadWriteFunctions, 
                                                                        () => CreateTransmissionScaleEditor(), 
                                                                        (r) => ValidateScale(r, -19999, 30000, GetDecimalPlaceOfScale()),
                                                                        (r) => ToCommand(r, GetDecimalPlaceOfRange()),
                                                                        (r) => ToDecimalValue(r, GetDecimalPlaceOfRange()))
                                            {
                                                // The default is taken once, at build time, from the
                                                // lower limit of the range selected in
                                                // _rangeKindCell. _rangeKindCell must already be
                                                // assigned when this line runs because its Value is
                                                // read directly.
                                                DefaultValue = _rangeKindCell.Value.GetRange().LimitMin
                                            };
            // The cell is kept in a local first because it is needed twice: once to place it in
            // the table and once to add it to the shared sync sequence.
            table[valueColumn, transmissionScaleZeroRow] = transmissionScaleZeroCell;
            // The field is reassigned to a longer sequence rather than changed in place. Each call
            // of this method therefore adds two more cells, and cells from earlier calls stay in
            // the sequence.
            _syncInputParameterCells = _syncInputParameterCells.Concat(transmissionScaleZeroCell);

            var transmissionScaleSpanRow = new ConfigDataRow(table, "TransmissionScaleSpan", false)
                                           {
                                               Caption = Resources.DI5_Table_TransmissionParameter_RowCaption_TransmissionScaleSpan
                                           }; // 行：項目
            table.Rows.Add(transmissionScaleSpanRow);

            var transmissionScaleSpanCell = new ConfigDataCell<decimal>(40053, 
                                                                        _analogReadWriteFunctions, 
                                                                        () => CreateTransmissionScaleEditor(), 
                                                                        (r) => ValidateScale(r, -19999, 30000, GetDecimalPlaceOfScale()),
                                                                        (r) => ToCommand(r, GetDecimalPlaceOfRange()),
                                                                        (r) => ToDecimalValue(r, GetDecimalPlaceOfRange()))
                                            {
                                                // Span mirrors zero except that its default is the
                                                // upper limit of the same range. A freshly built
                                                // table therefore starts with zero and span covering
                                                // the whole selected range.
                                                DefaultValue = _rangeKindCell.Value.GetRange().LimitMax
                                            };
            table[valueColumn, transmissionScaleSpanRow] = transmissionScaleSpanCell;
            _syncInputParameterCells = _syncInputParameterCells.Concat(transmissionScaleSpanCell);

            // The returned table holds the header row and three setting rows: type, zero and span.
            return table;
        }

        /// <summary>
        /// プロパティ 'ExternalInputParameter'.
        /// </summary>
        protected virtual ConfigDataTable CreateExternalInputParameterTable()
        {
            // テーブル 'ExternalInputParameter'
            var table = new ConfigDataTable(@"ExternalInputParameter");

            // The external input table is built without the outside-cell delegate, so it depends
            // on no other table's cells.
            var headerColumn = new ConfigDataColumn(table, "Header", true)
                               {
                                   Width = Resources.DI5_Table_ExternalInputParameter_ColumnWidth_Header.ConvertTo<int>(),
                                   Caption = string.Empty
                               }; // カラム
            table.Cols.Add(headerColumn);
            var valueColumn = new ConfigDataColumn(table, "Value", false)
                              {
                                  Width = Resources.DI5_Table_ExternalInputParameter_ColumnWidth_Value.ConvertTo<int>(),
                                  Caption = Resources.DI5_Table_ExternalInputParameter_ColumnCaption_Value
                              }; // カラム
            table.Cols.Add(valueColumn);

            var headerRow = new ConfigDataRow(table, "Header", true)
                            {
                                Caption = string.Empty
                            }; // 行：ヘッダ
            table.Rows.Add(headerRow);
            
            // The three external inputs differ only in name, caption and number (48001 to 48003),
            // so they are listed as anonymous objects and built in one loop. Adding a fourth input
            // means adding one entry here with its own resource caption and number.
            var rows = new[]
                       {
                           new { Name = @"ExternalInput1", Caption = Resources.DI5_Table_ExternalInputParameter_RowCaption_ExternalInput1, ReferenceNo = 48001 },
                           new { Name = @"ExternalInput2", Caption = Resources.DI5_Table_ExternalInputParameter_RowCaption_ExternalInput2, ReferenceNo = 48002 },
                           new { Name = @"ExternalInput3", Caption = Resources.DI5_Table_ExternalInputParameter_RowCaption_ExternalInput3, ReferenceNo = 48003 },
                       };
            foreach (var item in rows)
            {
                // Each row is created, added to the table and then given its cell, and this
                // happens in array order.
                var row = new ConfigDataRow(table, item.Name, false)
                           {
                               Caption = item.Caption
                           };
                table.Rows.Add(row);

                // The cell is bound to the entry's own ReferenceNo, so each input reads and writes
                // separately, while the editor, codes and display names are shared through
                // ExternalInput.
                table[valueColumn, row] = new ConfigDataCell<ExternalInput>(item.ReferenceNo,
                                                                         _analogReadWriteFunctions,
                                                                         () => CreateComboEditor((ExternalInput r) => r.GetDisplayName()),
                                                                         (r) => true,
                                                                         (r) => ToCommand(r.GetCode()),
                                                                         (r) => ToEnumValue<ExternalInput>(r, (r2) => r2.GetCode()))
                                       {
                                           // Every external input starts at the zero value of
                                           // ExternalInput.
                                           DefaultValue = default(ExternalInput),
                                           DataMap = this.CreateDataMap((ExternalInput r) => r.GetDisplayName())
                                       };
            }
            // The returned table holds the header row plus one row per array entry, three in all.
            return table;
        }

        /// <summary>
        /// Builds the display settings table. Unlike the transmission table, it takes no outside
        /// cells and adds nothing to the sync sequence, so it depends only on resources and the
        /// conversion helpers.
        /// </summary>
        protected virtual ConfigDataTable CreateDisplayConfigTable()
        {
            // テーブル - DisplayConfig
            var table = new ConfigDataTable(@"DisplayConfig");

            var headerColumn = new ConfigDataColumn(table, "Header", true)
                               {
                                   Width = Resources.DI5_Table_DisplayConfig_ColumnWidth_Header.ConvertTo<int>(),
                                   Caption = string.Empty
                               }; // カラム
            table.Cols.Add(headerColumn);
            var valueColumn = new ConfigDataColumn(table, "Value", false)
                              {
                                  Width = Resources.DI5_Table_DisplayConfig_ColumnWidth_Value.ConvertTo<int>(),
                                  Caption = Resources.DI5_Table_DisplayConfig_ColumnCaption_Value
                              }; // カラム
            table.Cols.Add(valueColumn);

            var headerRow = new ConfigDataRow(table, "Header", true)
                            {
                                Caption = string.Empty
                            }; // 行：ヘッダ
            table.Rows.Add(headerRow);

            // Row captions in this table come from the SystemParameter resource entries, while the
            // column widths and the value caption come from the DisplayConfig entries.
            var initialDisplayRow = new ConfigDataRow(table, "InitialDisplay", false)
                                    {
                                        Caption = Resources.DI5_Table_SystemParameter_RowCaption_InitialDisplay
                                    }; // 行：初期表示
            table.Rows.Add(initialDisplayRow);

            // Initial display is bound to 40141, the only number in this table outside the 4945x
            // group used by the other three rows.
            table[valueColumn, initialDisplayRow] = new ConfigDataCell<InitialDisplay>(40141, 
                                                                                   _analogReadWriteFunctions, 
                                                                                   () => CreateComboEditor((InitialDisplay r) => r.GetDisplayName()), 
                                                                                   (r) => true, 
                                                                                   (r) => ToCommand(r.GetCode()), 
                                                                                   (r) => ToEnumValue<InitialDisplay>(r, (r2) => r2.GetCode()))
                                                {
                                                    // Three of the four display cells default to named
                                                    // members (Pv here, then ON and Normal). Only
                                                    // ForeColor falls back to the zero value.
                                                    DefaultValue = InitialDisplay.Pv, 
                                                    DataMap = this.CreateDataMap((InitialDisplay r) => r.GetDisplayName())
                                                };

            var foreColorRow = new ConfigDataRow(table, "ForeColor", false)
                               {
                                   Caption = Resources.DI5_Table_SystemParameter_RowCaption_ForeColor
                               }; // 行：文字色
            table.Rows.Add(foreColorRow);

            // Rows are added in the order initial display, fore color, max/min, vertical align,
            // while their numbers run 40141, 49451, 49454, 49452. Row order therefore does not
            // follow numeric order.
            table[valueColumn, foreColorRow] = new ConfigDataCell<ForeColor>(49451,
                                                                         _analogReadWriteFunctions,
                                                                         () => CreateComboEditor((ForeColor r) => r.GetDisplayName()),
                                                                         (r) => true,
                                                                         (r) => ToCommand(r.GetCode()),
                                                                         (r) => ToEnumValue<ForeColor>(r, (r2) => r2.GetCode()))
                                           {
                                               // default(ForeColor) is the member whose underlying
                                               // value is zero, as with TransmissionType and
                                               // ExternalInput.
                                               DefaultValue = default(ForeColor),
                                               DataMap = this.CreateDataMap((ForeColor r) => r.GetDisplayName())
                                           };

            var maxMinDisplayPvRow = new ConfigDataRow(table, "MaxMinDisplayPv", false)
                                     {
                                         Caption = Resources.DI5_Table_SystemParameter_RowCaption_MaxMinDisplayPv
                                     }; // 行：MAX/MIN値の表示－PV
            table.Rows.Add(maxMinDisplayPvRow);

            // The max/min display setting uses the same combo pattern. Its codes come from
            // MaxMinDisplayPv, and it starts at ON rather than at the zero value.
            table[valueColumn, maxMinDisplayPvRow] = new ConfigDataCell<MaxMinDisplayPv>(49454,
                                                                                     _analogReadWriteFunctions,
                                                                                     () => CreateComboEditor((MaxMinDisplayPv r) => r.GetDisplayName()),
                                                                                     (r) => true,
                                                                                     (r) => ToCommand(r.GetCode()),
                                                                                     (r) => ToEnumValue<MaxMinDisplayPv>(r, (r2) => r2.GetCode()))
                                                 {
                                                     DefaultValue = MaxMinDisplayPv.ON,
                                                     DataMap = this.CreateDataMap((MaxMinDisplayPv r) => r.GetDisplayName())
                                                 };

            var verticalAlignRow = new ConfigDataRow(table, "VerticalAlign", false)
                                   {
                                       Caption = Resources.DI5_Table_SystemParameter_RowCaption_VerticalAlign
                                   }; // 行：縦の表示位置
            table.Rows.Add(verticalAlignRow);

            // Vertical align is numbered 49452, between fore color and max/min, though it is added
            // last.
            table[valueColumn, verticalAlignRow] = new ConfigDataCell<VerticalAlign>(49452,
                                                                                 _analogReadWriteFunctions,
                                                                                 () => CreateComboEditor((VerticalAlign r) => r.GetDisplayName()),
                                                                                 (r) => true,
                                                                                 (r) => ToCommand(r.GetCode()),
                                                                                 (r) => ToEnumValue<VerticalAlign>(r, (r2) => r2.GetCode()))
                                               {
                                                   DefaultValue = VerticalAlign.Normal,
                                                   DataMap = this.CreateDataMap((VerticalAlign r) => r.GetDisplayName())
                                               };

            // The returned table holds the header row and four setting rows, each backed by an
            // enum cell.
            return table;
        }

    }
}
