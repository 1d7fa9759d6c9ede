/*
 * Turns recorded memory data into monthly reports, either by filling a copy of an Excel template
 * or by printing text pages. Both paths choose a report's records through the same month filter,
 * which keeps records of the target year and month and sorts them by time. Printing builds all
 * page text up front. The print-page handler then walks through that text with two counters that
 * carry over from one page to the next.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using NorroRio.ProjectARC.Memory;

namespace NorroRio.ProjectARC.Analyzer
{
    /// <summary>Makes the monthly reports: Excel files from a template, or printed pages.</summary>
    public static class ReportUtil
    {
        const string TimeFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>The records of the report's month, in time order.</summary>
        static List<MemoryRecord> RecordsOf(ReportInfo report)
        {
            // Only year and month are compared, so the day and time of TargetMonth do not matter;
            // an empty result means the report gets no data rows.
            return report.MemoryFile.Records
                .Where(r => r.Time.Year == report.TargetMonth.Year && r.Time.Month == report.TargetMonth.Month)
                .OrderBy(r => r.Time).ToList();
        }

        /// <summary>
        /// Writes each report from its template: the month's records go below the template's last
        /// used row, the time in the first column and the values after it.
        /// </summary>
        public static void ExecuteMonthly(IWin32Window owner, IEnumerable<ReportInfo> reports)
        {
            foreach (var report in reports)
            {
                using (var book = new XLWorkbook(report.TemplateFilePath))
                {
                    var sheet = book.Worksheet(1);
                    var lastRow = sheet.LastRowUsed();
                    // An empty sheet is filled from row 1; otherwise writing starts after the last
                    // used row. For example, a template with headers in rows 1 to 3 gets its data
                    // from row 4.
                    var row = lastRow == null ? 1 : lastRow.RowNumber() + 1;
                    foreach (var record in RecordsOf(report))
                    {
                        sheet.Cell(row, 1).Value = record.Time;
                        for (var i = 0; i < record.Values.Count; i++)
                            sheet.Cell(row, i + 2).Value = record.Values[i];
                        row++;
                    }
                    book.SaveAs(report.DestinationFilePath);
                }
            }
        }

        /// <summary>Prints each report on pages of its own to the default printer.</summary>
        public static void PrintMonthly(IWin32Window owner, IEnumerable<ReportInfo> reports)
        {
            // Each report becomes its own list of lines: a title of month and template file name,
            // a blank line, then one tab-separated line per record.
            var lines = reports.Select(report => new[] { report.TargetMonth.ToString("yyyy/MM") + "  " + Path.GetFileName(report.TemplateFilePath), string.Empty }
                .Concat(RecordsOf(report).Select(r => r.Time.ToString(TimeFormat) + "\t" + string.Join("\t", r.Values.Select(v => v.ToString(CultureInfo.CurrentCulture)))))
                .ToList()).ToList();
            // Shared by every PrintPage call: which report is being printed and its next line, so
            // a long report continues on the next page.
            int reportIndex = 0, lineIndex = 0;
            using (var document = new PrintDocument { DocumentName = Properties.Resources.ReportUtil_MonthlyDocumentName })
            using (var font = new Font(Definition.DefaultFontFamily, 9))
            using (var format = new StringFormat())
            {
                format.SetTabStops(0, new[] { 150f, 80f, 80f, 80f, 80f, 80f, 80f, 80f });
                document.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top, height = font.GetHeight(e.Graphics);
                    var report = lines[reportIndex];
                    while (lineIndex < report.Count && y + height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(report[lineIndex++], font, Brushes.Black, e.MarginBounds.Left, y, format);
                        y += height;
                    }
                    // A finished report moves the counters to the next report, so every report
                    // after the first starts on a fresh page.
                    if (lineIndex >= report.Count)
                    {
                        reportIndex++;
                        lineIndex = 0;
                    }
                    e.HasMorePages = reportIndex < lines.Count;
                };
                // With no reports nothing is printed; the handler would otherwise index an empty
                // list.
                if (lines.Count > 0) document.Print();
            }
        }
    }
}
