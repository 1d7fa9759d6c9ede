/*
 * Models one device setting that can be edited in a form and exchanged with the device as command
 * bytes. Its behavior comes from delegates passed to the constructor: an editor factory, a
 * validity check, and the conversions between T and bytes. Received bytes are stored and applied
 * as a separate step, so a table can re-apply or clear them for all its cells through
 * IReceiveDataCell. Every accepted value goes through the private Value setter, which records the
 * previous value and then raises ValueChanged followed by StyleChanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>The received bytes a table hands on to its cells.</summary>
    internal interface IReceiveDataCell
    {
        /// <summary>
        /// Re-applies the stored bytes; ClearReceiveData drops them, so later updates do nothing.
        /// </summary>
        void UpdateReceiveData();
        void ClearReceiveData();
    }

    /// <summary>
    /// A setting of type T: it holds its default until a value is set, accepts only values its
    /// check passes, and converts its value to and from the bytes of a device command.
    /// </summary>
    public class ConfigDataCell<T> : IConfigDataCell, IReceiveDataCell
    {
        readonly Func<Control> _createEditor;
        readonly Func<T, bool> _validate;
        readonly Func<T, byte[]> _convertBytes;
        readonly Func<byte[], T> _convertItem;
        T _value;
        /// <summary>
        /// Separates "never set" from "set to default(T)", so Value falls back to DefaultValue only
        /// before the first assignment.
        /// </summary>
        bool _hasValue;
        /// <summary>
        /// Null until the first assignment.
        /// </summary>
        object _beforeValue;
        byte[] _receiveData;

        public ConfigDataCell(int refCode, DeviceFunction[] functionCode, Func<Control> createEditor, Func<T, bool> validate, Func<T, byte[]> convertBytes, Func<byte[], T> convertItem)
        {
            ReferenceCode = refCode;
            FunctionCode = functionCode;
            _createEditor = createEditor;
            _validate = validate;
            _convertBytes = convertBytes;
            _convertItem = convertItem;
        }

        public int ReferenceCode { get; private set; }
        public DeviceFunction[] FunctionCode { get; private set; }
        public IConfigDataTable Table { get { return Column == null ? null : Column.Table; } }
        public ConfigDataColumn Column { get; set; }
        public ConfigDataRow Row { get; set; }

        /// <summary>
        /// A data map takes precedence and gives a combo box; otherwise decimal gets a numeric box
        /// and every other T a text box.
        /// </summary>
        public InputType DataInputType
        {
            get
            {
                if (DataMap != null) return InputType.ComboBox;
                return typeof(T) == typeof(decimal) ? InputType.NumericBox : InputType.TextBox;
            }
        }

        public bool IsUpdateByNeed { get { return false; } }
        public string DisplayFormat { get; set; }
        public Type DataType { get { return typeof(T); } }
        public IDictionary DataMap { get; set; }

        public event EventHandler ValueChanged;
        public event EventHandler StyleChanged;

        public virtual T DefaultValue { get; set; }

        /// <summary>The value set last, or the default while none has been set.</summary>
        public T Value
        {
            get { return _hasValue ? _value : DefaultValue; }
            private set
            {
                // Read through the getter before overwriting, so the first assignment records
                // DefaultValue as the previous value.
                _beforeValue = Value;
                _value = value;
                _hasValue = true;
                ValueChanged?.Invoke(this, EventArgs.Empty);
                StyleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public byte[] GetCommandValue()
        {
            return _convertBytes(Value);
        }

        /// <summary>Keeps the received bytes and takes their value when the check passes.</summary>
        public void SetCommandValue(byte[] command)
        {
            _receiveData = command;
            ((IReceiveDataCell)this).UpdateReceiveData();
        }

        void IReceiveDataCell.UpdateReceiveData()
        {
            if (_receiveData == null) return;
            var item = _convertItem(_receiveData);
            // Bytes whose value fails the check leave Value unchanged but stay stored, so a later
            // UpdateReceiveData tries them again.
            if (_validate(item)) Value = item;
        }

        void IReceiveDataCell.ClearReceiveData()
        {
            _receiveData = null;
        }

        /// <summary>Takes a T, an enum name or a value convertible to T; false when it is refused.</summary>
        public bool SetValue(object item)
        {
            T value;
            try
            {
                // Enum targets accept a name or a number as text, matched ignoring case; other
                // targets go through Convert.ChangeType with the invariant culture, so "1.5"
                // parses the same under any locale.
                if (item is T) value = (T)item;
                else if (typeof(T).IsEnum) value = (T)Enum.Parse(typeof(T), Convert.ToString(item, CultureInfo.InvariantCulture), true);
                else value = (T)Convert.ChangeType(item, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException)
            {
                // Only these conversion failures become false; any other exception propagates.
                return false;
            }
            // Enum.Parse accepts numbers outside the enum, such as "99", so undefined members are
            // refused here.
            if (typeof(T).IsEnum && !Enum.IsDefined(typeof(T), value)) return false;
            if (!_validate(value)) return false;
            Value = value;
            return true;
        }

        public bool SetFileValue(object item)
        {
            return SetValue(item);
        }

        public object GetValue()
        {
            return Value;
        }

        public virtual object GetDefaultValue()
        {
            return DefaultValue;
        }

        public Control CreateEditor()
        {
            return _createEditor();
        }

        public void InitializeValue()
        {
            // Assigns through the setter, so a reset raises both events and marks the cell as set
            // even when the value does not change.
            Value = (T)GetDefaultValue();
        }

        public CopyDataCell GetCopyCell()
        {
            return new CopyDataCell(ReferenceCode, Value);
        }

        public object GetBeforeValue()
        {
            return _beforeValue;
        }

        public Color GetForeColor()
        {
            return Validate() ? SystemColors.WindowText : Color.Red;
        }

        public bool Validate()
        {
            return _validate(Value);
        }
    }
}
