/*
 * Stores setting cells keyed by their column and row pair, and offers them by index, by name or by
 * reference code. Cells goes through the rows in order and, within each row, the columns in order,
 * skipping empty positions; every bulk operation runs over that sequence. The priority and sync
 * cells come from delegates called on each request, so they reflect the current state of whatever
 * those delegates query. Received-data updates and reinitialization end by raising Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    /// <summary>
    /// A table of setting cells placed by column and row. The priority cells are the ones a read or
    /// write treats first; the sync cells are those of other tables kept in step with this one.
    /// </summary>
    public class ConfigDataTable : IConfigDataTable
    {
        readonly Func<IEnumerable<IConfigDataCell>> _priorityCells;
        readonly Func<IEnumerable<IConfigDataCell>> _syncCells;
        /// <summary>
        /// Keyed by the column and row objects themselves, so two rows with equal names are still
        /// separate keys.
        /// </summary>
        readonly Dictionary<Tuple<ConfigDataColumn, ConfigDataRow>, IConfigDataCell> _cells = new Dictionary<Tuple<ConfigDataColumn, ConfigDataRow>, IConfigDataCell>();

        public ConfigDataTable(string tableName, Func<IEnumerable<IConfigDataCell>> priorityCells = null, Func<IEnumerable<IConfigDataCell>> syncCells = null)
        {
            TableName = tableName;
            _priorityCells = priorityCells;
            _syncCells = syncCells;
        }

        public bool IsPatternTable { get { return false; } }
        public string TableName { get; private set; }
        public string DisplayName { get { return TableName; } }
        public bool HasReadSyncTable { get { return _syncCells != null; } }
        public event Action Update;
        public ConfigDataColumnCollection Cols { get; } = new ConfigDataColumnCollection();
        public ConfigDataRowCollection Rows { get; } = new ConfigDataRowCollection();

        /// <summary>Every cell, row by row.</summary>
        public IEnumerable<IConfigDataCell> Cells
        {
            get { return Rows.SelectMany(row => Cols.Select(col => this[col, row])).Where(cell => cell != null); }
        }

        public IConfigDataCell this[int colIndex, int rowIndex]
        {
            // Negative indexes are not checked and throw from the list; indexes at or past Count
            // give null.
            get { return colIndex < Cols.Count && rowIndex < Rows.Count ? this[Cols[colIndex], Rows[rowIndex]] : null; }
        }

        public IConfigDataCell this[string colName, string rowName]
        {
            // An unknown name gives a null column or row, which the cell indexer turns into a null
            // cell.
            get { return this[Cols[colName], Rows[rowName]]; }
        }

        public IConfigDataCell this[ConfigDataColumn col, string rowName]
        {
            get { return this[col, Rows[rowName]]; }
            set { this[col, Rows[rowName]] = value; }
        }

        public IConfigDataCell this[ConfigDataColumn col, ConfigDataRow row]
        {
            get
            {
                IConfigDataCell cell;
                return col != null && row != null && _cells.TryGetValue(Tuple.Create(col, row), out cell) ? cell : null;
            }
            set
            {
                // Setting a cell also points it at its column and row, which is how the cell finds
                // its Table; a null value throws here.
                value.Column = col;
                value.Row = row;
                _cells[Tuple.Create(col, row)] = value;
            }
        }

        /// <summary>The priority cells by reference code.</summary>
        public IDictionary<int, IEnumerable<IConfigDataCell>> GetPriorityCells()
        {
            var cells = _priorityCells == null ? Enumerable.Empty<IConfigDataCell>() : _priorityCells();
            // Cells sharing a reference code are grouped; for example, codes 5, 5 and 7 give two
            // entries, 5 with two cells and 7 with one.
            return cells.GroupBy(r => r.ReferenceCode).ToDictionary(r => r.Key, r => r.AsEnumerable());
        }

        public IEnumerable<IConfigDataCell> GetSyncCells()
        {
            return _syncCells == null ? Enumerable.Empty<IConfigDataCell>() : _syncCells();
        }

        public IEnumerable<IConfigDataTable> GetSyncTables()
        {
            // A table appears once even when several of its cells are sync cells; a cell with no
            // column has no table and is dropped.
            return GetSyncCells().Select(r => r.Table).Where(r => r != null).Distinct();
        }

        public IConfigDataCell FindCell(int refCode)
        {
            return FindAllCell(refCode).FirstOrDefault();
        }

        public IEnumerable<IConfigDataCell> FindAllCell(int refCode)
        {
            return Cells.Where(r => r.ReferenceCode == refCode);
        }

        public void OnUpdate()
        {
            Update?.Invoke();
        }

        /// <summary>Each cell takes the value of the bytes it received, where its check passes.</summary>
        public void UpdateReceiveData()
        {
            foreach (var cell in Cells.OfType<IReceiveDataCell>()) cell.UpdateReceiveData();
            OnUpdate();
        }

        public void ClearReceiveData()
        {
            foreach (var cell in Cells.OfType<IReceiveDataCell>()) cell.ClearReceiveData();
        }

        /// <summary>Forgets the received bytes and puts every cell back to its default.</summary>
        public void InitiallizeTable()
        {
            // Clearing first means stored bytes cannot be re-applied over the defaults by a later
            // UpdateReceiveData.
            ClearReceiveData();
            foreach (var cell in Cells) cell.InitializeValue();
            OnUpdate();
        }
    }
}
