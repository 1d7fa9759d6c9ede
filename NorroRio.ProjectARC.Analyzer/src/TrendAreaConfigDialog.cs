/*
 * A modal settings dialog shows the values of a TrendAreaConfig and writes them back only when it
 * closes with OK. The constructor first fills each combo box with its list of choices, then copies
 * the config into the controls. Colours are kept as the BackColor of read-only swatch text boxes,
 * and the font is kept in _currentFont, so the dialog never touches the config while it is open.
 * On an OK close, FormClosing copies every control back into the same config instance. Any other
 * close leaves the config unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.Extentions;

namespace NorroRio.ProjectARC.Analyzer
{
	public class TrendAreaConfigDialog : Form
	{
		/// <summary>
		/// The given config is held in _trendAreaConfig and is the object that FormClosing writes
		/// to, so the caller reads the results from the config it passed in.
		/// </summary>
		public TrendAreaConfigDialog(TrendAreaConfig trendAreaConfig)
		{
			this.InitializeComponent();
			_trendAreaConfig = trendAreaConfig;

			this.Initialize(_trendAreaConfig);
		}

		/// <summary>
		/// The layout step must run before the display step, because setting SelectedValue on a
		/// combo box can only match an item once the combo box has its data source.
		/// </summary>
		private void Initialize(TrendAreaConfig trendAreaConfig)
		{
			this.InitializeLayout();
			this.InitializeDisplay(trendAreaConfig);
		}

		private void InitializeLayout()
		{
			//Comparing Time
			comparingTimeUnitComboBox.SetDataSource(this.CreateDataSource<CompareSpanUnitType>(item => item.GetDisplayName()));

			//Boarder Select
			boarderSelectComboBox.SetDataSource(this.CreateDataSource<RuleInterval>(item => item.GetDisplayName()));

			//Reference Scale
			var indexes = new List<Tuple<int, string>>();
			// Builds four items whose values are 0 to 3 and whose labels are "1" to "4", so
			// AxisScaleIndex is stored zero-based while users see it counted from one.
			for (var i = 0; i < 4; i++) { indexes.Add(Tuple.Create(i, (i + 1).ToString())); }
			referenceScaleComboBox.SetDataSource(indexes);

			//Cursor
			cursorASizeComboBox.SetDataSource(this.CreateDataSource<SeriesThickness>(item => item.GetDisplayName()));
			// Each cursor combo box gets a list built by its own CreateDataSource call, so the
			// three combo boxes do not share one list.
			cursorBSizeComboBox.SetDataSource(this.CreateDataSource<SeriesThickness>(item => item.GetDisplayName()));
			cursorSizeComboBox.SetDataSource(this.CreateDataSource<SeriesThickness>(item => item.GetDisplayName()));
		}

		private void InitializeDisplay(TrendAreaConfig trendAreaConfig)
		{
			//Layout
			_currentFont = trendAreaConfig.Font;
			// Definition.FontFormat is given the font name first and its size second, and
			// FontButton_Click uses the same format so the two texts match.
			fontTextBox.Text = string.Format(Definition.FontFormat, _currentFont.Name, _currentFont.Size);
			backColorTextBox.BackColor = trendAreaConfig.BackColor;
			axisTimeForeColorTextBox.BackColor = trendAreaConfig.AxisTimeForeColor;
			boarderColorTextBox.BackColor = trendAreaConfig.RuleColor;
			// Both radio buttons are set explicitly. If Orientation is neither value, both end up
			// unchecked, and an OK close then saves Vertical.
			horizontalRadioButton.Checked = (trendAreaConfig.Orientation == Orientation.Horizontal);
			verticalRadioButton.Checked = (trendAreaConfig.Orientation == Orientation.Vertical);

			//Comparing Trend
			viewRadioButton.Checked = (trendAreaConfig.ShowCompare);
			hiddenRadioButton.Checked = (!trendAreaConfig.ShowCompare);
			// The unit is selected before the span because its SelectedValueChanged handler
			// rebuilds comparingTimeComboBox's list. Doing it the other way round would leave the
			// span selected in a list that is then replaced.
			comparingTimeUnitComboBox.SelectedValue = trendAreaConfig.CompareSpanUnit;
			comparingTimeComboBox.SelectedValue = trendAreaConfig.CompareSpan;

			//Boarder Select
			boarderSelectComboBox.SelectedValue = trendAreaConfig.RuleInterval;

			//Reference Scale
			referenceScaleComboBox.SelectedValue = trendAreaConfig.AxisScaleIndex;

			//Cursor A
			cursorASizeComboBox.SelectedValue = trendAreaConfig.CursorASize;
			cursorAColorTextBox.BackColor = trendAreaConfig.CursorAColor;

			//Cursor B
			cursorBSizeComboBox.SelectedValue = trendAreaConfig.CursorBSize;
			cursorBColorTextBox.BackColor = trendAreaConfig.CursorBColor;

			//Cursor
			cursorSizeComboBox.SelectedValue = trendAreaConfig.CursorSize;
			cursorColorTextBox.BackColor = trendAreaConfig.CursorColor;
		}

		/// <summary>
		/// Pairs each value of T with its display text in Enum.GetValues order, which is ascending
		/// by underlying value. T has no enum constraint, so a non-enum T makes Enum.GetValues
		/// throw ArgumentException.
		/// </summary>
		private IEnumerable<Tuple<T, string>> CreateDataSource<T>(Func<T, string> converter)
		{
			var dataSource = new List<Tuple<T, string>>();
			foreach (T item in Enum.GetValues(typeof(T)))
			{
				dataSource.Add(Tuple.Create(item, converter(item)));
			}

			return dataSource;
		}

		/// <summary>
		/// One handler serves all six colour buttons. It looks up the swatch by the sender's Name,
		/// so a button missing from the map throws KeyNotFoundException. The swatch's BackColor is
		/// both the colour the dialog starts with and where the chosen colour is stored. Cancelling
		/// the colour dialog keeps the old colour.
		/// </summary>
		private void ColorButton_Click(object sender, EventArgs e)
		{
			var buttonTextBoxPairs = new Dictionary<string, TextBox>();
			buttonTextBoxPairs.Add(backColorButton.Name, backColorTextBox);
			buttonTextBoxPairs.Add(axisTimeForeColorButton.Name, axisTimeForeColorTextBox);
			buttonTextBoxPairs.Add(boarderColorButton.Name, boarderColorTextBox);
			buttonTextBoxPairs.Add(cursorAColorButton.Name, cursorAColorTextBox);
			buttonTextBoxPairs.Add(cursorBColorButton.Name, cursorBColorTextBox);
			buttonTextBoxPairs.Add(cursorColorButton.Name, cursorColorTextBox);

			using (var colorDialog = new ColorDialog())
			{
				var fromButton = (Button)sender;
				colorDialog.Color = buttonTextBoxPairs[fromButton.Name].BackColor;
				var dialogResult = colorDialog.ShowDialog();
				if (dialogResult == DialogResult.OK)
				{
					buttonTextBoxPairs[fromButton.Name].BackColor = colorDialog.Color;
				}
			}
		}

		/// <summary>
		/// The null check skips the moments during rebinding when there is no selection. The unit
		/// sets the span range: Month gives 1–12, Day gives 1–31 and Hour gives 1–23. For Hour, i
		/// runs from 0 to 22, giving counts 1 to 23. Any other unit throws.
		/// </summary>
		private void ComparingTimeUnitComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			if (comparingTimeUnitComboBox.SelectedValue != null)
			{
				var target = (CompareSpanUnitType)comparingTimeUnitComboBox.SelectedValue;
				var maxTime = 0;
				switch (target)
				{
					case CompareSpanUnitType.Month:
						maxTime = 12;
						break;
					case CompareSpanUnitType.Day:
						maxTime = 31;
						break;
					case CompareSpanUnitType.Hour:
						maxTime = 23;
						break;
					default:
						throw new ArgumentOutOfRangeException("targetCode");
				}

				var dataSource = new List<Tuple<int, string>>();
				for (var i = 0; i < maxTime; i++)
				{
					var count = i + 1;
					dataSource.Add(Tuple.Create(count, count.ToString()));
				}
				// Replacing the list drops the previous span selection, so the span has to be set
				// again after any change of unit.
				comparingTimeComboBox.SetDataSource(dataSource);
			}
		}

		/// <summary>
		/// Runs for every close, but only an OK result, set by okButton, saves anything. Each combo
		/// box cast unboxes SelectedValue, so every combo box needs a selection by this point.
		/// </summary>
		private void TrendAreaConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
				_trendAreaConfig.Font = _currentFont;
				_trendAreaConfig.BackColor = backColorTextBox.BackColor;
				_trendAreaConfig.AxisTimeForeColor = axisTimeForeColorTextBox.BackColor;
				_trendAreaConfig.RuleColor = boarderColorTextBox.BackColor;

				// Only the horizontal button is tested; any other state is saved as Vertical.
				_trendAreaConfig.Orientation = (horizontalRadioButton.Checked) ? Orientation.Horizontal : Orientation.Vertical;
				_trendAreaConfig.ShowCompare = viewRadioButton.Checked;
				_trendAreaConfig.CompareSpanUnit = (CompareSpanUnitType)comparingTimeUnitComboBox.SelectedValue;
				_trendAreaConfig.CompareSpan = (int)comparingTimeComboBox.SelectedValue;
				_trendAreaConfig.RuleInterval = (RuleInterval)boarderSelectComboBox.SelectedValue;
				_trendAreaConfig.AxisScaleIndex = (int)referenceScaleComboBox.SelectedValue;

				_trendAreaConfig.CursorASize = (SeriesThickness)cursorASizeComboBox.SelectedValue;
				_trendAreaConfig.CursorAColor = cursorAColorTextBox.BackColor;
				_trendAreaConfig.CursorBSize = (SeriesThickness)cursorBSizeComboBox.SelectedValue;
				_trendAreaConfig.CursorBColor = cursorBColorTextBox.BackColor;
				_trendAreaConfig.CursorSize = (SeriesThickness)cursorSizeComboBox.SelectedValue;
				_trendAreaConfig.CursorColor = cursorColorTextBox.BackColor;
			}
		}

		/// <summary>
		/// The font picker hides colour choice and starts from _currentFont. Only an OK result
		/// replaces _currentFont and refreshes the text, and the config itself is updated only when
		/// the form closes with OK.
		/// </summary>
		private void FontButton_Click(object sender, EventArgs e)
		{
			using (var fontDialog = new FontDialog())
			{
				fontDialog.ShowColor = false;
				fontDialog.Font = _currentFont;

				var dialogResult = fontDialog.ShowDialog(this);
				if (dialogResult == DialogResult.OK)
				{
					_currentFont = fontDialog.Font;
					fontTextBox.Text = string.Format(Definition.FontFormat, _currentFont.Name, _currentFont.Size);
				}
			}
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets up the controls. The okButton and cancelButton DialogResult values close the form
		/// and feed the check in FormClosing. The swatch text boxes are read-only and skipped by
		/// Tab. The Checked defaults set here for the horizontal and hidden buttons are overwritten
		/// by InitializeDisplay.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TrendAreaConfigDialog));
			this.fontButton = new System.Windows.Forms.Button();
			this.fontTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.boarderColorButton = new System.Windows.Forms.Button();
			this.boarderColorTextBox = new System.Windows.Forms.TextBox();
			this.boarderColorLabel = new System.Windows.Forms.Label();
			this.axisTimeForeColorButton = new System.Windows.Forms.Button();
			this.axisTimeForeColorTextBox = new System.Windows.Forms.TextBox();
			this.axisTimeForeColorLabel = new System.Windows.Forms.Label();
			this.backColorButton = new System.Windows.Forms.Button();
			this.backColorTextBox = new System.Windows.Forms.TextBox();
			this.backColorLabel = new System.Windows.Forms.Label();
			this.comparingTrendGroupBox = new System.Windows.Forms.GroupBox();
			this.comparingTimeUnitComboBox = new System.Windows.Forms.ComboBox();
			this.hiddenRadioButton = new System.Windows.Forms.RadioButton();
			this.comparingTimeComboBox = new System.Windows.Forms.ComboBox();
			this.viewRadioButton = new System.Windows.Forms.RadioButton();
			this.drawStreamGroupBox = new System.Windows.Forms.GroupBox();
			this.verticalRadioButton = new System.Windows.Forms.RadioButton();
			this.horizontalRadioButton = new System.Windows.Forms.RadioButton();
			this.cursorAColorButton = new System.Windows.Forms.Button();
			this.cursorAColorTextBox = new System.Windows.Forms.TextBox();
			this.cursorAColorLabel = new System.Windows.Forms.Label();
			this.cursorAGroupBox = new System.Windows.Forms.GroupBox();
			this.cursorASizeLabel = new System.Windows.Forms.Label();
			this.cursorASizeComboBox = new System.Windows.Forms.ComboBox();
			this.cursorBGroupBox = new System.Windows.Forms.GroupBox();
			this.cursorBSizeLabel = new System.Windows.Forms.Label();
			this.cursorBColorButton = new System.Windows.Forms.Button();
			this.cursorBSizeComboBox = new System.Windows.Forms.ComboBox();
			this.cursorBColorTextBox = new System.Windows.Forms.TextBox();
			this.cursorBColorLabel = new System.Windows.Forms.Label();
			this.cursorGroupBox = new System.Windows.Forms.GroupBox();
			this.cursorSizeLabel = new System.Windows.Forms.Label();
			this.cursorColorButton = new System.Windows.Forms.Button();
			this.cursorSizeComboBox = new System.Windows.Forms.ComboBox();
			this.cursorColorTextBox = new System.Windows.Forms.TextBox();
			this.cursorColorLabel = new System.Windows.Forms.Label();
			this.boarderSelectComboBox = new System.Windows.Forms.ComboBox();
			this.boarderSelectLabel = new System.Windows.Forms.Label();
			this.referenceScaleComboBox = new System.Windows.Forms.ComboBox();
			this.referenceScaleLabel = new System.Windows.Forms.Label();
			this.comparingTrendGroupBox.SuspendLayout();
			this.drawStreamGroupBox.SuspendLayout();
			this.cursorAGroupBox.SuspendLayout();
			this.cursorBGroupBox.SuspendLayout();
			this.cursorGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// fontButton
			// 
			resources.ApplyResources(this.fontButton, "fontButton");
			this.fontButton.Name = "fontButton";
			this.fontButton.UseVisualStyleBackColor = true;
			this.fontButton.Click += new System.EventHandler(this.FontButton_Click);
			// 
			// fontTextBox
			// 
			resources.ApplyResources(this.fontTextBox, "fontTextBox");
			this.fontTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.fontTextBox.Name = "fontTextBox";
			this.fontTextBox.ReadOnly = true;
			this.fontTextBox.TabStop = false;
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// boarderColorButton
			// 
			resources.ApplyResources(this.boarderColorButton, "boarderColorButton");
			this.boarderColorButton.Name = "boarderColorButton";
			this.boarderColorButton.UseVisualStyleBackColor = true;
			this.boarderColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// boarderColorTextBox
			// 
			resources.ApplyResources(this.boarderColorTextBox, "boarderColorTextBox");
			this.boarderColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.boarderColorTextBox.Name = "boarderColorTextBox";
			this.boarderColorTextBox.ReadOnly = true;
			this.boarderColorTextBox.TabStop = false;
			// 
			// boarderColorLabel
			// 
			resources.ApplyResources(this.boarderColorLabel, "boarderColorLabel");
			this.boarderColorLabel.Name = "boarderColorLabel";
			// 
			// axisTimeForeColorButton
			// 
			resources.ApplyResources(this.axisTimeForeColorButton, "axisTimeForeColorButton");
			this.axisTimeForeColorButton.Name = "axisTimeForeColorButton";
			this.axisTimeForeColorButton.UseVisualStyleBackColor = true;
			this.axisTimeForeColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// axisTimeForeColorTextBox
			// 
			resources.ApplyResources(this.axisTimeForeColorTextBox, "axisTimeForeColorTextBox");
			this.axisTimeForeColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.axisTimeForeColorTextBox.Name = "axisTimeForeColorTextBox";
			this.axisTimeForeColorTextBox.ReadOnly = true;
			this.axisTimeForeColorTextBox.TabStop = false;
			// 
			// axisTimeForeColorLabel
			// 
			resources.ApplyResources(this.axisTimeForeColorLabel, "axisTimeForeColorLabel");
			this.axisTimeForeColorLabel.Name = "axisTimeForeColorLabel";
			// 
			// backColorButton
			// 
			resources.ApplyResources(this.backColorButton, "backColorButton");
			this.backColorButton.Name = "backColorButton";
			this.backColorButton.UseVisualStyleBackColor = true;
			this.backColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// backColorTextBox
			// 
			resources.ApplyResources(this.backColorTextBox, "backColorTextBox");
			this.backColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.backColorTextBox.Name = "backColorTextBox";
			this.backColorTextBox.ReadOnly = true;
			this.backColorTextBox.TabStop = false;
			// 
			// backColorLabel
			// 
			resources.ApplyResources(this.backColorLabel, "backColorLabel");
			this.backColorLabel.Name = "backColorLabel";
			// 
			// comparingTrendGroupBox
			// 
			resources.ApplyResources(this.comparingTrendGroupBox, "comparingTrendGroupBox");
			this.comparingTrendGroupBox.Controls.Add(this.comparingTimeUnitComboBox);
			this.comparingTrendGroupBox.Controls.Add(this.hiddenRadioButton);
			this.comparingTrendGroupBox.Controls.Add(this.comparingTimeComboBox);
			this.comparingTrendGroupBox.Controls.Add(this.viewRadioButton);
			this.comparingTrendGroupBox.Name = "comparingTrendGroupBox";
			this.comparingTrendGroupBox.TabStop = false;
			// 
			// comparingTimeUnitComboBox
			// 
			resources.ApplyResources(this.comparingTimeUnitComboBox, "comparingTimeUnitComboBox");
			this.comparingTimeUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comparingTimeUnitComboBox.FormattingEnabled = true;
			this.comparingTimeUnitComboBox.Name = "comparingTimeUnitComboBox";
			this.comparingTimeUnitComboBox.SelectedValueChanged += new System.EventHandler(this.ComparingTimeUnitComboBox_SelectedValueChanged);
			// 
			// hiddenRadioButton
			// 
			resources.ApplyResources(this.hiddenRadioButton, "hiddenRadioButton");
			this.hiddenRadioButton.Checked = true;
			this.hiddenRadioButton.Name = "hiddenRadioButton";
			this.hiddenRadioButton.TabStop = true;
			this.hiddenRadioButton.UseVisualStyleBackColor = true;
			// 
			// comparingTimeComboBox
			// 
			resources.ApplyResources(this.comparingTimeComboBox, "comparingTimeComboBox");
			this.comparingTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comparingTimeComboBox.FormattingEnabled = true;
			this.comparingTimeComboBox.Name = "comparingTimeComboBox";
			// 
			// viewRadioButton
			// 
			resources.ApplyResources(this.viewRadioButton, "viewRadioButton");
			this.viewRadioButton.Name = "viewRadioButton";
			this.viewRadioButton.UseVisualStyleBackColor = true;
			// 
			// drawStreamGroupBox
			// 
			resources.ApplyResources(this.drawStreamGroupBox, "drawStreamGroupBox");
			this.drawStreamGroupBox.Controls.Add(this.verticalRadioButton);
			this.drawStreamGroupBox.Controls.Add(this.horizontalRadioButton);
			this.drawStreamGroupBox.Name = "drawStreamGroupBox";
			this.drawStreamGroupBox.TabStop = false;
			// 
			// verticalRadioButton
			// 
			resources.ApplyResources(this.verticalRadioButton, "verticalRadioButton");
			this.verticalRadioButton.Name = "verticalRadioButton";
			this.verticalRadioButton.UseVisualStyleBackColor = true;
			// 
			// horizontalRadioButton
			// 
			resources.ApplyResources(this.horizontalRadioButton, "horizontalRadioButton");
			this.horizontalRadioButton.Checked = true;
			this.horizontalRadioButton.Name = "horizontalRadioButton";
			this.horizontalRadioButton.TabStop = true;
			this.horizontalRadioButton.UseVisualStyleBackColor = true;
			// 
			// cursorAColorButton
			// 
			resources.ApplyResources(this.cursorAColorButton, "cursorAColorButton");
			this.cursorAColorButton.Name = "cursorAColorButton";
			this.cursorAColorButton.UseVisualStyleBackColor = true;
			this.cursorAColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// cursorAColorTextBox
			// 
			resources.ApplyResources(this.cursorAColorTextBox, "cursorAColorTextBox");
			this.cursorAColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.cursorAColorTextBox.Name = "cursorAColorTextBox";
			this.cursorAColorTextBox.ReadOnly = true;
			this.cursorAColorTextBox.TabStop = false;
			// 
			// cursorAColorLabel
			// 
			resources.ApplyResources(this.cursorAColorLabel, "cursorAColorLabel");
			this.cursorAColorLabel.Name = "cursorAColorLabel";
			// 
			// cursorAGroupBox
			// 
			resources.ApplyResources(this.cursorAGroupBox, "cursorAGroupBox");
			this.cursorAGroupBox.Controls.Add(this.cursorASizeLabel);
			this.cursorAGroupBox.Controls.Add(this.cursorAColorButton);
			this.cursorAGroupBox.Controls.Add(this.cursorASizeComboBox);
			this.cursorAGroupBox.Controls.Add(this.cursorAColorTextBox);
			this.cursorAGroupBox.Controls.Add(this.cursorAColorLabel);
			this.cursorAGroupBox.Name = "cursorAGroupBox";
			this.cursorAGroupBox.TabStop = false;
			// 
			// cursorASizeLabel
			// 
			resources.ApplyResources(this.cursorASizeLabel, "cursorASizeLabel");
			this.cursorASizeLabel.Name = "cursorASizeLabel";
			// 
			// cursorASizeComboBox
			// 
			resources.ApplyResources(this.cursorASizeComboBox, "cursorASizeComboBox");
			this.cursorASizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cursorASizeComboBox.FormattingEnabled = true;
			this.cursorASizeComboBox.Name = "cursorASizeComboBox";
			// 
			// cursorBGroupBox
			// 
			resources.ApplyResources(this.cursorBGroupBox, "cursorBGroupBox");
			this.cursorBGroupBox.Controls.Add(this.cursorBSizeLabel);
			this.cursorBGroupBox.Controls.Add(this.cursorBColorButton);
			this.cursorBGroupBox.Controls.Add(this.cursorBSizeComboBox);
			this.cursorBGroupBox.Controls.Add(this.cursorBColorTextBox);
			this.cursorBGroupBox.Controls.Add(this.cursorBColorLabel);
			this.cursorBGroupBox.Name = "cursorBGroupBox";
			this.cursorBGroupBox.TabStop = false;
			// 
			// cursorBSizeLabel
			// 
			resources.ApplyResources(this.cursorBSizeLabel, "cursorBSizeLabel");
			this.cursorBSizeLabel.Name = "cursorBSizeLabel";
			// 
			// cursorBColorButton
			// 
			resources.ApplyResources(this.cursorBColorButton, "cursorBColorButton");
			this.cursorBColorButton.Name = "cursorBColorButton";
			this.cursorBColorButton.UseVisualStyleBackColor = true;
			this.cursorBColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// cursorBSizeComboBox
			// 
			resources.ApplyResources(this.cursorBSizeComboBox, "cursorBSizeComboBox");
			this.cursorBSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cursorBSizeComboBox.FormattingEnabled = true;
			this.cursorBSizeComboBox.Name = "cursorBSizeComboBox";
			// 
			// cursorBColorTextBox
			// 
			resources.ApplyResources(this.cursorBColorTextBox, "cursorBColorTextBox");
			this.cursorBColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.cursorBColorTextBox.Name = "cursorBColorTextBox";
			this.cursorBColorTextBox.ReadOnly = true;
			this.cursorBColorTextBox.TabStop = false;
			// 
			// cursorBColorLabel
			// 
			resources.ApplyResources(this.cursorBColorLabel, "cursorBColorLabel");
			this.cursorBColorLabel.Name = "cursorBColorLabel";
			// 
			// cursorGroupBox
			// 
			resources.ApplyResources(this.cursorGroupBox, "cursorGroupBox");
			this.cursorGroupBox.Controls.Add(this.cursorSizeLabel);
			this.cursorGroupBox.Controls.Add(this.cursorColorButton);
			this.cursorGroupBox.Controls.Add(this.cursorSizeComboBox);
			this.cursorGroupBox.Controls.Add(this.cursorColorTextBox);
			this.cursorGroupBox.Controls.Add(this.cursorColorLabel);
			this.cursorGroupBox.Name = "cursorGroupBox";
			this.cursorGroupBox.TabStop = false;
			// 
			// cursorSizeLabel
			// 
			resources.ApplyResources(this.cursorSizeLabel, "cursorSizeLabel");
			this.cursorSizeLabel.Name = "cursorSizeLabel";
			// 
			// cursorColorButton
			// 
			resources.ApplyResources(this.cursorColorButton, "cursorColorButton");
			this.cursorColorButton.Name = "cursorColorButton";
			this.cursorColorButton.UseVisualStyleBackColor = true;
			this.cursorColorButton.Click += new System.EventHandler(this.ColorButton_Click);
			// 
			// cursorSizeComboBox
			// 
			resources.ApplyResources(this.cursorSizeComboBox, "cursorSizeComboBox");
			this.cursorSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cursorSizeComboBox.FormattingEnabled = true;
			this.cursorSizeComboBox.Name = "cursorSizeComboBox";
			// 
			// cursorColorTextBox
			// 
			resources.ApplyResources(this.cursorColorTextBox, "cursorColorTextBox");
			this.cursorColorTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.cursorColorTextBox.Name = "cursorColorTextBox";
			this.cursorColorTextBox.ReadOnly = true;
			this.cursorColorTextBox.TabStop = false;
			// 
			// cursorColorLabel
			// 
			resources.ApplyResources(this.cursorColorLabel, "cursorColorLabel");
			this.cursorColorLabel.Name = "cursorColorLabel";
			// 
			// boarderSelectComboBox
			// 
			resources.ApplyResources(this.boarderSelectComboBox, "boarderSelectComboBox");
			this.boarderSelectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.boarderSelectComboBox.FormattingEnabled = true;
			this.boarderSelectComboBox.Name = "boarderSelectComboBox";
			// 
			// boarderSelectLabel
			// 
			resources.ApplyResources(this.boarderSelectLabel, "boarderSelectLabel");
			this.boarderSelectLabel.Name = "boarderSelectLabel";
			// 
			// referenceScaleComboBox
			// 
			resources.ApplyResources(this.referenceScaleComboBox, "referenceScaleComboBox");
			this.referenceScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.referenceScaleComboBox.FormattingEnabled = true;
			this.referenceScaleComboBox.Name = "referenceScaleComboBox";
			// 
			// referenceScaleLabel
			// 
			resources.ApplyResources(this.referenceScaleLabel, "referenceScaleLabel");
			this.referenceScaleLabel.Name = "referenceScaleLabel";
			// 
			// TrendAreaConfigDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.referenceScaleComboBox);
			this.Controls.Add(this.referenceScaleLabel);
			this.Controls.Add(this.boarderSelectComboBox);
			this.Controls.Add(this.boarderSelectLabel);
			this.Controls.Add(this.cursorGroupBox);
			this.Controls.Add(this.cursorBGroupBox);
			this.Controls.Add(this.cursorAGroupBox);
			this.Controls.Add(this.fontButton);
			this.Controls.Add(this.fontTextBox);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.boarderColorButton);
			this.Controls.Add(this.boarderColorTextBox);
			this.Controls.Add(this.boarderColorLabel);
			this.Controls.Add(this.axisTimeForeColorButton);
			this.Controls.Add(this.axisTimeForeColorTextBox);
			this.Controls.Add(this.axisTimeForeColorLabel);
			this.Controls.Add(this.backColorButton);
			this.Controls.Add(this.backColorTextBox);
			this.Controls.Add(this.backColorLabel);
			this.Controls.Add(this.comparingTrendGroupBox);
			this.Controls.Add(this.drawStreamGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TrendAreaConfigDialog";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrendAreaConfigDialog_FormClosing);
			this.comparingTrendGroupBox.ResumeLayout(false);
			this.comparingTrendGroupBox.PerformLayout();
			this.drawStreamGroupBox.ResumeLayout(false);
			this.drawStreamGroupBox.PerformLayout();
			this.cursorAGroupBox.ResumeLayout(false);
			this.cursorAGroupBox.PerformLayout();
			this.cursorBGroupBox.ResumeLayout(false);
			this.cursorBGroupBox.PerformLayout();
			this.cursorGroupBox.ResumeLayout(false);
			this.cursorGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The config that is shown and then updated when the form closes with OK.
		/// </summary>
		private TrendAreaConfig _trendAreaConfig;
		/// <summary>
		/// The font chosen so far; it reaches the config only when the form closes with OK.
		/// </summary>
		private Font _currentFont;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button fontButton;
		private System.Windows.Forms.TextBox fontTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button boarderColorButton;
		private System.Windows.Forms.TextBox boarderColorTextBox;
		private System.Windows.Forms.Label boarderColorLabel;
		private System.Windows.Forms.Button axisTimeForeColorButton;
		private System.Windows.Forms.TextBox axisTimeForeColorTextBox;
		private System.Windows.Forms.Label axisTimeForeColorLabel;
		private System.Windows.Forms.Button backColorButton;
		private System.Windows.Forms.TextBox backColorTextBox;
		private System.Windows.Forms.Label backColorLabel;
		private System.Windows.Forms.GroupBox comparingTrendGroupBox;
		private System.Windows.Forms.ComboBox comparingTimeUnitComboBox;
		private System.Windows.Forms.RadioButton hiddenRadioButton;
		private System.Windows.Forms.ComboBox comparingTimeComboBox;
		private System.Windows.Forms.RadioButton viewRadioButton;
		private System.Windows.Forms.GroupBox drawStreamGroupBox;
		private System.Windows.Forms.RadioButton verticalRadioButton;
		private System.Windows.Forms.RadioButton horizontalRadioButton;
		private System.Windows.Forms.Button cursorAColorButton;
		private System.Windows.Forms.TextBox cursorAColorTextBox;
		private System.Windows.Forms.Label cursorAColorLabel;
		private System.Windows.Forms.GroupBox cursorAGroupBox;
		private System.Windows.Forms.Label cursorASizeLabel;
		private System.Windows.Forms.ComboBox cursorASizeComboBox;
		private System.Windows.Forms.GroupBox cursorBGroupBox;
		private System.Windows.Forms.Label cursorBSizeLabel;
		private System.Windows.Forms.Button cursorBColorButton;
		private System.Windows.Forms.ComboBox cursorBSizeComboBox;
		private System.Windows.Forms.TextBox cursorBColorTextBox;
		private System.Windows.Forms.Label cursorBColorLabel;
		private System.Windows.Forms.GroupBox cursorGroupBox;
		private System.Windows.Forms.Label cursorSizeLabel;
		private System.Windows.Forms.Button cursorColorButton;
		private System.Windows.Forms.ComboBox cursorSizeComboBox;
		private System.Windows.Forms.TextBox cursorColorTextBox;
		private System.Windows.Forms.Label cursorColorLabel;
		private System.Windows.Forms.ComboBox boarderSelectComboBox;
		private System.Windows.Forms.Label boarderSelectLabel;
		private System.Windows.Forms.ComboBox referenceScaleComboBox;
		private System.Windows.Forms.Label referenceScaleLabel;
	}
}
