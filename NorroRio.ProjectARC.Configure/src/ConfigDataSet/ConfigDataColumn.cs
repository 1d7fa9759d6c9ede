/*
 * Describes the axes of a configuration table. Columns and rows each keep their owning table, a
 * name and a caption, and the header flag marks captions rather than values. The collections keep
 * items in the order they were added and allow lookup by index or by name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>A column of a table; a header column holds captions, not values.</summary>
    public class ConfigDataColumn
    {
        public IConfigDataTable Table { get; private set; }
        public string Name { get; private set; }
        public bool IsHeader { get; private set; }
        public string Caption { get; set; }
        public int Width { get; set; }

        public ConfigDataColumn(IConfigDataTable table, string name, bool isHeader)
        {
            Table = table;
            Name = name;
            IsHeader = isHeader;
        }
    }

    /// <summary>A row of a table; a header row holds captions, not values.</summary>
    public class ConfigDataRow
    {
        public IConfigDataTable Table { get; private set; }
        public string Name { get; private set; }
        public bool IsHeader { get; private set; }
        public string Caption { get; set; }

        public ConfigDataRow(IConfigDataTable table, string name, bool isHeader)
        {
            Table = table;
            Name = name;
            IsHeader = isHeader;
        }
    }

    /// <summary>The columns or rows of a table, in the order they were added.</summary>
    public class ConfigDataCollection<T> : IEnumerable<T>
    {
        public List<T> List { get; } = new List<T>();
        public int Count { get { return List.Count; } }
        /// <summary>
        /// An index out of range throws, as List&lt;T&gt; does; the name lookups below return null
        /// instead.
        /// </summary>
        public T this[int index] { get { return List[index]; } }

        public void Add(T item)
        {
            List.Add(item);
        }

        public IEnumerator<T> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ConfigDataColumnCollection : ConfigDataCollection<ConfigDataColumn>
    {
        /// <summary>
        /// Returns the first column with this exact, case-sensitive name, or null when none
        /// matches; duplicate names are allowed, so later ones can be reached only by index.
        /// </summary>
        public ConfigDataColumn this[string name] { get { return List.FirstOrDefault(r => r.Name == name); } }
    }

    public class ConfigDataRowCollection : ConfigDataCollection<ConfigDataRow>
    {
        /// <summary>
        /// Same rule as the column lookup: first exact match, or null.
        /// </summary>
        public ConfigDataRow this[string name] { get { return List.FirstOrDefault(r => r.Name == name); } }
    }
}
