/*
 * Wraps a single DI5WizardControl as its only editor, re-raises that control's ValueChanged as its
 * own with the wizard as sender, and assembles a model code from the control's four selections.
 * GetEditors(modelCode) and CreateCode index the first editor, so they must not be called after
 * Dispose has emptied the list.
 */
using NorroRio.ProjectARC.DISeries.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.DISeries
{
    public class DI5Wizard : IWizard, IDisposable
    {
        #region Private Fields
        protected readonly List<Control> _editors;
        #endregion Private Fields

        #region Constructors
        public DI5Wizard()
        {
            _editors = new List<Control>();
            var control = new DI5WizardControl();
            control.ValueChanged += (sender, e) => OnValueChanged(EventArgs.Empty);
            _editors.Add(control);
        }
        #endregion Constructors

        #region Public Events
        public event EventHandler ValueChanged;
        #endregion Public Events

        #region Private Methods
        private void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
        }
        #endregion Private Methods

        #region Public Methods
        public IEnumerable<Control> GetEditors()
        {
            return _editors;
        }
        public IEnumerable<Control> GetEditors(string modelCode)
        {
            var control = _editors[0] as DI5WizardControl;
            // A null or empty code leaves the control's current selections untouched, and the same
            // list is returned either way.
            if (control != null && !string.IsNullOrEmpty(modelCode))
                control.SetModelCode(modelCode);
            return GetEditors();
        }
        /// <summary>
        /// 現在の設定から形式を検索して返します。
        /// </summary>
        /// <returns>成功した場合は形式コード、失敗した場合「DI5000-00」</returns>
        public string CreateCode()
        {
            var control = _editors[0] as DI5WizardControl;
            // A hyphen joins the second and third option codes, giving the same shape as the
            // fallback "DI5000-00".
            if (control != null)
                return $"{DI5SeriesDeviceFactory.DI5Code}{control.ExpandedAlarm.GetCode()}{control.SensorPowerSupply.GetCode()}-{control.ComInterface.GetCode()}{control.TransmissionSignal.GetCode()}";
            return "DI5000-00";
        }

        public void Dispose()
        {
            // The wizard owns its editors, so each control is disposed before the list is cleared.
            _editors.ForEach(r => r.Dispose());
            _editors.Clear();
        }
        #endregion Public Methods

    }
}
