/*
 * Binds a combo box to a list of value and caption pairs: the user sees each caption, and
 * SelectedValue yields the paired value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NorroRio.ProjectARC.Extentions
{
    public static class ComboBoxExtentions
    {
        /// <summary>Shows each Item2; SelectedValue is the matching Item1.</summary>
        public static void SetDataSource<T>(this ComboBox comboBox, IEnumerable<Tuple<T, string>> dataSource)
        {
            // Unbinding first lets the member names change before the new list is bound.
            comboBox.DataSource = null;
            comboBox.DisplayMember = "Item2";
            comboBox.ValueMember = "Item1";
            comboBox.DataSource = dataSource.ToList();
        }
    }
}
