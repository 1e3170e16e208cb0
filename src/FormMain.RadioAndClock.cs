/*
 * Covers several main-form actions. It exports the logged channel data of a loaded file to
 * numbered .REC text files, sets the layout and height of the file-view graphs, and locks or
 * restores the serial settings by data format. It also changes or recovers the sensor radio
 * channel, reads and sets the device real-time clock, and reorders sensor rows by drag and drop.
 * The channel change and the recovery run their device work on a worker thread behind a modal
 * progress dialog. Both use the isProcessRunning guard, restart the receive thread T1, and poll
 * counters and flags that this and other code update. The clock read and write send a framed
 * command through SendCommand, then busy-wait for ReadWriteRTCOK to be set elsewhere. Export
 * expects config, ElapsedTimeDataf and ChannelLoggingDataf to already hold the loaded file.
 */
using System;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using FTD2XX_NET;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using SolvaTo.Properties;

namespace SolvaTo
{
    public partial class FormMain : Form
    {
        //save to SmartView file
        private void buttonSaveData_Click(object sender, EventArgs e)
        {
            // Every failure on the UI thread lands in the one catch below. That includes a
            // currentFileName shorter than four characters, an unparsable JobStartTime and a
            // missing data list. The cursor reset after the catch runs either way.
            try
            {
                // These checks are off because the chosen name is only a template and is never
                // written itself; the numbered names derived from it are checked by hand below.
                saveFileDialogSmartView.CheckFileExists = false;
                saveFileDialogSmartView.CheckPathExists = false;
                saveFileDialogSmartView.OverwritePrompt = false;
                // Suggests a name with "-" inserted before the 4-character extension, for example
                // "JOB.LOG" becomes "JOB-.LOG".
                saveFileDialogSmartView.FileName = currentFileName.Insert(currentFileName.Length - 4, "-");

                // Cancelling the dialog skips all the work and leaves the cursor unchanged.
                if (saveFileDialogSmartView.ShowDialog() == DialogResult.OK)
                {
                    // Each output path replaces ".REC", ".log" or ".LOG" in this name with a
                    // two-digit index plus ".REC". For example "JOB-.LOG" with i = 0 becomes
                    // "JOB-01.REC".
                    string recFilename = saveFileDialogSmartView.FileName;

                    // Output files take a two-digit index before ".REC" (including .log/.LOG
                    // replaced by .REC), so only the first, "01", is checked for being
                    // overwritten.
                    if (File.Exists(recFilename.Replace(".REC", 1.ToString("00") + ".REC").Replace(".log", 1.ToString("00") + ".REC").Replace(".LOG", 1.ToString("00") + ".REC")))
                    {
                        // Button2, No, is the default, so pressing Enter cancels the export before
                        // any file is written.
                        DialogResult DR = MessageBox.Show("Destination files already exist. Do you want to continue?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (DR != DialogResult.Yes)
                            return;
                    }

                    // The wait cursor is set only after both early exits, so a cancelled export
                    // never needs to restore it.
                    this.Cursor = Cursors.WaitCursor;

                    // The file index is the sensor position plus one, so a pair uses its first
                    // position. For example, sensors 0 and 1 with the same serial, then a single
                    // sensor 2, give files 01 and 03 with no 02.
                    for (int i = 0; i < config.DataFileSensorConfig.Length; i++)
                    {
                        // The pair check looks only at the next entry, so paired sensors must be
                        // adjacent in DataFileSensorConfig to share a file.
                        bool sameToolNext = false;
                        // When two adjacent sensor entries share a serial number, they are written
                        // as one two-column file, and the extra i++ below skips the second entry.
                        if (i < config.DataFileSensorConfig.Length - 1)
                            if (config.DataFileSensorConfig[i].sensorSN == config.DataFileSensorConfig[i + 1].sensorSN)  // same tool next
                                sameToolNext = true;

                        if (sameToolNext)
                        {
                            // The using block closes and flushes each file before the next sensor
                            // is handled, so a later failure keeps the files already written.
                            using (StreamWriter myStreamWriter = new StreamWriter(recFilename.Replace(".REC", (i + 1).ToString("00") + ".REC").Replace(".log", (i + 1).ToString("00") + ".REC").Replace(".LOG", (i + 1).ToString("00") + ".REC")))
                            {
                                // JobStartTime is written exactly as stored; it is parsed further
                                // down only to compute sample times.
                                myStreamWriter.WriteLine("       Time Stamp:  " + config.DataFileSysSettings.JobStartTime);
                                // Serial numbers of 99900 and above are written as a blank serial.
                                if (config.DataFileSensorConfig[i].sensorSN < 99900)
                                    myStreamWriter.WriteLine("  Tool Serial No.:  " + config.DataFileSensorConfig[i].sensorSN.ToString("D5"));
                                else
                                    myStreamWriter.WriteLine("  Tool Serial No.:  ");
                                myStreamWriter.WriteLine("      Calibration:  ");
                                // Units are listed in column order: hours, then the first sensor
                                // of the pair, then the second.
                                myStreamWriter.WriteLine("       Data Units:  hours," + config.DataFileSensorConfig[i].unitName + "," + config.DataFileSensorConfig[i + 1].unitName);
                                myStreamWriter.WriteLine("      Gauge Range:  psi");
                                myStreamWriter.WriteLine("");

                                // DateTime.Parse uses the current culture. A stored start time it
                                // cannot read throws here, after the header lines, and the outer
                                // catch reports the whole export as failed.
                                DateTime startTime = DateTime.Parse(config.DataFileSysSettings.JobStartTime);

                                // The row count comes from the first sensor's list. The second
                                // sensor's list and ElapsedTimeDataf are read at the same j, so
                                // they need at least as many entries.
                                for (int j = 0; j < ChannelLoggingDataf[i].Count; j++)
                                {
                                    // ElapsedTimeDataf holds hours since the job start in either
                                    // time format, so both branches write those hours.
                                    if (Settings.Default.TimeFormat == 1)
                                    {
                                        // Adding the elapsed hours and subtracting the start again
                                        // returns the same hour value, give or take tick rounding.
                                        DateTime sampleTime = startTime.AddHours(ElapsedTimeDataf[j]);
                                        // Each row is a 10-wide time with five decimals, then two
                                        // 12-wide values with three decimals. For example, 1.5 h,
                                        // 2500 and 85.2 give "   1.50000    2500.000      85.200".
                                        myStreamWriter.WriteLine(String.Format("{0,10:0.00000}", (sampleTime - startTime).TotalHours) + String.Format("{0,12:0.000}", ChannelLoggingDataf[i][j]) + String.Format("{0,12:0.000}", ChannelLoggingDataf[i + 1][j]));
                                    }
                                    else
                                    {
                                        myStreamWriter.WriteLine(String.Format("{0,10:0.00000}", ElapsedTimeDataf[j]) + String.Format("{0,12:0.000}", ChannelLoggingDataf[i][j]) + String.Format("{0,12:0.000}", ChannelLoggingDataf[i + 1][j]));
                                    }
                                }
                                // This i++ plus the loop's own i++ steps over the paired entry, so
                                // its data is never written a second time as a single file.
                                i++;
                            }
                        }
                        else //not next one same tool
                        {
                            // Same path rule as the paired branch, so a single sensor at position
                            // i writes file i + 1.
                            using (StreamWriter myStreamWriter = new StreamWriter(recFilename.Replace(".REC", (i + 1).ToString("00") + ".REC").Replace(".log", (i + 1).ToString("00") + ".REC").Replace(".LOG", (i + 1).ToString("00") + ".REC")))
                            {
                                myStreamWriter.WriteLine("       Time Stamp:  " + config.DataFileSysSettings.JobStartTime);
                                if (config.DataFileSensorConfig[i].sensorSN < 99900)
                                    myStreamWriter.WriteLine("  Tool Serial No.:  " + config.DataFileSensorConfig[i].sensorSN.ToString("D5"));
                                else
                                    myStreamWriter.WriteLine("  Tool Serial No.:  ");
                                // The Calibration line is always left blank in both branches.
                                myStreamWriter.WriteLine("      Calibration:  ");
                                // A single sensor still fills both data columns: a temperature
                                // sensor puts 0 in the pressure column, and any other sensor puts
                                // 0 in the temperature column.
                                if (config.DataFileSensorConfig[i].sensorType == (int)SensorTypes.temperature)
                                    myStreamWriter.WriteLine("       Data Units:  hours,psia," + config.DataFileSensorConfig[i].unitName);
                                else
                                    myStreamWriter.WriteLine("       Data Units:  hours," + config.DataFileSensorConfig[i].unitName + ",degC");
                                // The gauge range line is always "psi", whatever unitName holds.
                                myStreamWriter.WriteLine("      Gauge Range:  psi");
                                myStreamWriter.WriteLine("");

                                // Parsed once per file; a failure here stops the export in the
                                // middle, as in the paired branch.
                                DateTime startTime = DateTime.Parse(config.DataFileSysSettings.JobStartTime);

                                // One row per sample of this sensor; the time comes from
                                // ElapsedTimeDataf at the same index.
                                for (int j = 0; j < ChannelLoggingDataf[i].Count; j++)
                                {
                                    if (Settings.Default.TimeFormat == 1)
                                    {
                                        // The same round trip through startTime as in the paired
                                        // branch; the time column ends up holding
                                        // ElapsedTimeDataf[j] either way.
                                        DateTime sampleTime = startTime.AddHours(ElapsedTimeDataf[j]);

                                        if (config.DataFileSensorConfig[i].sensorType == (int)SensorTypes.temperature)
                                            myStreamWriter.WriteLine(String.Format("{0,10:0.00000}", (sampleTime - startTime).TotalHours) + String.Format("{0,12:0.000}", 0) + String.Format("{0,12:0.000}", ChannelLoggingDataf[i][j]));
                                        else
                                            myStreamWriter.WriteLine(String.Format("{0,10:0.00000}", (sampleTime - startTime).TotalHours) + String.Format("{0,12:0.000}", ChannelLoggingDataf[i][j]) + String.Format("{0,12:0.000}", 0));
                                    }
                                    else
                                    {
                                        if (config.DataFileSensorConfig[i].sensorType == (int)SensorTypes.temperature)
                                            myStreamWriter.WriteLine(String.Format("{0,10:0.00000}", ElapsedTimeDataf[j]) + String.Format("{0,12:0.000}", 0) + String.Format("{0,12:0.000}", ChannelLoggingDataf[i][j]));
                                        else
                                            myStreamWriter.WriteLine(String.Format("{0,10:0.00000}", ElapsedTimeDataf[j]) + String.Format("{0,12:0.000}", ChannelLoggingDataf[i][j]) + String.Format("{0,12:0.000}", 0));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Files that were already closed before the failure stay on disk; the message does
                // not say which ones.
                MessageBox.Show("Failed to export the data to SmartView file. Please try again");
            }

            // Runs after success, after a caught failure and after a cancelled dialog, so the
            // cursor always returns to the default here.
            this.Cursor = Cursors.Default;
        }

        //normal layout
        private void buttonNormalLayoutf_Click(object sender, EventArgs e)
        {
            // Every file-view graph group gets the same layout mode; with an empty groupf nothing
            // changes.
            for (int i = 0; i < groupf.Length; i++)
            {
                groupf[i].SetLayoutMode((int)LayoutMode.W1200H537);
            }
        }

        //no data table
        private void buttonNonDataTablef_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < groupf.Length; i++)
            {
                // Same loop as the other layout buttons, with the mode that has no data table.
                groupf[i].SetLayoutMode((int)LayoutMode.MainFieldPanoram);
            }
        }

        //wider data table
        private void buttonWiderTablef_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < groupf.Length; i++)
            {
                // Applies the wide data table mode to every file-view group.
                groupf[i].SetLayoutMode((int)LayoutMode.MainDataTable);
            }
        }

        //overall layout
        private void buttonOverallf_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < groupf.Length; i++)
            {
                // Applies the W1470H537 mode to every file-view group.
                groupf[i].SetLayoutMode((int)LayoutMode.W1470H537);
            }
        }

        private void buttonTopExpendf_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < groupf.Length; i++)
            {
                // Applies the W1470H1397 mode to every file-view group.
                groupf[i].SetLayoutMode((int)LayoutMode.W1470H1397);
            }
        }

