/*
 * Converts between raw device register values and decimal or enum values, and renders a device's
 * ConfigDataSet either as a paged, two-column printed parameter table or as CSV text. It also
 * builds the ParameterInfo descriptors that recording uses. GetPrintDocument stores the data set
 * and wires the print handlers. PrintPage then walks the children of the data set's first node in
 * a fixed section order, and PrintHeader and PrintParameter share the layout fields _leftBase,
 * _verticalLineBase, _currentTableTop and _printColumnCount. Flags in _writeList mark finished
 * sections so that each later page resumes where the previous page stopped. GetCsv walks the same
 * sections in the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.Extensions;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Configure.CsLibrary;
using NorroRio.ProjectARC.Controls;
using NorroRio.ProjectARC.DISeries.Properties;
using NorroRio.ProjectARC.Recorder;
using NorroRio.ProjectARC.Recorder.Recording;
using ThreeTreeNode = NorroRio.ProjectARC.Controls.ThreeStateTreeView.ThreeTreeNode;

namespace NorroRio.ProjectARC.DISeries
{
    /// <summary>
    ///     DI5ファミリを表現します。他派生クラスの基底クラスとして実装されています。
    /// </summary>
    public partial class DI5Device : IConfigure, IRecorder, IDevice
    {
        #region 値変換メソッド

        /// <summary>
        ///     指定された値を小数点付き Int16 の通信用コマンド値に変換します。
        /// </summary>
        /// <param name="value"> 変換する小数点付きの Int16 値 </param>
        /// <param name="decimalPlace">小数点位置</param>
        /// <returns> 変換された通信用コマンド値 </returns>
        protected short ToCommandValue(decimal value, int decimalPlace)
        {
            // Passes the negated decimal place to ShiftDecimalPlace, the opposite direction of the
            // shift ToDecimalValue applies, so a value read and converted back yields the same
            // register value.
            decimal pv = ShiftDecimalPlace(value, -decimalPlace);
            // A shifted value that IsRanged rejects for the Int16 range is replaced by -1 rather
            // than throwing, so callers cannot tell an out-of-range input from a genuine -1.
            decimal tmp = pv.IsRanged(short.MinValue, short.MaxValue) ? pv : -1;

            // decimal.ToInt16 truncates any remaining fraction toward zero, so a value with more
            // fractional digits than decimalPlace loses the extra digits.
            return decimal.ToInt16(tmp);
        }

        /// <summary>
        ///     接続機器からの受信値を小数点付きの PV 値に変換します。接続機器の設定している PV小数点位置情報を参照します。
        /// </summary>
        /// <param name="bytes">接続機器から返却された値</param>
        /// <param name="decimalPlace">小数点位置</param>
        protected decimal ToDecimalValue(byte[] bytes, int decimalPlace)
        {
            // Reads only the first two bytes as a big-endian Int16, so {0x01, 0x2C} becomes 300
            // before the decimal place is applied; any bytes after the first two are ignored.
            return ToDecimalValue(CsBitConverter.ToInt16(bytes, 0, CsBitConverter.Endianness.BigEndian), decimalPlace);
        }

        /// <summary>
        ///     接続機器からの受信値を小数点付きの PV 値に変換します。接続機器の設定している PV小数点位置情報を参照します。
        /// </summary>
        /// <param name="value">接続機器から返却された値</param>
        /// <param name="decimalPlace">小数点位置</param>
        protected decimal ToDecimalValue(short value, int decimalPlace)
        {
            return ShiftDecimalPlace(value, decimalPlace);
        }

        /// <summary>
        /// 指定された byte配列を、指定された Enum型の値に変換します。
        /// </summary>
        /// <typeparam name="T">出力するEnum型</typeparam>
        /// <param name="bytes">入力する値</param>
        /// <param name="getCode">通信時の値を返却する delegate</param>
        /// <returns>変換された値</returns>
        protected T ToEnumValue<T>(byte[] bytes, Converter<T, short> getCode)
            where T : struct, IComparable, IFormattable, IConvertible
        {
            // Reads the first two bytes big-endian, so {0x00, 0x02} becomes 2. The overload below
            // then returns the first enum member, in Enum.GetValues order, whose getCode result
            // equals 2. First() throws InvalidOperationException when no member maps to the
            // received code.
            return ToEnumValue<short, T>(CsBitConverter.ToInt16(bytes, 0, CsBitConverter.Endianness.BigEndian), x => getCode(x));
        }

        /// <summary>
        ///     指定された Enum型の値を、指定された Enum型の値に変換します。
        /// </summary>
        /// <typeparam name="T1">入力するEnum型</typeparam>
        /// <typeparam name="T2">出力するEnum型</typeparam>
        /// <param name="value">入力する値</param>
        /// <param name="converter">変換する delegate</param>
        /// <returns>変換された値</returns>
        protected T2 ToEnumValue<T1, T2>(T1 value, Converter<T2, T1> converter)
            where T1 : struct, IComparable, IFormattable, IConvertible
            where T2 : struct, IComparable, IFormattable, IConvertible
        {
            // 全値のキャストと List化
            // 最初の一致するValueを返却、
            // 一致するものが無い場合は例外を発生させる。

            return (from T2 currentValue in Enum.GetValues(typeof(T2))
                where value.Equals(converter(currentValue))
                select currentValue).First();
        }

        /// <summary>
        ///     指定された Type のキーと対応する表示名を保持するマップを作成します。
        /// </summary>
        /// <typeparam name="T">マップを作成する型</typeparam>
        /// <param name="getDisplayName">表示名を取得する delegate</param>
        internal protected IDictionary CreateDataMap<T>(Converter<T, string> getDisplayName)
            where T : struct, IComparable, IFormattable, IConvertible
        {
            // Maps every enum member to its display name. An enum that gives two names the same
            // value yields duplicate keys, and ToDictionary throws ArgumentException.
            // GetCellValueText looks values up in such a DataMap to print a name instead of the
            // raw value.
            return Enum.GetValues(typeof(T)).Cast<T>().ToDictionary(value => value,
                value => getDisplayName(value));
        }

        #endregion

        #region override IConfigure メンバ

        /// <summary>
        ///     目標出力機能をサポートしているかを示す値を取得します。
        /// </summary>
        public bool PrintConfigSupported
        {
            get { return true; }
        }

        /// <summary>
        ///     <see cref="ConfigDataSet" /> の設定を印刷するための <see cref="PrintDocument" />
        ///     を返却します。
        /// </summary>
        /// <param name="dataSet">印刷対象の<see cref="ConfigDataSet" /></param>
        public PrintDocument GetPrintDocument(ConfigDataSet dataSet)
        {
            // The data set is kept in a field because the PrintPage handler has no other way to
            // reach it. Each call replaces the data set used by any document returned earlier.
            _dataSet = dataSet;

            var printDoc = new PrintDocument();
            Margins margins = printDoc.DefaultPageSettings.Margins;
            // Shrinks the default margins to widen the printable area. With the PrintDocument
            // default of 100 on every side, this gives left 80, right 70, top 50 and bottom 20.
            printDoc.DefaultPageSettings.Margins = new Margins(margins.Left - 20, margins.Right - 30, margins.Top/2,
                margins.Bottom/5);

            // BeginPrint and EndPrint both clear the section flags, so each print or preview run
            // starts again from the first section.
            printDoc.BeginPrint += DocumentItem_BeginPrint;
            printDoc.PrintPage += DocumentItem_PrintPage;
            printDoc.EndPrint += DocumentItem_EndPrint;

            return printDoc;
        }

        private void DocumentItem_BeginPrint(object sender, PrintEventArgs e)
        {
            // Every flag in _writeList goes back to false, so PrintPage treats all sections as not
            // yet printed.
            for (int i = 0; i < _writeList.Count(); i++)
            {
                _writeList[i] = false;
            }
        }

        private void DocumentItem_EndPrint(object sender, PrintEventArgs e)
        {
            // Clearing the flags again after printing stops a later run of the same document from
            // skipping sections that the previous run finished.
            for (int i = 0; i < _writeList.Count(); i++)
            {
                _writeList[i] = false;
            }
        }

        private void DocumentItem_PrintPage(object sender, PrintPageEventArgs e)
        {
            // With no data set stored, nothing is drawn and HasMorePages is still set from the
            // flags below.
            if (_dataSet == null)
            {
                return;
            }

            // Every page starts in the first table column. PrintHeader and PrintParameter raise
            // this count when a section moves to the second column, and a third column ends the
            // page.
            _printColumnCount = 1;
            using (Brush brush = new SolidBrush(Color.Black))
            {
                using (var font = new Font(Definition.DefaultFontFamily, 8))
                {
                    using (var penItem = new Pen(Color.Black, 1))
                    {
                        using (var centerFormat = new StringFormat())
                        {
                            using (var textFormat = new StringFormat())
                            {
                                centerFormat.Alignment = StringAlignment.Center; // 印刷範囲の中心位置とする。
                                textFormat.Alignment = StringAlignment.Near; // 指定範囲内の左よせ。
                                textFormat.LineAlignment = StringAlignment.Near; // 指定範囲内の上よせ。
                                textFormat.FormatFlags = StringFormatFlags.NoWrap;
                                // ページが不足する場合、不足文は印刷されない。

                                bool isEnd = false;
                                string displayName = string.Empty;

                                // The title shows the display name when one is set, then the model
                                // code and today's short date, for example "[ Line A ] - [ X100 ]
                                // (date)".
                                if (!string.IsNullOrEmpty(DisplayName))
                                {
                                    displayName = string.Format("[ {0} ] - [ {1} ] ({2})", DisplayName, ModelCode,
                                        DateTime.Today.ToShortDateString());
                                }
                                else
                                {
                                    displayName = string.Format("[ {0} ] ({1})", ModelCode,
                                        DateTime.Today.ToShortDateString());
                                }

                                // The title width is estimated at 6 units per character so the
                                // text can end near the right margin. A 30-character title starts
                                // 180 units left of MarginBounds.Right.
                                int headerWidth = displayName.Length * 6;

                                e.Graphics.DrawString(displayName, font, brush, e.MarginBounds.Right - headerWidth,
                                    e.MarginBounds.Top, textFormat);

                                // The table area begins 20 units below the title and reaches the
                                // bottom margin. Overflow checks in PrintParameter compare against
                                // its Bottom.
                                Rectangle rectangle = Rectangle.FromLTRB(e.MarginBounds.Left,
                                    e.MarginBounds.Top + 20, e.MarginBounds.Right, e.MarginBounds.Bottom);

                                // Draws the first column's header row. Because the count is 1,
                                // PrintHeader closes no earlier column; incrementing to 2 here
                                // marks that the first column is in use.
                                PrintHeader(e, brush, font, penItem, textFormat, rectangle, _printColumnCount);
                                _printColumnCount++;

                                // nodeIndex addresses the children of the first data-set node in
                                // section order. It advances after each section whether or not
                                // that section was drawn on this page, so later sections still
                                // find their own node.
                                int nodeIndex = 0;
                                var parentNode = _dataSet.Nodes.ElementAt(0);

                                // A section already finished on an earlier page is skipped. Its
                                // flag is set only when PrintParameter did not report that the
                                // page was full, so an unprinted section is retried on the next
                                // page.
                                if (!_writeList[0])
                                {
                                    isEnd = PrintParameter(e, brush, font, penItem, textFormat, rectangle, parentNode,
                                        nodeIndex, Resources.DI5Device_Print_RowHeader1Name, isEnd, 1, true,
                                        r => r, ConvertDetailToEmpty);

                                    // Once a call returns true, isEnd is passed to each later
                                    // call, which then draws nothing. The rest of the sections
                                    // therefore wait for the next page in order, instead of a
                                    // smaller section filling the gap.
                                    if (!isEnd)
                                    {
                                        _writeList[0] = true;
                                    }
                                }
                                // Flag index 1 is not touched here; the second child node uses
                                // flag 2.
                                nodeIndex++;

                                if (!_writeList[2])
                                {
                                    isEnd = PrintParameter(e, brush, font, penItem, textFormat, rectangle, parentNode,
                                        nodeIndex, Resources.DI5Device_Print_RowHeader3Name, isEnd, 1, true, r => r,
                                        ConvertDetailToEmpty);

                                    if (!isEnd)
                                    {
                                        _writeList[2] = true;
                                    }
                                }
                                
                                nodeIndex++;

                                if (!_writeList[3])
                                {
                                    isEnd = PrintParameter(e, brush, font, penItem, textFormat, rectangle, parentNode,
                                        nodeIndex, "MODE.0", isEnd, 1, true, r => r,
                                        ConvertDetailToEmpty);

                                    if (!isEnd)
                                    {
                                        _writeList[3] = true;
                                    }
                                }
                                nodeIndex++;

                                // The MODE.1 table is read directly here only to get its column
                                // captions. It is the child reached after the three preceding
                                // sections.
                                var ioNode = _dataSet.Nodes.ElementAt(0) as ThreeTreeNode;
                                var configDataTable = (ioNode.Nodes[nodeIndex] as ThreeTreeNode).Item as IConfigDataTable;

                                // The five MODE.1 column passes use flags 4 to 8, one per column.
                                // A column can finish on one page while a later column moves to
                                // the next.
                                int count = 4;
                                for (int i = 1; i <= 5; i++)
                                {
                                    if (!_writeList[count])
                                    {
                                        // Only the first column pass prints the section title, so
                                        // the five passes read as one section in the table.
                                        string headerTitle = (i == 1)
                                            ? "MODE.1"
                                            : string.Empty;


                                        // When the table exists it must have column index i (up to
                                        // 5), because Cols[i] is read without a bounds check. The
                                        // caption names the column being printed.
                                        string colName =
                                            configDataTable != null ? configDataTable.Cols[i].Caption : string.Empty;
                                        // Each row caption gets the column caption appended, so
                                        // row "Gain" in column "CH2" prints as "Gain CH2". The
                                        // closing horizontal line is drawn only after the fifth
                                        // column, or when the page has already ended, so the five
                                        // passes join into one block.
                                        isEnd = PrintParameter(e, brush, font, penItem, textFormat, rectangle,
                                            parentNode, nodeIndex,
                                            (headerTitle), isEnd, i, (isEnd || (i >= 5)),
                                            r => string.Format("{0} {1}", r, colName),
                                            ConvertDetailToEmpty);

                                        if (!isEnd)
                                        {
                                            _writeList[count] = true;
                                        }
                                    }

                                    count++;
                                }	
                                nodeIndex++;

                                // The MODE.B section and its child node count only when
                                // HasTransmissionSignal is true. nodeIndex advances inside the
                                // branch, so the following sections shift down by one child when
                                // it is false.
                                if (HasTransmissionSignal())
                                {
                                    if (!_writeList[9])
                                    {
                                        isEnd = PrintParameter(e, brush, font, penItem, textFormat, rectangle,
                                            parentNode, nodeIndex,
                                            "MODE.B", isEnd, 1, true,
                                            r => r, ConvertDetailToEmpty);

                                        if (!isEnd)
                                        {
                                            _writeList[9] = true;
                                        }
                                    }
                                    // This advances only for the present section. MODE.C follows
                                    // the same rule with HasExternalInput.
                                    nodeIndex++;
                                }

                                if (HasExternalInput())
                                {
                                    if (!_writeList[10])
                                    {
                                        isEnd = PrintParameter(e, brush, font, penItem, textFormat, rectangle,
                                            parentNode, nodeIndex,
                                            "MODE.C", isEnd, 1, true,
                                            r => r, ConvertDetailToEmpty);

                                        if (!isEnd)
                                        {
                                            _writeList[10] = true;
                                        }
                                    }
                                    nodeIndex++;
                                }

                                // MODE.D and MODE.T are always taken, at the next two child
                                // positions after whatever optional sections were counted.
                                if (!_writeList[11])
                                {
                                    isEnd = PrintParameter(e, brush, font, penItem, textFormat, rectangle, parentNode,
                                        nodeIndex, "MODE.D", isEnd, 1, true, r => r,
                                        ConvertDetailToEmpty);

                                    if (!isEnd)
                                    {
                                        _writeList[11] = true;
                                    }
                                }
                                nodeIndex++;

                                if (!_writeList[12])
                                {
                                    isEnd = PrintParameter(e, brush, font, penItem, textFormat, rectangle, parentNode,
                                        nodeIndex, "MODE.T", isEnd, 1, true, r => r,
                                        ConvertDetailToEmpty);

                                    if (!isEnd)
                                    {
                                        _writeList[12] = true;
                                    }
                                }
                                nodeIndex++;

                                // Draws the four vertical borders of the column in use from the
                                // table top down to the last row. Borders of an earlier column on
                                // this page were already drawn by PrintHeader when it opened the
                                // second column.
                                e.Graphics.DrawLine(penItem, _verticalLineBase, rectangle.Top - 3, _verticalLineBase,
                                    _currentTableTop - 3);
                                e.Graphics.DrawLine(penItem, _verticalLineBase + Header1Width, rectangle.Top - 3,
                                    _verticalLineBase + Header1Width, _currentTableTop - 3);
                                e.Graphics.DrawLine(penItem, _verticalLineBase + Header2Width, rectangle.Top - 3,
                                    _verticalLineBase + Header2Width, _currentTableTop - 3);
                                e.Graphics.DrawLine(penItem, _verticalLineBase + ValueWidth, rectangle.Top - 3,
                                    _verticalLineBase + ValueWidth, _currentTableTop - 3);

                                // The remarks box goes below the table only when the first column
                                // is the last one used on this page. When a second column was
                                // opened, PrintHeader already placed the box under the first
                                // column.
                                if (_printColumnCount <= 2)
                                {
                                    string printMessage = Resources.DI5Device_Print_RemarksMessage;
                                    // 備考欄を書き込む
                                    e.Graphics.FillRectangle(Brushes.LightGray, _verticalLineBase + 0.5f,
                                        _currentTableTop + 0.5f, 50, 15.5f);

                                    e.Graphics.DrawString(printMessage, font, brush, _verticalLineBase + 50 + 5,
                                        _currentTableTop + 3, textFormat);
                                }
                            }
                        }
                    }
                }
            }

            // More pages are requested until the last flag in _writeList is set. The last flag
            // therefore has to belong to a section that is always printed, or the job would never
            // end.
            e.HasMorePages = !(_writeList[_writeList.Count() - 1]);
        }

        private string ConvertDetailToEmpty(string text)
        {
            string value = text;

            // Keeps only the text before the first separator from resources. "AB" followed by the
            // separator and "CD" prints as "AB"; text without the separator is returned unchanged.
            int separatePos = text.IndexOf(Resources.DI5Device_Print_SeparationText);
            if (separatePos >= 0)
            {
                value = text.Substring(0, separatePos);
            }

            return value;
        }

        private void PrintHeader(PrintPageEventArgs e, Brush brush, Font font, Pen penItem, StringFormat textFormat,
            Rectangle rectangle, int printColumnCount)
        {
            // Each column is positioned from the left margin, so the first column always starts at
            // MarginBounds.Left.
            _leftBase = e.MarginBounds.Left;

            // Any call after the first on a page closes the current column with its borders, a
            // bottom line and the remarks box, then moves 560 units right to start the second
            // column.
            if (printColumnCount > 1)
            {
                e.Graphics.DrawLine(penItem, _verticalLineBase, rectangle.Top - 3, _verticalLineBase,
                    _currentTableTop - 3);
                e.Graphics.DrawLine(penItem, _verticalLineBase + Header1Width, rectangle.Top - 3,
                    _verticalLineBase + Header1Width, _currentTableTop - 3);
                e.Graphics.DrawLine(penItem, _verticalLineBase + Header2Width, rectangle.Top - 3,
                    _verticalLineBase + Header2Width, _currentTableTop - 3);
                e.Graphics.DrawLine(penItem,  _verticalLineBase + ValueWidth, rectangle.Top - 3,
                    _verticalLineBase + ValueWidth, _currentTableTop - 3);

                e.Graphics.DrawLine(penItem, _verticalLineBase, _currentTableTop - 3,
                    _verticalLineBase + ValueWidth, _currentTableTop - 3);

                var printMessage = Resources.DI5Device_Print_RemarksMessage;
                // 備考欄を書き込む
                e.Graphics.FillRectangle(Brushes.LightGray, _verticalLineBase + 0.5f, _currentTableTop + 0.5f, 50,
                    15.5f);

                e.Graphics.DrawString(printMessage, font, brush, _verticalLineBase + 50 + 5, _currentTableTop + 3,
                    textFormat);

                // 560 is just past the 549.5-unit header fill, so the second column sits beside
                // the first without overlap.
                _leftBase = _leftBase + 560;
            }

            // Lines and fills start 7 units left of the text base. Header1Width, Header2Width and
            // ValueWidth are offsets from this line, and PrintPage and PrintParameter reuse it for
            // the same column.
            _verticalLineBase = _leftBase - 7;
            // The new column starts again at the top of the table area. PrintParameter then moves
            // _currentTableTop down by one RowHeight per printed row.
            _currentTableTop = rectangle.Top;

            e.Graphics.DrawLine(penItem, _verticalLineBase, _currentTableTop - 3,
                _verticalLineBase + ValueWidth, _currentTableTop - 3);
            // The gray band is offset by half a unit so it fills inside the 1-unit lines drawn
            // around it.
            e.Graphics.FillRectangle(Brushes.Gray, _verticalLineBase + 0.5f, _currentTableTop - 3 + 0.5f, 549.5f,
                15.5f);

            // The three header texts sit 0, 100 and 255 units from the column's left base and form
            // the title, caption and value columns.
            e.Graphics.DrawString(Resources.DI5Device_Print_ColumnHeader1Name, font, brush, _leftBase,
                _currentTableTop, textFormat);

            e.Graphics.DrawString(Resources.DI5Device_Print_ColumnHeader2Name, font, brush, _leftBase + 100,
                _currentTableTop, textFormat);

            e.Graphics.DrawString(Resources.DI5Device_Print_ColumnHeader3Name, font, brush, _leftBase + 255,
                _currentTableTop, textFormat);

            // Moves past the header row. Lines are drawn 3 units above each row top, so this line
            // closes the header band.
            _currentTableTop += RowHeight;
            e.Graphics.DrawLine(penItem,  _verticalLineBase, _currentTableTop - 3, _verticalLineBase + ValueWidth,
                _currentTableTop - 3);
        }

        private bool PrintParameter(PrintPageEventArgs e, Brush brush, Font font, Pen penItem, StringFormat textFormat,
            Rectangle rectangle, ThreeTreeNode baseNode, int nodeIndex, string headerTitle, bool isEnd, int columnIndex, bool isWriteEndLine,
            Func<string, string> captionConverter, Func<string, string> valueConverter)
        {
            int rowIndex = 0;

            // The child at nodeIndex must exist and carry an IConfigDataTable; a different item
            // type gives a null table, and the row access below then throws.
            var ioNode = baseNode.Nodes[nodeIndex] as ThreeTreeNode;
            var configDataTable = ioNode.Item as IConfigDataTable;
            // A section is never split: the whole table must fit below the current row. The check
            // counts every row, including rows later skipped for a missing caption or cell, so it
            // can move a section that would actually have fit.
            if ((_currentTableTop + configDataTable.Rows.Count * RowHeight) > rectangle.Bottom)
            {
                // A section that does not fit in the second column ends the page. In the first
                // column it moves to a freshly opened second column.
                if (_printColumnCount > 2)
                {
                    isEnd = true;
                }
                else
                {
                    PrintHeader(e, brush, font, penItem, textFormat, rectangle, _printColumnCount);
                    _printColumnCount++;
                }
            }

            // When the page already ended (passed in or set above), nothing but the optional end
            // line is drawn, and true goes back to PrintPage.
            if (!isEnd)
            {
                e.Graphics.DrawString(headerTitle, font, brush, _leftBase - 7, _currentTableTop, textFormat);

                // rowIndex counts every row, printed or not, so it always matches the row's
                // position in the table indexer.
                foreach (var configDataRow in configDataTable.Rows.List)
                {
                    // A row is printed only when it has a caption, the table has the requested
                    // column, and that cell exists.
                    if (!string.IsNullOrEmpty(configDataRow.Caption) &&
                        (configDataTable.Cols.Count > columnIndex) &&
                        (configDataTable[columnIndex, rowIndex] != null))
                    {
                        // Cells whose displayed text matches their default text get a light gray
                        // fill over the caption and value cells, so changed settings stand out as
                        // unshaded rows.
                        if (IsDefaultCellValue(configDataTable, rowIndex, columnIndex))
                        {
                            e.Graphics.FillRectangle(Brushes.LightGray, _verticalLineBase + Header1Width + 0.5f,
                                _currentTableTop - 3 + 0.5f, 194.5f, 15.5f);
                            e.Graphics.FillRectangle(Brushes.LightGray, _verticalLineBase + Header2Width + 0.5f,
                                _currentTableTop - 3 + 0.5f, 299.5f, 15.5f);
                        }

                        e.Graphics.DrawString(captionConverter(configDataRow.Caption),
                            font, brush, _leftBase + Header1Width, _currentTableTop, textFormat);

                        e.Graphics.DrawString(valueConverter(GetCellValueText(configDataTable, rowIndex, columnIndex)),
                            font, brush, _leftBase + Header2Width, _currentTableTop, textFormat);

                        _currentTableTop += RowHeight;
                        // The row divider starts at Header1Width, leaving the section title column
                        // open so the title spans all of its rows.
                        e.Graphics.DrawLine(penItem, _verticalLineBase + Header1Width, _currentTableTop - 3,
                            _verticalLineBase + ValueWidth, _currentTableTop - 3);
                    }

                    rowIndex++;
                }
            }

            // The end line closes the section across the full width, including the title column.
            // The MODE.1 passes draw it only once, after their last column.
            if (isWriteEndLine)
            {
                e.Graphics.DrawLine(penItem, _verticalLineBase, _currentTableTop - 3,
                    _verticalLineBase + ValueWidth, _currentTableTop - 3);
            }

            return isEnd;
        }

        private string GetCellValueText(IConfigDataTable table, int row, int col)
        {
            var value = string.Empty;
            // The indexer takes column first and row second, the reverse of this method's
            // parameter order.
            var cell = table[col, row];
            if (cell != null)
            {
                object currentValue = cell.GetValue();
                // IFormattable values are formatted with the cell's DisplayFormat and a null
                // provider, which means the current culture. Other values use ToString, which
                // expects GetValue to return a non-null object.
                var formatedValue = currentValue as IFormattable;
                if (formatedValue != null)
                {
                    value = formatedValue.ToString(cell.DisplayFormat, null);
                }
                else
                {
                    value = currentValue.ToString();
                }

                // When the cell has a DataMap holding this value, the mapped display text replaces
                // the formatted number, as with the enum maps CreateDataMap builds.
                if ((cell.DataMap != null) && cell.DataMap.Contains(currentValue))
                {
                    value = Convert.ToString(cell.DataMap[currentValue]);
                }
            }

            return value;
        }

        private string GetCellDefaultValueText(IConfigDataTable table, int row, int col)
        {
            var value = string.Empty;
            var cell = table[col, row];
            if (cell != null)
            {
                // Formats the default value with exactly the same steps as GetCellValueText, so
                // the two texts can be compared directly.
                object currentValue = cell.GetDefaultValue();
                var formatedValue = currentValue as IFormattable;
                if (formatedValue != null)
                {
                    value = formatedValue.ToString(cell.DisplayFormat, null);
                }
                else
                {
                    value = currentValue.ToString();
                }

                if ((cell.DataMap != null) && cell.DataMap.Contains(currentValue))
                {
                    value = Convert.ToString(cell.DataMap[currentValue]);
                }
            }

            return value;
        }

        private bool IsDefaultCellValue(IConfigDataTable table, int row, int col)
        {
            var current = GetCellValueText(table, row, col);
            var origin = GetCellDefaultValueText(table, row, col);

            // The comparison is on displayed text with ordinal string equality. Two values that
            // format or map to the same text count as default even if the raw values differ.
            return current.Equals(origin);
        }


        #endregion

        #region override IRecorder メンバ

        /// <summary>
        ///     CSV での出力をサポートしているかを示す値を取得します。
        /// </summary>
        public bool CsvOutputSupported
        {
            get { return true; }
        }

        /// <summary>
        ///     <see cref="ConfigDataSet" /> の設定値を CSV 形式の文字列を返却します。
        /// </summary>
        /// <param name="dataSet">出力対象の<see cref="ConfigDataSet" /></param>
        public string GetCsv(ConfigDataSet dataSet)
        {
            string csv = string.Empty;

            // A null data set gives an empty string. The first node and its children are otherwise
            // read without checks.
            if (dataSet != null)
            {
                // The name and model format resources receive the value and Environment.NewLine as
                // their two arguments, so each resource decides its own line breaks.
                csv += string.Format(Resources.DI5Device_DeviceNameHeaderFormat, DisplayName, Environment.NewLine);
                csv += string.Format(Resources.DI5Device_DeviceModelHeaderFormat, ModelCode, Environment.NewLine);
                csv += Environment.NewLine;

                int nodeIndex = 0;
                // Sections follow the same child order and optional-section rules as PrintPage. A
                // change to one section list needs the same change in the other to keep print and
                // CSV aligned.
                var parentNode = dataSet.Nodes.ElementAt(0);

                // Header fields are joined with commas without quoting; only cell values are
                // quoted in GetParameterCsv.
                csv += string.Format("{0},{1},{2}{3}",
                    Resources.DI5Device_Print_ColumnHeader1Name,
                    Resources.DI5Device_Print_ColumnHeader2Name,
                    Resources.DI5Device_Print_ColumnHeader3Name,
                    Environment.NewLine);

                // Each section appends one line per printable row, and its title appears only on
                // the section's first line.
                csv += GetParameterCsv(parentNode, nodeIndex, Resources.DI5Device_Print_RowHeader1Name, 1, r => r, ConvertDetailToEmpty);
                nodeIndex++;
                csv += GetParameterCsv(parentNode, nodeIndex, Resources.DI5Device_Print_RowHeader3Name, 1, r => r, ConvertDetailToEmpty);
                nodeIndex++;
                csv += GetParameterCsv(parentNode, nodeIndex, "MODE.0", 1, r => r, ConvertDetailToEmpty);
                nodeIndex++;

                var ioNode = dataSet.Nodes.ElementAt(0) as ThreeTreeNode;
                // As in PrintPage, this table is read only for the MODE.1 column captions used in
                // the row labels.
                var configDataTable = (ioNode.Nodes[nodeIndex] as ThreeTreeNode).Item as IConfigDataTable;

                for (int i = 1; i <= 5; i++)
                {
                    string headerTitle = (i == 1) ? "MODE.1" : string.Empty;

                    // Each of the five column passes writes its rows as separate lines whose
                    // captions end with that column's caption. Only the first pass carries the
                    // MODE.1 title.
                    string colName = configDataTable != null ? configDataTable.Cols[i].Caption : string.Empty;
                    csv += GetParameterCsv(parentNode, nodeIndex,
                        (headerTitle), i,
                        r => string.Format("{0} {1}", r, colName),
                        ConvertDetailToEmpty);
                }
                nodeIndex++;

                // The optional sections consume a child index only when present, exactly as in
                // PrintPage.
                if (HasTransmissionSignal())
                {
                    csv += GetParameterCsv(parentNode, nodeIndex, "MODE.B", 1, r => r,
                        ConvertDetailToEmpty);
                    nodeIndex++;
                }

                if (HasExternalInput())
                {
                    csv += GetParameterCsv(parentNode, nodeIndex, "MODE.C", 1, r => r,
                        ConvertDetailToEmpty);
                    nodeIndex++;
                }

                csv += GetParameterCsv(parentNode, nodeIndex, "MODE.D", 1, r => r, ConvertDetailToEmpty);
                nodeIndex++;
                csv += GetParameterCsv(parentNode, nodeIndex, "MODE.T", 1, r => r, ConvertDetailToEmpty);
                nodeIndex++;
            }

            // The whole CSV is built by string concatenation in memory and returned as one string.
            return csv;
        }

        /// <summary>
        /// Writes one CSV line for each row that has a caption and a cell in the column. The fields
        /// are joined with commas; a value holding a comma or a quote is quoted.
        /// </summary>
        private string GetParameterCsv(ThreeTreeNode baseNode, int nodeIndex, string headerTitle, int columnIndex, Func<string, string> captionConverter,
            Func<string, string> valueConverter)
        {
            string result = string.Empty;

            // hasHeader turns true after the first emitted line, so a section whose rows are all
            // skipped produces no lines at all, not even its title.
            bool hasHeader = false;
            int rowIndex = 0;

            var ioNode = baseNode.Nodes[nodeIndex] as ThreeTreeNode;
            var configDataTable = ioNode.Item as IConfigDataTable;

            foreach (var configDataRow in configDataTable.Rows.List)
            {
                if (!string.IsNullOrEmpty(configDataRow.Caption) &&
                    (configDataTable.Cols.Count > columnIndex) &&
                    (configDataTable[columnIndex, rowIndex] != null))
                {
                    string value = valueConverter(GetCellValueText(configDataTable, rowIndex, columnIndex));
                    // A value containing a comma or quote is wrapped in quotes with inner quotes
                    // doubled, so a"b,c becomes "a""b,c". Titles and captions are written
                    // unquoted.
                    result += string.Format("{0},{1},{2}{3}",
                        !hasHeader ? headerTitle : string.Empty,
                        captionConverter(configDataRow.Caption),
                        value.IndexOfAny(new[] { ',', '"' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"",
                        Environment.NewLine);

                    hasHeader = true;
                }

                // rowIndex advances for skipped rows too, keeping it equal to the row's position
                // for the indexer.
                rowIndex++;
            }

            return result;
        }

        /// <summary>
        ///     運転パラメータを持つかを示す値を取得します。
        /// </summary>
        public bool HasRunningParameter
        {
            get { return true; }
        }

        /// <summary>
        /// 小数点位置情報を返却する <see cref="ParameterInfo"/> を返却します。
        /// </summary>
        protected virtual ParameterInfo CreatePvDecimalPlaceParam()
        {
            // The ConvertToDecimalPlace converter turns the raw register value into the decimal
            // place that the PV, Max and Min parameters depend on.
            return new ParameterInfo(
                Resources.DI5Device_ParameterInfo_PvDecimalPlace,
                40011, DeviceFunction.InputHoldingRegisters, typeof (short),
                ConvertToDecimalPlace);
        }

        /// <summary>
        /// PV状態情報を返却する <see cref="ParameterInfo"/> を返却します。
        /// </summary>
        protected virtual ParameterInfo CreatePvStatusParam()
        {
            return new ParameterInfo(
                Resources.DI5Device_ParameterInfo_PvStatus,
                30102, DeviceFunction.HoldingRegisters, typeof (short), ConvertToPvStatus);
        }

        /// <summary>
        /// PV情報を返却する <see cref="ParameterInfo"/> を返却します。
        /// </summary>
        protected virtual ParameterInfo CreatePvParam()
        {
            // Devices with HasExpandedAlarm report four alarm parameters; the rest report two.
            AlarmParameterInfo[] alarmParams = HasExpandedAlarm()
                ? new[] {Alarm1Param, Alarm2Param, Alarm3Param, Alarm4Param}
                : new[] {Alarm1Param, Alarm2Param};

            // The PV is read as decimal. The current PvDecimalPlaceParam and PvStatusParam values
            // are passed as related parameters, and the status getter comes after the converter.
            return new ParameterInfo(
                Resources.DI5Device_ParameterInfo_Pv,
                30101, DeviceFunction.HoldingRegisters, typeof (decimal),
                alarmParams, new[] {PvDecimalPlaceParam, PvStatusParam},
                ConvertToPv, GetPvStatus);
        }

        /// <summary>
        /// Max情報を返却する <see cref="ParameterInfo"/> を返却します。
        /// </summary>
        protected virtual ParameterInfo CreateMaxParam()
        {
            // Max and Min both use ConvertToMaxMin and depend only on the decimal-place parameter.
            // They have no alarms, so an empty alarm array is passed.
            return new ParameterInfo(
                Resources.DI5Device_ParameterInfo_Max,
                30146, DeviceFunction.HoldingRegisters, typeof (decimal),
                new AlarmParameterInfo[0], new ParameterInfo[] {PvDecimalPlaceParam},
                ConvertToMaxMin);
        }

        /// <summary>
        /// Min情報を返却する <see cref="ParameterInfo"/> を返却します。
        /// </summary>
        protected virtual ParameterInfo CreateMinParam()
        {
            return new ParameterInfo(
                Resources.DI5Device_ParameterInfo_Min,
                30147, DeviceFunction.HoldingRegisters, typeof (decimal),
                new AlarmParameterInfo[0], new ParameterInfo[] {PvDecimalPlaceParam},
                ConvertToMaxMin);
        }

        /// <summary>
        /// AL1情報を返却する <see cref="ParameterInfo"/> を返却します。
        /// </summary>
        protected virtual AlarmParameterInfo CreateAlarm1Param()
        {
            // Each alarm descriptor pairs a coil address with the status parameter for that alarm.
            return new AlarmParameterInfo(
                Resources.DI5Device_ParameterInfo_Alarm1,
                10117, DeviceFunction.Coils, Alarm1StatusParam);
        }

        /// <summary>
        /// AL2情報を返却する <see cref="ParameterInfo"/> を返却します。
        /// </summary>
        protected virtual AlarmParameterInfo CreateAlarm2Param()
        {
            return new AlarmParameterInfo(
                Resources.DI5Device_ParameterInfo_Alarm2,
                10119, DeviceFunction.Coils, Alarm2StatusParam);
        }

        #endregion
    }
}
