// Stand-in for the outside NorroRio.Extensions and NorroRio.Log libraries: only the members this
// code base calls. Not the vendor's code.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.Extensions
{
    public static class StringExtensions
    {
        public static T ConvertTo<T>(this string value)
        {
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public static class EnumerableExtensions
    {
        /// <summary>The sequence followed by one more item.</summary>
        public static IEnumerable<T> Concat<T>(this IEnumerable<T> source, T item)
        {
            return source.Concat(new[] { item });
        }
    }

    public static class DecimalExtensions
    {
        /// <summary>True when the value lies between min and max, both included.</summary>
        public static bool IsRanged(this decimal value, decimal min, decimal max)
        {
            return min <= value && value <= max;
        }
    }

    public static class ComboBoxExtensions
    {
        /// <summary>Lists every value of the enum T, shown through the converter; SelectedValue is the value.</summary>
        public static void ApplyDataSource<T>(this ComboBox comboBox, Converter<T, string> converter) where T : struct
        {
            comboBox.ApplyDataSource(Enum.GetValues(typeof(T)).Cast<T>(), converter);
        }

        public static void ApplyDataSource<T>(this ComboBox comboBox, IEnumerable<T> values, Converter<T, string> converter)
        {
            comboBox.DataSource = null;
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
            comboBox.DataSource = values.Select(r => new KeyValuePair<T, string>(r, converter(r))).ToList();
        }
    }
}

namespace NorroRio.Log
{
    public static class TraceLog
    {
        public static void TraceError(Exception ex)
        {
            Trace.TraceError(ex.ToString());
        }
    }
}
