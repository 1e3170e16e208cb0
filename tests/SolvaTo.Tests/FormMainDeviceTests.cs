/*
 * Drives the real main window against a device described in text and run through StandIn. Start
 * creates the device first, so FTDI_STANDIN_PORT is set before the window connects. Dispose closes
 * the window's link and then kills the device. Tests call the window's event handlers and set its
 * controls, then check its status bar, grids, combo boxes and private fields. They often pump the
 * message loop while live frames arrive. The Gateway and Gen3 texts fix every expected number:
 * each sensor line gives serial, type, name, k-factor and reading.
 */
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

        /// <summary>
        /// Router serial 77 with configuration 12, radio channel 14 and two sensors. The window
        /// lists these sensors under default names instead of P1 and T1.
        /// </summary>
        const string Gen3 =
            "kind: gen3\nserial: 77\nConfigurationID: 12\nRadioChannel: 14\nRadioChannelSpacer: 1\nSamplingRate: 1\n" +
            "sensor: 50001 1 P1 1 14.7\nsensor: 50002 2 T1 1 20\n";

        /// <summary>
        /// The tests look here for the files the window writes, pps33sys.xml and the logs.
        /// </summary>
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
            // Quit also lets a test open a second window against the same running device, as the
            // apply test does.
            Ui.Get<DataTranceiver>(form, "datatranceiver").CloseUSBDevice();
            form.Dispose();
        }

        public void Dispose()
        {
            // Either may be null when a test failed before Start finished.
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
            // Cells are compared as text, with null for an empty cell, so expected rows are
            // written as strings.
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

            Assert.StartsWith("Connected! Tool Type: ", Status);
            Assert.EndsWith("Gateway, Serial No: 4242", Status);
            // A gateway is toolType 1 with 16 channels; the router test below expects 0 and 60.
            Assert.Equal(1, form.toolType);
            Assert.Equal(16, Ui.Get<int>(form, "maxChannelCount"));
            Assert.Equal(4, Grid.RowCount);
            // Columns checked: 0 row number, 1 serial, 2 type, 4 and 5 names, 6 group; column 3
            // holds the k-factor.
            Assert.Equal(new object[] { "1", "11001", "Pressure", "PT01", "PT01", "1" }, Row(Grid, 0, 0, 1, 2, 4, 5, 6));
            Assert.Equal(new object[] { "11003", "Flowrate", "100" }, Row(Grid, 1, 1, 2, 3));
            // The P+T sensor 11004 takes two rows on one serial, P+T first and then its
            // Temperature row.
            Assert.Equal(new object[] { "11004", "P+T" }, Row(Grid, 2, 1, 2));
            Assert.Equal(new object[] { "11004", "Temperature" }, Row(Grid, 3, 1, 2));
            Assert.Equal("1", Ui.Get<ComboBox>(form, "comboBoxSamplingRate").Text);
            Assert.Equal("kPa", Ui.Get<ComboBox>(form, "comboBoxPressureUnit").Text);
            Assert.Equal("PAD-7", Ui.Get<TextBox>(form, "textBoxUserdefinedID").Text);
            // All four rows sit in one group, so the window builds one ChannelGroup.
            Assert.Equal(1, Ui.Get<ChannelGroup[]>(form, "group").Length);
        }

        [Fact]
        public void Start_Gen3Router_ListsItsSensorsWithDefaults()
        {
            Start(Gen3);

            Assert.StartsWith("Connected! Tool Type: ", Status);
            Assert.EndsWith("Wireless Router, Serial No:77", Status);
            Assert.Equal(0, form.toolType);
            Assert.Equal(60, Ui.Get<int>(form, "maxChannelCount"));
            // Router sensors show the default names CH01 and CH02 rather than the names in the
            // device text.
            Assert.Equal(new object[] { "1", "50001", "CH01" }, Row(Grid, 0, 0, 1, 4));
            Assert.Equal(new object[] { "2", "50002", "CH02" }, Row(Grid, 1, 0, 1, 4));
            // Radio channel 14 is shown as the pair "14&15".
            Assert.Equal("14&15", Ui.Get<ComboBox>(form, "comboBoxRadioChannel").Text);
        }

        [Fact]
        public void LiveStatus_ShowsTheReadingsInTheChosenUnits()
        {
            Start(Gateway);
            DataGridView status = Ui.Get<DataGridView>(form, "dataGridViewSensorStatus1");
            // Waits up to 8 s while pumping messages, until the value cell of the last row is
            // filled. Readings only arrive through live data frames.
            Assert.True(Wait.For(() => { Application.DoEvents(); return status.Rows[3].Cells[8].Value as string != ""; }, 8000));

            // 100 psi in kPa absolute; 500 pulses / k-factor 100 in GPM; 25 degC in degF.
            Assert.Equal("689.476 kPaa", status.Rows[0].Cells[8].Value);
            // 500 / 100 × 60 = 300, the same ×60 that flow unit 1 applies in GetFinalValue.
            Assert.Equal("300.000 GPM", status.Rows[1].Cells[8].Value);
            // 200 × 6.894757 = 1378.951, shown with a thousands separator.
            Assert.Equal("1,378.951 kPaa", status.Rows[2].Cells[8].Value);
            Assert.Equal("77.000 degF", status.Rows[3].Cells[8].Value);
            // rf 55 is three bars (70), shown offset by 200; battery 3300 of 3600 mV is 91 %.
            Assert.Equal("270", status.Rows[0].Cells[4].Value.ToString());
            // 3300 / 3600 = 91.7, which is cut down to 91 rather than rounded up.
            Assert.Equal("91", status.Rows[0].Cells[5].Value.ToString());
            // The inner temperature of 24 degC becomes 24 × 9/5 + 32 = 75.2, shown as 75.
            Assert.Equal("75 degF", status.Rows[0].Cells[7].Value);
        }

        [Fact]
        public void Apply_WritesTheDevice_AndRefreshReadsItBack()
        {
            Start(Gateway);
            // A flow sensor needs a K-factor above 0.
            Grid.Rows[1].Cells[3].Value = "0";
            // With a k-factor of 0 the apply stops at that one message and goes no further.
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                Ui.Call(form, "buttonApplyConfigurationChange_Click");
                Assert.StartsWith("One or more Flowrate Sensors have invalid K-factor", dialogs.Seen.Single());
            }
            Grid.Rows[1].Cells[3].Value = "100";
            // Two names and 900 in column 8, the alarm column the logging test also uses.
            Grid.Rows[0].Cells[4].Value = "WHP";
            Grid.Rows[0].Cells[5].Value = "WHP";
            Grid.Rows[0].Cells[8].Value = "900";
            // Index 1 reads back as "psi" after the refresh below.
            Ui.Get<ComboBox>(form, "comboBoxPressureUnit").SelectedIndex = 1;
            // Once confirmed, the last message must report success.
            using (Dialogs dialogs = new Dialogs("Yes", "OK"))
            {
                Ui.Call(form, "buttonApplyConfigurationChange_Click");
                Assert.Equal("Changes applied.\n", dialogs.Seen.Last());
            }
            // Applying also saves pps33sys.xml in the test directory.
            Assert.True(File.Exists(Path.Combine(dir, "pps33sys.xml")));
            // Each apply raises the device's ConfigurationID by one, so 773 becomes 774.
            Assert.Equal(774, Ui.Get<Configuration>(form, "config").CurrentSysSettings.ConfigurationID);

            // A local edit, which Refresh must overwrite with the device's values.
            Grid.Rows[0].Cells[4].Value = "edited";
            Ui.Call(form, "buttonRefreshConfiguration_Click");
            Assert.Equal(new object[] { "WHP", "WHP", "900" }, Row(Grid, 0, 4, 5, 8));
            Assert.Equal("psi", Ui.Get<ComboBox>(form, "comboBoxPressureUnit").Text);

            // A new start reads the same from the device and the saved file.
            Quit();
            // The second window must read the same values back from the device and the saved file.
            form = Ui.NewForm();
            Assert.Equal(new object[] { "WHP", "WHP", "900" }, Row(Grid, 0, 4, 5, 8));
            Assert.Equal(774, Ui.Get<Configuration>(form, "config").CurrentSysSettings.ConfigurationID);
        }

        [Fact]
        public void WriteSensorList_LeavesEmptySlotsEmpty()
        {
            Start(Gateway);
            // Removing 11003 leaves three rows.
            Grid.Rows.RemoveAt(1);
            Ui.Call(form, "buttonWriteSensorList_Click");
            Ui.Call(form, "buttonReadSensorList_Click");

            uint[] list = Ui.Get<uint[]>(form, "SensorList");
            // The list is packed in grid order: 11001 and the two 11004 rows fill the first slots.
            Assert.Equal(new uint[] { 11001, 11004, 11004 }, list.Take(3));
            // Unused slots read back as 0xFFFF.
            Assert.All(list.Skip(3), slot => Assert.Equal(0xFFFFu, slot));
        }

        [Fact]
        public void Clock_ReadShowsTheDeviceTime_SyncSetsItFromThisComputer()
        {
            Start(Gateway);
            Label clock = Ui.Get<Label>(form, "labelRTC");
            Ui.Call(form, "buttonReadRTC_Click");
            // The label shows yyyy/MM/dd HH:mm:ss, and the device clock must be within 3 s of
            // local time.
            DateTime read = DateTime.ParseExact(clock.Text, "yyyy/MM/dd HH:mm:ss", null);
            Assert.InRange((DateTime.Now - read).TotalSeconds, -3, 3);

            // With UTC chosen, sync writes UTC, so the next read must match UtcNow rather than
            // local time.
            Ui.Get<RadioButton>(form, "radioButtonTimeUTC").Checked = true;
            Ui.Call(form, "buttonSyncRTC_Click");
            // Clearing the label stops the first reading from passing the second check.
            clock.Text = "";
            Ui.Call(form, "buttonReadRTC_Click");
            read = DateTime.ParseExact(clock.Text, "yyyy/MM/dd HH:mm:ss", null);
            Assert.InRange((DateTime.UtcNow - read).TotalSeconds, -3, 3);
        }

        [Fact]
        public void LosingTheDevice_TurnsTheStatusBarRed()
        {
            Start(Gateway);
            // Killing the device process breaks the link. The window must notice within 5 s while
            // messages are pumped.
            device.Dispose();
            ToolStripStatusLabel label = Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelGeneral");
            Assert.True(Wait.For(() => { Application.DoEvents(); return label.Text.StartsWith("Lost Connection!"); }, 5000));
            Assert.Equal(System.Drawing.Color.Red, label.BackColor);
        }

        [Fact]
        public void RadioChannelChange_MovesTheSystem_AndReportsIt()
        {
            Start(Gateway);
            // The device starts on channel 3, so index 5 is a real change.
            Ui.Get<ComboBox>(form, "comboBoxRadioChannel").SelectedIndex = 5;
            using (Dialogs dialogs = new Dialogs("Yes", (Action<Form>)(f => { }), "OK"))
            {
                Ui.Call(form, "buttonApplyChannel_Click");
                Assert.Equal("Radio channel changed.", dialogs.Seen.Last());
            }
            // After the change the window stays open and no process is left marked as running.
            Assert.False(form.IsDisposed);
            Assert.False(Ui.Get<bool>(form, "isProcessRunning"));
            // The old channel, 3, moves into the previous-channel box.
            Assert.Equal(3, Ui.Get<ComboBox>(form, "comboBoxPreviousRadioChannel").SelectedIndex);
            Ui.Call(form, "buttonRefreshConfiguration_Click");
            // Refresh reads index 5 back from the device.
            Assert.Equal(5, Ui.Get<ComboBox>(form, "comboBoxRadioChannel").SelectedIndex);
        }

        [Fact]
        public void RecoverSensors_MovesTheSystemToThePreviousChannel_AndEnds()
        {
            // 11005 is listed but silent, as a sensor left on another channel is.
            Start(Gateway + "sensor: 11005 1 PT05 1\n");
            // 2.5 s of pumping lets the reporting sensors show up while 11005 stays silent.
            Ui.Pump(2500);
            // Previous channel index 2 appears as "02" in the confirmation text.
            Ui.Get<ComboBox>(form, "comboBoxPreviousRadioChannel").SelectedIndex = 2;
            bool progressShown = false;
            // The flag records whether a ProgressDialog was among the windows shown while recovery
            // ran.
            using (Dialogs dialogs = new Dialogs("Yes", (Action<Form>)(f => progressShown = f is ProgressDialog)))
            {
                Ui.Call(form, "buttonRecoverSensor_Click");
                Assert.StartsWith("You are about to attemp to recover connection with sensors using previous channel 02", dialogs.Seen[0]);
            }
            Assert.True(progressShown);
            Assert.False(form.IsDisposed);
            Assert.False(Ui.Get<bool>(form, "isProcessRunning"));
            Ui.Call(form, "buttonRefreshConfiguration_Click");
            // Recovery leaves the whole system on the previous channel.
            Assert.Equal(2, Ui.Get<ComboBox>(form, "comboBoxRadioChannel").SelectedIndex);
        }

        [Fact]
        public void SensorGrid_AddInsertRemove_PTBringsItsTemperatureRow_DragMovesARow()
        {
            Start(Gateway);
            // A new row gets the next number, k-factor 1, the name CH05 in both name columns and
            // group 1.
            Ui.Call(form, "buttonAddSensorRow_Click");
            Assert.Equal(new object[] { "5", "1", "CH05", "CH05", "1" }, Row(Grid, 4, 0, 3, 4, 5, 6));

            // Choosing P+T adds a Temperature row on the same serial, numbered 6 and named with
            // _T. Its type cell cannot be edited.
            Grid.Rows[4].Cells[1].Value = "12000";
            Grid.Rows[4].Cells[2].Value = "P+T";
            Assert.Equal(6, Grid.RowCount);
            Assert.Equal(new object[] { "6", "12000", "Temperature", "CH05_T" }, Row(Grid, 5, 0, 1, 2, 4));
            Assert.True(Grid.Rows[5].Cells[2].ReadOnly);
            // The k-factor is for flow rows only.
            Assert.True(Grid.Rows[4].Cells[3].ReadOnly);
            // Turning a row into Flowrate makes its k-factor editable.
            Grid.Rows[0].Cells[2].Value = "Flowrate";
            Assert.False(Grid.Rows[0].Cells[3].ReadOnly);

            Grid.Rows[1].Selected = true;
            // Insert places a new row above the selected one, named after its number, and
            // renumbers the rows below it.
            Ui.Call(form, "buttonInsertSensorRow_Click");
            Assert.Equal(new object[] { "2", "CH02" }, Row(Grid, 1, 0, 4));
            Assert.Equal(new object[] { "3", "11003" }, Row(Grid, 2, 0, 1));
            // Removal asks first. Once it is confirmed, the inserted row goes and the numbering
            // closes up again.
            using (new Dialogs("Yes"))
                Ui.Call(form, "buttonRemoveSensorRow_Click");
            Assert.Equal(new object[] { "2", "11003" }, Row(Grid, 1, 0, 1));

            // A row dragged from the top and dropped on the third row lands there.
            Grid.Rows[0].Selected = true;
            // The drag starts from private fields set as a mouse-down would set them. The drop
            // point is in screen coordinates, halfway down row 2.
            Ui.Set(form, "rw", Grid.Rows[0]);
            Ui.Set(form, "rowIndexFromMouseDown", 0);
            System.Drawing.Rectangle target = Grid.GetRowDisplayRectangle(2, false);
            System.Drawing.Point drop = Grid.PointToScreen(new System.Drawing.Point(target.X + 40, target.Y + target.Height / 2));
            Ui.Call(form, "dataGridViewSensorSettings_DragDrop", null, new DragEventArgs(null, 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
            // Row 0 lands at index 2 and the others move up. Row numbers follow position, so that
            // row now shows 3.
            Assert.Equal(new object[] { "11003", "11004", "11001" }, new[] { Row(Grid, 0, 1)[0], Row(Grid, 1, 1)[0], Row(Grid, 2, 1)[0] });
            Assert.Equal(new object[] { "3" }, Row(Grid, 2, 0));
            // Moving a row counts as a change, so Apply is enabled.
            Assert.True(Ui.Get<Button>(form, "buttonApplyConfigurationChange").Enabled);
        }

        [Fact]
        public void Rates_FollowTheDevice_AndEveryChangeEnablesApply()
        {
            Start(Gateway);
            ComboBox rate = Ui.Get<ComboBox>(form, "comboBoxSamplingRate");
            // The text is set first and then the handler is called directly.
            rate.Text = "5";
            Ui.Call(form, "comboBoxSamplingRate_SelectedIndexChanged");
            ComboBox recording = Ui.Get<ComboBox>(form, "comboBoxRecordingRate");
            // The recording rate offers every multiple of the sampling rate up to 3600 s: 5, 10,
            // …, 3600 makes 720 items.
            Assert.Equal(720, recording.Items.Count);
            Assert.Equal(new object[] { 5u, 10u, 3600u }, new[] { recording.Items[0], recording.Items[1], recording.Items[719] });
            Assert.Equal(12, Ui.Get<ComboBox>(form, "comboBoxPushDataRate").Items.Count);
            Assert.True(Ui.Get<Button>(form, "buttonApplyConfigurationChange").Enabled);

            // A LoRa gateway in power saving mode samples in steps of 10 s.
            Ui.Call(form, "UpdateSampleRateOptions", 40, 3);
            Assert.Equal(new object[] { "10", "20", "30", "40", "50", "60" }, rate.Items.Cast<object>());

            // With more than 8 sensors the second rate cannot be 1 s; it falls back to the first.
            rate.Text = "2";
            // The first rate is now 2, the value the second falls back to; rows are added until
            // there are 9.
            while (Grid.RowCount <= 8)
                Ui.Call(form, "buttonAddSensorRow_Click");
            ComboBox rate2 = Ui.Get<ComboBox>(form, "comboBoxSamplingRate2");
            rate2.Text = "1";
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                Ui.Call(form, "comboBoxSamplingRate2_SelectedIndexChanged");
                Assert.Equal(new[] { "Sampling Rate cannot be 1 sec/sample when there are more than 8 sensors." }, dialogs.Seen);
            }
            // After the warning, the second rate takes the first rate's value.
            Assert.Equal("2", rate2.Text);

            ComboBox flow = Ui.Get<ComboBox>(form, "comboBoxFlowrateUnit");
            // Only unit 6, the kg/s unit that multiplies by density, enables the density box.
            flow.SelectedIndex = 6;
            Assert.True(Ui.Get<TextBox>(form, "textBoxDensity").Enabled);
            flow.SelectedIndex = 1;
            Assert.False(Ui.Get<TextBox>(form, "textBoxDensity").Enabled);

            // The second data format fixes the serial port as RS232, slave 8.
            Ui.Get<ComboBox>(form, "comboBoxDataFormat").SelectedIndex = 1;
            Assert.Equal("8", Ui.Get<TextBox>(form, "textBoxModbusSlaveAddress").Text);
            Assert.False(Ui.Get<ComboBox>(form, "comboBoxBaudRate").Enabled);
            // The baud rate is fixed at index 7 and its box locked.
            Assert.Equal(7, Ui.Get<ComboBox>(form, "comboBoxBaudRate").SelectedIndex);
        }

        [Fact]
        public void Configuration_ExportsToAFile_AndImportsBack()
        {
            Start(Gateway);
            string file = Path.Combine(dir, "saved.dat");
            // The save dialog gets the full path and Save; the final message must name that same
            // file.
            using (Dialogs dialogs = new Dialogs((Action<Form>)(f => { Dialogs.Type(f, "", file); Dialogs.Press(f, "Save"); }), "OK"))
            {
                Ui.Call(form, "buttonExportConfiguration_Click");
                Assert.Equal("The configuration information has been saved to the file " + file, dialogs.Seen.Last());
            }

            // Edited after the export so the import has something to undo.
            Grid.Rows[0].Cells[4].Value = "changed";
            // The open dialog is filled with the exported file in advance.
            Ui.Get<OpenFileDialog>(form, "openFileDialogDataFile").FileName = file;
            using (Dialogs dialogs = new Dialogs("Open", "OK"))
            {
                Ui.Call(form, "buttonImportConfiguration_Click");
                Assert.StartsWith("The configuration information has been imported.", dialogs.Seen.Last());
            }
            // Import restores PT01 and enables Apply, since the grid now differs from the device.
            Assert.Equal(new object[] { "11001", "PT01" }, Row(Grid, 0, 1, 4));
            Assert.True(Ui.Get<Button>(form, "buttonApplyConfigurationChange").Enabled);
        }

        [Fact]
        public void MoreSettings_OpensItsDialog()
        {
            Start(Gateway);
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                Ui.Call(form, "buttonMoreSettings_Click");
                // The handler shows exactly one dialog.
                Assert.Single(dialogs.Seen);
            }
        }

        /// <summary>Starts logging into run.log, answering the not-ready question and the file dialog.</summary>
        string StartLogging()
        {
            string log = Path.Combine(dir, "run.log");
            // The question comes only while some sensor has not reported yet.
            Action<Form> answer = f =>
            {
                // One answer serves both windows, because the question may or may not come first.
                // A window without a Yes button is taken as the file dialog and gets run.log and
                // Save.
                if (!Dialogs.Press(f, "Yes"))
                {
                    Dialogs.Type(f, Ui.Get<SaveFileDialog>(form, "saveFileDialogDataLogging").FileName, log);
                    Dialogs.Press(f, "Save");
                }
            };
            using (new Dialogs(answer, answer))
                Ui.Call(form, "buttonStartLogging_Click");
            return log;
        }

        [Fact]
        public void Logging_WritesTheHeaderAndARecordPerPeriod_AndShowsThem()
        {
            Start(Gateway);
            // An alarm on the first sensor, and the status window asked for.
            Grid.Rows[0].Cells[8].Value = "500";
            // 500 is below the first sensor's 689.476, so its alarm trips.
            using (new Dialogs("Yes", "OK"))
                Ui.Call(form, "buttonApplyConfigurationChange_Click");
            // A shared setting, so it is restored in finally.
            Properties.Settings.Default.showFormStatus = true;
            try
            {
                string log = StartLogging();
                // 3.5 s at one sample per second.
                Ui.Pump(3500);

                string[] lines = File.ReadAllLines(log);
                Assert.StartsWith("Time Stamp:", lines[0]);
                // The fourth header line lists hours for time, then each channel's unit in row
                // order.
                Assert.Equal("Data Units:        hours,kPaa,GPM,kPaa,degF", lines[3]);
                // The header takes 17 lines; the rest are records.
                string[] records = lines.Skip(17).ToArray();
                // 3 to 5 records allows for timer jitter over 3.5 s.
                Assert.InRange(records.Length, 3, 5);
                // After the time field, the values match the status grid but have no thousands
                // separator.
                Assert.Equal("689.476 300.000 1378.951 77.000", records[1].Substring(records[1].IndexOf(' ') + 1));
                ChannelGroup group = Ui.Get<ChannelGroup[]>(form, "group")[0];
                // The group's data list shows one row per logged record.
                Assert.InRange(group.listViewChannelData.VirtualListSize, 3, 5);
                Assert.True(Ui.Get<PictureBox>(form, "pictureBoxWarning").Visible);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is FormStatusDisplay);
                // The configuration panel is locked while logging runs.
                Assert.False(Ui.Get<TableLayoutPanel>(form, "tableLayoutPanelConfigAll").Enabled);
            }
            finally
            {
                Properties.Settings.Default.showFormStatus = false;
            }
        }

        [Fact]
        public void Logging_PausesResumesAndStops()
        {
            Start(Gateway);
            string log = StartLogging();
            Button pause = Ui.Get<Button>(form, "buttonPauseResume");
            // Pausing relabels the button "Resume" and stops writing, so the line count holds over
            // 2.5 s.
            Ui.Call(form, "buttonPauseResume_Click");
            Assert.Equal("Resume", pause.Text);
            int paused = File.ReadAllLines(log).Length;
            Ui.Pump(2500);
            Assert.Equal(paused, File.ReadAllLines(log).Length);

            Ui.Call(form, "buttonPauseResume_Click");
            Assert.Equal("Pause", pause.Text);
            Ui.Pump(2500);
            Assert.True(File.ReadAllLines(log).Length > paused);

            // Stopping asks first. Afterwards no more lines are written, and the start button and
            // configuration panel come back.
            using (new Dialogs("Yes"))
                Ui.Call(form, "buttonStoplogging_Click");
            int stopped = File.ReadAllLines(log).Length;
            Ui.Pump(2000);
            Assert.Equal(stopped, File.ReadAllLines(log).Length);
            Assert.True(Ui.Get<Button>(form, "buttonStartLogging").Enabled);
            Assert.True(Ui.Get<TableLayoutPanel>(form, "tableLayoutPanelConfigAll").Enabled);
        }

        [Fact]
        public void Layouts_ChangeEveryGroup()
        {
            Start(Gateway);
            Ui.Get<TabControl>(form, "tabControlMain").SelectedIndex = 1;
            ChannelGroup group = Ui.Get<ChannelGroup[]>(form, "group")[0];
            // Each button reshapes group 0. Table-only collapses the lower panel, top-expand turns
            // the split horizontal, realtime shows the live graph, and normal reopens the panel.
            Ui.Call(form, "buttonDataTableOnly_Click");
            Assert.True(group.splitContainerMidHorizontal.Panel2Collapsed);
            Ui.Call(form, "buttonTopExpend_Click");
            Assert.Equal(Orientation.Horizontal, group.splitContainerMidHorizontal.Orientation);
            Ui.Call(form, "buttonRealtime_Click");
            Assert.True(group.scatterGraphRealtime.Visible);
            Ui.Call(form, "buttonNormalLayout_Click");
            Assert.False(group.splitContainerMidHorizontal.Panel2Collapsed);
        }

        [Fact]
        public void DataFrames_FindTheirChannel_CountEmptyPackages_AndGradeTheSignal()
        {
            Start(Gateway);
            // 1.5 s of live frames fills the window before the device is stopped.
            Ui.Pump(1500);
            // The device goes quiet, so only the frames below arrive.
            device.Dispose();
            // Wraps the data in a frame with code 0x85, which is 133, the data reply code.
            Func<byte[], DataFrameEventArgs> frame = data =>
            {
                byte[] f = DevicePeer.Frame(0x85, data);
                return new DataFrameEventArgs(1, f);
            };
            // 11004 sends type 4 (pressure) and type 2 (temperature): two channels, one serial.
            Ui.Call(form, "ReceiveDataFrame", null, frame(new byte[] { 0x2A, 0xFC, 2, 0x42, 0x48, 0, 0, 0x0E, 0x10, 0x07, 0x08, 49, 0, 30, 0 }));
            // The type-2 part fills index 3, the Temperature row of 11004. The same frame grades
            // its signal as 90 and its battery as 50.
            float[] values = Ui.Get<float[]>(form, "measurements1");
            Assert.Equal(122f, values[3], 3);
            uint[] signal = Ui.Get<uint[]>(form, "signalStrenth1");
            Assert.Equal(90u, signal[3]);
            Assert.Equal(50u, Ui.Get<uint[]>(form, "batteryLevel1")[3]);
            // The grade steps down as the byte rises: 59 gives 70, 60 gives 50, 79 gives 30 and 80
            // gives 10.
            foreach (var rf in new[] { Tuple.Create(59, 70u), Tuple.Create(60, 50u), Tuple.Create(79, 30u), Tuple.Create(80, 10u) })
            {
                Ui.Call(form, "ReceiveDataFrame", null, frame(new byte[] { 0x2A, 0xFC, 2, 0x42, 0x48, 0, 0, 0x0E, 0x10, 0x07, 0x08, (byte)rf.Item1, 0, 30, 0 }));
                Assert.Equal(rf.Item2, signal[3]);
            }
            // An 8-byte frame is an empty package for every channel of its serial.
            int[] empty = Ui.Get<int[]>(form, "numberofemptypackages");
            int before = empty[2];
            // Only the two serial bytes are sent: 5 header bytes, 2 data bytes and the checksum
            // make 8.
            Ui.Call(form, "ReceiveDataFrame", null, new DataFrameEventArgs(1, DevicePeer.Frame(0x85, 0x2A, 0xFC)));
            // Both 11004 rows, indices 2 and 3, count the empty package.
            Assert.Equal(before + 1, empty[2]);
            Assert.Equal(1, empty[3]);
            // A serial that is not configured changes nothing.
            values[0] = 0;
            // values[0] was just cleared, so any write by this frame would show.
            Ui.Call(form, "ReceiveDataFrame", null, frame(new byte[] { 0x00, 0x07, 1, 0x42, 0x48, 0, 0, 0x0E, 0x10, 0x07, 0x08, 49, 0, 30, 0 }));
            Assert.Equal(0f, values[0]);

            // In the status grid a reading over its alarm turns red, and once a configuration was
            // applied, a sensor reporting another type than its row says is flagged.
            Ui.Get<Configuration>(form, "config").CurrentSensorConfig[3].highAlarm = 100;
            // Row 3 now has an alarm of 100, and checksensortype is set as it is after a
            // configuration has been applied.
            Ui.Set(form, "checksensortype", true);
            Ui.Call(form, "ReceiveDataFrame", null, frame(new byte[] { 0x2A, 0xF9, 2, 0x42, 0x48, 0, 0, 0x0E, 0x10, 0x07, 0x08, 49, 0, 30, 0 }));
            Ui.Call(form, "UpdateSensorStatus");
            DataGridView status = Ui.Get<DataGridView>(form, "dataGridViewSensorStatus1");
            // Row 3's reading is over 100. Row 2 has no alarm and keeps the plain colour.
            Assert.Equal(System.Drawing.Color.Red, status.Rows[3].Cells[8].Style.BackColor);
            Assert.Equal(System.Drawing.Color.WhiteSmoke, status.Rows[2].Cells[8].Style.BackColor);
            // The frame's serial belongs to row 0, which is listed as Pressure but reports type 2.
            // So column 9 names the expected type.
            Assert.Equal("Sensor type should be Temperature", Grid.Rows[0].Cells[9].Value);
        }

        [Fact]
        public void Gen3Router_ApplyGivesItsSensorsTypes_ThenItsReadingsShow()
        {
            Start(Gen3);
            // Router sensors start without types, and their readings show only once types are
            // applied.
            Grid.Rows[0].Cells[2].Value = "Pressure";
            Grid.Rows[1].Cells[2].Value = "Temperature";
            using (Dialogs dialogs = new Dialogs("Yes", "OK"))
            {
                Ui.Call(form, "buttonApplyConfigurationChange_Click");
                Assert.Equal("Changes applied.\n", dialogs.Seen.Last());
            }
            Assert.Equal(new object[] { "50001", "Pressure" }, Row(Grid, 0, 1, 2));
            // Applying raises the configuration from 12 to 13.
            Assert.Equal(13, Ui.Get<Configuration>(form, "config").CurrentSysSettings.ConfigurationID);

            DataGridView status = Ui.Get<DataGridView>(form, "dataGridViewSensorStatus1");
            Assert.True(Wait.For(() => { Application.DoEvents(); return status.Rows[1].Cells[8].Value as string != ""; }, 8000));
            // In the router's default units the readings show just as written in the device text.
            Assert.Equal("14.700 psia", status.Rows[0].Cells[8].Value);
            Assert.Equal("20.000 degC", status.Rows[1].Cells[8].Value);
        }

        [Fact]
        public void Gen3Router_RadioChannelChange_MovesTheSystem()
        {
            Start(Gen3);
            ComboBox channel = Ui.Get<ComboBox>(form, "comboBoxRadioChannel");
            // FindString picks the first item starting with "17&". After the refresh the device
            // reports the pair 17&18.
            channel.SelectedIndex = channel.FindString("17&");
            using (Dialogs dialogs = new Dialogs("Yes", (Action<Form>)(f => { }), "OK"))
            {
                Ui.Call(form, "buttonApplyChannel_Click");
                Assert.Equal("Radio channel changed.", dialogs.Seen.Last());
            }
            Ui.Call(form, "buttonRefreshConfiguration_Click");
            Assert.Equal("17&18", channel.Text);
        }
    }
}
