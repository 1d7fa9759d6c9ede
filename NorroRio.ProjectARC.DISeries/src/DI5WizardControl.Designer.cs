namespace NorroRio.ProjectARC.DISeries
{
    partial class DI5WizardControl
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DI5WizardControl));
            this.expandedAlarmLabel = new System.Windows.Forms.Label();
            this.expandedAlarmComboBox = new System.Windows.Forms.ComboBox();
            this.sensorPowerSupplyLabel = new System.Windows.Forms.Label();
            this.sensorPowerSupplyComboBox = new System.Windows.Forms.ComboBox();
            this.comInterfaceComboBox = new System.Windows.Forms.ComboBox();
            this.comInterfaceLabel = new System.Windows.Forms.Label();
            this.transmissionSignalComboBox = new System.Windows.Forms.ComboBox();
            this.transmissionSignalLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // expandedAlarmLabel
            // 
            resources.ApplyResources(this.expandedAlarmLabel, "expandedAlarmLabel");
            this.expandedAlarmLabel.Name = "expandedAlarmLabel";
            // 
            // expandedAlarmComboBox
            // 
            resources.ApplyResources(this.expandedAlarmComboBox, "expandedAlarmComboBox");
            this.expandedAlarmComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.expandedAlarmComboBox.FormattingEnabled = true;
            this.expandedAlarmComboBox.Name = "expandedAlarmComboBox";
            // 
            // sensorPowerSupplyLabel
            // 
            resources.ApplyResources(this.sensorPowerSupplyLabel, "sensorPowerSupplyLabel");
            this.sensorPowerSupplyLabel.Name = "sensorPowerSupplyLabel";
            // 
            // sensorPowerSupplyComboBox
            // 
            resources.ApplyResources(this.sensorPowerSupplyComboBox, "sensorPowerSupplyComboBox");
            this.sensorPowerSupplyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sensorPowerSupplyComboBox.FormattingEnabled = true;
            this.sensorPowerSupplyComboBox.Name = "sensorPowerSupplyComboBox";
            // 
            // comInterfaceComboBox
            // 
            resources.ApplyResources(this.comInterfaceComboBox, "comInterfaceComboBox");
            this.comInterfaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comInterfaceComboBox.FormattingEnabled = true;
            this.comInterfaceComboBox.Name = "comInterfaceComboBox";
            // 
            // comInterfaceLabel
            // 
            resources.ApplyResources(this.comInterfaceLabel, "comInterfaceLabel");
            this.comInterfaceLabel.Name = "comInterfaceLabel";
            // 
            // transmissionSignalComboBox
            // 
            resources.ApplyResources(this.transmissionSignalComboBox, "transmissionSignalComboBox");
            this.transmissionSignalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.transmissionSignalComboBox.FormattingEnabled = true;
            this.transmissionSignalComboBox.Name = "transmissionSignalComboBox";
            // 
            // transmissionSignalLabel
            // 
            resources.ApplyResources(this.transmissionSignalLabel, "transmissionSignalLabel");
            this.transmissionSignalLabel.Name = "transmissionSignalLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.transmissionSignalComboBox);
            this.Controls.Add(this.transmissionSignalLabel);
            this.Controls.Add(this.comInterfaceComboBox);
            this.Controls.Add(this.comInterfaceLabel);
            this.Controls.Add(this.sensorPowerSupplyComboBox);
            this.Controls.Add(this.sensorPowerSupplyLabel);
            this.Controls.Add(this.expandedAlarmComboBox);
            this.Controls.Add(this.expandedAlarmLabel);
            this.Name = "DI5WizardControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label expandedAlarmLabel;
        private System.Windows.Forms.ComboBox expandedAlarmComboBox;
        private System.Windows.Forms.Label sensorPowerSupplyLabel;
        private System.Windows.Forms.ComboBox sensorPowerSupplyComboBox;
        private System.Windows.Forms.ComboBox comInterfaceComboBox;
        private System.Windows.Forms.Label comInterfaceLabel;
        private System.Windows.Forms.ComboBox transmissionSignalComboBox;
        private System.Windows.Forms.Label transmissionSignalLabel;
    }
}
