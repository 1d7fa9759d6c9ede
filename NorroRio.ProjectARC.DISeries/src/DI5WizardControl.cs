/*
 * A user control with four drop-down selections for the DI5 options, each exposed as a typed enum
 * property, with all their selection changes funnelled into one ValueChanged event. The
 * constructor builds the designer controls and then fills each combo with its enum values before
 * hooking the change handlers. SetModelCode decodes a model code into the four properties.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Extensions;
using NorroRio.ProjectARC.DISeries.Model;

namespace NorroRio.ProjectARC.DISeries
{
    public partial class DI5WizardControl : UserControl
    {
        public ExpandedAlarm ExpandedAlarm
        {
            get { return (ExpandedAlarm)this.expandedAlarmComboBox.SelectedValue; }
            set { this.expandedAlarmComboBox.SelectedValue = value; }
        }

        public SensorPowerSupply SensorPowerSupply
        {
            get { return (SensorPowerSupply)this.sensorPowerSupplyComboBox.SelectedValue; }
            set { this.sensorPowerSupplyComboBox.SelectedValue = value; }
        }

        public ComInterface ComInterface
        {
            get { return (ComInterface)this.comInterfaceComboBox.SelectedValue; }
            set { this.comInterfaceComboBox.SelectedValue = value; }
        }

        public TransmissionSignal TransmissionSignal
        {
            get { return (TransmissionSignal)this.transmissionSignalComboBox.SelectedValue; }
            set { this.transmissionSignalComboBox.SelectedValue = value; }
        }

        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged.Invoke(this, e);
        }

        public DI5WizardControl()
        {
            // InitializeComponent must run first, because InitializeComboBox binds and scans
            // controls that exist only once the designer code has created and added them.
            this.InitializeComponent();
            this.InitializeComboBox();
        }

        private void InitializeComboBox()
        {
            // Each entry is labelled with the code, a colon and the localized name, so
            // ComInterface.RS485 shows as "S : " followed by its resource text.
            this.expandedAlarmComboBox.ApplyDataSource<ExpandedAlarm>(r => string.Format("{0} : {1}", r.GetCode(), r.GetDisplay()));
            this.sensorPowerSupplyComboBox.ApplyDataSource<SensorPowerSupply>(r => string.Format("{0} : {1}", r.GetCode(), r.GetDisplay()));
            this.comInterfaceComboBox.ApplyDataSource<ComInterface>(r => string.Format("{0} : {1}", r.GetCode(), r.GetDisplay()));
            this.transmissionSignalComboBox.ApplyDataSource<TransmissionSignal>(r => string.Format("{0} : {1}", r.GetCode(), r.GetDisplay()));

            // Handlers are attached only after all four bindings, so any selection change raised
            // while binding is not forwarded. The scan finds the four combos because the designer
            // adds them directly to Controls.
            foreach (var combo in this.Controls.OfType<ComboBox>())
                combo.SelectedValueChanged += (sender, e) => this.OnValueChanged(EventArgs.Empty);
        }

        public void SetModelCode(string modelCode)
        {
            // The ?? keeps the current selection when the model code yields null for this option.
            // Each assignment that changes a combo raises ValueChanged, so one call can raise the
            // event up to four times.
            this.ExpandedAlarm = DI5Device.GetExpandedAlarm(modelCode) ?? this.ExpandedAlarm;
            this.SensorPowerSupply = DI5Device.GetSensorPowerSupply(modelCode) ?? this.SensorPowerSupply;
            this.ComInterface = DI5Device.GetComInterface(modelCode) ?? this.ComInterface;
            this.TransmissionSignal = DI5Device.GetTransmissionSignal(modelCode) ?? this.TransmissionSignal;
        }
    }
}
