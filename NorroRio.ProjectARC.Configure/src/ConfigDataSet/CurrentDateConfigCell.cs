/*
 * A date cell whose default is the current time at each read: the DefaultValue getter and
 * GetDefaultValue both return DateTime.Now.
 */
using System;
using System.Windows.Forms;
using NorroRio.Communication;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>
    /// 現在時刻を既定値として持つ時刻表示
    /// </summary>
    public class CurrentDateConfigCell : ConfigDataCell<DateTime>
    {
        public override DateTime DefaultValue
        {
            get { return DateTime.Now; }
            // A value assigned here goes to the base, but this getter never returns it.
            set { base.DefaultValue = value; }
        }

        public CurrentDateConfigCell(int refCode, DeviceFunction[] functionCode, Func<Control> createEditor, Func<DateTime, bool> validate, Func<DateTime, byte[]> convertBytes, Func<byte[], DateTime> convertItem)
            : base(refCode, functionCode, createEditor, validate, convertBytes, convertItem)
        { }

        /// <summary>
        /// Matches the DefaultValue getter, so two calls give different times.
        /// </summary>
        public override object GetDefaultValue()
        {
            //Do not read from item source
            return DateTime.Now;
        }
    }
}
