/*
 * Exercises the DI5000 device family: parsing and checking model codes in the factory, the wizard
 * that builds codes, the model and scan checks, the settings tree, cell range checks and byte
 * packing, CSV and print output, and the recording parameters that turn raw words into values,
 * status and alarms. Line traffic goes to a DI5000Instrument, which takes words through SetWord
 * and answers request frames through CommProcess. Read builds a one-reference request the way a
 * host would and returns only the reply's data bytes, so words written with SetWord come back
 * through the same path the device code uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using NorroRio.Communication;
using NorroRio.ComponentOne.GridEditor;
using NorroRio.ProjectARC;
using NorroRio.ProjectARC.Configure;
using NorroRio.ProjectARC.Configure.ConfigDataSet;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;
using NorroRio.ProjectARC.DISeries;
using NorroRio.ProjectARC.DISeries.Model;
using NorroRio.ProjectARC.DISeries.Param;
using NorroRio.ProjectARC.Recorder;
using NorroRio.Stubs;
using Xunit;

namespace NorroRio.Tests
{
    public class DISeriesTests
    {
        /// <summary>
        /// Slave address for every frame; an instrument built with it gives an empty model to
        /// address 8, as the model-check test shows.
        /// </summary>
        const byte Slave = 7;
        readonly IDeviceFactory _factory = new DI5SeriesDeviceFactory();

        DI5Device Create(string code)
        {
            return (DI5Device)_factory.Create(code);
        }

        static IConfigDataTable Table(ConfigDataSet dataSet, string name)
        {
            // Pages sit as ThreeTreeNode items under the first top node; Single throws when a page
            // name is missing or repeated.
            return dataSet.Nodes.First().Nodes.Cast<ThreeTreeNode>().Select(r => (IConfigDataTable)r.Item).Single(r => r.TableName == name);
        }

        /// <summary>Reads one reference from the instrument as a host does and returns the data bytes.</summary>
        static byte[] Read(ICommunication com, int referenceNo, DeviceFunction function)
        {
            // A single reference with no data bytes makes a read request; CreateCommand returns a
            // sequence, and exactly one frame is expected.
            var frame = CommandBuilder.CreateCommand(Slave, function, new[] { new CommandCode(referenceNo, new byte[0]) }).Single();
            var reply = com.CommProcess(frame, 0);
            // The third reply byte is taken as the data byte count after the three leading bytes,
            // so a reply {7, 3, 2, 0x00, 0x2A} yields {0x00, 0x2A}.
            return reply.Skip(3).Take(reply[2]).ToArray();
        }

        [Fact]
        public void FactoryListsDevicesAndCreatesDeviceFromModelCode()
        {
            // The family key DI5000 maps to the DI device type and is also the only key offered
            // for configuration.
            Assert.Equal(DeviceType.DI, _factory.GetSupportedDevices()["DI5000"]);
            Assert.Equal(new[] { "DI5000" }, _factory.GetConfigureDevices().Keys);
            string message;
            Assert.True(_factory.ValidateCode("DI5011-S2", out message));
            Assert.Equal(string.Empty, message);

            // The options are read back from the code: DI5011-S2 gives TwoPoints, Vdc24, RS485 and
            // VDC1.
            var device = Create("DI5011-S2");
            Assert.Equal("DI5011-S2", device.ModelCode);
            Assert.Equal(ExpandedAlarm.TwoPoints, device.ExpandedAlarm);
            Assert.Equal(SensorPowerSupply.Vdc24, device.SensorPowerSupply);
            Assert.Equal(ComInterface.RS485, device.ComInterface);
            Assert.Equal(TransmissionSignal.VDC1, device.TransmissionSignal);
        }

        [Theory]
        [InlineData("DI5011-S", "9 characters")]
        [InlineData("DR5011-S2", "not a DI5000")]
        [InlineData("DI5021-S2", "expanded alarm")]
        [InlineData("DI5012-S2", "sensor power")]
        [InlineData("DI5011-X2", "communication interface")]
        [InlineData("DI5011-S9", "transmission signal")]
        public void FactoryRefusesMalformedCode(string code, string reason)
        {
            // Each case spoils one part of a valid code, and the message must name that part; an
            // invalid code also makes Create return null.
            string message;
            Assert.False(_factory.ValidateCode(code, out message));
            Assert.Contains(reason, message);
            Assert.Null(_factory.Create(code));
        }

        [Fact]
        public void WizardControlYieldsModelCodeFromItsChoices()
        {
            // Only the DI5000 family yields a wizard; any other name gives null.
            Assert.Null(_factory.GetWizard("DI9000"));
            using (var wizard = (DI5Wizard)_factory.GetWizard("DI5000"))
            {
                var changes = 0;
                wizard.ValueChanged += (s, e) => changes++;
                // The wizard gives one editor control, preset from the code passed in, so
                // CreateCode returns that same code until a choice is edited.
                var control = (DI5WizardControl)wizard.GetEditors("DI5001-A3").Single();
                Assert.Equal("DI5001-A3", wizard.CreateCode());
                control.ExpandedAlarm = ExpandedAlarm.TwoPoints;
                control.TransmissionSignal = TransmissionSignal.None;
                // Switching to TwoPoints and no transmission signal turns DI5001-A3 into
                // DI5011-A0. It also raises ValueChanged and yields a code the factory accepts.
                Assert.Equal("DI5011-A0", wizard.CreateCode());
                Assert.True(changes > 0);
                Assert.True(_factory.ValidateCode(wizard.CreateCode()));
            }
        }

        [Fact]
        public void ModelCheckOverTheLineMatchesOnlyTheSameModel()
        {
            var device = Create("DI5011-S2");
            string model;
            var same = new DI5000Instrument("DI5011-S2", Slave);
            // The check reads the model from the instrument and reports it; the matching model
            // passes, and the instrument is left closed afterwards.
            Assert.True(device.ValidateModelBeforeComm(same, Slave, out model));
            Assert.Equal("DI5011-S2", model);
            Assert.False(same.IsOpen);

            // A different model fails the check but is still reported, here as DI5000-00.
            Assert.False(device.ValidateModelBeforeComm(new DI5000Instrument("DI5000-00", Slave), Slave, out model));
            Assert.Equal("DI5000-00", model);
            // Another slave address gets an empty reply.
            Assert.False(device.ValidateModelBeforeComm(same, 8, out model));
            Assert.Equal(string.Empty, model);
        }

        [Fact]
        public void ScanRefusesShortOrForeignReply()
        {
            string model;
            var scan = new DI5Scan();
            // A reply that announces 10 data bytes but carries only 2 is refused as too short, and
            // an empty reply is refused as well.
            Assert.False(scan.ValidateScanReceive(new byte[] { 7, 3, 10, (byte)'D', (byte)'I' }, out model));
            Assert.False(scan.ValidateScanReceive(new byte[0], out model));
            // A complete 10-byte data part holding a DR model code is refused and reports an empty
            // model.
            var foreign = new byte[] { 7, 3, 10 }.Concat(System.Text.Encoding.ASCII.GetBytes("DR5011-S2\0")).ToArray();
            Assert.False(scan.ValidateScanReceive(foreign, out model));
            Assert.Equal(string.Empty, model);
        }

        [Fact]
        public void SettingsTreeHasItsPagesInOrder()
        {
            var full = Create("DI5011-S2").GetData();
            Assert.Equal("DI5011-S2", full.ModelCode);
            // The DI5011-S2 model gets eight pages, among them TransmissionParameter and
            // ExternalInputParameter, plus five alarm-parameter rows; DI5000-00 gets six pages and
            // three rows.
            Assert.Equal(new[] { "RunningInfomation", "AlarmConfig", "InputParameter", "AlarmParameter", "TransmissionParameter", "ExternalInputParameter", "DisplayConfig", "SystemParameter" },
                full.Nodes.Single().Nodes.Cast<ThreeTreeNode>().Select(r => ((IConfigDataTable)r.Item).TableName));
            Assert.Equal(5, Table(full, "AlarmParameter").Rows.Count);

            var plain = Create("DI5000-00").GetData();
            Assert.Equal(new[] { "RunningInfomation", "AlarmConfig", "InputParameter", "AlarmParameter", "DisplayConfig", "SystemParameter" },
                plain.Nodes.Single().Nodes.Cast<ThreeTreeNode>().Select(r => ((IConfigDataTable)r.Item).TableName));
            Assert.Equal(3, Table(plain, "AlarmParameter").Rows.Count);
        }

        [Fact]
        public void SettingCellsCheckRangeAndConvertCommandBytes()
        {
            var data = Create("DI5011-S2").GetData();
            var alarm1 = Table(data, "AlarmConfig")["Value", "Alarm1"];
            // Alarm1 defaults to 3000.0 and refuses 3000.1. It accepts -123.4, which packs as ten
            // times the value in a big-endian signed word: -1234 is 0xFB2E.
            Assert.Equal(3000.0m, alarm1.GetDefaultValue());
            Assert.False(alarm1.SetValue(3000.1m));
            Assert.True(alarm1.SetValue(-123.4m));
            Assert.Equal(new byte[] { 0xFB, 0x2E }, alarm1.GetCommandValue());
            // The editor follows the cell's range, with one decimal place and a minimum of
            // -1999.9.
            var editor = (NumericCellEditor)alarm1.CreateEditor();
            Assert.Equal(1, editor.DecimalPlace);
            Assert.Equal(-1999.9m, editor.Minimum);

            // The alarm mode and its extension share one word.
            var parameters = Table(data, "AlarmParameter");
            var mode = parameters["Mode", "Alarm1"];
            var extension = parameters["ModeExtension", "Alarm1"];
            // Setting only the extension changes the bytes the mode cell sends to {2, 1}, because
            // both cells share one word; once the mode is set to None, the extension no longer
            // validates.
            Assert.True(extension.SetValue(AlarmModeEx.Keep));
            Assert.Equal(new byte[] { 2, 1 }, mode.GetCommandValue());
            Assert.True(mode.SetValue("None"));
            Assert.False(extension.Validate());

            // A setting written to the instrument and read back into a new data set.
            var input = Table(data, "InputParameter");
            var range = input["Value", "RangeKind"];
            Assert.True(range.SetValue(RangeKind.DC5V));
            // RjSwitch Inactive is refused in this configuration, while a linear-scale decimal
            // place of 3 is accepted.
            Assert.False(input["Value", "RjSwitch"].SetValue(RjSwitch.Inactive));
            Assert.True(input["Value", "LinearScaleDecimalPlace"].SetValue(3m));
            var instrument = new DI5000Instrument("DI5011-S2", Slave);
            // The write uses the cell's third function code and the read below uses its first; the
            // instrument answers this write with an 8-byte reply.
            var frame = CommandBuilder.CreateCommand(Slave, range.FunctionCode[2], new[] { new CommandCode(range.ReferenceCode, range.GetCommandValue()) }).Single();
            Assert.Equal(8, instrument.CommProcess(frame, 8).Length);
            // A fresh data set reads the word back into RangeKind, showing that the written bytes
            // and SetCommandValue agree.
            var again = Table(Create("DI5011-S2").GetData(), "InputParameter")["Value", "RangeKind"];
            again.SetCommandValue(Read(instrument, range.ReferenceCode, range.FunctionCode[0]));
            Assert.Equal(RangeKind.DC5V, again.GetValue());
        }

        [Fact]
        public void CsvListsEveryPageOfTheModel()
        {
            var device = Create("DI5011-S2");
            device.DisplayName = "Tank 1";
            var lines = device.GetCsv(device.GetData()).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal("Device name,Tank 1", lines[0]);
            Assert.Equal("Model,DI5011-S2", lines[1]);
            Assert.Equal("Mode,Item,Setting", lines[3]);
            // Some rows leave the Mode column empty, as with RJ compensation and AL2 Dead zone.
            Assert.Contains("MODE.0,Range,S", lines);
            Assert.Contains(",RJ compensation,Active", lines);
            Assert.Contains("MODE.1,AL1 Mode,PV.H", lines);
            Assert.Contains(",AL2 Dead zone,2", lines);
            Assert.Contains(lines, r => r.StartsWith("MODE.B,"));
            Assert.Contains(lines, r => r.StartsWith("MODE.C,"));

            // MODE.B and MODE.C appear only for the DI5011-S2 model; DI5000-00 leaves them out but
            // still lists Key lock under MODE.T.
            var plain = Create("DI5000-00");
            var csv = plain.GetCsv(plain.GetData());
            Assert.DoesNotContain("MODE.B", csv);
            Assert.DoesNotContain("MODE.C", csv);
            Assert.Contains("MODE.T,Key lock,OFF", csv);
        }

        [Fact]
        public void PrintDocumentPrintsEveryPage()
        {
            var device = Create("DI5011-S2");
            var document = device.GetPrintDocument(device.GetData());
            // The preview controller renders pages into in-memory images instead of sending them
            // to a printer.
            var preview = new PreviewPrintController();
            document.PrintController = preview;
            document.Print();
            var pages = preview.GetPreviewPageInfo();
            Assert.InRange(pages.Length, 1, 5);
            var image = (Bitmap)pages[0].Image;
            // Sampling every second pixel in each direction covers a quarter of the page; more
            // than 1000 sampled pixels with red below 100 count as printed content.
            var dark = 0;
            for (int x = 0; x < image.Width; x += 2)
                for (int y = 0; y < image.Height; y += 2)
                    if (image.GetPixel(x, y).R < 100) dark++;
            Assert.True(dark > 1000, dark + " dark pixels");
        }

        [Fact]
        public void RecordingScalesPvAndReadsStatusAndAlarms()
        {
            var device = Create("DI5011-S2");
            // PV, MAX and MIN are recorded; PV has four alarms on the DI5011-S2 model and two on
            // DI5000-00.
            var parameters = device.SupportedParameters.ToList();
            Assert.Equal(new[] { "PV", "MAX", "MIN" }, parameters.Select(r => r.Name));
            var pv = parameters[0];
            Assert.Equal(4, pv.AlarmParameters.Length);
            Assert.Equal(2, Create("DI5000-00").PvParam.AlarmParameters.Length);

            var instrument = new DI5000Instrument("DI5011-S2", Slave);
            // Words are stored in the instrument before any read; 30101 holds the raw PV word
            // -1234.
            instrument.SetWord(40011, 1);
            instrument.SetWord(30102, 0);
            instrument.SetWord(30101, -1234);
            instrument.SetWord(30146, 2000);
            instrument.SetWord(40031, 0x0102);
            instrument.SetWord(40036, 0x0F01);
            // Each primary parameter is read and converted without primaries, and the results then
            // feed PV's conversion and status.
            var primaries = pv.PrimaryParameters.ToDictionary(r => (IParameterInfo)r, r => r.Convert(Read(instrument, r.ReferenceNo, r.Function), null));
            var value = pv.Convert(Read(instrument, pv.ReferenceNo, pv.Function), primaries);
            // With these primary words, raw -1234 becomes -123.4 and the MAX word 2000 becomes
            // 200.0, a tenfold scale.
            Assert.Equal(-123.4, (double)value, 6);
            Assert.Equal(DataStatus.Ok, pv.GetStatus(value, primaries));
            Assert.Equal(200.0, (double)parameters[1].Convert(Read(instrument, 30146, parameters[1].Function), primaries), 6);

            // Changing 30102 from 0 to 5 and storing the re-read value for the second primary
            // parameter turns the status from Ok to Unknown.
            instrument.SetWord(30102, 5);
            primaries[pv.PrimaryParameters[1]] = pv.PrimaryParameters[1].Convert(Read(instrument, 30102, pv.Function), null);
            Assert.Equal(DataStatus.Unknown, pv.GetStatus(value, primaries));

            // Alarm status words decode into display text and meaning: W+PV.L for the first alarm
            // and PV.H for the second. The word {1, 9} maps to the shared AlarmInfo.Unknown
            // instance.
            var status1 = pv.AlarmParameters[0].StatusParameter;
            var alarm = status1.Convert(Read(instrument, status1.ReferenceNo, status1.Function));
            Assert.Equal("W+PV.L", alarm.DisplayText);
            Assert.Equal("Wait + PV lower alarm", alarm.Meaning);
            var status2 = pv.AlarmParameters[1].StatusParameter;
            Assert.Equal("PV.H", status2.Convert(Read(instrument, status2.ReferenceNo, status2.Function)).DisplayText);
            Assert.Same(NorroRio.ProjectARC.Recorder.Recording.AlarmInfo.Unknown, status1.Convert(new byte[] { 1, 9 }));
        }
    }
}
