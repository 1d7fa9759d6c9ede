// Stand-in for the outside grid editor controls: plain Windows Forms boxes with the members this
// code base sets. Not the vendor's code.
using System;
using System.Windows.Forms;

namespace NorroRio.ComponentOne.GridEditor
{
    /// <summary>How an editor treats a value outside Minimum..Maximum.</summary>
    public enum ValidateRangeAction
    {
        /// <summary>The value is kept as typed.</summary>
        None,
        /// <summary>The value is forced into the range.</summary>
        Force,
    }

    public class NumericCellEditor : NumericUpDown
    {
        public Type ValueType { get; private set; }
        /// <summary>Digits after the decimal point.</summary>
        public int DecimalPlace
        {
            get { return DecimalPlaces; }
            set { DecimalPlaces = value; }
        }
        /// <summary>Digits before the decimal point.</summary>
        public int DecimalDigits { get; set; }
        public bool AllowMinus { get; set; }
        public ValidateRangeAction ValidateAction { get; set; }

        public NumericCellEditor(Type valueType)
        {
            ValueType = valueType;
        }
    }

    public class ComboCellEditor : ComboBox
    {
        public ComboCellEditor()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }
}
