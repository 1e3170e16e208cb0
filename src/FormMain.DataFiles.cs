/*
 * Loads logged data files into the report and data tabs, reacts to edits on the configuration
 * controls, and runs the timer that turns each live sample frame into derived values, alarm state,
 * buffered history and file appends. Both file-open paths read through FileRW.ReadFile, check
 * channel names with LoadDataFileConfigurations, drop empty channels with removeNullData, and then
 * rebuild channel groups before plotting. They share the eTime and ChData fields, which ReadFile
 * assigns through out parameters even when it returns false. Every configuration handler except
 * the radio-channel one ends in EnableApplyRefresh, which lights the apply and refresh buttons
 * until a refresh turns apply off again. On each tick, equation values are written into
 * RealTimeDataFrames before UpdateAlarmStatus reads that array, and only then is the frame stored
 * in memory and in the log file.
 */
namespace SolvaTo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using System.Linq;

    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Windows.Forms;
    using CrystalDecisions.Shared;
    using NationalInstruments.UI.WindowsForms;
    using NationalInstruments.UI;


    public partial class FormMain : Form
    {
        /// <summary>
        /// Reads a .log file into eTime and ChData and fills the report tab: summary text, a
        /// channel tree with every node checked, cleared markers, and the report graph. The wait
        /// cursor set here is reset on each exit path, including the early returns when ReadFile
        /// reports failure. Any exception, for example from an empty time array or an empty unit
        /// set, ends in the generic failure box instead of reaching the caller.
        /// </summary>
        private void LoadReportFile(string fileName)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                string[] eDataChannelNames;
                string eDataChannelsJobInfo;
                // When the chosen file is the one currently being logged to, a snapshot copy with
                // a "tmp" suffix is read instead, so the reader works on fixed content while
                // appends to the live file go on. Any old copy is deleted first because File.Copy
                // without overwrite throws when the target exists. The copy is deleted again after
                // reading, whether or not the read succeeded.
                if (fileName == loggingFileName)
                {
                    System.IO.File.Delete(fileName + "tmp");
                    System.IO.File.Copy(fileName, fileName + "tmp");
                    // From here on fileName names the copy, so the summary below shows the "tmp"
                    // name.
                    fileName += "tmp";
                    if (!FileRW.ReadFile(fileName, out eTime, out ChData, out eDataChannelNames,
                        out eDataChannelsJobInfo))
                    {
                        System.IO.File.Delete(fileName);
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    System.IO.File.Delete(fileName);
                }
                else if (!FileRW.ReadFile(fileName, out eTime, out ChData, out eDataChannelNames,
                    out eDataChannelsJobInfo))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                string[] nullChannelIndices;

                // This matches the channel names in the file against its configuration.
                // nullChannelIndices feeds removeNullData, which drops the channels with no data.
                bool checkResult = LoadDataFileConfigurations(eDataChannelNames, out nullChannelIndices, fileName);

                if (checkResult)
                {
                    // removeNullData returns the filtered array through its out parameter, which
                    // is assigned back to ChData, so ChannelNumber counts only the channels kept,
                    // not every channel in the file.
                    removeNullData(ChData, out ChData, nullChannelIndices);

                    ChannelNumber = ChData.Length;

                    SetupChannelGroupsForFile(out groupf);

                    // The last time stamp is shown as the logging duration. An empty time array
                    // throws here and lands in the catch below.
                    double duration = eTime[eTime.Length - 1];

                    richTextBoxFileSummary.Clear();
                    richTextBoxFileSummary.AppendText("  File Name:        " + fileName);
                    richTextBoxFileSummary.AppendText("\n  Total Groups:     " + config.DataFileSysSettings.TotalGroups.ToString());
                    richTextBoxFileSummary.AppendText("\n  Total Channels:   " + config.DataFileSysSettings.TotalChannels.ToString());
                    richTextBoxFileSummary.AppendText("\n  Start Time:       " + config.DataFileSysSettings.JobStartTime);
                    richTextBoxFileSummary.AppendText("\n  Logging Duration: " + duration.ToString("n3"));
                    // A rate of zero is shown as a blank field instead of the digit 0. The
                    // recording rate below follows the same rule.
                    if (config.DataFileSysSettings.SamplingRate.ToString() == "0")
                    {
                        richTextBoxFileSummary.AppendText("\n  Sampling Rate:   ");
                    }
                    else
                    {
                        richTextBoxFileSummary.AppendText("\n  Sampling Rate:   " + config.DataFileSysSettings.SamplingRate.ToString());
                    }
                    if (config.DataFileSysSettings.RecordingRate.ToString() == "0")
                    {
                        richTextBoxFileSummary.AppendText("\n  Recording Rate:  ");
                    }
                    else
                    {
                        richTextBoxFileSummary.AppendText("\n  Recording Rate:  " + config.DataFileSysSettings.RecordingRate.ToString());
                    }
                    string tempUnit = "";
                    // Joins the units with ", " and then cuts the last two characters to drop the
                    // trailing separator, so {"psi", "degF"} becomes "psi, degF". An empty UnitSet
                    // makes the Substring length negative, which throws and is reported as a
                    // failed open.
                    for (int i = 0; i < config.DataFileSysSettings.UnitSet.Length; i++)
                    {
                        tempUnit += config.DataFileSysSettings.UnitSet[i] + ", ";
                    }
                    richTextBoxFileSummary.AppendText("\n  Units:    " + tempUnit.Substring(0, tempUnit.Length - 2).Replace(",N/A", "").Replace(",  N/A", ""));
                    richTextBoxFileSummary.AppendText("\n  Wireless Radio:   Channel " + config.DataFileSysSettings.RadioChannel.ToString());
                    richTextBoxFileSummary.AppendText("\n  Site Description:" + config.DataFileSysSettings.LSDID);

                    // The tree is rebuilt from the groups just set up, and the graph, annotations,
                    // marker buttons and marked-point grid are cleared, so nothing from the
                    // previously loaded file stays selectable.
                    treeViewChannelDataList.Nodes.Clear();

                    AddNodes(groupf, eDataChannelNames);

                    scatterReportGraph.Plots.Clear();

                    labelReportSelectedPoint.Text = "Select a point on the graph";
                    buttonReportMarkerAdd.Enabled = false;
                    buttonReportMarkerRemove.Enabled = false;
                    scatterReportGraph.Annotations.Clear();

                    dataGridViewReportMarkedPoints.Rows.Clear();

                    treeViewChannelDataList.ExpandAll();

                    // Checking every group and its children selects all kept channels before
                    // PlotReportData runs, so the first plot of a file shows every channel.
                    foreach (TreeNode nodeGroup in treeViewChannelDataList.Nodes)
                    {
                        nodeGroup.Checked = true;
                        CheckAllChildNodes(nodeGroup, true);
                    }

                    GetTempChannelsInformation();

                    PlotReportData(ref eTime, ref ChData);
                    buttonPrintPreview.Enabled = true;
                    buttonPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);

                    // Cleared last, after all the programmatic node checks above, so the freshly
                    // loaded tree starts in the unchanged state.
                    isTreeViewChanged = false;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("This file is not correct logging file. Please check if it is corrupted.",
                       "File format problem found",
                       System.Windows.Forms.MessageBoxButtons.OK,
                       System.Windows.Forms.MessageBoxIcon.Error,
                       System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
                buttonPrintPreview.Enabled = true;
                buttonPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Failed to open the file. Please check and try again.", "",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Limits the dialog to existing .log files and hands the chosen path to LoadReportFile.
        /// Cancelling the dialog does nothing.
        /// </summary>
        private void buttonReadLoggingFile_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialogDataFile.Filter = "VELLABEX33 Data files (*.log)|*.log";
                openFileDialogDataFile.CheckFileExists = true;
                openFileDialogDataFile.CheckPathExists = true;

                DialogResult result = openFileDialogDataFile.ShowDialog();

                if (result == DialogResult.OK)
                {
                    LoadReportFile(openFileDialogDataFile.FileName);
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Failed to load the file for report. Please try again");
            }
        }

        /// <summary>
        /// Asks for a .dat target and leaves the writing to WriteAllConfigurationsToFileAs, whose
        /// boolean result picks the success or failure message. The existence checks are off, so a
        /// new file name is accepted.
        /// </summary>
        private void buttonExportConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog file = new SaveFileDialog();
                file.Filter = "VELLABEX33 configuration data file (*.dat)|*.dat";
                file.CheckFileExists = false;
                file.CheckPathExists = false;
                file.Title = "Export configuration to a file";

                DialogResult result = file.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string fileName = file.FileName;

                    bool isSaveInfoOK = WriteAllConfigurationsToFileAs(fileName);

                    if (isSaveInfoOK)
                    {
                        System.Windows.Forms.MessageBox.Show("The configuration information has been saved to the file " + fileName);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Failed to save the configuration information to the file " + fileName + ". Please try again.");
                    }
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Failed to export configuration information to the file");
            }
        }

        /// <summary>
        /// Normalises the main sampling rate and derives the recording rate from it. A blank or 0
        /// entry becomes 2. With more than 8 sensor rows on a system tool, 1 sec/sample is refused
        /// and reset to 2, which matches the sensor grid's refusal to add a ninth row at 1
        /// sec/sample.
        /// </summary>
        private void comboBoxSamplingRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxSamplingRate.Text == "0" || comboBoxSamplingRate.Text == "")
                {
                    comboBoxSamplingRate.Text = "2";
                }

                if (dataGridViewSensorSettings.RowCount > 8 && comboBoxSamplingRate.Text == "1" && toolType == TOOL_TYPE.SYSTEM)
                {
                    MessageBox.Show("Sampling Rate cannot be 1 sec/sample when there are more than 8 sensors.");
                    comboBoxSamplingRate.Text = "2";
                }

                // If the text is not a valid unsigned number, or GenerateRecordingRate throws, the
                // catch sets both the recording and push-data rates to 2 instead of deriving them.
                GenerateRecordingRate(uint.Parse(comboBoxSamplingRate.Text));
            }
            catch
            {
                comboBoxRecordingRate.Text = "2";
                comboBoxPushDataRate.Text = "2";
            }
            EnableApplyRefresh();

        }

        /// <summary>
        /// Applies the main box's checks to the second box, falling back to fallbackRate, and
        /// derives no recording rate. Exceptions are swallowed, so EnableApplyRefresh still runs.
        /// </summary>
        private void comboBoxSamplingRate2_SelectedIndexChanged(object sender, EventArgs e)
        {
            string fallbackRate;
            // The fallback value is taken from the first sampling-rate box. If that box is blank
            // or 0, the fallback is 2.
            if (comboBoxSamplingRate.Text == "0" || comboBoxSamplingRate.Text == "")
            {
                fallbackRate = "2";
            }
            else
            {
                fallbackRate = comboBoxSamplingRate.Text;
            }
            try
            {
                if (comboBoxSamplingRate2.Text == "0" || comboBoxSamplingRate2.Text == "")
                {
                    comboBoxSamplingRate2.Text = fallbackRate;
                }

                if (dataGridViewSensorSettings.RowCount > 8 && comboBoxSamplingRate2.Text == "1" && toolType == TOOL_TYPE.SYSTEM)
                {
                    MessageBox.Show("Sampling Rate cannot be 1 sec/sample when there are more than 8 sensors.");
                    comboBoxSamplingRate2.Text = fallbackRate;
                }
            }
            catch
            {
            }

            EnableApplyRefresh();
        }

        private void EventHandler_SettingsChanged(object sender, EventArgs e)
        {
            EnableApplyRefresh();
        }

        /// <summary>
        /// Marks the configuration as changed by enabling both buttons and setting them bold.
        /// buttonRefreshConfiguration_Click later returns the apply button to disabled and regular
        /// weight.
        /// </summary>
        private void EnableApplyRefresh()
        {
            buttonApplyConfigurationChange.Enabled = true;
            buttonApplyConfigurationChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            buttonRefreshConfiguration.Enabled = true;
            buttonRefreshConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
        }

        /// <summary>
        /// Commits a pending edit at once, so CellValueChanged fires as soon as a combo box or
        /// check box cell changes instead of when the user leaves the cell.
        /// </summary>
        private void dataGridViewSensorSettings_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridViewSensorSettings.IsCurrentCellDirty)
            {
                dataGridViewSensorSettings.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            EnableApplyRefresh();
        }

        /// <summary>
        /// Reacts to edits in columns 1 to 8 of the sensor grid. Column 2 holds the sensor type.
        /// Its value decides whether the column 3 cell is editable and, outside initial loading,
        /// whether a companion Temperature row is added or removed below. Column 0 holds the
        /// 1-based row number, rewritten after every insert or removal. Exceptions such as a null
        /// cell value are swallowed, and EnableApplyRefresh runs unless a limit check returns
        /// early.
        /// </summary>
        private void dataGridViewSensorSettings_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 || e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4
                || e.ColumnIndex == 5 || e.ColumnIndex == 6 || e.ColumnIndex == 7 || e.ColumnIndex == 8)
            {
                try
                {
                    if (e.RowIndex >= 0 && e.ColumnIndex == 2)
                    {
                        // Only a Flowrate type leaves the column 3 cell editable with normal
                        // colours. Every other type locks the cell here and greys it out.
                        if (dataGridViewSensorSettings.Rows[e.RowIndex].Cells[(e.ColumnIndex)].Value.ToString().Trim() != "Flowrate")
                        {
                            dataGridViewSensorSettings.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].ReadOnly = true;
                            dataGridViewSensorSettings.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Style.ForeColor = SystemColors.GrayText;
                            dataGridViewSensorSettings.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Style.BackColor = Color.WhiteSmoke;
                        }
                        else
                        {
                            dataGridViewSensorSettings.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].ReadOnly = false;
                            dataGridViewSensorSettings.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Style.ForeColor = SystemColors.ControlText;
                            dataGridViewSensorSettings.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Style.BackColor = SystemColors.Window;
                        }

                        // The flag keeps the program's own filling of the grid from inserting or
                        // deleting rows, so only later edits change the row layout.
                        if (!isInitialDataGridViewSensorSettings)
                        {
                            if (dataGridViewSensorSettings.Rows[e.RowIndex].Cells[(e.ColumnIndex)].Value.ToString().Trim() == "P+T")
                            {
                                {
                                    // The limits are checked before inserting, so >= counts the
                                    // row about to be added: with 8 rows at 1 sec/sample a ninth
                                    // is refused, in line with the > 8 rule in the sampling-rate
                                    // handlers. When a limit is hit, the method returns without
                                    // enabling apply or refresh, and the type cell keeps the value
                                    // P+T.
                                    if (dataGridViewSensorSettings.RowCount >= 8 && comboBoxSamplingRate.Text == "1" && toolType == TOOL_TYPE.SYSTEM)
                                    {
                                        MessageBox.Show("Cannot have more than 8 sensors when Sampling Rate is 1 sec/sample.");
                                        return;
                                    }

                                    if (dataGridViewSensorSettings.RowCount >= maxChannelCount)
                                    {
                                        MessageBox.Show("Cannot have more than " + maxChannelCount + " sensors.");
                                        return;
                                    }

                                    // A P+T sensor gets a Temperature row directly below it.
                                    // Changing row index 2 (shown as "3") inserts at index 3,
                                    // numbered "4". The new row copies columns 1 and 5, takes the
                                    // column 4 name with "_T" appended and sets column 6 to "1".
                                    // Rows from index 4 onward are renumbered "5", "6", and so on.
                                    int rowToInsert = e.RowIndex + 1;

                                    dataGridViewSensorSettings.Rows.Insert(rowToInsert, 1);

                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[0].Value = (rowToInsert + 1).ToString();
                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[1].Value = dataGridViewSensorSettings.Rows[rowToInsert - 1].Cells[1].Value;
                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[4].Value = dataGridViewSensorSettings.Rows[rowToInsert - 1].Cells[4].Value + "_T";
                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[5].Value = dataGridViewSensorSettings.Rows[rowToInsert - 1].Cells[5].Value;
                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[6].Value = "1";
                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[7].Value = "";
                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[8].Value = "";

                                    for (int i = rowToInsert + 1; i < dataGridViewSensorSettings.Rows.Count; i++)
                                    {
                                        dataGridViewSensorSettings.Rows[i].Cells[0].Value = (i + 1).ToString();
                                    }

                                    // The companion row's type and column 1 are locked so it stays
                                    // tied to its parent. The removal branch finds it again by a
                                    // matching column 1 value on the next row.
                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[(e.ColumnIndex)].Value = "Temperature";
                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[(e.ColumnIndex)].ReadOnly = true;
                                    dataGridViewSensorSettings.Rows[rowToInsert].Cells[1].ReadOnly = true;
                                }
                            }
                            else if (e.RowIndex < dataGridViewSensorSettings.RowCount - 1)
                            {
                                // When a row that is not P+T is followed by a row with the same
                                // column 1 value, that next row is taken as its companion and
                                // removed, and the rows after it are renumbered. The last row has
                                // no next row, so this check is skipped for it.
                                if (dataGridViewSensorSettings.Rows[e.RowIndex].Cells[(1)].Value.ToString().Trim() ==
                                    dataGridViewSensorSettings.Rows[e.RowIndex + 1].Cells[(1)].Value.ToString().Trim())
                                {
                                    dataGridViewSensorSettings.Rows.RemoveAt(e.RowIndex + 1);

                                    for (int i = e.RowIndex + 1; i < dataGridViewSensorSettings.Rows.Count; i++)
                                    {
                                        dataGridViewSensorSettings.Rows[i].Cells[0].Value = (i + 1).ToString();
                                    }
                                }
                            }
                            else
                            {
                                dataGridViewSensorSettings.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].ReadOnly = false;
                            }
                        }
                    }
                }
                catch
                {
                }

                EnableApplyRefresh();
            }
        }

        private void dataGridViewSensorSettings_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// A radio channel change only enables the apply-channel and recover-sensor buttons; it
        /// does not go through EnableApplyRefresh.
        /// </summary>
        private void comboBoxRadioChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonApplyChannel.Enabled = true;
            buttonApplyChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            buttonRecoverSensor.Enabled = true;
            buttonRecoverSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
        }

        /// <summary>
        /// Looks for the help file by relative path, so it is resolved against the current working
        /// directory, and the compiled help is preferred over the PDF. The missing-file message
        /// uses a temporary TopMost owner form so the box appears above other windows. That form is
        /// disposed once the box closes.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists("RemoteView.chm"))
            {
                System.Diagnostics.Process.Start(@"RemoteView.chm");
            }
            else if (System.IO.File.Exists("RemoteView.pdf"))
            {
                System.Diagnostics.Process.Start(@"RemoteView.pdf");
            }
            else
            {
                Form f = new Form() { TopMost = true };
                MessageBox.Show(f, "Help file not found.", "Help", MessageBoxButtons.OK, MessageBoxIcon.Question);
                f.Dispose();
            }
        }

        /// <summary>
        /// Re-reads the configuration through Initialize with the current router connection state,
        /// then disables the apply button. The refresh button is left enabled.
        /// </summary>
        private void buttonRefreshConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                Initialize(RouterConnectOK);
                buttonApplyConfigurationChange.Enabled = false;
                buttonApplyConfigurationChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Regular);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Failed to read configuration. Please try again");
            }
        }

        /// <summary>
        /// Only the entry at index 6 of the flow-rate unit list enables the density label, unit and
        /// text box. Any other choice disables them.
        /// </summary>
        private void comboBoxFlowrateUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableApplyRefresh();

            if (comboBoxFlowrateUnit.SelectedIndex == 6)
            {
                labelDensity.Enabled = true;
                labelDensityUnit.Enabled = true;
                textBoxDensity.Enabled = true;
            }
            else
            {
                labelDensity.Enabled = false;
                labelDensityUnit.Enabled = false;
                textBoxDensity.Enabled = false;
            }
        }

        /// <summary>
        /// Works out the step for thinning ElapsedTimeData to about newCount points, using integer
        /// division with a floor of 1. With newCount 300, 1000 samples give a step of 3, and 200
        /// samples give 0, which is raised to 1. newCount must not be zero, or the division throws.
        /// </summary>
        public void ResampleLoggingData()
        {
            int interval = ElapsedTimeData.Count / newCount;
            if (interval == 0)
            {
                interval = 1;
            }
            if (interval == pixCount)
            {
                for (int j = 0; j < ChannelLoggingData.Length; j++)
                {
                    if (ChannelLoggingData[j][ChannelLoggingData[j].Count - 1] > 0)
                    {
                        float latestSample = ChannelLoggingData[j][ChannelLoggingData[j].Count - 1];
                        if (NewLoggingData[j].Count > 1)
                        {
                            float latestResampled = NewLoggingData[j][NewLoggingData[j].Count - 1];
                            float previousResampled = NewLoggingData[j][NewLoggingData[j].Count - 2];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the last-alarm time of each channel and reports how long each has been free of
        /// alarms. dataValues holds the sensor channels first and the equation channels after them,
        /// offset by CurrentSensorConfig.Length. Each loop stops at whichever of its config array
        /// or the data array runs out first. duration[i] is timeValue minus that channel's last
        /// alarm time, so a channel alarming on this call gets 0, and slots without a config stay
        /// 0. Always returns true.
        /// </summary>
        private bool UpdateAlarmStatus(float timeValue, float[] dataValues)
        {
            float[] duration = new float[dataValues.Length];
            // min starts at timeValue, so with no channels the warning shows only when timeValue
            // is itself 0. Otherwise min ends as the smallest duration.
            float min = timeValue;

            for (int i = 0; i < config.CurrentSensorConfig.Length && i < dataValues.Length; i++)
            {
                if (dataValues[i] > config.CurrentSensorConfig[i].highAlarm ||
                    dataValues[i] > config.CurrentSensorConfig[i].lowerHighAlarm)
                {
                    config.CurrentSensorConfig[i].timeOfLastAlarm = timeValue;
                }
                duration[i] = timeValue - config.CurrentSensorConfig[i].timeOfLastAlarm;
                min = Math.Min(min, duration[i]);
            }

            for (int i = 0; i < config.CurrentEquationConfig.Length && (i + config.CurrentSensorConfig.Length) < dataValues.Length; i++)
            {
                // An equation channel alarms when its value is above highAlarm or below lowAlarm,
                // and its last-alarm time is then set to the current time.
                if (dataValues[i + config.CurrentSensorConfig.Length] > config.CurrentEquationConfig[i].highAlarm ||
                    dataValues[i + config.CurrentSensorConfig.Length] < config.CurrentEquationConfig[i].lowAlarm)
                {
                    config.CurrentEquationConfig[i].timeOfLastAlarm = timeValue;
                }
                duration[i + config.CurrentSensorConfig.Length] = timeValue - config.CurrentEquationConfig[i].timeOfLastAlarm;
                min = Math.Min(min, duration[i + config.CurrentSensorConfig.Length]);
            }

            // The warning icon shows when a channel alarmed on this very call, because that sets
            // its duration to exactly 0.
            pictureBoxWarning.Visible = (min == 0);

            // The status form is updated only while it exists and has not been disposed. Alarm
            // times above are tracked whether or not it is open.
            if (formDisplayStatus != null && !formDisplayStatus.IsDisposed)
            {
                formDisplayStatus.UpdateValues(StartTimeDateTime, timeValue, dataValues, duration);
            }
            return true;
        }

        /// <summary>
        /// Runs once per tick of the logging timer. elapsed is the time since StartTime in hours:
        /// Environment.TickCount milliseconds divided by 3,600,000, so 90,000 ms gives 0.025 h.
        /// Each equation first writes its derived value into RealTimeDataFrames, then alarms are
        /// checked on the whole frame. Finally the frame is added to the in-memory history, passed
        /// to every group for list and plot refresh, and written to the log file unless logging is
        /// paused.
        /// </summary>
        private void timerLogFile_Tick(object sender, EventArgs e)
        {
            int n = 0;

            float elapsed = (Environment.TickCount - StartTime) / 3600000.0f;

            // sensorNumber is 1-based, so its data sits at index sensorNumber - 1. An equation
            // whose sensorNumber is 0 or beyond the number of logged channels writes 0 into its
            // channel. n is scratch state shared across equations, and each case that uses it
            // resets it first.
            for (int i = 0; i < config.CurrentEquationConfig.Length && i < RealTimeDataFrames.Length; i++)
            {
                float sum = 0;
                if (config.CurrentEquationConfig[i].sensorNumber > 0 && config.CurrentEquationConfig[i].sensorNumber <= ChannelLoggingData.Length)
                {
                    switch (config.CurrentEquationConfig[i].equationType)
                    {
                        // Type 0 is a moving average over windowLength seconds. The loop walks
                        // back from the newest stored sample while its age, (elapsed - time) *
                        // 3600 seconds, is under the window. The current frame value is included,
                        // so the divisor is the samples taken plus one. With current 10 and stored
                        // 8 and 12 inside a 60 s window, the sum is 30, n drops by 2, and the
                        // average is 30 / 3 = 10.
                        case 0:
                            sum = RealTimeDataFrames[config.CurrentEquationConfig[i].sensorNumber - 1];
                            n = ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].Count;
                            while (n > 0 && (elapsed - ElapsedTimeData.ElementAt(n - 1)) * 3600 < config.CurrentEquationConfig[i].windowLength)
                            {
                                sum += ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].ElementAt(n - 1);
                                n--;
                            }
                            sum = sum / (ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].Count - n + 1);
                            break;
                        // Type 1 takes the same window average and subtracts the average of the
                        // samples in the window before it, aged from windowLength up to twice
                        // windowLength. The result is the change between consecutive windows.
                        case 1:
                            sum = RealTimeDataFrames[config.CurrentEquationConfig[i].sensorNumber - 1];
                            n = ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].Count;
                            while (n > 0 && (elapsed - ElapsedTimeData.ElementAt(n - 1)) * 3600 < config.CurrentEquationConfig[i].windowLength)
                            {
                                sum += ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].ElementAt(n - 1);
                                n--;
                            }
                            sum = sum / (ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].Count - n + 1);

                            float sum2 = 0;
                            // With no stored samples, the earlier average is the current value, so
                            // the result is 0. If the current window already reached the oldest
                            // sample, that oldest sample stands in for the earlier window.
                            if (ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].Count == 0)
                            {
                                sum2 = RealTimeDataFrames[config.CurrentEquationConfig[i].sensorNumber - 1];
                            }
                            else if (n - 1 < 0)
                            {
                                sum2 = ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].ElementAt(0);
                            }
                            else
                            {
                                // currentn is the index of the newest sample older than the
                                // current window. If k samples fall in the earlier window,
                                // currentn - n + 1 equals k and divides the sum. If none fall
                                // there, that single sample at currentn is used.
                                int currentn = n - 1;

                                while (n > 0 && (elapsed - ElapsedTimeData.ElementAt(n - 1)) * 3600 < config.CurrentEquationConfig[i].windowLength * 2)
                                {
                                    sum2 += ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].ElementAt(n - 1);
                                    n--;
                                }
                                if ((currentn - n + 1) > 0)
                                {
                                    sum2 = sum2 / (currentn - n + 1);
                                }
                                else
                                {
                                    sum2 = ChannelLoggingData[config.CurrentEquationConfig[i].sensorNumber - 1].ElementAt(n - 1);
                                }
                            }
                            sum -= sum2;
                            break;
                        // Any other equation type passes the source sensor's current value through
                        // unchanged.
                        default:
                            sum = RealTimeDataFrames[config.CurrentEquationConfig[i].sensorNumber - 1];
                            break;
                    }
                }

                // The result replaces the slot of the equation's own channel, which
                // UpdateAlarmStatus reads next together with the raw sensor values.
                RealTimeDataFrames[config.CurrentEquationConfig[i].channelID - 1] = sum;
            }

            UpdateAlarmStatus(elapsed, RealTimeDataFrames);

            // Once the first channel holds more than 24 * 3600 = 86,400 samples, the history is
            // capped. Each further tick appends the new frame and drops the oldest 3,600 entries
            // from the time list and from every channel, which keeps all lists index-aligned. The
            // group list views shrink their virtual size by the same 3,600 before being refreshed
            // with the new count.
            if (ChannelLoggingData[0].Count > 24 * 3600)
            {
                ElapsedTimeData.Add(elapsed);
                ElapsedTimeData.RemoveRange(0, 3600);

                for (int i = 0; i < RealTimeDataFrames.Length; i++)
                {
                    ChannelLoggingData[i].Add(RealTimeDataFrames[i]);

                    ChannelLoggingData[i].RemoveRange(0, 3600);
                }

                int count = ElapsedTimeData.Count;

                for (int i = 0; i < group.Length; i++)
                {
                    group[i].listViewChannelData.VirtualListSize -= 3600;
                    group[i].UpdateDataListThread(count);
                    group[i].PlotThread(count);
                }

                // The in-memory history keeps growing while logging is paused; only the file
                // append is skipped.
                if (!LoggingPaused)
                {
                    FileRW.AppendDataToFile(FileName, elapsed, RealTimeDataFrames);
                }
            }
            else
            {
                // Below the cap the frame is only appended, and the group views read the new total
                // count to extend their list and plot.
                ElapsedTimeData.Add(elapsed);

                for (int i = 0; i < RealTimeDataFrames.Length; i++)
                {
                    ChannelLoggingData[i].Add(RealTimeDataFrames[i]);
                }

                int count = ElapsedTimeData.Count;

                for (int i = 0; i < group.Length; i++)
                {
                    group[i].UpdateDataListThread(count);
                    group[i].PlotThread(count);
                }

                if (!LoggingPaused)
                {
                    FileRW.AppendDataToFile(FileName, elapsed, RealTimeDataFrames);
                }
            }
        }

        /// <summary>
        /// Loads a .log file into the data tab instead of the report tab. The previous file groups
        /// and channel data are cleared first. The read then goes through the same tmp-copy and
        /// validation steps as LoadReportFile, and the arrays are copied into the list-based
        /// buffers that the groups display.
        /// </summary>
        private void buttonReadFile_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialogDataFile.Filter = "VELLABEX33 Data files (*.log)|*.log";
                openFileDialogDataFile.CheckFileExists = true;
                openFileDialogDataFile.CheckPathExists = true;

                DialogResult result = openFileDialogDataFile.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // The old groups are emptied and their virtual lists set to zero rows before
                    // reading, so a failed read leaves empty views instead of stale rows.
                    // Array.Clear sets each channel entry of ChData to null without changing the
                    // array's length.
                    for (int i = 0; i < groupf.Length; i++)
                    {
                        groupf[i].ClearChannels();
                        groupf[i].listViewChannelData.Clear();
                        groupf[i].listViewChannelData.VirtualListSize = 0;
                        groupf[i].splitContainerMidHorizontal.IsSplitterFixed = true;
                    }

                    if (ChData != null)
                    {
                        Array.Clear(ChData, 0, ChData.Length);
                    }

                    string fileName = openFileDialogDataFile.FileName;

                    // currentFileName records the dialog's path before any tmp suffix is added
                    // below.
                    currentFileName = fileName;

                    this.Cursor = Cursors.WaitCursor;

                    try
                    {
                        string[] eDataChannelNames;
                        string eDataChannelsJobInfo;
                        if (fileName == loggingFileName)
                        {
                            System.IO.File.Delete(fileName + "tmp");
                            System.IO.File.Copy(fileName, fileName + "tmp");
                            fileName += "tmp";
                            if (!FileRW.ReadFile(fileName, out eTime, out ChData, out eDataChannelNames,
                                out eDataChannelsJobInfo))
                            {
                                System.IO.File.Delete(fileName);
                                this.Cursor = Cursors.Default;
                                return;
                            }

                            System.IO.File.Delete(fileName);
                        }
                        else if (!FileRW.ReadFile(fileName, out eTime, out ChData, out eDataChannelNames,
                            out eDataChannelsJobInfo))
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        //check smartview channel
                        if (eDataChannelNames.Length == 5 && eDataChannelNames[4].Contains("Gauge Range"))
                        {
                            // Exactly five channel names with the fifth containing "Gauge Range"
                            // mark a SmartView file, which is refused before any configuration is
                            // loaded. Like the other early returns in this block, this skips
                            // enabling the save and report buttons.
                            MessageBox.Show(@"Please use VELLABEX SmartView to open SmartView data file",
                            "File format problem found",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                            this.Cursor = Cursors.Default;
                            return;
                        }
                        else
                        {
                            string[] nullChannelIndices;

                            bool checkResult = LoadDataFileConfigurations(eDataChannelNames, out nullChannelIndices, fileName);

                            if (checkResult == true)
                            {
                                removeNullData(ChData, out ChData, nullChannelIndices);

                                ChannelNumber = ChData.Length;
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("This file is not correct logging file or SD file. Please check if it is corrupted.",
                                   "File format problem found",
                                   System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Error,
                                   System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                this.Cursor = Cursors.Default;
                                return;
                            }
                        }

                        // The file arrays are copied into ElapsedTimeDataf and one list per kept
                        // channel, indexed [channel][sample]. Reading ChData[j][i] requires each
                        // kept channel to hold at least eTime.Length values.
                        ElapsedTimeDataf.Clear();

                        ChannelLoggingDataf = new List<float>[ChData.Length];
                        for (int i = 0; i < ChData.Length; i++)
                        {
                            ChannelLoggingDataf[i] = new List<float>();
                        }

                        for (int i = 0; i < eTime.Length; i++)
                        {

                            ElapsedTimeDataf.Add(eTime[i]);

                            for (int j = 0; j < ChData.Length; j++)
                            {
                                ChannelLoggingDataf[j].Add(ChData[j][i]);
                            }

                        }

                        // The groups are rebuilt after the buffers are filled. Each list view's
                        // virtual size is then set to one row per time stamp.
                        SetupChannelGroupsByFile(out groupf);

                        InitializeDataTabByFile(true);

                        for (int i = 0; i < groupf.Length; i++)
                        {
                            groupf[i].listViewChannelData.VirtualListSize = eTime.Length;
                        }

                        PlotFileData(ref eTime, ref ChData);

                        for (int i = 0; i < groupf.Length; i++)
                        {
                            groupf[i].SetLayoutMode((int)LayoutMode.W1470H1397);
                        }

                        // The pager starts on page 1 and allows one page per group.
                        numericUpDownPagingf.Value = 1;
                        numericUpDownPagingf.Maximum = groupf.Length;
                    }
                    catch (Exception)
                    {
                        System.Windows.Forms.MessageBox.Show("Failed to open the file. Please check and try again.");
                    }
                    // Reached after a successful load or after an exception in the inner try. In
                    // both cases the cursor is reset and the save and report buttons are enabled.
                    this.Cursor = Cursors.Default;
                    buttonSaveData.Enabled = true;
                    buttonSaveData.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                    buttonReportFile.Enabled = true;
                    buttonReportFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Failed to load the data file. Please check and try again");
            }
        }
    }
}
