/*
 * Describes one data item to show, with its source field count, name, unit, display format and
 * four alarm labels. The shorter constructors chain into the full one, so unset values become an
 * empty name and unit, Discrete format, and alarm labels from the project resources.
 */
using System;
using NorroRio.ProjectARC.Analyzer.Properties;

namespace NorroRio.ProjectARC.Analyzer {
    /// <summary>
    /// Contiene la descrizione dei dati da visualizzare nelle grexia
    /// </summary>
    public class DataConfigRecord {
        /// <summary>
        /// Numero di fields dai quali prendere i dati.
        /// </summary>
        public int FieldsNumber { get; set; }
        public String DataName { get; set; }
        public String Unit { get; set; }
        public DataFormat Format { get; set; }
        public String Alarm1Name { get; set; }
        public String Alarm2Name { get; set; }
        public String Alarm3Name { get; set; }
        public String Alarm4Name { get; set; }

        /// <summary>
        /// Chains with a field count of zero, so the record reads no fields until FieldsNumber is
        /// set.
        /// </summary>
        public DataConfigRecord()
            : this(0) {
        }

        public DataConfigRecord(Int32 fieldsNumber)
            : this( fieldsNumber, 
                    string.Empty, 
                    string.Empty, 
                    DataFormat.Discrete,
                    Resources.DataConfigRecord_Alarm1,
                    Resources.DataConfigRecord_Alarm2,
                    Resources.DataConfigRecord_Alarm3,
                    Resources.DataConfigRecord_Alarm4) {
        }

        public DataConfigRecord(Int32 fieldsNumber, String dataName, String unit, DataFormat format, 
            String alarm1Name, String alarm2Name, String alarm3Name, String alarm4Name) {
            // Values are stored as given, with no checks: a negative count or null strings are
            // kept.
            FieldsNumber = fieldsNumber;
            DataName = dataName;
            Unit = unit;
            Format = format;
            Alarm1Name = alarm1Name;
            Alarm2Name = alarm2Name;
            Alarm3Name = alarm3Name;
            Alarm4Name = alarm4Name;
        }
    }
}
