using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroRio.ProjectARC.Memory
{
    /// <summary>One recorded sample: its time and the values of each channel.</summary>
    public class MemoryRecord
    {
        public DateTime Time { get; private set; }
        public IList<double> Values { get; private set; }

        public MemoryRecord(DateTime time, IEnumerable<double> values)
        {
            Time = time;
            Values = values.ToList();
        }
    }

    /// <summary>The records of a recorder's memory file.</summary>
    public class MemoryFile
    {
        public IList<MemoryRecord> Records { get; private set; }

        public MemoryFile(IEnumerable<MemoryRecord> records)
        {
            Records = records.ToList();
        }
    }
}