        /// <summary>
        /// The spinner value is how many graphs share the visible panel height. It is kept between
        /// its Minimum and the number of groups in groupf.
        /// </summary>
        private void numericUpDownPagingf_ValueChanged(object sender, EventArgs e)
        {
            //change the height of graph
            if (groupf.Length > 0)
            {
                // Panels share the panel height minus 3 px per splitter; for example height 600
                // with 3 graphs gives (600 - 6) / 3 = 198 px each.
                if (numericUpDownPagingf.Value <= groupf.Length)
                {
                    // Maximum is reset to the current group count on every change, so later spins
                    // cannot pass it.
                    numericUpDownPagingf.Maximum = groupf.Length;
                    int panelHeight = panelFile.Height;
                    int panelWidth = panelFile.Width;
                    // Splitters keep their own size. Every other child is resized, including
                    // graphs beyond the count shown, which then fall below the visible height.
                    foreach (Control ctrl in panelFile.Controls)
                    {
                        if (ctrl.GetType() != typeof(Splitter))
                        {
                            // The arithmetic runs in decimal before the cast truncates it. For
                            // example, height 500 with 3 graphs gives (500 - 6) / 3 = 164.67,
                            // which becomes 164 px.
                            ctrl.Height = (int)((panelHeight - (numericUpDownPagingf.Value - 1) * 3) / numericUpDownPagingf.Value);
                            // Every graph also fills the full panel width.
                            ctrl.Width = panelWidth;
                        }
                    }
                }
                else
                {
                    // A value above the graph count is clamped; the change event fires again and
                    // does the layout.
                    numericUpDownPagingf.Value = groupf.Length;
                    // This return stops the first call; the nested ValueChanged event from the
                    // clamp does the resize.
                    return;
                }
            }
            else
                numericUpDownPagingf.Value = numericUpDownPagingf.Minimum;
        }

