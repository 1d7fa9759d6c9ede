/*
 * Drives the month-report and trend-area dialogs end to end, and also checks the suffix and
 * data-column helpers. Each dialog test builds a dialog from in-memory records and a config
 * object, then checks the controls it fills. It then calls Run, which shows the dialog modally and
 * performs clicks from its Shown event while a timer closes any message boxes and collects their
 * texts. Once the dialog closes, the test inspects the config object for written-back edits and
 * the per-test temporary folder for workbooks. The constructor creates that folder and Dispose
 * deletes it with all its contents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using NorroRio.ProjectARC.Analyzer;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Memory;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace NorroRio.Tests
{
    public class AnalyzerTests : IDisposable
    {
        /// <summary>
        /// Each instance gets a freshly named folder under the temp path, so templates and reports
        /// written by one test cannot collide with another's.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "analyzer-tests-" + Guid.NewGuid().ToString("N"));

        public AnalyzerTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Deleting recursively removes the template and every workbook a test wrote.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Shows the dialog as a host does and runs the action once it is shown. Message boxes are
        /// closed and their texts returned; a dialog left open after one is cancelled.
        /// </summary>
        static List<string> Run(Form dialog, Action action)
        {
            var messages = new List<string>();
            // The private message-box form type and its text field are found by name through
            // reflection, so this relies on a Windows Forms implementation that has these private
            // members.
            var boxType = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
            using (var timer = new Timer { Interval = 20 })
            {
                // A Windows Forms timer ticks on the UI message loop. It keeps ticking inside a
                // message box's own modal loop, so it can close the box while the action that
                // opened it is still waiting.
                timer.Tick += (s, e) =>
                {
                    var boxes = Application.OpenForms.Cast<Form>().Where(r => r.GetType() == boxType).ToList();
                    foreach (var box in boxes)
                    {
                        messages.Add((string)boxType.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                    // A still-visible dialog is cancelled once a tick finds no box left after at
                    // least one was closed. Without this, a refused click would leave ShowDialog
                    // blocked. A dialog that already closed keeps its own DialogResult.
                    if (boxes.Count == 0 && messages.Count > 0 && dialog.Visible) dialog.DialogResult = DialogResult.Cancel;
                };
                // The action runs from Shown, so the dialog's handles exist and clicks act as on a
                // live window. The timer starts first so that boxes raised by the action are
                // caught.
                dialog.Shown += (s, e) =>
                {
                    timer.Start();
                    action();
                };
                // Blocks until the action or the timer sets a DialogResult; the timer is disposed
                // only after that.
                dialog.ShowDialog();
            }
            return messages;
        }

        static T Find<T>(Form dialog, string name) where T : Control
        {
            // Searches all nested child controls by name. Single throws when a name matches no
            // control or several, so a renamed control fails the test at once.
            return (T)dialog.Controls.Find(name, true).Single();
        }

        static void Click(Form dialog, string name)
        {
            Find<Button>(dialog, name).PerformClick();
        }

        MemoryFile Memory()
        {
            // The records are not in time order. January has two (the 15th and 16th) and February
            // and March one each, so the dialog has to sort and group them by month.
            return new MemoryFile(new[]
            {
                new MemoryRecord(new DateTime(2026, 3, 10, 8, 0, 0), new[] { 3.5, 1.0 }),
                new MemoryRecord(new DateTime(2026, 1, 15, 8, 0, 0), new[] { 1.5, 1.0 }),
                new MemoryRecord(new DateTime(2026, 1, 16, 8, 0, 0), new[] { 1.25, 0.0 }),
                new MemoryRecord(new DateTime(2026, 2, 20, 8, 0, 0), new[] { 2.5, 0.0 }),
            });
        }

        ReportConfigRecord Config()
        {
            // The template holds only the header cell A1 with the text Time; report rows are
            // expected from row 2 on.
            var template = Path.Combine(_folder, "template.xlsx");
            using (var book = new XLWorkbook())
            {
                book.AddWorksheet("Report").Cell(1, 1).Value = "Time";
                book.SaveAs(template);
            }
            // February 2026 is the only month saved as chosen, and the YearMonth suffix makes
            // names such as month_202602.
            var config = new ReportConfigRecord { TemplateFilePath = template, DirectoryPath = _folder, FileName = "month", Suffix = SuffixType.YearMonth };
            config.TargetDays.Add(new DateTime(2026, 2, 1));
            return config;
        }

        [Fact]
        public void MonthReportListsMonthsAndOutputsOneWorkbookPerCheckedMonth()
        {
            var config = Config();
            using (var dialog = new MonthReportDialog(Memory(), config))
            {
                var months = Find<CheckedListBox>(dialog, "targetMonthCheckedListBox");
                // Months come out sorted, one per calendar month, although the records are not in
                // order; only the saved February is checked.
                Assert.Equal(new[] { new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), new DateTime(2026, 3, 1) }, months.Items.Cast<DateTime>());
                Assert.Equal(new[] { new DateTime(2026, 2, 1) }, months.CheckedItems.Cast<DateTime>());
                Assert.Equal("month", Find<TextBox>(dialog, "monthReportFileNameTextBox").Text);
                Assert.Equal(SuffixType.YearMonth, Find<ComboBox>(dialog, "monthReportSuffixComboBox").SelectedValue);

                var messages = Run(dialog, () =>
                {
                    // January is checked as well, so output should cover January and February but
                    // not March.
                    months.SetItemChecked(0, true);
                    Click(dialog, "outputButton");
                    Click(dialog, "okButton");
                });
                Assert.Empty(messages);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            // On OK the checked months replace the saved TargetDays.
            Assert.Equal(new[] { new DateTime(2026, 1, 1), new DateTime(2026, 2, 1) }, config.TargetDays);

            // January's workbook keeps the template header in row 1 and then the two January
            // records in time order. Row 2 is 15 January, row 3 holds 1.25 (16 January's first
            // value) in column 2, and row 4 stays empty.
            using (var book = new XLWorkbook(Path.Combine(_folder, "month_202601.xlsx")))
            {
                var sheet = book.Worksheet(1);
                Assert.Equal("Time", sheet.Cell(1, 1).GetString());
                Assert.Equal(new DateTime(2026, 1, 15, 8, 0, 0), sheet.Cell(2, 1).GetDateTime());
                Assert.Equal(1.25, sheet.Cell(3, 2).GetDouble());
                Assert.True(sheet.Cell(4, 1).IsEmpty());
            }
            Assert.True(File.Exists(Path.Combine(_folder, "month_202602.xlsx")));
            Assert.False(File.Exists(Path.Combine(_folder, "month_202603.xlsx")));

            // A saved month is checked in its own year only.
            var twoYears = new MemoryFile(new[] { new DateTime(2025, 2, 3), new DateTime(2026, 2, 3) }.Select(r => new MemoryRecord(r, new[] { 1.0 })));
            // TargetDays holds February 2026, so February 2025 stays unchecked: the match uses
            // year and month together, not the month alone.
            using (var dialog = new MonthReportDialog(twoYears, Config()))
                Assert.Equal(new[] { new DateTime(2026, 2, 1) }, Find<CheckedListBox>(dialog, "targetMonthCheckedListBox").CheckedItems.Cast<DateTime>());
        }

        [Fact]
        public void MonthReportPrintsToTheDefaultPrinter()
        {
            // The test expects the default printer to write PDF files into a PDF folder in the
            // user profile, and it counts those files before and after printing.
            var pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Func<int> count = () => Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder, "*.pdf").Length : 0;
            var before = count();
            using (var dialog = new MonthReportDialog(Memory(), Config()))
            {
                Assert.Empty(Run(dialog, () =>
                {
                    Click(dialog, "printButton");
                    // The action cancels the dialog itself after printing so that ShowDialog
                    // returns.
                    dialog.DialogResult = DialogResult.Cancel;
                }));
            }
            // The PDF may appear after the click returns, so the test polls every 100 ms for up to
            // 300 tries, about 30 seconds, until the count grows.
            for (var i = 0; i < 300 && count() <= before; i++) Thread.Sleep(100);
            Assert.True(count() > before, "no printed PDF in " + pdfFolder);
        }

        [Theory]
        [InlineData("okButton", "template", "No template has been set.")]
        [InlineData("outputButton", "folder", "No output folder has been set.")]
        [InlineData("outputButton", "fileName", "No file name has been set.")]
        [InlineData("outputButton", "badFileName", "The file name holds characters that a file name cannot have.")]
        [InlineData("okButton", "months", "No month has been selected.")]
        [InlineData("okButton", "suffix", "Several months need a suffix other than None.")]
        public void MonthReportRefusesMissingChoiceWithItsMessage(string button, string fault, string message)
        {
            // Each case spoils one part of an otherwise valid config and clicks the button whose
            // check should refuse it; the only message collected must be the given text.
            var config = Config();
            if (fault == "template") config.TemplateFilePath = string.Empty;
            if (fault == "folder") config.DirectoryPath = null;
            if (fault == "fileName") config.FileName = string.Empty;
            if (fault == "badFileName") config.FileName = "a/b";
            if (fault == "months") config.TargetDays.Clear();
            if (fault == "suffix")
            {
                // Two months, February and March, with no suffix would give both workbooks the
                // same name, so this combination is refused.
                config.Suffix = SuffixType.None;
                config.TargetDays.Add(new DateTime(2026, 3, 1));
            }
            var before = config.TargetDays.ToList();
            using (var dialog = new MonthReportDialog(Memory(), config))
            {
                // Run cancels the dialog after closing the message box, which is why the result is
                // Cancel.
                Assert.Equal(new[] { message }, Run(dialog, () => Click(dialog, button)));
                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
            }
            // A refused click leaves the saved months untouched and writes no workbook.
            Assert.Equal(before, config.TargetDays);
            Assert.Empty(Directory.GetFiles(_folder, "month*"));
        }

        [Fact]
        public void SuffixMakesEachFileName()
        {
            var month = new DateTime(2026, 7, 1);
            // For index 3 and July 2026, None adds nothing, Number adds _3 and YearMonth adds
            // _202607.
            Assert.Equal(string.Empty, SuffixType.None.Create(3, month));
            Assert.Equal("_3", SuffixType.Number.Create(3, month));
            Assert.Equal("_202607", SuffixType.YearMonth.Create(3, month));
        }

        [Fact]
        public void TrendAreaDialogShowsConfigAndWritesEditsBackOnOk()
        {
            // These values should show up in the dialog. CursorBColor and Font are not edited
            // below and are checked afterwards to confirm they were kept.
            var config = new TrendAreaConfig { CompareSpanUnit = CompareSpanUnitType.Day, CompareSpan = 15, RuleInterval = RuleInterval.Fine, AxisScaleIndex = 1, CursorBColor = Color.Orange };
            var font = config.Font;
            using (var dialog = new TrendAreaConfigDialog(config))
            {
                // The font box text is the font name, a comma, then the size followed by pt.
                Assert.Equal(string.Format("{0}, {1}pt", font.Name, font.Size), Find<TextBox>(dialog, "fontTextBox").Text);
                // The span combo's SelectedValue is a plain int, here the span count 15.
                Assert.Equal(15, Find<ComboBox>(dialog, "comparingTimeComboBox").SelectedValue);
                Assert.Equal(Color.Orange, Find<TextBox>(dialog, "cursorBColorTextBox").BackColor);
                // The initializer does not set Orientation, yet the horizontal option is expected
                // to be checked.
                Assert.True(Find<RadioButton>(dialog, "horizontalRadioButton").Checked);
                Run(dialog, () =>
                {
                    Find<RadioButton>(dialog, "verticalRadioButton").Checked = true;
                    Find<RadioButton>(dialog, "viewRadioButton").Checked = true;
                    // The unit is set before the span, because the span list is rebuilt for each
                    // unit, as the next test shows through its changing item counts.
                    Find<ComboBox>(dialog, "comparingTimeUnitComboBox").SelectedValue = CompareSpanUnitType.Hour;
                    Find<ComboBox>(dialog, "comparingTimeComboBox").SelectedValue = 23;
                    Find<ComboBox>(dialog, "boarderSelectComboBox").SelectedValue = RuleInterval.Coarse;
                    Find<ComboBox>(dialog, "referenceScaleComboBox").SelectedValue = 3;
                    Find<ComboBox>(dialog, "cursorASizeComboBox").SelectedValue = SeriesThickness.Thick;
                    Click(dialog, "okButton");
                });
            }
            Assert.Equal(Orientation.Vertical, config.Orientation);
            Assert.True(config.ShowCompare);
            Assert.Equal(CompareSpanUnitType.Hour, config.CompareSpanUnit);
            Assert.Equal(23, config.CompareSpan);
            Assert.Equal(RuleInterval.Coarse, config.RuleInterval);
            Assert.Equal(3, config.AxisScaleIndex);
            Assert.Equal(SeriesThickness.Thick, config.CursorASize);
            Assert.Equal(Color.Orange, config.CursorBColor);
            // The font was never edited, so the same instance is kept rather than replaced.
            Assert.Same(font, config.Font);
        }

        [Fact]
        public void TrendAreaSpanListFollowsUnitAndCancelKeepsConfig()
        {
            // Starting from Month with span 2, every unit is visited in turn, so the span list has
            // to be rebuilt on each change.
            var config = new TrendAreaConfig { CompareSpanUnit = CompareSpanUnitType.Month, CompareSpan = 2 };
            using (var dialog = new TrendAreaConfigDialog(config))
            {
                var unit = Find<ComboBox>(dialog, "comparingTimeUnitComboBox");
                var span = Find<ComboBox>(dialog, "comparingTimeComboBox");
                var sizes = new Dictionary<CompareSpanUnitType, int>();
                Run(dialog, () =>
                {
                    foreach (CompareSpanUnitType value in Enum.GetValues(typeof(CompareSpanUnitType)))
                    {
                        unit.SelectedValue = value;
                        // The span list length is read right after each unit change.
                        sizes[value] = span.Items.Count;
                    }
                    Find<RadioButton>(dialog, "verticalRadioButton").Checked = true;
                    Click(dialog, "cancelButton");
                });
                // Month offers 12 spans, Day 31 and Hour 23.
                Assert.Equal(12, sizes[CompareSpanUnitType.Month]);
                Assert.Equal(31, sizes[CompareSpanUnitType.Day]);
                Assert.Equal(23, sizes[CompareSpanUnitType.Hour]);
            }
            // Cancel discards the unit changes and the vertical choice made in the dialog.
            Assert.Equal(CompareSpanUnitType.Month, config.CompareSpanUnit);
            Assert.Equal(2, config.CompareSpan);
            Assert.Equal(Orientation.Horizontal, config.Orientation);
        }

        [Fact]
        public void DataColumnDefaultsAndCompareTypeNames()
        {
            // A record for 3 fields defaults to the Discrete format, with alarm names numbered 1
            // to 4.
            var record = new DataConfigRecord(3);
            Assert.Equal(3, record.FieldsNumber);
            Assert.Equal(DataFormat.Discrete, record.Format);
            Assert.Equal(new[] { "Alarm 1", "Alarm 2", "Alarm 3", "Alarm 4" }, new[] { record.Alarm1Name, record.Alarm2Name, record.Alarm3Name, record.Alarm4Name });
            Assert.Equal(new[] { "All", "Matches", "Contains", "Does not contain" },
                Enum.GetValues(typeof(StringCompareType)).Cast<StringCompareType>().Select(r => r.GetDisplayName()));
            // A value outside the enum is refused with InvalidEnumArgumentException rather than
            // given a fallback name.
            Assert.Throws<System.ComponentModel.InvalidEnumArgumentException>(() => ((StringCompareType)9).GetDisplayName());
        }
    }
}
