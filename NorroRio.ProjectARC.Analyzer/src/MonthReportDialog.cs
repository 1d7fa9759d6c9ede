/*
 * A Windows Forms dialog for choosing months from the loaded records and setting the template,
 * output folder, file name and suffix for monthly reports. The constructor builds the controls,
 * lists one item per calendar month the records span, and then applies the saved settings. Print,
 * Output and an OK close each validate the inputs and write them back into the shared settings
 * record. Print and Output then pass a lazily built sequence of report descriptions to ReportUtil.
 * Any exception along the way is shown in an error message box and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.ProjectARC.Analyzer.Properties;
using NorroRio.ProjectARC.Memory;
using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Analyzer
{
  public class MonthReportDialog : Form
  {
    private IContainer components;
    private CheckedListBox targetMonthCheckedListBox;
    private Button monthReportDirectoryReferenceButton;
    private ComboBox monthReportSuffixComboBox;
    private Label targetMonthLabel;
    private Label monthReportSuffixLabel;
    private Label monthReportFileNameLabel;
    private TextBox monthReportFileNameTextBox;
    private Label monthReportDirectoryNamePathLabel;
    private TextBox monthReportDirectoryNamePathTextBox;
    private Button monthReportTemplateReferenceButton;
    private Label monthReportTemplatePathLabel;
    private TextBox monthReportTemplatePathTextBox;
    private Button cancelButton;
    private Button printButton;
    private Button outputButton;
    private Button okButton;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds each control from the resource file. FormatString "yyyy/MM" makes the month list show
    /// its DateTime items as year and month, while the items keep full dates. OK and Cancel close
    /// the dialog through their DialogResult, and the FormClosing handler validates before an OK
    /// close completes.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(MonthReportDialog));
      this.targetMonthCheckedListBox = new CheckedListBox();
      this.monthReportDirectoryReferenceButton = new Button();
      this.monthReportSuffixComboBox = new ComboBox();
      this.targetMonthLabel = new Label();
      this.monthReportSuffixLabel = new Label();
      this.monthReportFileNameLabel = new Label();
      this.monthReportFileNameTextBox = new TextBox();
      this.monthReportDirectoryNamePathLabel = new Label();
      this.monthReportDirectoryNamePathTextBox = new TextBox();
      this.monthReportTemplateReferenceButton = new Button();
      this.monthReportTemplatePathLabel = new Label();
      this.monthReportTemplatePathTextBox = new TextBox();
      this.cancelButton = new Button();
      this.printButton = new Button();
      this.outputButton = new Button();
      this.okButton = new Button();
      this.SuspendLayout();
      // 
      // targetMonthCheckedListBox
      // 
      resources.ApplyResources(this.targetMonthCheckedListBox, "targetMonthCheckedListBox");
      this.targetMonthCheckedListBox.FormatString = "yyyy/MM";
      this.targetMonthCheckedListBox.FormattingEnabled = true;
      this.targetMonthCheckedListBox.Name = "targetMonthCheckedListBox";
      // 
      // monthReportDirectoryReferenceButton
      // 
      resources.ApplyResources(this.monthReportDirectoryReferenceButton, "monthReportDirectoryReferenceButton");
      this.monthReportDirectoryReferenceButton.Name = "monthReportDirectoryReferenceButton";
      this.monthReportDirectoryReferenceButton.UseVisualStyleBackColor = true;
      this.monthReportDirectoryReferenceButton.Click += new EventHandler(this.MonthReportDirectoryReferenceButton_Click);
      // 
      // monthReportSuffixComboBox
      // 
      resources.ApplyResources(this.monthReportSuffixComboBox, "monthReportSuffixComboBox");
      this.monthReportSuffixComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.monthReportSuffixComboBox.FormattingEnabled = true;
      this.monthReportSuffixComboBox.Items.AddRange(new object[]
      {
                resources.GetString("monthReportSuffixComboBox.Items"),
                resources.GetString("monthReportSuffixComboBox.Items1"),
                resources.GetString("monthReportSuffixComboBox.Items2")
      });
      this.monthReportSuffixComboBox.Name = "monthReportSuffixComboBox";
      // 
      // targetMonthLabel
      // 
      resources.ApplyResources(this.targetMonthLabel, "targetMonthLabel");
      this.targetMonthLabel.Name = "targetMonthLabel";
      // 
      // monthReportSuffixLabel
      // 
      resources.ApplyResources(this.monthReportSuffixLabel, "monthReportSuffixLabel");
      this.monthReportSuffixLabel.Name = "monthReportSuffixLabel";
      // 
      // monthReportFileNameLabel
      // 
      resources.ApplyResources(this.monthReportFileNameLabel, "monthReportFileNameLabel");
      this.monthReportFileNameLabel.Name = "monthReportFileNameLabel";
      // 
      // monthReportFileNameTextBox
      // 
      resources.ApplyResources(this.monthReportFileNameTextBox, "monthReportFileNameTextBox");
      this.monthReportFileNameTextBox.Name = "monthReportFileNameTextBox";
      // 
      // monthReportDirectoryNamePathLabel
      // 
      resources.ApplyResources(this.monthReportDirectoryNamePathLabel, "monthReportDirectoryNamePathLabel");
      this.monthReportDirectoryNamePathLabel.Name = "monthReportDirectoryNamePathLabel";
      // 
      // monthReportDirectoryNamePathTextBox
      // 
      resources.ApplyResources(this.monthReportDirectoryNamePathTextBox, "monthReportDirectoryNamePathTextBox");
      this.monthReportDirectoryNamePathTextBox.BackColor = SystemColors.Window;
      this.monthReportDirectoryNamePathTextBox.Name = "monthReportDirectoryNamePathTextBox";
      this.monthReportDirectoryNamePathTextBox.ReadOnly = true;
      // 
      // monthReportTemplateReferenceButton
      // 
      resources.ApplyResources(this.monthReportTemplateReferenceButton, "monthReportTemplateReferenceButton");
      this.monthReportTemplateReferenceButton.Name = "monthReportTemplateReferenceButton";
      this.monthReportTemplateReferenceButton.UseVisualStyleBackColor = true;
      this.monthReportTemplateReferenceButton.Click += new EventHandler(this.MonthReportTemplateReferenceButton_Click);
      // 
      // monthReportTemplatePathLabel
      // 
      resources.ApplyResources(this.monthReportTemplatePathLabel, "monthReportTemplatePathLabel");
      this.monthReportTemplatePathLabel.Name = "monthReportTemplatePathLabel";
      // 
      // monthReportTemplatePathTextBox
      // 
      resources.ApplyResources(this.monthReportTemplatePathTextBox, "monthReportTemplatePathTextBox");
      this.monthReportTemplatePathTextBox.BackColor = SystemColors.Window;
      this.monthReportTemplatePathTextBox.Name = "monthReportTemplatePathTextBox";
      this.monthReportTemplatePathTextBox.ReadOnly = true;
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // printButton
      // 
      resources.ApplyResources(this.printButton, "printButton");
      this.printButton.Name = "printButton";
      this.printButton.UseVisualStyleBackColor = true;
      this.printButton.Click += new EventHandler(this.PrintButton_Click);
      // 
      // outputButton
      // 
      resources.ApplyResources(this.outputButton, "outputButton");
      this.outputButton.Name = "outputButton";
      this.outputButton.UseVisualStyleBackColor = true;
      this.outputButton.Click += new EventHandler(this.OutputButton_Click);
      // 
      // okButton
      // 
      resources.ApplyResources(this.okButton, "okButton");
      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Name = "okButton";
      this.okButton.UseVisualStyleBackColor = true;
      // 
      // MonthReportDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.printButton);
      this.Controls.Add(this.outputButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.targetMonthCheckedListBox);
      this.Controls.Add(this.monthReportDirectoryReferenceButton);
      this.Controls.Add(this.monthReportTemplatePathLabel);
      this.Controls.Add(this.monthReportSuffixComboBox);
      this.Controls.Add(this.monthReportTemplatePathTextBox);
      this.Controls.Add(this.targetMonthLabel);
      this.Controls.Add(this.monthReportTemplateReferenceButton);
      this.Controls.Add(this.monthReportSuffixLabel);
      this.Controls.Add(this.monthReportDirectoryNamePathTextBox);
      this.Controls.Add(this.monthReportFileNameLabel);
      this.Controls.Add(this.monthReportDirectoryNamePathLabel);
      this.Controls.Add(this.monthReportFileNameTextBox);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MonthReportDialog";
      this.ShowInTaskbar = false;
      this.FormClosing += new FormClosingEventHandler(this.MonthReportDialog_FormClosing);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// The record is kept by reference and later written back by ReflectConfig. memoryFileData
    /// supplies the month range and is passed to every ReportInfo.
    /// </summary>
    public MonthReportDialog(MemoryFile memoryFileData, ReportConfigRecord monthReportConfigRecord)
    {
      InitializeComponent();
      this._memoryFileData = memoryFileData;
      this._monthReportConfigRecord = monthReportConfigRecord;

      Initialize(this._memoryFileData, this._monthReportConfigRecord);
    }

    private void Initialize(
      MemoryFile memoryFileData,
      ReportConfigRecord monthReportConfigRecord)
    {
      // Layout must run first: it fills the month list and the suffix data source that the saved
      // settings are then applied to.
      InitializeLayout(memoryFileData);
      InitializeDisplay(monthReportConfigRecord);
    }

    /// <summary>
    /// Fills the suffix choices from every SuffixType value and lists one item per calendar month
    /// spanned by the records.
    /// </summary>
    private void InitializeLayout(MemoryFile memoryFileData)
    {
      // Each combo item pairs a SuffixType value with its display name. The code later casts
      // SelectedValue to SuffixType, so the selected value is that enum.
      this.monthReportSuffixComboBox.SetDataSource(CreateDataSource<SuffixType>(item => item.GetDisplayName()));
      // OrderBy is deferred, so each Count and ElementAt call below enumerates and sorts the
      // records again.
      var targetMonthItems = memoryFileData.Records.OrderBy(item => item.Time);
      // With no records the month list stays empty, but the suffix choices are already filled.
      if (targetMonthItems.Count() <= 0)
        return;

      // Date drops the time of day, and only the year and month are used after the next steps.
      var firstDate = targetMonthItems.ElementAt(0).Time.Date;
      var lastDate = targetMonthItems.ElementAt(targetMonthItems.Count() - 1).Time.Date;

      // Snapping to the first of the month means every AddMonths step lands on day 1, so every
      // list item is a first-of-month date.
      firstDate = new DateTime(firstDate.Year, firstDate.Month, 1);
      // lastDate becomes the last day of the final month, so the loop from each first-of-month
      // includes that month. For records from the 15th of month 1 to the 10th of month 3,
      // firstDate is the 1st of month 1, lastDate is the 31st of month 3, and the list holds
      // months 1, 2 and 3.
      lastDate = new DateTime(lastDate.Year, lastDate.Month, 1).AddMonths(1).AddDays(-1);

      // The last item added is the first of the final month, which is before lastDate. The next
      // step lands past lastDate and ends the loop.
      for (var targetMonth = firstDate; targetMonth <= lastDate; targetMonth = targetMonth.AddMonths(1))
      {
        this.targetMonthCheckedListBox.Items.Add(targetMonth);
      }
    }

    private void InitializeDisplay(ReportConfigRecord monthReportConfigRecord)
    {
      this.monthReportTemplatePathTextBox.Text = monthReportConfigRecord.TemplateFilePath;
      this.monthReportDirectoryNamePathTextBox.Text = monthReportConfigRecord.DirectoryPath;
      this.monthReportFileNameTextBox.Text = monthReportConfigRecord.FileName;
      // This runs after InitializeLayout has set the data source, so the saved Suffix can match
      // one of the enum items.
      this.monthReportSuffixComboBox.SelectedValue = monthReportConfigRecord.Suffix;

      // A month is checked when any saved target day has the same year and month.
      for (var i = 0; i < this.targetMonthCheckedListBox.Items.Count; i++)
      {
        // The items are DateTime values, so the as-cast yields a value. HasValue only matters for
        // an item of some other type.
        var targetDay = this.targetMonthCheckedListBox.Items[i] as DateTime?;
        this.targetMonthCheckedListBox.SetItemChecked(i,
          targetDay.HasValue && monthReportConfigRecord.TargetDays.Any(item => item.Year == targetDay.Value.Year && item.Month == targetDay.Value.Month));
      }
    }

    /// <summary>
    /// Pairs each enum value with its display text, in enum declaration order.
    /// </summary>
    private IEnumerable<Tuple<T, string>> CreateDataSource<T>(Func<T, string> converter)
    {
      var result = new List<Tuple<T, string>>();

      foreach (T item in Enum.GetValues(typeof(T)))
      {
        result.Add(Tuple.Create(item, converter(item)));
      }

      return result;
    }

    // 入力エラーチェック。
    private void ValidateConfig(bool isPrint)
    {
      // The checks run in order, and only the first failure reaches the caller's message box.
      if (String.IsNullOrEmpty(this.monthReportTemplatePathTextBox.Text))
      {
        throw new InvalidOperationException(Resources.Shared_TemplateHasNotBeenSet);
      }

      // Printing needs only the template and the months. The folder and file name are checked only
      // when files will be written.
      if (!isPrint)
      {
        if (String.IsNullOrEmpty(this.monthReportDirectoryNamePathTextBox.Text))
        {
          throw new InvalidOperationException(Resources.Shared_OutputDestinationFolderHasNotBeenSet);
        }

        if (String.IsNullOrEmpty(this.monthReportFileNameTextBox.Text))
        {
          throw new InvalidOperationException(Resources.Shared_FileNameHasNotBeenSet);
        }

        // A base name containing any character from Path.GetInvalidFileNameChars, such as a slash,
        // is rejected. The suffix added later is not checked here.
        if (this.monthReportFileNameTextBox.Text.Any(r => Path.GetInvalidFileNameChars().Contains(r)))
        {
          throw new InvalidOperationException(Resources.Shared_InvalidFileName);
        }
      }

      if (this.targetMonthCheckedListBox.CheckedItems.Count <= 0)
      {
        throw new InvalidOperationException(Resources.Shared_TargetDayHasNotBeenSelected);
      }

      // With SuffixType.None only a single month may be selected.
      if ((SuffixType)this.monthReportSuffixComboBox.SelectedValue == SuffixType.None && this.targetMonthCheckedListBox.CheckedItems.Count > 1)
      {
        throw new InvalidOperationException(Resources.Shared_CanNotSelectMultipleTargetDaySuffix_None);
      }
    }

    /// <summary>
    /// This overwrites the record passed in by the caller, so print or output followed by Cancel
    /// still leaves the changed settings in that record. The old target days are cleared before the
    /// checked months are added.
    /// </summary>
    private void ReflectConfig()
    {
      this._monthReportConfigRecord.TemplateFilePath = this.monthReportTemplatePathTextBox.Text;
      this._monthReportConfigRecord.DirectoryPath = this.monthReportDirectoryNamePathTextBox.Text;
      this._monthReportConfigRecord.FileName = this.monthReportFileNameTextBox.Text;
      this._monthReportConfigRecord.Suffix = (SuffixType)this.monthReportSuffixComboBox.SelectedValue;

      this._monthReportConfigRecord.TargetDays.Clear();
      // CheckedItems follows list order, which is ascending by month from InitializeLayout, so
      // TargetDays is stored earliest month first.
      this._monthReportConfigRecord.TargetDays.AddRange(this.targetMonthCheckedListBox.CheckedItems.Cast<DateTime>());
    }

    /// <summary>
    /// This is lazy and reads the record, so ReflectConfig must run before it is enumerated. The
    /// number starts at 1 and follows the order of the checked items.
    /// </summary>
    private IEnumerable<ReportInfo> CreateReportInfos()
    {
      // The number counts checked months, not calendar position. With months 1 and 3 checked,
      // month 1 gets number 1 and month 3 gets number 2.
      int number = 1;
      foreach (DateTime targetDay in this.targetMonthCheckedListBox.CheckedItems)
      {
        // The file name is the base name, then the suffix for this number and month, then ".xlsx".
        var fileName = this._monthReportConfigRecord.FileName + this._monthReportConfigRecord.Suffix.Create(number, targetDay) + ".xlsx";
        // Print skips the folder check, so DirectoryPath may be empty. Path.Combine then returns
        // the bare file name.
        var dest = System.IO.Path.Combine(this._monthReportConfigRecord.DirectoryPath, fileName);
        yield return new ReportInfo(this._monthReportConfigRecord.TemplateFilePath, dest, this._memoryFileData, targetDay);
        number++;
      }
    }

    private void MonthReportTemplateReferenceButton_Click(Object sender, EventArgs e)
    {
      using (var dialog = new OpenFileDialog())
      {
        // Pre-fills the current path. The text box is read-only, so this button is the only way to
        // change the template from the dialog.
        dialog.FileName = this.monthReportTemplatePathTextBox.Text;
        dialog.Filter = Properties.Resources.Shared_ReportTemplateFilter;
        var result = dialog.ShowDialog();

        // On any result other than OK, the existing path is left unchanged.
        if (result == DialogResult.OK)
        {
          this.monthReportTemplatePathTextBox.Text = dialog.FileName;
        }
      }
    }

    private void MonthReportDirectoryReferenceButton_Click(Object sender, EventArgs e)
    {
      using (var dialog = new FolderBrowserDialog())
      {
        // Starts the browser at the current folder. Like the template path, the folder can be
        // changed only through this button.
        dialog.SelectedPath = this.monthReportDirectoryNamePathTextBox.Text;
        var result = dialog.ShowDialog();

        if (result == DialogResult.OK)
        {
          this.monthReportDirectoryNamePathTextBox.Text = dialog.SelectedPath;
        }
      }
    }

    // 印刷ボタンクリック時のイベント。(月別レポート)
    private void PrintButton_Click(Object sender, EventArgs e)
    {
      try
      {
        // Validation comes first so invalid input is never written into the record. ReflectConfig
        // must run before CreateReportInfos is enumerated, because that sequence reads the record.
        ValidateConfig(true);
        ReflectConfig();

        // 印刷設定ダイアログの生成。
        ReportUtil.PrintMonthly(this, this.CreateReportInfos());
      }
      catch (Exception ex)
      {
        // Catches failures from validation and from ReportUtil alike, showing the message while
        // the dialog stays open.
        MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    // 出力ボタンクリック時のイベント。(月別レポート)
    private void OutputButton_Click(Object sender, EventArgs e)
    {
      try
      {
        // Output uses the full checks, because it needs the folder and file name to build each
        // destination path.
        ValidateConfig(false);
        ReflectConfig();
        ReportUtil.ExecuteMonthly(this, this.CreateReportInfos());
      }
      catch (Exception ex)
      {
        MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// OK applies the print-level checks, so it needs no folder or file name. A failure cancels the
    /// close and keeps the dialog open.
    /// </summary>
    private void MonthReportDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      // A close with any other result skips validation and writes nothing into the record.
      if (this.DialogResult == DialogResult.OK)
      {
        try
        {
          ValidateConfig(true);
          ReflectConfig();
        }
        catch (Exception ex)
        {
          MessageBox.Show(this, ex.Message, AppConfigUtil.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
          e.Cancel = true;
        }
      }
    }

    /// <summary>
    /// Both fields are set once in the constructor. The record is shared with the caller and
    /// changed in place.
    /// </summary>
    private MemoryFile _memoryFileData;
    private ReportConfigRecord _monthReportConfigRecord;
  }
}