        private void scatterReportGraph_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click undoes any zoom or pan on the report graph.
            scatterReportGraph.ResetZoomPan();
        }

        private void comboBoxSamplingRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits (48-57) and backspace (8).
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                e.Handled = true;
        }

        /// <summary>
        /// Same digit-and-backspace filter as the sampling rate box; every other key is swallowed.
        /// </summary>
        private void comboBoxRecordingRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                e.Handled = true;
        }

        /// <summary>
        /// Unlocks the caption text boxes for editing and swaps the two buttons.
        /// buttonSaveCap_Click makes the reverse change.
        /// </summary>
        private void buttonCustomizeCaptions_Click(object sender, EventArgs e)
        {
            textBoxClientCaption.Enabled = true;
            textBoxTestDateCaption.Enabled = true;
            textBoxFormationCaption.Enabled = true;
            textBoxWellNameCaption.Enabled = true;
            textBoxLocationCaption.Enabled = true;
            textBoxFieldCaption.Enabled = true;
            textBoxTestIntervalCaption.Enabled = true;
            textBoxTestDateCaption.Enabled = true;
            textBoxTestNumberCaption.Enabled = true;
            textBoxServiceCompanyCaption.Enabled = true;
            textBoxReportSummaryLabel10.Enabled = true;
            textBoxReportSummaryLabel11.Enabled = true;
            textBoxReportSummaryLabel12.Enabled = true;
            buttonSaveCap.Enabled = true;
            buttonCustomizeCaptions.Enabled = false;
        }

        /// <summary>
        /// Locks the captions again and hands them to SaveReportConfig. The locking comes first, so
        /// the controls are read-only while the save runs.
        /// </summary>
        private void buttonSaveCap_Click(object sender, EventArgs e)
        {
            textBoxClientCaption.Enabled = false;
            textBoxTestDateCaption.Enabled = false;
            textBoxFormationCaption.Enabled = false;
            textBoxWellNameCaption.Enabled = false;
            textBoxLocationCaption.Enabled = false;
            textBoxFieldCaption.Enabled = false;
            textBoxTestIntervalCaption.Enabled = false;
            textBoxTestDateCaption.Enabled = false;
            textBoxTestNumberCaption.Enabled = false;
            textBoxServiceCompanyCaption.Enabled = false;
            textBoxReportSummaryLabel10.Enabled = false;
            textBoxReportSummaryLabel11.Enabled = false;
            textBoxReportSummaryLabel12.Enabled = false;
            buttonSaveCap.Enabled = false;
            buttonCustomizeCaptions.Enabled = true;

            // Saving happens only through this button; the TextChanged handlers below only
            // re-enable it.
            SaveReportConfig();
        }

        private void comboBoxDataFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Data format 1 without admin rights locks the serial settings to fixed values, slave
            // address 8 and RS232; otherwise the saved settings are restored and unlocked.
            if (comboBoxDataFormat.SelectedIndex == 1 && !AdminSettingsAdjustable)
            {
                textBoxModbusSlaveAddress.Text = "8";
                textBoxModbusSlaveAddress.Enabled = false;
                // Index 1 is RS232, as the comment says; the parity, stop bit and baud indexes are
                // fixed list positions of their combo boxes.
                comboBoxCommunication.SelectedIndex = 1; //rs232
                comboBoxCommunication.Enabled = false;
                comboBoxParityMode.SelectedIndex = 0;
                comboBoxParityMode.Enabled = false;
                comboBoxParityEnabled.SelectedIndex = 0;
                comboBoxParityEnabled.Enabled = false;
                comboBoxStopBits.SelectedIndex = 0;
                comboBoxStopBits.Enabled = false;
                comboBoxBaudRate.SelectedIndex = 7;
                comboBoxBaudRate.Enabled = false;
            }
            else
            {
                // The controls are refilled from the stored CurrentSysSettings, so edits typed
                // into them but not applied are lost when the format changes.
                textBoxModbusSlaveAddress.Text = config.CurrentSysSettings.ModbusSlaveAddress.ToString();
                textBoxModbusSlaveAddress.Enabled = true;
                comboBoxCommunication.SelectedIndex = config.CurrentSysSettings.CommunicationType;
                comboBoxCommunication.Enabled = true;
                comboBoxParityMode.SelectedIndex = config.CurrentSysSettings.ParityModeType;
                comboBoxParityMode.Enabled = true;
                comboBoxParityEnabled.SelectedIndex = config.CurrentSysSettings.ParityEnabledType;
                comboBoxParityEnabled.Enabled = true;
                comboBoxStopBits.SelectedIndex = config.CurrentSysSettings.StopBitsType;
                comboBoxStopBits.Enabled = true;
                comboBoxBaudRate.SelectedIndex = config.CurrentSysSettings.BaudRateType;
                comboBoxBaudRate.Enabled = true;
            }
            // Called on both branches, so any format change marks the settings as changed.
            EnableApplyRefresh();
        }
        /// <summary>
        /// Maps a device LoRa mode to a combo index: 1 gives 0, 3 gives 1, and 2 or any unknown
        /// value falls back to 0.
        /// </summary>
        private int LoraMode_ValueToComboBoxSelection(byte loraMode)
        {
            switch (loraMode)
            {
                case (byte)GlobalConstants.LoraTransmissionModeEnum.Mode1_Normal:
                    return 0;
                case (byte)GlobalConstants.LoraTransmissionModeEnum.Mode3_PowerSaving:
                    return 1;
                case 2:
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Reverse mapping: index 1 gives mode 3, and every other index, including -1, gives mode
        /// 1.
        /// </summary>
        private byte LoraMode_ComboBoxSelectionToValue(int comboBoxIndex)
        {
            switch (comboBoxIndex)
            {
                case 0:
                    return (byte)GlobalConstants.LoraTransmissionModeEnum.Mode1_Normal;
                case 1:
                    return (byte)GlobalConstants.LoraTransmissionModeEnum.Mode3_PowerSaving;
            }
            return (byte)GlobalConstants.LoraTransmissionModeEnum.Mode1_Normal;
        }
        /// <summary>
        /// Checks that the sampling rate allows a change and that the selection differs from the
        /// current channel, then asks for confirmation. It records the original and target channel
        /// and mode, and runs the device sequence on worker thread T2 while a modal progress dialog
        /// is open. The outcome is read from OK once the dialog closes, and a LoRa power-saving
        /// result may force new sampling rates.
        /// </summary>
        private void buttonApplyChannel_Click(object sender, EventArgs e)
        {
            // OK is written by the worker thread and read here only after ShowDialog returns, so
            // the final value decides the message.
            bool OK = true;
            // Budget in ms for sensors to reconnect after the switch; it is scaled later for
            // power-saving mode.
            int timeToWaitForSensor = (config.CurrentSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA ? (10 * 24 * 1000) : (2 * 60 * 1000));
            try
            {
                // The sampling rate must be 10 s or less before the radio configuration can
                // change; 11 or more is refused.
                if (config.CurrentSysSettings.SamplingRate > 10)
                {
                    // SamplingRate 11 or higher stops here before any settings change.
                    MessageBox.Show("In order to change Radio Configuration, Sampling Rate must be less than 11 sec/sample. Please check Sampling Rate first.");
                    comboBoxSamplingRate.Focus();
                    return;
                }
                if (config.CurrentSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA)
                {
                    // For DeviceID 40 the LoRa channel is mirrored into XBEEPreambleID, so the
                    // compare below and the original channel both use the LoRa value.
                    config.CurrentSysSettings.XBEEPreambleID = config.CurrentSysSettings.LoraRadioChannel;
                }
                // Continues only if something actually changed: the XBEE channel index or LoRa
                // mode, or for XBRF the two-digit channel at the start of the item text, for
                // example "14&15" gives 14.
                if (toolType == (int)ToolType.XBEE && (comboBoxRadioChannel.SelectedIndex != config.CurrentSysSettings.XBEEPreambleID || comboBoxLoraMode.SelectedIndex != LoraMode_ValueToComboBoxSelection(config.CurrentSysSettings.LoraMode))
                    || toolType == (int)ToolType.XBRF && (Convert.ToUInt32(comboBoxRadioChannel.SelectedItem.ToString().Substring(0, 2)) != config.CurrentSysSettings.RadioChannel))
                {
                    // The message warns that sensors and cable must stay connected; the line that
                    // follows adds a warning only when the status check fails.
                    string confirmMessage = "To ensure success, all sensors should be communicating well."+"\n"+"\n"+"Do not turn off the sensors and do not unplug the cable."+"\n"+"\n";
                    if (!IsAlltrue(sensorResponseStatus2, 1))
                        confirmMessage += "Right now NOT all sensors are communicating well!"+"\n"+"\n";
                    confirmMessage += "Do you want to continue?" + "\n";
                    // No is the default button, so Enter backs out without changes.
                    DialogResult DR = MessageBox.Show(confirmMessage, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (DR == DialogResult.Yes)
                    {
                        // isProcessRunning is set by the worker thread of either radio operation
                        // and cleared when it ends, so it blocks a second start while one is still
                        // running.
                        if (isProcessRunning)
                        {
                            MessageBox.Show("A process is already running.");
                            OK = false;
                            return;
                        }
                        else
                        {
                            // The sensor status grid is reset before the change, so it shows only
                            // results from the new channel.
                            InitializeSensorStatusDataGridView();

                            // The dialog is shown modally further down, after T2 has started, and
                            // CloseWhenDone from the worker ends it.
                            ProgressDialog theProgressDialog = new ProgressDialog();
                            theProgressDialog.Text = "Changing Radio Channel";

                            // create new thread
                            byte originalchannel = 0;
                            byte targetchannel = 0;
                            byte originalmode = 0;
                            // originalmode and targetmode stay 0 except for a LoRa gateway on the
                            // XBEE path, so other devices send mode 0 with their commands.
                            byte targetmode = 0;

                            if (toolType == (int)ToolType.XBEE)
                            {
                                // The current channel is saved as the "previous" selection before
                                // it is overwritten, so recovery can target it later.
                                comboBoxPreviousRadioChannel.SelectedIndex = config.CurrentSysSettings.XBEEPreambleID;
                                // originalchannel is read before XBEEPreambleID is set to the
                                // target.
                                originalchannel = (byte)config.CurrentSysSettings.XBEEPreambleID;
                                // From here config holds the target channel. The channel in use
                                // before the change survives only in comboBoxPreviousRadioChannel,
                                // for recovery.
                                config.CurrentSysSettings.XBEEPreambleID = (UInt16)comboBoxRadioChannel.SelectedIndex;
                                // The LoRa channel gets the same index, so both channel fields
                                // name the target.
                                config.CurrentSysSettings.LoraRadioChannel = (byte)comboBoxRadioChannel.SelectedIndex;
                                targetchannel = (byte)comboBoxRadioChannel.SelectedIndex;
                                if (config.CurrentSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA)
                                {
                                    originalmode = config.CurrentSysSettings.LoraMode;
                                    comboBoxPreviousLoraMode.SelectedIndex = LoraMode_ValueToComboBoxSelection(config.CurrentSysSettings.LoraMode);
                                    // The stored mode is changed to the target the same way, after
                                    // the old mode has been copied into the previous-mode combo
                                    // box.
                                    config.CurrentSysSettings.LoraMode = LoraMode_ComboBoxSelectionToValue(comboBoxLoraMode.SelectedIndex);
                                    targetmode = LoraMode_ComboBoxSelectionToValue(comboBoxLoraMode.SelectedIndex);
                                }
                            }
                            else // XBRF
                            {
                                // For XBRF the original channel is the stored RadioChannel number,
                                // not a list index.
                                originalchannel = (byte)config.CurrentSysSettings.RadioChannel;
                                // byte.Parse on the two leading characters; an item text whose
                                // first two characters are not digits throws and reaches the outer
                                // catch.
                                targetchannel = byte.Parse(comboBoxRadioChannel.SelectedItem.ToString().Substring(0, 2));
                                // The previous-channel list is rebuilt from scratch on every XBRF
                                // change.
                                comboBoxPreviousRadioChannel.Items.Clear();
                                //version 1.3.3 2015/12/24
                                //exclude the channel which has one more or less than the current one
                                for (int i = 12; i < 23; i++)
                                {
                                    // For example, with current channel 15, i = 14 and i = 16 are
                                    // skipped. The list is then 12&13, 13&14, 15&16, 17&18 up to
                                    // 22&23, and FindString("15&") selects 15&16.
                                    if (Math.Abs(config.CurrentSysSettings.RadioChannel - i) != 1)
                                        comboBoxPreviousRadioChannel.Items.Add(i.ToString() + "&" + (i + 1).ToString());
                                }
                                // FindString returns -1 when the current channel was excluded or
                                // is out of range, and that leaves no item selected.
                                comboBoxPreviousRadioChannel.SelectedIndex = comboBoxPreviousRadioChannel.FindString(config.CurrentSysSettings.RadioChannel.ToString() + "&");
                                // The target channel number is written to config only after the
                                // previous-channel list has been built around the old value.
                                config.CurrentSysSettings.RadioChannel = uint.Parse(comboBoxRadioChannel.Text.Substring(0, 2));
                                // The spacer is always reset to 1 when the XBRF channel changes.
                                config.CurrentSysSettings.RadioChannelSpacer = 1;
                            }

                            // Runs the whole channel change off the UI thread while the modal
                            // progress dialog blocks the caller; OK is captured by the closure and
                            // read only after the dialog closes.
                            Thread T2 = new Thread(new ThreadStart(delegate()
                            {
                                // theForm2 is this same form; when the work below ends the
                                // progress dialog is closed.
                                FormMain theForm2 = this;
                                {
                                    // Set from the worker, so the guard covers the whole device
                                    // sequence, including the waits.
                                    theForm2.isProcessRunning = true;

                                    // The command goes out with the original channel and mode,
                                    // which the progress text describes as reaching tools that
                                    // still use the original radio channel.
                                    if (theForm2.toolType == (int)ToolType.XBEE)
                                        theForm2.SendCommandToAll_Modbus(12, originalchannel, originalmode);
                                    else
                                        theForm2.SendCommandToAll_XBRF(12, originalchannel, 0);

                                    // The sixty one-second steps fill progressBar values 0-59, and
                                    // the write phase below continues with 60-79.
                                    for (int secondsWaited = 0; secondsWaited <= 59; secondsWaited++)   // wait for 60 seconds
                                    {
                                        // Invoke runs the delegate on the UI thread and waits for
                                        // it, so the captured loop variable still holds this
                                        // step's value when it is read.
                                        theForm2.Invoke(new Action(delegate () { theForm2.progressBar.Value = secondsWaited; }));
                                        theProgressDialog.lblOperation.Text = "Sending command to tools with original radio channel. Wait for " + (60 - secondsWaited).ToString() + " seconds ...";
                                        // The sixty steps make about a minute of waiting before
                                        // the new configuration is written.
                                        Thread.Sleep(1000);
                                    }

                                    // The full configuration is written with the target channel,
                                    // choosing the Modbus XBEE or XBRF form by toolType.
                                    if (theForm2.toolType == (int)ToolType.XBEE)
                                        theForm2.WriteAllConfigurationsToAll_Modbus_XBEE(targetchannel);
                                    else
                                        theForm2.WriteAllConfigurationsToAll_Modbus_XBRF(targetchannel);

                                    for (int secondsWaited = 0; secondsWaited <= 19; secondsWaited++)
                                    {
                                        theForm2.Invoke(new Action(delegate () { theForm2.progressBar.Value = 60 + secondsWaited; }));
                                        theProgressDialog.lblOperation.Text = "Sending new radio channel to device. Wait for " + (20 - secondsWaited).ToString() + " seconds ...";
                                        Thread.Sleep(1000);
                                    }

                                    // A single OriginalTime measures the whole reconnect budget;
                                    // every inner wait checks it as well as its own short timer.
                                    short repeatcount = 0;
                                    DateTime OriginalTime = DateTime.Now;
                                    if (theForm2.toolType == (int)ToolType.XBEE)
                                        if (targetmode == (byte)GlobalConstants.LoraTransmissionModeEnum.Mode3_PowerSaving)
                                            timeToWaitForSensor *= 10;
                                    while (repeatcount < 3)
                                    {
                                        // timeToWaitForSensor is an overall budget in milliseconds
                                        // measured from OriginalTime: 10 * 24 * 1000 = 240000 ms
                                        // (4 min) for DeviceID 40, otherwise 2 * 60 * 1000 =
                                        // 120000 ms (2 min), and ten times that, 2400000 ms (40
                                        // min), when the target LoRa mode is power saving.
                                        if ((DateTime.Now - OriginalTime).TotalMilliseconds > timeToWaitForSensor)
                                        {
                                            OK = false;
                                            break;
                                        }
                                        DateTime startTime = DateTime.Now;
                                        // The pass waits while numberOfProcessedPackets is not
                                        // zero, and a timeout here only marks OK false without
                                        // ending the pass.
                                        while (theForm2.numberOfProcessedPackets != 0)
                                        {
                                            // TimeSpan.Seconds is only the seconds component
                                            // (0-59), not the total, so this check measures just
                                            // the part of the wait that falls inside the current
                                            // minute.
                                            Int32 ts = DateTime.Now.Subtract(startTime).Seconds;
                                            if (ts > 5)
                                            {
                                                OK = false;
                                                break;
                                            }

                                            if ((DateTime.Now - OriginalTime).TotalMilliseconds > timeToWaitForSensor)
                                            {
                                                OK = false;
                                                break;
                                            }
                                        }

                                        // Both counters are zeroed together with the receive
                                        // restart, so each pass starts its counts at zero.
                                        if0_num = 0;
                                        if1_num = 0;

                                        // The receive thread T1 is stopped and restarted so packet
                                        // counting starts again from scratch on the new channel
                                        // before the time setup command goes out.
                                        T1.Abort();
                                        // Join waits until the aborted thread has ended, so two
                                        // RepeatUntilClose threads never run at once.
                                        T1.Join();
                                        T1 = null;

                                        // The restarted receive thread is a background thread, so
                                        // it does not keep the process alive after the form
                                        // closes.
                                        T1 = new Thread(new ThreadStart(RepeatUntilClose));
                                        T1.IsBackground = true;
                                        T1.Start();

                                        // collectCurrentPack_flag must be cleared before the setup
                                        // command is sent, or a packet flag left from the old
                                        // channel would end the wait below at once.
                                        collectCurrentPack_flag = 0;

                                        // The time setup command is sent only after the receive
                                        // thread has restarted and the flag is cleared, so its
                                        // reply can be counted.
                                        if (theForm2.toolType == (int)ToolType.XBEE)
                                            theForm2.SetupTime_ModbusCommand();
                                        else
                                            theForm2.SetupTime_XBRF();

                                        startTime = DateTime.Now;
                                        // A busy poll on a flag that the receive thread sets; it
                                        // stops when a packet flag appears, after the short timer
                                        // or when the overall budget runs out.
                                        while (collectCurrentPack_flag == 0)
                                        {
                                            theProgressDialog.lblOperation.Text = "Waiting for Reconneting packets from tools with new radio channel ...(pass:" + repeatcount.ToString() + ")";

                                            Int32 duration_Seconds = DateTime.Now.Subtract(startTime).Seconds;
                                            if (duration_Seconds > 5)
                                            {
                                                OK = false;
                                                break;
                                            }
                                            if ((DateTime.Now - OriginalTime).TotalMilliseconds > timeToWaitForSensor)
                                            {
                                                OK = false;
                                                break;
                                            }
                                        }

                                        // curDateTime is taken for every pass, but prevDateTime
                                        // moves only when a packet flag was seen.
                                        theForm2.curDateTime = DateTime.Now;
                                        if (collectCurrentPack_flag >= 1)
                                        {
                                            // A reconnect counts only if prevDateTime has been set
                                            // and the previous one was less than 3600 s ago; a
                                            // first or stale reconnect resets the flag to 0
                                            // instead of shifting it. The unset check comes first,
                                            // as the span from DateTime.MinValue overflows an int.
                                            if ((theForm2.prevDateTime != DateTime.MinValue) && Math.Abs((int)(theForm2.curDateTime - theForm2.prevDateTime).TotalSeconds) < 3600)
                                                collectCurrentPack_flag = collectCurrentPack_flag >> 1;
                                            else
                                                collectCurrentPack_flag = 0;

                                            theForm2.prevDateTime = theForm2.curDateTime;
                                        }
                                        // Success needs the shifted flag to equal 0x03, meaning
                                        // the packet flag was 0x06 or 0x07 before the shift; any
                                        // other value is retried, up to three passes. A pass that
                                        // succeeds clears the failure of an earlier one.
                                        if (collectCurrentPack_flag == 0x03)
                                        {
                                            OK = true;
                                            break;
                                        }

                                        // Reached only when the shifted flag was not 0x03; the
                                        // next pass restarts the receive thread and resends the
                                        // time setup.
                                        repeatcount++;
                                        // Running out of passes is a failure, the same as running
                                        // out of time.
                                        if (repeatcount == 3)
                                            OK = false;
                                        // Checked again after each pass, so a budget that ran out
                                        // during the waits ends the loop without another restart.
                                        if ((DateTime.Now - OriginalTime).TotalMilliseconds > timeToWaitForSensor)
                                        {
                                            OK = false;
                                            break;
                                        }
                                    }
                                }
                                // Cleared whether the loop succeeded, timed out or used all three
                                // passes, and only then is the dialog closed.
                                theForm2.isProcessRunning = false;
                                theProgressDialog.CloseWhenDone();
                            }));
                            // The worker starts before ShowDialog, so its sequence runs while the
                            // modal dialog blocks this handler.
                            T2.Start();

                            theProgressDialog.StartPosition = FormStartPosition.CenterParent;
                            theProgressDialog.ShowDialog();

                            // Success here means a pass saw the 0x03 flag within the time budget.
                            if (OK)
                            {
                                MessageBox.Show("Radio channel changed.");
                                if (config.CurrentSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA)
                                {
                                    // In power-saving mode, sampling rates that are not multiples
                                    // of 10 are forced to 10 s and written to both the file and
                                    // the router, with a re-initialise before and after the write.
                                    if (targetmode == (byte)GlobalConstants.LoraTransmissionModeEnum.Mode3_PowerSaving
                                        && (config.CurrentSysSettings.SamplingRate % 10 != 0 || config.CurrentSysSettings.SamplingRate2 % 10 != 0))
                                    {
                                        // For a power-saving target with a sampling rate that is
                                        // not a multiple of 10, the new rates are written between
                                        // two Initialize calls. For example, rates of 15 and 20
                                        // both become 10.
                                        Initialize(RouterConnectOK);
                                        config.CurrentSysSettings.SamplingRate = 10;
                                        config.CurrentSysSettings.SamplingRate2 = 10;
                                        // PushDataRate is also forced to 10 with the sampling
                                        // rates, before the file and router writes.
                                        config.CurrentSysSettings.PushDataRate = 10;
                                        WriteAllConfigurationsToFile();
                                        WriteAllConfigurationsToRouter(2);
                                        Initialize(RouterConnectOK);
                                    }
                                    else if (targetmode != originalmode)
                                    {
                                        // A mode change whose rates are already multiples of 10
                                        // needs only one re-initialise and writes nothing.
                                        Initialize(RouterConnectOK);
                                    }
                                }
                            }
                            else
                                MessageBox.Show("Failed to change radio channel. Please check and try again");
                        }
                    }
                }
                else
                    MessageBox.Show("Please select a new radio channel which is different from the current one");
            }
            catch (Exception)
            {
                // Catches failures on the UI thread, such as a null SelectedItem or a bad channel
                // prefix. Work inside T2 runs outside this try.
                MessageBox.Show("Failed to change radio channel. Please check and try again");
            }
        }
        /// <summary>
        /// Tries to bring back sensors that lost contact by running the same device sequence with
        /// the channel picked in the previous-channel box as the target. Unlike the channel change,
        /// it never writes the chosen channel to config and shows no result message; the progress
        /// text is the only feedback.
        /// </summary>
        private void buttonRecoverSensor_Click(object sender, EventArgs e)
        {
            // This snapshot of the status array is taken before the recovery changes anything.
            bool[,] tmpSensorResponseStatus1 = (bool[,])sensorResponseStatus1.Clone();
            // The same budget as the channel change: 240000 ms for a LoRa gateway, otherwise
            // 120000 ms, scaled by ten later for a power-saving target.
            int timeToWaitForSensor = (config.CurrentSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA ? (10 * 24 * 1000) : (2 * 60 * 1000));
            try
            {
                if (config.CurrentSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA)
                {
                    // The same LoRa mirroring as the channel change, so the compare below uses the
                    // LoRa channel for DeviceID 40.
                    config.CurrentSysSettings.XBEEPreambleID = config.CurrentSysSettings.LoraRadioChannel;
                }
                // The previous channel has to differ from the current one, by channel and LoRa
                // mode for XBEE or by the leading two digits for XBRF.
                if (toolType == (int)ToolType.XBEE && (config.CurrentSysSettings.XBEEPreambleID == comboBoxPreviousRadioChannel.SelectedIndex
                    && config.CurrentSysSettings.LoraMode == LoraMode_ComboBoxSelectionToValue(comboBoxPreviousLoraMode.SelectedIndex))
                    || toolType == (int)ToolType.XBRF && (Convert.ToUInt32(comboBoxPreviousRadioChannel.SelectedItem.ToString().Substring(0, 2)) == config.CurrentSysSettings.RadioChannel))
                {
                    // On the XBEE path the channel index and the LoRa mode must both match to be
                    // refused; a different mode alone lets recovery go ahead.
                    MessageBox.Show("The recovery channel is the same as the current channel. \n\n Change the Previous Radio Channel and try again");
                }
                else
                {
                    // The same rule as the channel change: a sampling rate above 10 s blocks
                    // recovery.
                    if (config.CurrentSysSettings.SamplingRate > 10)
                    {
                        MessageBox.Show("In order to recover sensor from previous channel, Sampling Rate must be less than 11 sec/sample. Please check Sampling Rate first.");
                        comboBoxSamplingRate.Focus();
                    }
                    else
                    {
                        // Recovery is offered only while at least one sensor has lost
                        // communication.
                        if (IsAlltrue(sensorResponseStatus1, 0))
                            MessageBox.Show("All sensors are communicating well. No need to recover sensors.");
                        else
                        {
                            // The confirmation names the chosen previous channel by its item text;
                            // No is the default button.
                            DialogResult DR = MessageBox.Show("You are about to attemp to recover connection with sensors using previous channel "
                                + comboBoxPreviousRadioChannel.SelectedItem.ToString() + ".\n\n"
                                + "Do you want to continue?"
                                , "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (DR == DialogResult.Yes)
                            {
                                // The same guard as the channel change, since both set
                                // isProcessRunning in their workers.
                                if (isProcessRunning)
                                {
                                    MessageBox.Show("A process is already running.");
                                    return;
                                }
                                else
                                {
                                    // Status grid reset before the recovery, as in the channel
                                    // change.
                                    InitializeSensorStatusDataGridView();

                                    ProgressDialog theProgressDialog = new ProgressDialog();
                                    theProgressDialog.Text = "Recovering Lost Sensors";

                                    // create new thread
                                    byte originalchannel = 0;
                                    byte targetchannel = 0;
                                    byte originalmode = 0;
                                    byte targetmode = 0;
                                    if (toolType == (int)ToolType.XBEE)
                                    {
                                        originalchannel = (byte)config.CurrentSysSettings.XBEEPreambleID;
                                        // For XBEE the target is the index selected in the
                                        // previous-channel box, and for XBRF it is its two-digit
                                        // prefix; originalchannel is always the stored current
                                        // channel.
                                        targetchannel = (byte)comboBoxPreviousRadioChannel.SelectedIndex;
                                        if (config.CurrentSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA)
                                        {
                                            originalmode = config.CurrentSysSettings.LoraMode;
                                            // The target mode comes from the previous-mode box;
                                            // for other devices both modes stay 0.
                                            targetmode = LoraMode_ComboBoxSelectionToValue(comboBoxPreviousLoraMode.SelectedIndex);
                                        }
                                    }
                                    else // XBRF
                                    {
                                        originalchannel = (byte)config.CurrentSysSettings.RadioChannel;
                                        // Parsed the same way as in the channel change, so a
                                        // non-numeric prefix throws and reaches the catch below.
                                        targetchannel = byte.Parse(comboBoxPreviousRadioChannel.SelectedItem.ToString().Substring(0, 2));
                                    }
                                    // Same sequence as the channel change, but with an 80 s wait
                                    // first and no OK result; on a timeout it only updates the
                                    // dialog text.
                                    Thread T2 = new Thread(new ThreadStart(delegate()
                                    {
                                        // Same worker layout as the channel change, but with
                                        // nothing like OK for the UI thread to read.
                                        FormMain theForm2 = this;
                                        {
                                            // Set inside the worker, as in the channel change, so
                                            // the guard lasts for the whole recovery.
                                            theForm2.isProcessRunning = true;

                                            // The recovery command uses the stored current channel
                                            // and mode as originalchannel and originalmode, with
                                            // the same first argument 12.
                                            if (theForm2.toolType == (int)ToolType.XBEE)
                                                theForm2.SendCommandToAll_Modbus(12, originalchannel, originalmode);
                                            else
                                                theForm2.SendCommandToAll_XBRF(12, originalchannel, 0);

                                            // Progress runs 0-79 here and 80-99 during the write
                                            // phase.
                                            for (int secondsWaited = 0; secondsWaited <= 79; secondsWaited++)    // wait for 80 seconds
                                            {
                                                // Eighty one-second steps here, twenty more than the
                                                // channel change, filling progress values 0 to 79.
                                                theForm2.Invoke(new Action(delegate () { theForm2.progressBar.Value = secondsWaited; }));
                                                theProgressDialog.lblOperation.Text = "Sending command to tools with original radio channel. Wait for " + (80 - secondsWaited).ToString() + " seconds ...";
                                                Thread.Sleep(1000);
                                            }

                                            if (theForm2.toolType == (int)ToolType.XBEE)
                                            {
                                                // The configuration write carries the previous
                                                // channel taken from the combo box as its target.
                                                theForm2.WriteAllConfigurationsToAll_Modbus_XBEE(targetchannel);
                                            }
                                            else
                                                theForm2.WriteAllConfigurationsToAll_Modbus_XBRF(targetchannel);

                                            for (int secondsWaited = 0; secondsWaited <= 19; secondsWaited++)
                                            {
                                                // The write-phase wait continues the bar from 80,
                                                // ending at 99.
                                                theForm2.Invoke(new Action(delegate () { theForm2.progressBar.Value = 80 + secondsWaited; }));
                                                theProgressDialog.lblOperation.Text = "Sending new radio channel to device. Wait for " + (20 - secondsWaited).ToString() + " seconds ...";
                                                Thread.Sleep(1000);
                                            }

                                            // Pass counting and the overall budget work as in the
                                            // channel change.
                                            short repeatcount = 0;
                                            DateTime OriginalTime = DateTime.Now;
                                            if (theForm2.toolType == (int)ToolType.XBEE)
                                                if (targetmode == (byte)GlobalConstants.LoraTransmissionModeEnum.Mode3_PowerSaving)
                                                    timeToWaitForSensor *= 10;
                                            // Each pass ends by success, by the overall timeout or
                                            // after three passes; none of these changes anything
                                            // besides the dialog text.
                                            while (repeatcount<3)
                                            {
                                                if ((DateTime.Now - OriginalTime).TotalMilliseconds > timeToWaitForSensor)
                                                {
                                                    // On timeout only the label changes; the dialog
                                                    // still closes once the loop exits.
                                                    theProgressDialog.lblOperation.Text = "Time if out in checking packet from tool";
                                                    break;
                                                }
                                                DateTime startTime = DateTime.Now;
                                                while (theForm2.numberOfProcessedPackets != 0)
                                                {
                                                    // Despite the text, this wait ends after the same
                                                    // few seconds as the timer.
                                                    theProgressDialog.lblOperation.Text = "Waiting for 72 hour silent after Writing Tool Channel command ... (pass:" + repeatcount.ToString() + ")";

                                                    Int32 duration_Seconds = DateTime.Now.Subtract(startTime).Seconds;
                                                    if (duration_Seconds > 5)
                                                        break;

                                                    if ((DateTime.Now - OriginalTime).TotalMilliseconds > timeToWaitForSensor)
                                                    {
                                                        theProgressDialog.lblOperation.Text = "Time if out in checking packet from tool";
                                                        break;
                                                    }
                                                }

                                                if0_num = 0;
                                                if1_num = 0;

                                                // The receive thread is restarted in the same order
                                                // as in the channel change: abort, join, then a new
                                                // background thread.
                                                T1.Abort();
                                                T1.Join();
                                                T1 = null;

                                                T1 = new Thread(new ThreadStart(RepeatUntilClose));
                                                T1.IsBackground = true;
                                                T1.Start();

                                                // Cleared before the setup command, for the same
                                                // reason as in the channel change.
                                                collectCurrentPack_flag = 0;

                                                if (theForm2.toolType == (int)ToolType.XBEE)
                                                    theForm2.SetupTime_ModbusCommand();
                                                else
                                                    theForm2.SetupTime_XBRF();

                                                startTime = DateTime.Now;
                                                // The same short poll for a packet flag from the
                                                // restarted receive thread.
                                                while (collectCurrentPack_flag == 0)
                                                {
                                                    theProgressDialog.lblOperation.Text = "Waiting for Reconneting packets from tools with new radio channel ...(pass:" + repeatcount.ToString() + ")";

                                                    Int32 duration_Seconds = DateTime.Now.Subtract(startTime).Seconds;
                                                    if (duration_Seconds > 5)
                                                        break;
                                                    if ((DateTime.Now - OriginalTime).TotalMilliseconds > timeToWaitForSensor)
                                                    {
                                                        theProgressDialog.lblOperation.Text = "Time if out in checking packet from tool";
                                                        break;
                                                    }
                                                }

                                                // The reconnect timing and flag shift follow the
                                                // same rules as in the channel change.
                                                theForm2.curDateTime = DateTime.Now;
                                                if (collectCurrentPack_flag >= 1)
                                                {
                                                    if ((theForm2.prevDateTime != DateTime.MinValue) && Math.Abs((int)(theForm2.curDateTime - theForm2.prevDateTime).TotalSeconds) < 3600)
                                                        collectCurrentPack_flag = collectCurrentPack_flag >> 1;
                                                    else
                                                        collectCurrentPack_flag = 0;

                                                    theForm2.prevDateTime = theForm2.curDateTime;
                                                }
                                                // Only 0x03 after the shift ends the loop early as a
                                                // success; other values use up a pass.
                                                if (collectCurrentPack_flag == 0x03)
                                                    break;

                                                // Three passes without 0x03 end the loop the same
                                                // way a success does, with no failure recorded.
                                                repeatcount++;
                                                if ((DateTime.Now - OriginalTime).TotalMilliseconds > timeToWaitForSensor)
                                                {
                                                    theProgressDialog.lblOperation.Text = "Time if out in checking packet from tool";
                                                    break;
                                                }
                                            }
                                        }
                                        // Cleared after the loop however it ended, then the dialog
                                        // is closed.
                                        theForm2.isProcessRunning = false;
                                        theProgressDialog.CloseWhenDone();
                                    }));
                                    T2.Start();

                                    theProgressDialog.StartPosition = FormStartPosition.CenterParent;
                                    // After the dialog closes the handler returns; the status grid
                                    // and dialog text are the only record of the outcome.
                                    theProgressDialog.ShowDialog();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Covers failures on the UI thread only, such as a null previous-channel item.
                MessageBox.Show("Failed to recover lost sensors. Please check and try again");
            }
        }

        /// <summary>
        /// Left empty; the grid formats its cells by default.
        /// </summary>
        private void dataGridViewSensorStatus1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the report data only when isTreeViewChanged says the channel tree changed, then
        /// plots it and enables the print preview.
        /// </summary>
        private void treeViewChannelDataList_Leave(object sender, EventArgs e)
        {
            if (isTreeViewChanged)
            {
                try
                {
                    GetTempChannelsInformation();
                    // eTime and ChData are passed by ref, so PlotReportData may replace the arrays
                    // this form keeps.
                    PlotReportData(ref eTime, ref ChData);

                    buttonPrintPreview.Enabled = true;
                    // The bold font marks the print preview button as ready for the newly plotted
                    // data.
                    buttonPrintPreview.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Bold, GraphicsUnit.Point);

                    // Cleared only after the plot succeeds. If it fails, the empty catch leaves
                    // the flag set, and the next Leave tries again.
                    isTreeViewChanged = false;
                }
                catch { ; }
            }
        }

        //If the value of a caption has been changed, enable the save button
        //so that the user can save the changes
        private void textBoxClient_TextChanged(object sender, EventArgs e)
        {
            // Each caption TextChanged handler only re-enables the save button; nothing is saved
            // until it is clicked.
            buttonSaveCap.Enabled = true;
        }

        private void textBoxWellName_TextChanged(object sender, EventArgs e)
        {
            // The same handler for the well name caption.
            buttonSaveCap.Enabled = true;
        }

        private void textBoxLocation_TextChanged(object sender, EventArgs e)
        {
            // The same handler for the location caption.
            buttonSaveCap.Enabled = true;
        }

        private void textBoxField_TextChanged(object sender, EventArgs e)
        {
            // The same handler for the field caption.
            buttonSaveCap.Enabled = true;
        }

        private void textBoxFormation_TextChanged(object sender, EventArgs e)
        {
            // The same handler for the formation caption.
            buttonSaveCap.Enabled = true;
        }

        private void textBoxTestInterval_TextChanged(object sender, EventArgs e)
        {
            // The same handler for the test interval caption.
            buttonSaveCap.Enabled = true;
        }

        private void textBoxTestDate_TextChanged(object sender, EventArgs e)
        {
            // The same handler for the test date caption.
            buttonSaveCap.Enabled = true;
        }

        private void textBoxTestNumber_TextChanged(object sender, EventArgs e)
        {
            // The same handler for the test number caption.
            buttonSaveCap.Enabled = true;
        }

        private void richTbServiceCompany_TextChanged(object sender, EventArgs e)
        {
            // The same handler for the service company rich text box.
            buttonSaveCap.Enabled = true;
        }

        private void textBoxLogoImage_TextChanged(object sender, EventArgs e)
        {
            // A changed logo path also enables saving, like the text captions.
            buttonSaveCap.Enabled = true;
        }

        //Read RTC -- xcctoolv18
        public bool ReadRTC()
        {
            // Returns true only when the command is sent and ReadWriteRTCOK turns true within two
            // seconds. The label shows RTCtext, which the code that sets the flag must fill first.
            bool ret = true;
            UInt32 numBytesSent = 0;
            // A fixed command frame sent as it stands; nothing in it is computed.
            byte[] cmdReadRTC = { 0XFF, 0XFF, 0X37, 0x66, 0x02, 0xA8, 0x55, 0XAE };

            //Send read RTC command
            ReadWriteRTCOK = false;
            // Only the returned success flag is checked; numBytesSent is not compared with the
            // frame length.
            ret = SendCommand(cmdReadRTC, out numBytesSent);

            if (ret)
            {
                // The wait runs on the calling thread, so when called from a button handler the UI
                // does not respond for up to two seconds.
                int waitTick = Environment.TickCount;
                int passDur = 0;
                // Busy-waits up to 2000 ms for the receive side to set ReadWriteRTCOK; TickCount
                // differences stay correct across a wraparound.
                while (passDur < 2000 && !ReadWriteRTCOK)    //Wait for two seconds
                {
                    passDur = Environment.TickCount - waitTick;
                }

                if (ReadWriteRTCOK)
                {
                    // The label changes only on success; on timeout it keeps its old text.
                    labelRTC.Text = RTCtext;
                    return true;
                }
                else
                    return ReadWriteRTCOK;
            }
            else
                return false;
        }

        //Write RTC -- xcctoolv18
        public bool WriteRTC()
        {
            // Waits until the second changes so the time is sent just as a new second starts,
            // keeping the sub-second error small.
            DateTime tm = radioButtonTimeUTC.Checked ? DateTime.UtcNow : DateTime.Now;

            //It synchronize with the begining of a second
            int ss = tm.Second; while (ss == tm.Second) { tm = radioButtonTimeUTC.Checked ? DateTime.UtcNow : DateTime.Now; }
            // Seven time fields in order: second, minute, hour, weekday, day, month, year.
            byte[] timeSynchronize = new byte[7];
            // Each field is packed BCD: the tens digit goes in the high nibble and the units in
            // the low, so 45 seconds becomes 0x45.
            Byte bcdValue = (Byte)(((tm.Second / 10) << 4) + tm.Second % 10);
            timeSynchronize[0] = bcdValue;

            bcdValue = (Byte)(((tm.Minute / 10) << 4) + tm.Minute % 10);
            timeSynchronize[1] = bcdValue;

            bcdValue = (Byte)(((tm.Hour / 10) << 4) + tm.Hour % 10);
            timeSynchronize[2] = bcdValue;

            // DayOfWeek gives Sunday as 0; the RTC takes 1-7, so Sunday is mapped to 7.
            int w = (int)tm.DayOfWeek;
            if (w == 0) w = 7;
            bcdValue = (Byte)(((w / 10) << 4) + w % 10);
            timeSynchronize[3] = bcdValue;

            bcdValue = (Byte)(((tm.Day / 10) << 4) + tm.Day % 10);
            timeSynchronize[4] = bcdValue;

            bcdValue = (Byte)(((tm.Month / 10) << 4) + tm.Month % 10);
            timeSynchronize[5] = bcdValue;

            // The year is sent as two BCD digits after 2000, so 2024 becomes 0x24; this holds only
            // for years 2000-2099.
            bcdValue = (Byte)((((tm.Year - 2000) / 10) << 4) + (tm.Year - 2000) % 10);
            timeSynchronize[6] = bcdValue;

            // Frame layout: FF FF 37 64, a length byte, 7 time bytes, then an XOR checksum, 13
            // bytes in all.
            byte[] cmdWriteRTC = new byte[13];
            // chksum is seeded with the first byte it covers, so the two 0xFF lead bytes stay out
            // of it.
            byte chksum;
            ushort ich = 0;
            cmdWriteRTC[ich++] = (byte)0xFF;
            cmdWriteRTC[ich++] = (byte)0xFF;
            cmdWriteRTC[ich++] = (byte)0x37;
            chksum = (byte)0x37;
            cmdWriteRTC[ich++] = (byte)0x64;
            chksum ^= (byte)0x64;
            // The length byte at index 4 is filled after the payload, once ich tells the count.
            ich++; //skip index s4
            for (int j = 0; j < 7; j++)
            {
                cmdWriteRTC[ich++] = timeSynchronize[j];
                chksum ^= timeSynchronize[j];
            }

            // ich is 12 here, so the length is 7, the number of time bytes; the checksum is the
            // XOR of every byte from 0x37 on, including this length.
            cmdWriteRTC[4] = (byte)(ich - 5);
            chksum ^= (byte)(ich - 5);
            // ich ends at 13, the array length, so the frame is exactly full with no unused byte.
            cmdWriteRTC[ich++] = chksum;

            bool ret = true;
            UInt32 numBytesSent = 0;

            //Send write RTC
            ReadWriteRTCOK = false;
            // ReadWriteRTCOK is cleared just before the send, so only a reply to this frame can
            // end the wait.
            ret = SendCommand(cmdWriteRTC, out numBytesSent);

            if (ret)
            {
                // The label shows the time that was sent, formatted as yyyy/MM/dd HH:mm:ss, as
                // soon as the send succeeds and before the device confirms it.
                labelRTC.Text = tm.Year.ToString("D4") + "/" + tm.Month.ToString("D2") + "/" + tm.Day.ToString("D2") + " " + tm.Hour.ToString("D2") + ":" + tm.Minute.ToString("D2") + ":" + tm.Second.ToString("D2");

                // The same two-second busy wait as ReadRTC, bounded by the TickCount difference.
                int waitTick = Environment.TickCount;
                int passDur = 0;
                while (passDur < 2000 && !ReadWriteRTCOK)    //Wait for two seconds
                {
                    passDur = Environment.TickCount - waitTick;
                }

                if (ReadWriteRTCOK)
                    return true;
                else
                    return ReadWriteRTCOK;
            }
            else
                return false;
        }

        /// <summary>
        /// Both clock buttons are disabled during the read, so the read and the sync cannot start
        /// during each other's wait.
        /// </summary>
        private void buttonReadRTC_Click(object sender, EventArgs e)
        {
            try
            {
                buttonReadRTC.Enabled = false;
                buttonSyncRTC.Enabled = false;
                // Only XBEE tools are read; for other tool types the buttons just turn off and
                // back on.
                if (toolType == (int)ToolType.XBEE)
                    ReadRTC();
                buttonReadRTC.Enabled = true;
                buttonSyncRTC.Enabled = true;
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to read RTC. Please try again");
            }
        }

        private void buttonSyncRTC_Click(object sender, EventArgs e)
        {
            try
            {
                buttonReadRTC.Enabled = false;
                buttonSyncRTC.Enabled = false;
                // As with the read, only XBEE tools are written; the bool result is not shown to
                // the user.
                if (toolType == (int)ToolType.XBEE)
                    WriteRTC();
                buttonReadRTC.Enabled = true;
                buttonSyncRTC.Enabled = true;
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to synchronize RTC. Please try again");
            }
        }

        /// <summary>
        /// Gives every realtime graph group layout 6 and shows the Y axes that this layout uses.
        /// </summary>
        private void buttonRealtime_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < group.Length; i++)
            {
                group[i].SetLayoutMode(6);
                group[i].SetupYAxesVisibleByLayoutMode(6);
            }
        }

        private void pictureBoxWarning_Click(object sender, EventArgs e)
        {
            // The warning icon opens the tab at index 1.
            tabControlMain.SelectedIndex = 1;
        }
        private void buttonReportFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The report tab, index 4, is selected before loading, so it shows even when the
                // load fails.
                tabControlMain.SelectedIndex = 4;
                LoadReportFile(currentFileName);
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to load the file for report. Please try again");
            }
        }

        /// <summary>
        /// A left click on exactly one selected row starts a move drag; rw and
        /// rowIndexFromMouseDown store the row for the drop.
        /// </summary>
        private void dataGridViewSensorSettings_MouseClick(object sender, MouseEventArgs e)
        {
            //drag move row
            if (dataGridViewSensorSettings.SelectedRows.Count == 1)
            {
                if (e.Button == MouseButtons.Left)
                {
                    rw = dataGridViewSensorSettings.SelectedRows[0];
                    rowIndexFromMouseDown = dataGridViewSensorSettings.SelectedRows[0].Index;

                    // Starts a drag of the one selected row on left click; the DragDrop handler
                    // below uses rowIndexFromMouseDown.
                    dataGridViewSensorSettings.DoDragDrop(rw, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// The move effect is allowed only while one row is selected; otherwise the effect stays
        /// None and the drop does nothing.
        /// </summary>
        private void dataGridViewSensorSettings_DragEnter(object sender, DragEventArgs e)
        {
            if (dataGridViewSensorSettings.SelectedRows.Count == 1)
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void dataGridViewSensorSettings_DragDrop(object sender, DragEventArgs e)
        {
            // The row taken at rowIndexFromMouseDown moves to the row it is dropped on, and the
            // rows are numbered again as Insert and Remove do.
            Point clientPoint = dataGridViewSensorSettings.PointToClient(new Point(e.X, e.Y));
            // HitTest gives -1 when the drop is outside any row, and the check below ignores it.
            int rowIndexToDrop = dataGridViewSensorSettings.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            if (e.Effect == DragDropEffects.Move && rowIndexToDrop >= 0 && rowIndexToDrop != rowIndexFromMouseDown)
            {
                // The removal shifts the rows below up one. For example, dragging row 1 onto row 3
                // of five leaves old row 3 at index 2, and Insert(3) places the dragged row just
                // after it.
                dataGridViewSensorSettings.Rows.RemoveAt(rowIndexFromMouseDown);
                dataGridViewSensorSettings.Rows.Insert(rowIndexToDrop, rw);
                for (int i = 0; i < dataGridViewSensorSettings.Rows.Count; i++)
                {
                    // Column 0 is renumbered from 1 after every move, so the numbers always follow
                    // the display order.
                    dataGridViewSensorSettings.Rows[i].Cells[0].Value = (i + 1).ToString();
                }
                dataGridViewSensorSettings.Rows[rowIndexToDrop].Selected = true;
                // The row move is treated as a settings edit: Apply is enabled and sensorChanged
                // is set.
                EnableApplyRefresh();
                sensorChanged = true;
            }
        }
    }
}
