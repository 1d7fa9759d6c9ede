/*
 * Dispatches the first command-line argument to one routine per job and returns its exit code, 2
 * for an unknown verb. settings and record both check a model code with the factory, build a
 * DI5000Instrument whose registers are seeded from numeric REF=WORD arguments, and talk to it
 * through Exchange, which builds one Modbus frame, sends it and cuts the reply down to its data
 * bytes. settings reads every configuration cell, applies TABLE/ROW/COLUMN=VALUE edits, writes
 * back only the accepted ones, then emits CSV and tries to print. record reads each supported
 * parameter after its primary parameters, then its alarms. wizard, report and trend show a modal
 * dialog and print what it left behind.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRio.Communication;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Analyzer;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;
using NorroRio.ProjectARC.Controls.TrendGraph;
using NorroRio.ProjectARC.DISeries;
using NorroRio.ProjectARC.Memory;
using NorroRio.ProjectARC.Recorder;
using NorroRio.Stubs;

namespace NorroRio.Example
{
    /// <summary>
    /// Does the host's part for each job: creates the parts' classes and sets them going. The DI5000
    /// instrument is the stand-in from stubs/.
    /// </summary>
    static class Program
    {
        const byte SlaveAddress = 1;
        static readonly DI5SeriesDeviceFactory Factory = new DI5SeriesDeviceFactory();

        [STAThread]
        static int Main(string[] args)
        {
            var rest = args.Skip(1).ToArray();
            // With no arguments FirstOrDefault gives null, which falls through to the usage
            // message.
            switch (args.FirstOrDefault())
            {
                case "codes": return Codes(rest);
                case "wizard": return Wizard(rest);
                case "settings": return Settings(rest);
                case "record": return Record(rest);
                case "report": return Report(rest);
                case "trend": return Trend();
                default:
                    Console.Error.WriteLine("usage: codes CODE... | wizard [CODE] | settings CODE INSTRUMENT_CODE [REF=WORD|TABLE/ROW[/COLUMN]=VALUE]... [--csv FILE]"
                        + " | record CODE [REF=WORD]... | report MEMORY.csv TEMPLATE.xlsx FOLDER FILENAME SUFFIX | trend");
                    return 2;
            }
        }

        static int Codes(string[] codes)
        {
            foreach (var device in Factory.GetSupportedDevices())
                Console.WriteLine("device {0}: {1}", device.Key, device.Value);
            // Refused prints the invalid codes itself, so every code yields exactly one line,
            // valid or invalid.
            foreach (var code in codes)
                if (!Refused(code)) Console.WriteLine("{0}: valid", code);
            return 0;
        }

        static int Wizard(string[] args)
        {
            // The wizard of the first device the factory lists is used; wizard and form are both
            // disposed when the dialog closes.
            using (var wizard = Factory.GetWizard(Factory.GetSupportedDevices().Keys.First()) as DI5Wizard)
            using (var form = new Form { Text = "DI5000", AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                // Single throws unless exactly one editor comes back; the optional code argument
                // is passed as null when absent.
                var editor = wizard.GetEditors(args.FirstOrDefault()).Single();
                // Both buttons sit 6 pixels below the editor and end at its right edge: OK starts
                // 170 pixels left of it, Cancel 85.
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Top = editor.Bottom + 6, Left = editor.Right - 170 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Top = ok.Top, Left = editor.Right - 85 };
                form.Controls.AddRange(new Control[] { editor, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Cancel, or closing the form, returns 1 before any code is created.
                if (form.ShowDialog() != DialogResult.OK) return 1;
                var code = wizard.CreateCode();
                var device = (DI5Device)Factory.Create(code);
                Console.WriteLine("model code: {0}", code);
                Console.WriteLine("device: {0} {1}, {2}, {3}, {4}, {5}", device.DeviceName, device.ModelCode, device.ExpandedAlarm,
                    device.SensorPowerSupply, device.ComInterface, device.TransmissionSignal);
                return 0;
            }
        }

        /// <summary>The instrument stand-in, with the REF=WORD arguments stored in its registers.</summary>
        static DI5000Instrument Instrument(string modelCode, IEnumerable<string> args)
        {
            var instrument = new DI5000Instrument(modelCode, SlaveAddress);
            // Only pairs whose left side is all digits become register writes, so "40010=25"
            // stores 25 at reference 40010 while "A/B=5" is left for Settings; "a=b=c" splits into
            // three parts and is skipped, and short.Parse throws outside -32768 to 32767.
            foreach (var pair in args.Select(r => r.Split('=')).Where(r => r.Length == 2 && r[0].All(char.IsDigit)))
                instrument.SetWord(int.Parse(pair[0]), short.Parse(pair[1], CultureInfo.InvariantCulture));
            return instrument;
        }

        /// <summary>Sends one command and returns the data bytes of the reply.</summary>
        static byte[] Exchange(ICommunication com, DeviceFunction function, CommandCode code, ProgramableCommandRecord record = null)
        {
            // CreateCommand makes one frame per run of consecutive references, so a single code
            // gives exactly one frame and Single holds.
            var command = CommandBuilder.CreateCommand(SlaveAddress, function, new[] { code }).Single();
            var reply = com.CommProcess(command, 0);
            // Data is kept only for reads, where code.Data is empty: reply[2] is the byte count
            // and data starts at index 3, so the reply 01 03 02 00 19 plus CRC yields 00 19;
            // writes and empty replies give an empty array.
            var data = reply.Length > 4 && code.Data.Length == 0 ? reply.Skip(3).Take(reply[2]).ToArray() : new byte[0];
            if (record != null)
            {
                // The record keeps the sent frame and the data so the caller can hand ReceiveData
                // to the cell.
                record.SendData = command;
                record.ReceiveData = data;
            }
            return data;
        }

        /// <summary>Prints the code with ValidateCode's message when the factory refuses it.</summary>
        static bool Refused(string code)
        {
            string message;
            if (Factory.ValidateCode(code, out message)) return false;
            Console.WriteLine("{0}: invalid - {1}", code, message);
            return true;
        }

        static int Settings(string[] args)
        {
            // args[0] builds the device, while Instrument writes args[1] into the instrument's
            // model registers.
            if (Refused(args[0])) return 1;
            // The argument after --csv, or null when --csv is absent or last.
            var csvFile = args.SkipWhile(r => r != "--csv").Skip(1).FirstOrDefault();
            var device = (IConfigure)Factory.Create(args[0]);
            var instrument = Instrument(args[1], args.Skip(2));
            string model;
            var matches = device.ValidateModelBeforeComm(instrument, SlaveAddress, out model);
            Console.WriteLine("model check: {0} (instrument answered '{1}')", matches, model);
            if (!matches) return 1;

            var dataSet = device.GetData();
            // Expects the data set to hold exactly one root node whose child nodes each carry a
            // ConfigDataTable in Item; Single throws otherwise.
            var tables = dataSet.Nodes.Single().Nodes.Cast<ThreeTreeNode>().Select(r => (ConfigDataTable)r.Item).ToList();
            // Priority cells come first, then all cells; Distinct drops the second appearance of
            // each priority cell, so every cell is read once and priority cells are read earlier.
            var cells = tables.SelectMany(r => r.GetPriorityCells().Values.SelectMany(c => c))
                .Concat(tables.SelectMany(r => r.Cells)).Distinct().ToList();
            instrument.Open();
            foreach (var cell in cells)
            {
                var record = new ProgramableCommandRecord(cell, cell.ReferenceCode, null);
                // Reads use the cell's first function code, with empty data so Exchange returns
                // the reply's data bytes.
                Exchange(instrument, cell.FunctionCode[0], new CommandCode(cell.ReferenceCode, new byte[0]), record);
                try
                {
                    record.Cell.SetCommandValue(record.ReceiveData);
                }
                catch (InvalidOperationException)
                {
                    Console.WriteLine("read {0}: no setting has the code {1}", Name(cell), BitConverter.ToString(record.ReceiveData));
                }
            }

            var changed = new List<IConfigDataCell>();
            // Only arguments before --csv whose left side is not all digits are edits.
            foreach (var pair in args.Skip(2).TakeWhile(r => r != "--csv").Select(r => r.Split('=')).Where(r => r.Length == 2 && !r[0].All(char.IsDigit)))
            {
                var path = pair[0].Split('/');
                var table = tables.FirstOrDefault(r => r.TableName == path[0]);
                // The indexer takes column then row: "A" looks up row string.Empty, column
                // "Value"; "A/B" row B, column "Value"; "A/B/C" row B, column C.
                var cell = table == null ? null : table[path.Length > 2 ? path[2] : "Value", path.Length > 1 ? path[1] : string.Empty];
                if (cell == null) Console.WriteLine("no setting {0}", pair[0]);
                else if (!cell.SetValue(pair[1])) Console.WriteLine("refused {0}={1}", Name(cell), pair[1]);
                else changed.Add(cell);
            }
            // Writes happen only after all edits are parsed, in the order they were accepted;
            // cells refused by SetValue are never sent.
            foreach (var cell in changed)
            {
                var record = new ProgramableCommandRecord(cell, cell.ReferenceCode, null);
                // Writes use the last function code, and because the data is not empty Exchange
                // returns an empty array.
                Exchange(instrument, cell.FunctionCode.Last(), new CommandCode(cell.ReferenceCode, cell.GetCommandValue()), record);
                Console.WriteLine("wrote {0}={1} ({2}: {3})", Name(cell), cell.GetValue(), cell.ReferenceCode, BitConverter.ToString(cell.GetCommandValue()));
            }
            // CSV and printing work on the data set alone, so the instrument is closed first.
            instrument.Close();

            var csv = device.GetCsv(dataSet);
            if (csvFile == null) Console.Write(csv);
            else File.WriteAllText(csvFile, csv);
            try
            {
                device.GetPrintDocument(dataSet).Print();
                Console.WriteLine("printed to the default printer");
            }
            catch (InvalidPrinterException ex)
            {
                Console.WriteLine("not printed: {0}", ex.Message);
            }
            return 0;
        }

        static string Name(IConfigDataCell cell)
        {
            return string.Format("{0}/{1}/{2}", cell.Table.TableName, cell.Row.Name, cell.Column.Name);
        }

        static int Record(string[] args)
        {
            if (Refused(args[0])) return 1;
            var recorder = (IRecorder)Factory.Create(args[0]);
            // Unlike settings, the instrument is seeded with the same code the device was built
            // from.
            var instrument = Instrument(args[0], args.Skip(1));
            instrument.Open();
            foreach (var parameter in recorder.SupportedParameters)
            {
                // Fresh for each parameter; each primary's Convert receives the primaries read
                // before it, so a later primary can depend on earlier ones.
                var primaries = new Dictionary<IParameterInfo, object>();
                foreach (var primary in parameter.PrimaryParameters)
                    primaries[primary] = primary.Convert(Exchange(instrument, primary.Function, new CommandCode(primary.ReferenceNo, new byte[0])), primaries);
                var value = parameter.Convert(Exchange(instrument, parameter.Function, new CommandCode(parameter.ReferenceNo, new byte[0])), primaries);
                Console.WriteLine("{0} = {1} ({2})", parameter.Name, value, parameter.GetStatus(value, primaries));
                foreach (var alarm in parameter.AlarmParameters)
                {
                    // An alarm is ON when the low bit of the first data byte is set; an empty
                    // reply gives 0 and reads as OFF.
                    var on = (Exchange(instrument, alarm.Function, new CommandCode(alarm.ReferenceNo, new byte[0])).FirstOrDefault() & 1) != 0;
                    var status = alarm.StatusParameter;
                    var info = status.Convert(Exchange(instrument, status.Function, new CommandCode(status.ReferenceNo, new byte[0])));
                    Console.WriteLine("  {0} {1}: {2} {3}", alarm.Name, on ? "ON" : "OFF", info.DisplayText, info.Meaning);
                }
            }
            instrument.Close();
            return 0;
        }

        static int Report(string[] args)
        {
            // The first line is skipped as a header and blank lines are dropped; each row is an
            // invariant-culture timestamp followed by doubles, and parse errors surface only when
            // the sequence is enumerated.
            var records = File.ReadAllLines(args[0]).Skip(1).Where(r => r.Trim().Length > 0).Select(r => r.Split(','))
                .Select(r => new MemoryRecord(DateTime.Parse(r[0], CultureInfo.InvariantCulture), r.Skip(1).Select(v => double.Parse(v, CultureInfo.InvariantCulture))));
            var config = new ReportConfigRecord
            {
                TemplateFilePath = Path.GetFullPath(args[1]),
                DirectoryPath = Path.GetFullPath(args[2]),
                FileName = args[3],
                Suffix = (SuffixType)Enum.Parse(typeof(SuffixType), args[4]),
            };
            using (var dialog = new MonthReportDialog(new MemoryFile(records), config))
                Console.WriteLine("dialog: {0}", dialog.ShowDialog());
            // The config is printed whatever the dialog returned; in "yyyy/MM" the slash is the
            // current culture's date separator.
            Console.WriteLine("template: {0}\nfolder: {1}\nfile name: {2}\nsuffix: {3}\ntarget months: {4}", config.TemplateFilePath,
                config.DirectoryPath, config.FileName, config.Suffix, string.Join(", ", config.TargetDays.Select(r => r.ToString("yyyy/MM"))));
            return 0;
        }

        static int Trend()
        {
            var config = new TrendAreaConfig();
            using (var dialog = new TrendAreaConfigDialog(config))
                Console.WriteLine("dialog: {0}", dialog.ShowDialog());
            // Every public property is printed through reflection after the dialog, whatever its
            // result.
            foreach (var property in typeof(TrendAreaConfig).GetProperties())
                Console.WriteLine("{0}: {1}", property.Name, property.GetValue(config));
            return 0;
        }
    }
}
