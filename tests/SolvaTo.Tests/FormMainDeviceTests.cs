using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SolvaTo.Tests
{
    /// <summary>
    /// The device jobs, through the real main window, with the device stand-in program behind
    /// the FTDI stand-in.
    /// </summary>
    public class FormMainDeviceTests : IDisposable
    {
        // A LoRa gateway (the program shows live values for 5-digit serials only) in kPa and degF, sampling every second: a pressure, a flow (k-factor
        // 100) and a P+T sensor on one serial.
        internal const string Gateway =
            "kind: gateway\nserial: 4242\nDeviceID: 40\nFirmwareVersion: 32\nConfigurationID: 773\n" +
            "ModbusSlaveAddress: 1\nSamplingRate: 1\nPushDataRate: 2\nPressureUnit: 0\nAtmosphericPressure: 147\n" +
            "TemperatureUnit: 1\nFlowUnit: 1\nRadioChannel: 3\nLoraMode: 1\nLSDID: PAD-7\n" +
            "SamplingRate2: 60\nSamplingDuration: 65535\nSamplingDuration2: 65535\n" +
            "battery: 3600 3300\nsignal: 55\ninnertemp: 24\n" +
            "sensor: 11001 1 PT01 1 100\n" +
            "sensor: 11003 3 FT01 100 500\n" +
            "sensor: 11004 4 PT02 1 200\n" +
            "sensor: 11004 2 PT2T 1 25\n";

        const string Gen3 =
            "kind: gen3\nserial: 77\nConfigurationID: 12\nRadioChannel: 14\nRadioChannelSpacer: 1\nSamplingRate: 1\n" +
            "sensor: 50001 1 P1 1 14.7\nsensor: 50002 2 T1 1 20\n";

        readonly string dir = Ui.NewDirectory();
        StandIn device;
        FormMain form;

        FormMain Start(string deviceFile)
        {
            device = new StandIn(deviceFile);
            form = Ui.NewForm();
            return form;
        }

        /// <summary>Closes the window and its link, as leaving the program does.</summary>
        void Quit()
        {
            Ui.Get<DataTranceiver>(form, "datatranceiver").CloseUSBDevice();
            form.Dispose();
        }

        public void Dispose()
        {
            if (form != null)
                Quit();
            if (device != null)
                device.Dispose();
        }

        DataGridView Grid
        {
            get { return Ui.Get<DataGridView>(form, "dataGridViewSensorSettings"); }
        }

        static object[] Row(DataGridView grid, int row, params int[] cells)
        {
            return cells.Select(c => grid.Rows[row].Cells[c].Value == null ? null : grid.Rows[row].Cells[c].Value.ToString()).ToArray<object>();
        }

        string Status
        {
            get { return Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelGeneral").Text; }
        }

        [Fact]
        public void Start_Gateway_FillsTheTabsFromTheDevice()
        {
            Start(Gateway);

            Assert.Equal("Connected! Tool Type: PPS33LR Gateway, Serial No: 4242", Status);
            Assert.Equal(1, form.toolType);
            Assert.Equal(16, Ui.Get<int>(form, "maxChannelCount"));
            Assert.Equal(4, Grid.RowCount);
            Assert.Equal(new object[] { "1", "11001", "Pressure", "PT01", "PT01", "1" }, Row(Grid, 0, 0, 1, 2, 4, 5, 6));
            Assert.Equal(new object[] { "11003", "Flowrate", "100" }, Row(Grid, 1, 1, 2, 3));
            Assert.Equal(new object[] { "11004", "P+T" }, Row(Grid, 2, 1, 2));
            Assert.Equal(new object[] { "11004", "Temperature" }, Row(Grid, 3, 1, 2));
            Assert.Equal("1", Ui.Get<ComboBox>(form, "comboBoxSamplingRate").Text);
            Assert.Equal("kPa", Ui.Get<ComboBox>(form, "comboBoxPressureUnit").Text);
            Assert.Equal("PAD-7", Ui.Get<TextBox>(form, "textBoxUserdefinedID").Text);
            Assert.Equal(1, Ui.Get<ChannelGroup[]>(form, "group").Length);
        }

        [Fact]
        public void Start_Gen3Router_ListsItsSensorsWithDefaults()
        {
            Start(Gen3);

            Assert.Equal("Connected! Tool Type: BRIDEVEX Wireless Router, Serial No:77", Status);
            Assert.Equal(0, form.toolType);
            Assert.Equal(60, Ui.Get<int>(form, "maxChannelCount"));
            Assert.Equal(new object[] { "1", "50001", "CH01" }, Row(Grid, 0, 0, 1, 4));
            Assert.Equal(new object[] { "2", "50002", "CH02" }, Row(Grid, 1, 0, 1, 4));
            Assert.Equal("14&15", Ui.Get<ComboBox>(form, "comboBoxRadioChannel").Text);
        }

        [Fact]
        public void LiveStatus_ShowsTheReadingsInTheChosenUnits()
        {
            Start(Gateway);
            DataGridView status = Ui.Get<DataGridView>(form, "dataGridViewSensorStatus1");
            Assert.True(Wait.For(() => { Application.DoEvents(); return status.Rows[3].Cells[8].Value as string != ""; }, 8000));

            // 100 psi in kPa absolute; 500 pulses / k-factor 100 in GPM; 25 degC in degF.
            Assert.Equal("689.476 kPaa", status.Rows[0].Cells[8].Value);
            Assert.Equal("300.000 GPM", status.Rows[1].Cells[8].Value);
            Assert.Equal("1,378.951 kPaa", status.Rows[2].Cells[8].Value);
            Assert.Equal("77.000 degF", status.Rows[3].Cells[8].Value);
            // rf 55 is three bars (70), shown offset by 200; battery 3300 of 3600 mV is 91 %.
            Assert.Equal("270", status.Rows[0].Cells[4].Value.ToString());
            Assert.Equal("91", status.Rows[0].Cells[5].Value.ToString());
            Assert.Equal("75 degF", status.Rows[0].Cells[7].Value);
        }

        [Fact]
        public void Apply_WritesTheDevice_AndRefreshReadsItBack()
        {
            Start(Gateway);
            Grid.Rows[0].Cells[4].Value = "WHP";
            Grid.Rows[0].Cells[5].Value = "WHP";
            Grid.Rows[0].Cells[8].Value = "900";
            Ui.Get<ComboBox>(form, "comboBoxPressureUnit").SelectedIndex = 1;
            using (Dialogs dialogs = new Dialogs("Yes", "OK"))
            {
                Ui.Call(form, "buttonApplyConfigurationChange_Click");
                Assert.Equal("Changes applied.\n", dialogs.Seen.Last());
            }
            Assert.True(File.Exists(Path.Combine(dir, "pps33sys.xml")));
            Assert.Equal(774, Ui.Get<Configuration>(form, "config").CurrentSysSettings.ConfigurationID);

            Grid.Rows[0].Cells[4].Value = "edited";
            Ui.Call(form, "buttonRefreshConfiguration_Click");
            Assert.Equal(new object[] { "WHP", "WHP", "900" }, Row(Grid, 0, 4, 5, 8));
            Assert.Equal("psi", Ui.Get<ComboBox>(form, "comboBoxPressureUnit").Text);

            // A new start reads the same from the device and the saved file.
            Quit();
            form = Ui.NewForm();
            Assert.Equal(new object[] { "WHP", "WHP", "900" }, Row(Grid, 0, 4, 5, 8));
            Assert.Equal(774, Ui.Get<Configuration>(form, "config").CurrentSysSettings.ConfigurationID);
        }

        [Fact]
        public void WriteSensorList_LeavesEmptySlotsEmpty()
        {
            Start(Gateway);
            Grid.Rows.RemoveAt(1);
            Ui.Call(form, "buttonWriteSensorList_Click");
            Ui.Call(form, "buttonReadSensorList_Click");

            uint[] list = Ui.Get<uint[]>(form, "SensorList");
            Assert.Equal(new uint[] { 11001, 11004, 11004 }, list.Take(3));
            Assert.All(list.Skip(3), slot => Assert.Equal(0xFFFFu, slot));
        }

        [Fact]
        public void Clock_ReadShowsTheDeviceTime_SyncSetsItFromThisComputer()
        {
            Start(Gateway);
            Label clock = Ui.Get<Label>(form, "labelRTC");
            Ui.Call(form, "buttonReadRTC_Click");
            DateTime read = DateTime.ParseExact(clock.Text, "yyyy/MM/dd HH:mm:ss", null);
            Assert.InRange((DateTime.Now - read).TotalSeconds, -3, 3);

            Ui.Get<RadioButton>(form, "radioButtonTimeUTC").Checked = true;
            Ui.Call(form, "buttonSyncRTC_Click");
            clock.Text = "";
            Ui.Call(form, "buttonReadRTC_Click");
            read = DateTime.ParseExact(clock.Text, "yyyy/MM/dd HH:mm:ss", null);
            Assert.InRange((DateTime.UtcNow - read).TotalSeconds, -3, 3);
        }

        [Fact]
        public void LosingTheDevice_TurnsTheStatusBarRed()
        {
            Start(Gateway);
            device.Dispose();
            ToolStripStatusLabel label = Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelGeneral");
            Assert.True(Wait.For(() => { Application.DoEvents(); return label.Text.StartsWith("Lost Connection!"); }, 5000));
            Assert.Equal(System.Drawing.Color.Red, label.BackColor);
        }
    }
}
