/*
 * These FormMain handlers run the configuration tab and start a logging session.
 * timerLogFile_Start clears per-session state, records one initial row, refreshes each group's
 * graphs and list, appends that row to FileName, and then arms timerLogFile. The add, insert and
 * remove handlers edit dataGridViewSensorSettings, keep column 0 numbered from 1 and keep P+T rows
 * next to the row below them. Each of them sets sensorChanged and calls EnableApplyRefresh.
 * buttonApplyConfigurationChange_Click later reads that flag, rebuilds the configuration, writes
 * it to file and router, and reinitializes. The remaining handlers fill the rate lists, switch
 * group layouts, poll sensor status, load a logo and confirm closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using FTD2XX_NET;
using SolvaTo.Properties;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Common;
using NationalInstruments;
using CrystalDecisions.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Data.SqlTypes;
using System.Linq;

namespace SolvaTo
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Order matters here: RecordingRate is parsed first and used at the end for the timer
        /// interval. Nothing here catches exceptions, so a parse failure goes back to the caller
        /// and the timer is never enabled.
        /// </summary>
        void timerLogFile_Start()
        {
            // Cleared first so that the check before AppendDataToFile below lets the initial row
            // through.
            LoggingPaused = false;
            this.buttonPauseResume.Text = "Pause";
            this.buttonPauseResume.Enabled = true;
            this.buttonPauseResume.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);


            // Non-numeric combo text throws FormatException here, before any logging state is
            // touched.
            config.CurrentSysSettings.RecordingRate = UInt16.Parse(comboBoxRecordingRate.Text);

            Settings.Default.TimeFormat = comboBoxTimeFormat.SelectedIndex;


            // clear logging data lists
            ElapsedTimeData.Clear();

            // Every sensor and every equation gets its timeOfLastAlarm reset to 0, so alarm timing
            // starts over with the new session.
            for (int i = 0; i < config.CurrentSensorConfig.Length; i++)
            {
                config.CurrentSensorConfig[i].timeOfLastAlarm = 0;
            }
            for (int i = 0; i < config.CurrentEquationConfig.Length; i++)
            {
                config.CurrentEquationConfig[i].timeOfLastAlarm = 0;
            }

            // clear channels  
            for (int i = 0; i < config.CurrentSysSettings.TotalGroups; i++)
            {
                // VirtualListSize is set to 0 along with the clear, so the list view stops asking
                // for rows of the discarded data.
                group[i].ClearChannels();

                group[i].listViewChannelData.Clear();
                group[i].listViewChannelData.VirtualListSize = 0;
            }

            // Both arrays get one slot per channel (TotalChannels) and are filled with empty lists
            // below. Only ChannelLoggingData receives a value in this method.
            ChannelLoggingData = new List<float>[config.CurrentSysSettings.TotalChannels];
            NewLoggingData = new List<float>[config.CurrentSysSettings.TotalChannels];


            for (int i = 0; i < config.CurrentSysSettings.TotalChannels; i++)
            {
                ChannelLoggingData[i] = new List<float>();
                NewLoggingData[i] = new List<float>();
            }

            InitializeDataTab(true);

            // StartTime is in TickCount milliseconds. Elapsed time is kept in hours: a difference
            // of 90,000 ms gives 90000 / 3,600,000 = 0.025. For this first row the difference is
            // close to 0.
            StartTime = Environment.TickCount;

            StartTimeDateTime = DateTime.Now;
            // record the elapsed time
            float elapsedTime;
            elapsedTime = (Environment.TickCount - StartTime) / (1000.0f * 3600);

            // The loop stops at whichever array is shorter. sensorNumber is 1-based and is only
            // used when it lies in 1..ChannelLoggingData.Length; any other value yields 0. Only
            // EQUATION_TYPE_AVERAGE copies a measurement. AVG_DIFF and unknown types also yield 0.
            for (int i = 0; i < config.CurrentEquationConfig.Length && i < measurements1.Length; i++)
            {
                float equationValue = 0f;
                if (config.CurrentEquationConfig[i].sensorNumber > 0 && config.CurrentEquationConfig[i].sensorNumber <= ChannelLoggingData.Length)
                {
                    switch (config.CurrentEquationConfig[i].equationType)
                    {
                        case Configuration.EQUATION_TYPE_AVERAGE:
                            // Example: sensorNumber 3 reads measurements1[2].
                            equationValue = measurements1[config.CurrentEquationConfig[i].sensorNumber - 1];
                            break;

                        case Configuration.EQUATION_TYPE_AVG_DIFF:
                            equationValue = 0;
                            break;

                        default:
                            // not defined
                            equationValue = 0;
                            break;
                    }
                }
                else
                {
                    equationValue = 0;
                }
                // channelID is also 1-based, so channelID 10 writes measurements1[9].
                measurements1[config.CurrentEquationConfig[i].channelID - 1] = equationValue;
            }

            // store the elasped time in the list and the logging data in the logging data list.
            ElapsedTimeData.Add(elapsedTime);

            // Put sampling data to Channel lists
            for (int i = 0; i < RealTimeDataFrames.Length; i++)
            {

                // Each value in RealTimeDataFrames becomes the first sample in the list of the
                // channel with the same index.
                ChannelLoggingData[i].Add(RealTimeDataFrames[i]);
            }

            // Only one time entry was added above, so dataCount is 1 here.
            int dataCount = ElapsedTimeData.Count;
            // Update Channels
            for (int g = 0; g < group.Length; g++)
            {
                ((Axis)((XYGraph)group[g].scatterGraphMain).YAxes[0]).Caption = "Pressure(" + GetUnitNamePressure(Sensor.SENSOR_TYPE_PRESSURE, config.CurrentSysSettings.PressureOffset) + ")";
                ((Axis)((XYGraph)group[g].scatterGraphMain).YAxes[1]).Caption = "Temperature(" + config.CurrentSysSettings.UnitSet[1] + ")";
                ((Axis)((XYGraph)group[g].scatterGraphMain).YAxes[2]).Caption = "Flowrate(" + config.CurrentSysSettings.UnitSet[2] + ")";


                ((Axis)((XYGraph)group[g].scatterGraphGeneral).YAxes[0]).Caption = "Pressure(" + GetUnitNamePressure(Sensor.SENSOR_TYPE_PRESSURE, config.CurrentSysSettings.PressureOffset) + ")";
                ((Axis)((XYGraph)group[g].scatterGraphGeneral).YAxes[1]).Caption = "Temperature(" + config.CurrentSysSettings.UnitSet[1] + ")";
                ((Axis)((XYGraph)group[g].scatterGraphGeneral).YAxes[2]).Caption = "Flowrate(" + config.CurrentSysSettings.UnitSet[2] + ")";

                ((Axis)((XYGraph)group[g].scatterGraphRealtime).YAxes[0]).Caption = "Pressure(" + GetUnitNamePressure(Sensor.SENSOR_TYPE_PRESSURE, config.CurrentSysSettings.PressureOffset) + ")";
                ((Axis)((XYGraph)group[g].scatterGraphRealtime).YAxes[1]).Caption = "Temperature(" + config.CurrentSysSettings.UnitSet[1] + ")";
                ((Axis)((XYGraph)group[g].scatterGraphRealtime).YAxes[2]).Caption = "Flowrate(" + config.CurrentSysSettings.UnitSet[2] + ")";

                // The axis captions are set before these calls, so all three graphs of each group
                // show the pressure unit from GetUnitNamePressure and the temperature and flow
                // units from UnitSet[1] and UnitSet[2].
                group[g].UpdateDataListThread(dataCount);
                group[g].PlotThread(dataCount);
            }
            // LoggingPaused was set to false at the top, so the initial row is written to
            // FileName.
            if (!LoggingPaused)
                FileRW.AppendDataToFile(FileName, elapsedTime, RealTimeDataFrames);

            // RecordingRate is in seconds and Interval is in milliseconds, so a rate of 5 gives
            // 5000. The timer is enabled last, so the first tick comes one full interval after the
            // initial row.
            timerLogFile.Interval = config.CurrentSysSettings.RecordingRate * 1000;
            timerLogFile.Enabled = true;
        }

        private void buttonReadSensorList_Click(object sender, EventArgs e)
        {
            // The sensor list is read back from the router, with no change made to the grid here.
            ReadSensorListFromRouter();
        }

        private void buttonWriteSensorList_Click(object sender, EventArgs e)
        {
            // 0xFFFF marks a slot with no sensor. Every slot is reset first, so rows removed since
            // the last write do not keep old serial numbers.
            for (int i = 0; i < maxChannelCount; i++)
                SensorList[i] = 0xFFFF;

            // Grid row i fills slot i. The add and insert handlers refuse rows beyond
            // maxChannelCount, so for grids built through them the row count fits the list.
            for (int i = 0; i < dataGridViewSensorSettings.RowCount; i++)
            {
                // An empty serial cell leaves its slot at 0xFFFF. Text that is not a valid UInt32
                // throws out of this handler.
                if (dataGridViewSensorSettings.Rows[i].Cells[1].Value != null)
                    SensorList[i] = UInt32.Parse(dataGridViewSensorSettings.Rows[i].Cells[1].Value.ToString());
            }
            // The whole list goes to the router, including the 0xFFFF slots.
            WriteSensorListToRouter(SensorList);
        }

        /// <summary>
        /// The workflow is: validate, confirm, compute a new ConfigurationID, save settings, build
        /// the system and sensor configuration, write to file and router, then reinitialize. Any
        /// exception shows the generic failure message. finally restores the cursor and panels on
        /// every path, early returns included.
        /// </summary>
        private void buttonApplyConfigurationChange_Click(object sender, EventArgs e)
        {
            try
            {
                // The panels stay disabled while the work runs so the inputs cannot be edited
                // halfway. finally turns them back on.
                this.Cursor = Cursors.WaitCursor;
                this.panelConfigBottom.Enabled = false;
                this.tableLayoutPanelConfigAll.Enabled = false;

                // When validation fails, nothing else happens apart from the cleanup in finally.
                if (ValidateInputValues())
                {
                    // MessageBoxDefaultButton.Button2 makes No the default answer.
                    DialogResult d = MessageBox.Show("Applying changes will erase all previous configuration and settings. \n\n" +
                                                    "Do you want to continue?",
                                                    "Warning",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                                    MessageBoxDefaultButton.Button2);

                    if (d == DialogResult.Yes)
                    {
                        bool sensorTypeChanged = false;
                        // configurationOK stays false unless every step through the router write
                        // succeeds.
                        configurationOK = false;

                        int LSDID = 0;
                        int CID = 0;
                        // Only the SYSTEM tool splits ConfigurationID into LSDID and CID. Other
                        // tool types increment the whole ID further down.
                        if (toolType == TOOL_TYPE.SYSTEM)
                        {
                            // A user-defined ID different from the stored LSDID counts as a sensor
                            // change.
                            if (config.CurrentSysSettings.LSDID.CompareTo(textBoxUserdefinedID.Text) != 0)
                                sensorTypeChanged = true;

                            // Any difference in row count counts as a change. Otherwise each row's
                            // serial and type are compared in order, and the loop stops at the
                            // first mismatch.
                            if (dataGridViewSensorSettings.Rows.Count != config.CurrentSensorConfig.Length)
                                sensorTypeChanged = true;
                            else
                                for (int i = 0; i < dataGridViewSensorSettings.Rows.Count; i++)
                                {
                                    UInt32 parsedSerial;

                                    // A serial that does not parse is compared as 0. A cell with a
                                    // null Value throws at ToString, which ends in the catch below
                                    // with the failure message.
                                    UInt32 serialNumber = (UInt32.TryParse(dataGridViewSensorSettings.Rows[i].Cells[1].Value.ToString(), out parsedSerial) ? parsedSerial : 0);
                                    if (config.CurrentSensorConfig[i].sensorSN != serialNumber)
                                    {
                                        sensorTypeChanged = true;
                                        break;
                                    }
                                    else if (config.CurrentSensorConfig[i].sensorType != GetSensorType(dataGridViewSensorSettings.Rows[i].Cells[2].Value.ToString(), config.TypeList))
                                    {
                                        sensorTypeChanged = true;
                                        break;
                                    }
                                }
                            // The high byte of ConfigurationID is LSDID and the low byte is CID.
                            // For example, 773 splits into LSDID 3 and CID 5.
                            LSDID = config.CurrentSysSettings.ConfigurationID / 256;
                            CID = config.CurrentSysSettings.ConfigurationID % 256;

                            // LSDID moves on only when sensors changed, and wraps 255 to 0.
                            if (sensorTypeChanged)
                                LSDID = (LSDID + 1) % 256;

                            // CID moves on with every apply and wraps within 0..199, so 199
                            // becomes 0.
                            CID = (CID + 1) % 200;
                        }

                        // set up system configuration
                        if (!SetupSystemConfig())
                        {
                            // Returning here leaves configurationOK false. finally still
                            // re-enables the panels.
                            MessageBox.Show("Failed to apply changes. Please try again");
                            return;
                        }

                        Settings.Default.TimeFormat = comboBoxTimeFormat.SelectedIndex;

                        // Density text that is not a float throws here, before anything is saved.
                        Settings.Default.Density = float.Parse(textBoxDensity.Text);

                        // Settings are saved before SetupSensorConfig runs, so they persist even
                        // if that step fails.
                        Settings.Default.Save();

                        // set up sensor configuration
                        if (!SetupSensorConfig())
                        {
                            MessageBox.Show("Failed to apply changes. Please try again");
                            return;
                        }

                        // update configuration ID
                        if (toolType == TOOL_TYPE.SYSTEM)
                        {
                            // The ID is packed again from the two parts. For example, LSDID 4 and
                            // CID 6 give 4*256+6 = 1030.
                            config.CurrentSysSettings.ConfigurationID = (UInt16)(LSDID * 256 + CID);
                        }
                        else
                        {
                            // The ID wraps at 65535, so 65534 becomes 0.
                            config.CurrentSysSettings.ConfigurationID = (UInt16)((config.CurrentSysSettings.ConfigurationID + 1) % 65535);
                        }

                        // The file is written first, then the router. The argument 2 is passed
                        // through as it stands.
                        WriteAllConfigurationsToFile();

                        WriteAllConfigurationsToRouter(2);

                        configurationOK = true;
                        // While Initialize runs, InitializationFinished is false, so
                        // timerRealtimeLogging_Tick skips UpdateSensorStatus until the flag is set
                        // again.
                        InitializationFinished = false;
                        Initialize(RouterConnectOK);
                        InitializationFinished = true;

                        // sensorChanged is set by the add, insert and remove handlers. The status
                        // grid is rebuilt only when one of them ran since the last apply.
                        if (sensorChanged)
                        {
                            sensorChanged = false;
                            InitializeSensorStatusDataGridView();
                        }

                        MessageBox.Show("Changes applied.\n");
                        // Apply stays disabled, in regular font, until EnableApplyRefresh is
                        // called again.
                        buttonApplyConfigurationChange.Enabled = false;
                        buttonApplyConfigurationChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);

                        checksensortype = true;
                        // Paging restarts at 1, and its maximum follows group.Length as Initialize
                        // left it.
                        numericUpDownPaging.Value = 1;
                        numericUpDownPaging.Maximum = group.Length;
                    }
                    else
                    {
                        // When the user answers No, the edits are kept and Apply stays available.
                        EnableApplyRefresh();
                    }
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception)
            {
                // Failures before configurationOK is set to true leave it false.
                MessageBox.Show("Failed to apply changes. Please try again");
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.panelConfigBottom.Enabled = true;
                this.tableLayoutPanelConfigAll.Enabled = true;
            }
        }


        /// <summary>
        /// The new row is added at the end of the grid. Any exception is swallowed without a
        /// message.
        /// </summary>
        private void buttonAddSensorRow_Click(object sender, EventArgs e)
        {
            try
            {
                
                // The limit of 8 applies only to the SYSTEM tool. It checks the literal combo text
                // "1".
                if (dataGridViewSensorSettings.RowCount >= 8 && comboBoxSamplingRate.Text == "1" && toolType == TOOL_TYPE.SYSTEM)
                    {
                        MessageBox.Show("Cannot have more than 8 sensors when Sampling Rate is 1 sec/sample.");
                        return;
                    }
                    // Limit checks use RowCount before adding, so the grid never grows past
                    // maxChannelCount through this handler.
                    if (dataGridViewSensorSettings.RowCount >= maxChannelCount)
                    {
                        MessageBox.Show("Cannot have more than " + maxChannelCount.ToString() + " sensors.");
                        return;
                    }
                    dataGridViewSensorSettings.Rows.Add();
                    // This is the row just added, at the last index.
                    DataGridViewComboBoxCell c = (DataGridViewComboBoxCell)dataGridViewSensorSettings.Rows[dataGridViewSensorSettings.Rows.Count - 1].Cells[2];
                    // For ROUTER, the fourth type option is removed and the drop-down shows 2
                    // items. A cell with a different item count is left unchanged.
                    if (toolType == TOOL_TYPE.ROUTER && c.Items.Count == 4)
                    {
                        c.ValueMember = "Type";
                        c.Items.RemoveAt(3);
                        c.MaxDropDownItems = 2;
                    }
                    // Column 0 holds the 1-based row number. Columns 4 and 5 default to a
                    // two-digit channel name, so row 7 gets "CH07".
                    dataGridViewSensorSettings.Rows[dataGridViewSensorSettings.Rows.Count - 1].Cells[0].Value = (dataGridViewSensorSettings.Rows.Count).ToString();
                    dataGridViewSensorSettings.Rows[dataGridViewSensorSettings.Rows.Count - 1].Cells[3].Value = "1";
                    dataGridViewSensorSettings.Rows[dataGridViewSensorSettings.Rows.Count - 1].Cells[4].Value = "CH" + (dataGridViewSensorSettings.Rows.Count).ToString("00");
                    dataGridViewSensorSettings.Rows[dataGridViewSensorSettings.Rows.Count - 1].Cells[5].Value = "CH" + (dataGridViewSensorSettings.Rows.Count).ToString("00"); ;
                    dataGridViewSensorSettings.Rows[dataGridViewSensorSettings.Rows.Count - 1].Cells[6].Value = "1";
                    dataGridViewSensorSettings.Rows[dataGridViewSensorSettings.RowCount - 1].Selected = true;
                    // Both flags together make the apply handler rebuild the sensor status grid.
                    EnableApplyRefresh();
                    sensorChanged = true;
                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes the selected row, plus the row below it when the selected row is P+T. Column 0
        /// is then renumbered. Exceptions are swallowed.
        /// </summary>
        private void buttonRemoveSensorRow_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewSensorSettings.SelectedRows.Count > 0)
                {
                    // A row directly below a P+T row is treated as its paired temperature row, so
                    // it cannot be removed on its own.
                    if (dataGridViewSensorSettings.SelectedRows[0].Index > 0 &&
                        (string)dataGridViewSensorSettings.Rows[dataGridViewSensorSettings.SelectedRows[0].Index - 1].Cells[2].Value == "P+T")
                    {
                        MessageBox.Show("Cannot remove a P+T Temperature sensor manually.  Change the previous sensor type to Pressure.");
                        return;
                    }
                    // The number shown is the 1-based row position, and No is the default answer.
                    DialogResult d = MessageBox.Show("Are you sure you want to remove the sensor #" + (dataGridViewSensorSettings.SelectedRows[0].Index + 1).ToString() + "?",
                                                        "Warning",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                                        MessageBoxDefaultButton.Button2);

                    if (d == DialogResult.Yes && dataGridViewSensorSettings.RowCount > 0)
                    {
                        if (dataGridViewSensorSettings.SelectedRows.Count != 0)
                        {
                            // P+T removal check
                            if (dataGridViewSensorSettings.SelectedRows[0].Index < dataGridViewSensorSettings.Rows.Count - 1 &&
                                (string)dataGridViewSensorSettings.Rows[dataGridViewSensorSettings.SelectedRows[0].Index].Cells[2].Value == "P+T")
                            {
                                // The row after the P+T row is removed first, so that the P+T
                                // row's index is still valid for the removal below.
                                dataGridViewSensorSettings.Rows.RemoveAt(dataGridViewSensorSettings.SelectedRows[0].Index + 1);

                                // Re-arranges the rows after deletion
                                if (dataGridViewSensorSettings.SelectedRows.Count != 0)
                                {
                                    // Renumbering starts at the row after the current selection,
                                    // and the rows from there on get i+1.
                                    int rowIndex = dataGridViewSensorSettings.SelectedRows[0].Index + 1;
                                    for (int i = rowIndex; i < dataGridViewSensorSettings.Rows.Count; i++)
                                    {
                                        dataGridViewSensorSettings.Rows[i].Cells[0].Value = (i + 1).ToString();
                                    }
                                }
                            }

                            // After this removal, renumbering starts at whatever row the grid now
                            // has selected. Rows above it keep their numbers.
                            dataGridViewSensorSettings.Rows.RemoveAt(dataGridViewSensorSettings.SelectedRows[0].Index);

                            // Re-arranges the rows after deletion
                            if (dataGridViewSensorSettings.SelectedRows.Count != 0)
                            {
                                int rowIndex = dataGridViewSensorSettings.SelectedRows[0].Index;
                                for (int i = rowIndex; i < dataGridViewSensorSettings.Rows.Count; i++)
                                {
                                    dataGridViewSensorSettings.Rows[i].Cells[0].Value = (i + 1).ToString();
                                    
                                }
                            }
                            
                        }


                        // If the rows contain no index
                        else
                        {
                            // With no selection left at this point, the last row is removed
                            // instead.
                            dataGridViewSensorSettings.Rows.RemoveAt(dataGridViewSensorSettings.Rows.Count - 1);
                        }
                    }

                    EnableApplyRefresh();
                    sensorChanged = true;
                }
                
            }
            // On sensor Remove
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Inserts a blank row at the selected position, or just below it when the selected row is
        /// the partner of a P+T row. It fills defaults and renumbers the rows after it. Exceptions
        /// are swallowed.
        /// </summary>
        private void buttonInsertSensorRow_Click(object sender, EventArgs e)
        {
            try
            {
               
                
                    if (dataGridViewSensorSettings.RowCount >= 8 && comboBoxSamplingRate.Text == "1" && toolType == TOOL_TYPE.SYSTEM)
                    {
                        MessageBox.Show("Cannot have more than 8 sensors when Sampling Rate is 1 sec/sample.");
                        return;
                    }
                    if (dataGridViewSensorSettings.RowCount >= maxChannelCount)
                    {
                        MessageBox.Show("Cannot have more than " + maxChannelCount.ToString() + " sensors.");
                        return;
                    }
                    // Without a selected row, nothing is inserted.
                    if (dataGridViewSensorSettings.RowCount < maxChannelCount && dataGridViewSensorSettings.SelectedRows.Count != 0)
                    {
                        // The new row takes the selected row's index and pushes that row down.
                        int rowIndex = dataGridViewSensorSettings.SelectedRows[0].Index;
                        // insert after P+T temperature
                        if (rowIndex > 0 && (string)dataGridViewSensorSettings.Rows[rowIndex - 1].Cells[2].Value == "P+T")
                            rowIndex++;
                        dataGridViewSensorSettings.Rows.Insert(rowIndex, 1);
                        // The same ROUTER trimming of type options as in the add handler is
                        // applied to the inserted row.
                        DataGridViewComboBoxCell c = (DataGridViewComboBoxCell)dataGridViewSensorSettings.Rows[rowIndex].Cells[2];
                        if (toolType == TOOL_TYPE.ROUTER && c.Items.Count == 4)
                        {
                            c.ValueMember = "Type";
                            c.Items.RemoveAt(3);
                            c.MaxDropDownItems = 2;
                        }
                        // Defaults match the add handler. Columns 7 and 8 are set empty as well.
                        dataGridViewSensorSettings.Rows[rowIndex].Cells[0].Value = (rowIndex + 1).ToString();
                        dataGridViewSensorSettings.Rows[rowIndex].Cells[4].Value = "CH" + (rowIndex + 1).ToString("00");
                        dataGridViewSensorSettings.Rows[rowIndex].Cells[5].Value = "CH" + (rowIndex + 1).ToString("00");
                        dataGridViewSensorSettings.Rows[rowIndex].Cells[6].Value = "1";
                        dataGridViewSensorSettings.Rows[rowIndex].Cells[7].Value = "";
                        dataGridViewSensorSettings.Rows[rowIndex].Cells[8].Value = "";

                        // Every row after the inserted one moves down by one, so its number
                        // becomes i+1.
                        for (int i = rowIndex + 1; i < dataGridViewSensorSettings.Rows.Count; i++)
                        {
                            dataGridViewSensorSettings.Rows[i].Cells[0].Value = (i + 1).ToString();
                        }
                        dataGridViewSensorSettings.Rows[rowIndex].Selected = true;
                    }
                    EnableApplyRefresh();
                    sensorChanged = true;
               
            }
            //On sensor Insert
            catch (Exception)
            {
            }
        }

        private void comboBoxSamplingRate_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recording rates are every multiple of samplingrate from 1 to 3600. Push rates are every
        /// multiple from 1 to 60, and the first entry of each list is selected. Example: 15 gives
        /// recording rates 15, 30, …, 3600 (240 items) and push rates 15, 30, 45, 60.
        /// </summary>
        private void GenerateRecordingRate(UInt32 samplingrate)
        {
            // 3600 itself is accepted and gives one recording rate, 3600.
            if (samplingrate > 3600)
            {
                MessageBox.Show("Sampling rate cannot be greater than 3600 seconds.");
                return;
            }
            try
            {
                comboBoxRecordingRate.Items.Clear();

                // A samplingrate of 0 throws DivideByZeroException here. The catch swallows it and
                // leaves the recording list empty.
                for (UInt32 result = 1; result <= 3600; result++)
                {
                    if (result % samplingrate == 0)
                    {
                        comboBoxRecordingRate.Items.Add(result);
                    }
                }
                comboBoxRecordingRate.SelectedIndex = 0;

                comboBoxPushDataRate.Items.Clear();

                for (UInt32 result = 1; result <= 60; result++)
                {
                    if (result % samplingrate == 0)
                    {
                        comboBoxPushDataRate.Items.Add(result);
                    }
                }
                // When samplingrate is above 60 the push list is empty, so this throws. The
                // recording list is already filled by then.
                comboBoxPushDataRate.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The sampling choices depend on the device and LoRa mode, and comboBoxSamplingRate2 is
        /// then given the same list.
        /// </summary>
        private void UpdateSampleRateOptions(int deviceIDValue, int loraModeValue)
        {
            try
            {
                comboBoxSamplingRate.Items.Clear();

                // For the LoRa gateway in Mode3_PowerSaving, only 10 to 60 in steps of 10 are
                // offered.
                if (deviceIDValue == Configuration.DEVICEID_GATEWAYLORA && loraModeValue == (int)GlobalConstants.LoraTransmissionModeEnum.Mode3_PowerSaving)
                {
                    comboBoxSamplingRate.Items.Add("10");
                    comboBoxSamplingRate.Items.Add("20");
                    comboBoxSamplingRate.Items.Add("30");
                    comboBoxSamplingRate.Items.Add("40");
                    comboBoxSamplingRate.Items.Add("50");
                    comboBoxSamplingRate.Items.Add("60");
                }
                else
                {
                    comboBoxSamplingRate.Items.Add("1");
                    comboBoxSamplingRate.Items.Add("2");
                    comboBoxSamplingRate.Items.Add("3");
                    comboBoxSamplingRate.Items.Add("4");
                    comboBoxSamplingRate.Items.Add("5");
                    comboBoxSamplingRate.Items.Add("6");
                    comboBoxSamplingRate.Items.Add("7");
                    comboBoxSamplingRate.Items.Add("8");
                    comboBoxSamplingRate.Items.Add("9");
                    comboBoxSamplingRate.Items.Add("10");
                    comboBoxSamplingRate.Items.Add("15");
                    comboBoxSamplingRate.Items.Add("20");
                    comboBoxSamplingRate.Items.Add("25");
                    comboBoxSamplingRate.Items.Add("30");
                    comboBoxSamplingRate.Items.Add("60");
                }


                comboBoxSamplingRate2.Items.Clear();

                // The second combo copies the first item by item, so both show the same choices.
                for (int i = 0; i < comboBoxSamplingRate.Items.Count; i++)
                {
                    comboBoxSamplingRate2.Items.Add(comboBoxSamplingRate.Items[i]);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// stopUpdating is cleared on every tab change. Only tabs 0 and 3 trigger a resize.
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            stopUpdating = false;
            switch (tabControlMain.SelectedIndex)
            {
                case 0:     // Configuration
                    ResizeDataTab();
                    break;

                case 1:     // Data
                    break;
                case 2:     // Configuration File
                    break;


                case 3:     // File
                    ResizeDataTabFile();

                    break;
            }
        }

        /// <summary>
        /// The timer is stopped while UpdateSensorStatus runs and started afterwards, so the next
        /// tick comes a full interval after the work finishes.
        /// </summary>
        private void timerRealtimeLogging_Tick(object sender, EventArgs e)
        {
            timerRealtimeLogging.Stop();

            // Skipped while the apply handler is reinitializing.
            if (InitializationFinished)
            {

                UpdateSensorStatus();
             
            }
            
            timerRealtimeLogging.Start();
        }

        private void buttonAdvancedConfigure_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The prompt text depends on LoggingStarted, and No is the default. Any answer other than
        /// Yes cancels the close.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
           

            DialogResult answer = DialogResult.No;

            if (!LoggingStarted)
            {
                answer = MessageBox.Show("Do you really want to exit the application?", "",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2);
            }
            else
            {
                answer = MessageBox.Show("Logging data is still running! Do you still want to exit RemoteView?", "",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2);
            }
            if (answer != DialogResult.Yes)
            {
                e.Cancel = true;
            }
            else
            {
                // On exit the realtime timer stops, the status form is closed if it is still open,
                // settings are saved, and RemoteView.exe is started from the current directory if
                // the file is there.
                timerRealtimeLogging.Enabled = false;
                if (formDisplayStatus != null && !formDisplayStatus.IsDisposed)
                {
                    formDisplayStatus.Close();
                }
             
                Settings.Default.Save();

                // Open splash screen
                if (File.Exists(Environment.CurrentDirectory + "/RemoteView.exe"))
                {
                    System.Diagnostics.Process.Start(Environment.CurrentDirectory + "/RemoteView.exe");
                }
            }
            
        }

        /// <summary>
        /// This handler and the four after it each apply one LayoutMode to every group, then set
        /// the Y-axis visibility for the same mode.
        /// </summary>
        private void buttonNormalLayout_Click(object sender, EventArgs e)
        {
            for (int g = 0; g < group.Length; g++)
            {
                group[g].SetLayoutMode((int)LayoutMode.W1200H537);
                group[g].SetupYAxesVisibleByLayoutMode((int)LayoutMode.W1200H537);
            }
        }

        private void buttonDataTableOnly_Click(object sender, EventArgs e)
        {
            for (int g = 0; g < group.Length; g++)
            {
                group[g].SetLayoutMode((int)LayoutMode.MainFieldPanoram);
                group[g].SetupYAxesVisibleByLayoutMode((int)LayoutMode.MainFieldPanoram);
            }
        }

        private void buttonWiderTable_Click(object sender, EventArgs e)
        {
            for (int g = 0; g < group.Length; g++)
            {
                group[g].SetLayoutMode((int)LayoutMode.MainDataTable);
                group[g].SetupYAxesVisibleByLayoutMode((int)LayoutMode.MainDataTable);
            }
        }

        private void buttonOverall_Click(object sender, EventArgs e)
        {
            for (int g = 0; g < group.Length; g++)
            {
                group[g].SetLayoutMode((int)LayoutMode.W1470H537);
                group[g].SetupYAxesVisibleByLayoutMode((int)LayoutMode.W1470H537);
            }
        }

        private void buttonTopExpend_Click(object sender, EventArgs e)
        {
            for (int g = 0; g < group.Length; g++)
            {
                group[g].SetLayoutMode((int)LayoutMode.W1470H1397);
                group[g].SetupYAxesVisibleByLayoutMode((int)LayoutMode.W1470H1397);
            }
        }

        private void numericEdit1_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The border and the path text change as soon as a file is chosen. If the load then
        /// throws, the exception is swallowed and the previous image stays.
        /// </summary>
        private void buttonAddLogoPath_Click(object sender, EventArgs e)
        {
            openFileDialogDataFile.FileName = "Image";
            openFileDialogDataFile.Filter = "JPG files (*.jpg)|*.jpg";
            if (openFileDialogDataFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pictureBoxLogo.BorderStyle = BorderStyle.None;
                textBoxLogoImage.Text = openFileDialogDataFile.FileName;
                try
                {
                    using
                    (System.IO.FileStream fs = new System.IO.FileStream(openFileDialogDataFile.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    using (Bitmap bmp = new Bitmap(fs))
                    {
                        // A Bitmap built from a stream needs that stream to stay open. A copy of
                        // its pixels is made so the image outlives the FileStream closed by using.
                        pictureBoxLogo.Image = new Bitmap(bmp);
                    }
                    

                 
                    
                }
                catch (Exception)
                {

                }
            }
        }
    }
    
}
