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

    public class ConfigDataColumnCollection : IEnumerable<ConfigDataColumn>
    {
        public List<ConfigDataColumn> List { get; } = new List<ConfigDataColumn>();
        public int Count { get { return List.Count; } }
        public ConfigDataColumn this[int index] { get { return List[index]; } }
        public ConfigDataColumn this[string name] { get { return List.FirstOrDefault(r => r.Name == name); } }

        public void Add(ConfigDataColumn column)
        {
            List.Add(column);
        }

        public IEnumerator<ConfigDataColumn> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ConfigDataRowCollection : IEnumerable<ConfigDataRow>
    {
        public List<ConfigDataRow> List { get; } = new List<ConfigDataRow>();
        public int Count { get { return List.Count; } }
        public ConfigDataRow this[int index] { get { return List[index]; } }
        public ConfigDataRow this[string name] { get { return List.FirstOrDefault(r => r.Name == name); } }

        public void Add(ConfigDataRow row)
        {
            List.Add(row);
        }

        public IEnumerator<ConfigDataRow> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
