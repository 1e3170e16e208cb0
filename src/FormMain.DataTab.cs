/*
 * Runs the data tab of the main form and the device configuration calls behind it. Initialisation
 * sizes the per-sensor arrays from `config` and stacks the plot groups in the data and file
 * panels. `UpdateSensorStatus` later reads those arrays to colour the status grid and set the
 * warning icon. Radio changes pick one of two layouts by `toolType`: a byte block for SYSTEM, or a
 * ten-word array packed into ten bytes otherwise. Each change follows the same steps: read with
 * retries, wait about 50 ms, patch the data, write, then wait again. Starting a log builds a text
 * header from the current sensor and equation configuration, writes it, and locks the
 * configuration panels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FTD2XX_NET;
using System.Runtime.InteropServices;
using System.IO.Ports;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace SolvaTo
{
    public partial class FormMain : Form
    {

        /// <summary>
        /// Only when `configurationOK` is true does it rebuild the per-sensor state and lay out
        /// `group` in `panelData`. Any exception in that part skips the rest of the setup. The
        /// apply-button reset and `ResizeDataTab` come after the try block, so they run in every
        /// case.
        /// </summary>
        private void InitializeDataTab(Boolean configurationOK)
        {
            try
            {
                if (configurationOK)
                {
                    int perminute = 3600 / config.CurrentSysSettings.SamplingRate;
                    // The per-sensor arrays below are sized by `CurrentSensorConfig.Length` and
                    // indexed by sensor position. `UpdateSensorStatus` walks the same index range.
                    sensorTypeReturned1 = new uint[config.CurrentSensorConfig.Length];
                    // `measurements1` is reallocated only when its length differs from
                    // `TotalChannels`, so readings survive a re-initialisation with the same
                    // channel count. The array must already exist, or the `Length` access throws
                    // and the rest of this block is skipped.
                    if((uint)measurements1.Length!=config.CurrentSysSettings.TotalChannels)
                    {
                        measurements1 = new float[config.CurrentSysSettings.TotalChannels];
                        for (int i = 0; i < measurements1.Length; i++)
                        {
                            measurements1[i] = 0.0f;
                        }
                    }

                    batteryLevel1 = new uint[config.CurrentSensorConfig.Length];
                    numberofemptypackages = new int[config.CurrentSensorConfig.Length];
                    signalStrenth1 = new uint[config.CurrentSensorConfig.Length];
                    innertemperature1 = new int[config.CurrentSensorConfig.Length];
                    // Each sensor has two flags in each status array. `UpdateSensorStatus` reads
                    // column 0 of `sensorResponseStatus1` as "this sensor has responded".
                    sensorResponseStatus1 = new Boolean[config.CurrentSensorConfig.Length, 2];
                    sensorResponseStatus2 = new Boolean[config.CurrentSensorConfig.Length, 2];

                    // Clearing the flags and the empty-package counters makes every sensor count
                    // as not yet responding. Its status cells then stay unchanged until new data
                    // sets a flag or ten empty packages pile up.
                    for (int i = 0; i < config.CurrentSensorConfig.Length; i++)
                    {
                        sensorResponseStatus1[i, 0] = false;
                        sensorResponseStatus1[i, 1] = false;
                        sensorResponseStatus2[i, 0] = false;
                        sensorResponseStatus2[i, 1] = false;
                        numberofemptypackages[i] = 0;
                    }

                    // With this false, `buttonStartLogging_Click` asks the user to confirm before
                    // logging.
                    RealtimeDataReady = false;
                    receivedatastatus = "No data";

                    panelData.Controls.Clear();

                    // The loop runs backwards because with `DockStyle.Top` the control added last
                    // docks at the top edge. `group[0]` therefore ends up on top, and each
                    // `splittersData[i]` sits just above `group[i]`.
                    Splitter[] splittersData = new Splitter[group.Length];
                    for (int i = (group.Length - 1); i >= 0; i--)
                    {
                        group[i].Dock = DockStyle.Top;
                        // Each group gets an equal share of the panel after the 3-pixel splitters
                        // between pages are taken out. For example, a 603-pixel panel with a
                        // paging value of 3 gives (603 − 2×3) / 3 = 199 pixels per group.
                        group[i].Height = (int)(((decimal)panelData.Height - (numericUpDownPaging.Value - 1) * (3)) / numericUpDownPaging.Value);
                        panelData.Controls.Add(group[i]);
                        splittersData[i] = new Splitter();
                        splittersData[i].Height = 3;
                        splittersData[i].Margin = new Padding(0);
                        // The splitter is disabled so the user cannot drag it, and the group
                        // heights stay as computed.
                        splittersData[i].Enabled = false;
                        splittersData[i].BackColor = Color.LightGray;
                        splittersData[i].BackColor = Color.Black;
                        splittersData[i].Dock = DockStyle.Top;
                        // Every group except the first gets a splitter, so nothing separates
                        // `group[0]` from the panel's top edge.
                        if (i > 0) panelData.Controls.Add(splittersData[i]);
                    }

                    // The list views are set up after the groups are in the panel.
                    SetupDataListViews();
                }
            }
            catch (Exception E)
            {
                String err = E.Message;
            }

            // The apply button is left disabled whether or not the configuration was valid.
            buttonApplyConfigurationChange.Enabled = false;
            buttonApplyConfigurationChange.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);

            ResizeDataTab();
        }

        /// <summary>
        /// Uses the same stacked layout as `InitializeDataTab`, applied to `groupf` in `panelFile`
        /// and sized by `numericUpDownPagingf`. It does not touch the per-sensor arrays, and
        /// `ResizeDataTabFile` runs even when the configuration is not OK.
        /// </summary>
        private void InitializeDataTabByFile(Boolean configurationOK)
        {
            try
            {
                if (configurationOK)
                {
                    panelFile.Controls.Clear();
                    Splitter[] splittersData = new Splitter[groupf.Length];
                    for (int i = (groupf.Length - 1); i >= 0; i--)
                    {
                        groupf[i].Dock = DockStyle.Top;
                        groupf[i].Height = (int)(((decimal)panelFile.Height - (numericUpDownPagingf.Value - 1) * (3)) / numericUpDownPagingf.Value);
                        panelFile.Controls.Add(groupf[i]);
                        splittersData[i] = new Splitter();
                        splittersData[i].Height = 3;
                        splittersData[i].Margin = new Padding(0);
                        splittersData[i].Enabled = false;
                        splittersData[i].BackColor = Color.LightGray;
                        splittersData[i].BackColor = Color.Black;
                        splittersData[i].Dock = DockStyle.Top;
                        if (i > 0) panelFile.Controls.Add(splittersData[i]);
                    }

                    SetupDataListViewsFile();
                }
            }
            catch (Exception E)
            {
                String err = E.Message;
            }

            ResizeDataTabFile();
        }

        private void RefreshReportTab(Boolean useFileConfigData)
        {
        }

        /// <summary>
        /// Sets a new radio channel on the connected device with change flag 0. Unlike
        /// `ChangeSystemRadioAll`, it leaves the configuration ID and word 6 as they are. For
        /// SYSTEM tools the byte block is patched at offsets 24 and 25. Otherwise only word 0 of
        /// the ten-word router configuration changes, and `LoRaMode` is not used.
        /// </summary>
        private bool ChangeRouterRadioAll(uint radiochannel, uint LoRaMode)
        {
            richTextBoxCOMData_AddText("ChangeRouterRadioAll " + radiochannel.ToString() + "*********************************\n");
            if (toolType == TOOL_TYPE.SYSTEM)
            {
                byte[] routerconfigset = new byte[config.LengthOfEE];
                bool returnresult = ReadRouterConfigurationByte(out routerconfigset);
                // The SYSTEM path needs a successful read and a block of at least 200 bytes. The
                // block is sized from `config.LengthOfEE`, so a smaller setting makes this path
                // fail every time.
                if (routerconfigset.Length < 200 || !returnresult)
                {
                    MessageBox.Show("Failed to read system configuration");
                    return false;
                }
                // Waits about 50 ms on `Environment.TickCount` while pumping window messages, so
                // the form keeps repainting. The int subtraction gives the right elapsed time even
                // when `TickCount` wraps, in the default unchecked context.
                int systemWaitStart = Environment.TickCount;
                while (Environment.TickCount - systemWaitStart < 50)
                {
                    Application.DoEvents();
                }
                // In the byte layout, offset 24 holds the radio channel and offset 25 the LoRa
                // mode. `ChangeSystemRadioAll` writes the same two offsets.
                routerconfigset[24] = (byte)radiochannel;
                routerconfigset[25] = (byte)LoRaMode;
                byte channelChangeFlag = 0;
                bool returnValue = WriteConfiguration(channelChangeFlag, routerconfigset);  //Ensure Flag is set to 0 here. Flag should always be 0 in this case;
                systemWaitStart = Environment.TickCount;
                while (Environment.TickCount - systemWaitStart < 50)
                {
                    Application.DoEvents();
                }

                return returnValue;
            }

            // Any tool type other than SYSTEM takes this ten-word path.
            uint[] routerconfigdata = new uint[10];

            bool returnresult2 = ReadRouterConfiguration(out routerconfigdata);
            // `ReadRouterConfiguration` hands back an empty array on failure, so the length test
            // also catches a failed read.
            if (routerconfigdata.Length < 10 || !returnresult2)
            {
                MessageBox.Show("Failed to read system configuration");
                return false;
            }
            int routerWaitStart = Environment.TickCount;
            while (Environment.TickCount - routerWaitStart < 50)
            {
                Application.DoEvents();
            }
            routerconfigdata[0] = radiochannel;
            byte channelchangeflag = 0;
            // The write result is not checked on this path, and the method reports success once
            // the read has worked.
            WriteRouterConfiguration(channelchangeflag, routerconfigdata);
            return true;
        }

        /// <summary>
        /// Changes the radio channel with change flag 1 and returns the write result. A ROUTER tool
        /// gets word 6 of the word configuration incremented. A SYSTEM tool gets the configuration
        /// ID incremented, written into bytes 2 and 3, and the channel and LoRa mode set at offsets
        /// 24 and 25. Any other tool type returns false without device I/O.
        /// </summary>
        private bool ChangeSystemRadioAll(uint radiochannel, uint LoRaMode)
        {
            richTextBoxCOMData_AddText("ChangeSystemRadioAll " + radiochannel.ToString() + "***************************\n");
            bool returnValue = false;
            if (toolType == TOOL_TYPE.ROUTER)
            {
                uint[] routerconfigdata = new uint[10];

                bool returnresult2 = ReadRouterConfiguration(out routerconfigdata);
                if (routerconfigdata.Length < 10 || !returnresult2)
                {
                    MessageBox.Show("Failed to read system configuration");
                    return false;
                }
                routerconfigdata[0] = radiochannel;
                int waitStart = Environment.TickCount;
                while (Environment.TickCount - waitStart < 50)
                {
                    Application.DoEvents();
                }
                byte channelChangeFlag = 1;
                // Word 6 goes up by one modulo 65535, so 65534 becomes 0 and 65535 is never
                // produced. `WriteRouterConfiguration` sends this word as bytes 4 and 5.
                routerconfigdata[6] = (routerconfigdata[6] + 1) % UInt16.MaxValue;
                returnValue = WriteRouterConfiguration(channelChangeFlag, routerconfigdata);
                waitStart = Environment.TickCount;
                while (Environment.TickCount - waitStart < 50)
                {
                    Application.DoEvents();
                }
            }
            else if (toolType == TOOL_TYPE.SYSTEM)
            {
                byte[] routerconfigset = new byte[config.LengthOfEE];
                bool returnresult2 = ReadRouterConfigurationByte(out routerconfigset);
                if (routerconfigset.Length < 200 || !returnresult2)
                {
                    MessageBox.Show("Failed to read system configuration");
                    return false;
                }
                int waitStart = Environment.TickCount;
                while (Environment.TickCount - waitStart < 50)
                {
                    Application.DoEvents();
                }
                byte[] bconfigurationid = new byte[sizeof(UInt16)];
                // The in-memory configuration ID is incremented before the write, so it has
                // already advanced if the write fails. Modulo 65535 wraps 65534 to 0.
                config.CurrentSysSettings.ConfigurationID = (UInt16)((config.CurrentSysSettings.ConfigurationID + 1) % UInt16.MaxValue);
                DataConverter.Convert16ToBytes(config.CurrentSysSettings.ConfigurationID, ref bconfigurationid);
                // The two ID bytes from `DataConverter` overwrite block offsets 2 and 3 in the
                // order it returns them.
                for (int j = 0; j < sizeof(UInt16); j++)
                {
                    routerconfigset[2 + j] = bconfigurationid[j];
                }
                routerconfigset[24] = (byte)radiochannel; //also update the LoRa channel;
                routerconfigset[25] = (byte)LoRaMode; //also update the LoRa mode;
                byte channelChangeFlag = 1;
                returnValue = WriteConfiguration(channelChangeFlag, routerconfigset);
                waitStart = Environment.TickCount;
                while (Environment.TickCount - waitStart < 50)
                {
                    Application.DoEvents();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Tries `ReadConfiguration` up to three times and stops at the first success. On success
        /// the out parameter is the `RouterConfigData` array itself, not a copy, so a caller that
        /// edits it also edits that field. On failure the caller gets an empty array.
        /// </summary>
        private bool ReadRouterConfiguration(out uint[] routerconfigdata)
        {
            routerconfigdata = new uint[0];
            int i = 0;
            bool returnresult;
            do
            {
                returnresult = ReadConfiguration();
                i++;
            }
            while (!returnresult && i < 3);
            if (returnresult)
            {
                routerconfigdata = RouterConfigData;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same three-try read as `ReadRouterConfiguration`, but returns a fresh array of
        /// `config.LengthOfEE` bytes. It copies as many bytes of `RouterConfigSet` as fit. If the
        /// source is shorter, the tail stays zero, and callers patch this copy rather than the
        /// shared field.
        /// </summary>
        private bool ReadRouterConfigurationByte(out byte[] routerconfigset)
        {
            routerconfigset = new byte[config.LengthOfEE];
            int i = 0;
            bool returnresult;
            do
            {
                returnresult = ReadConfiguration();
                i++;
            }
            while (i < 3 && !returnresult);

            if (returnresult)
            {
                Array.Copy(RouterConfigSet, routerconfigset, Math.Min(routerconfigset.Length, RouterConfigSet.Length));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries `ReadSensorListFromRouter` up to ten times. On success it returns only the serials
        /// among the first `maxChannelCount` entries, with the 65535 placeholders removed.
        /// </summary>
        private bool ReadRouterSensorList(out uint[] sensorList)
        {
            sensorList = new uint[0];
            int i = 0;
            const int MaxRetryTimes = 10;

            bool returnresult;
            do
            {
                returnresult = ReadSensorListFromRouter();
                i++;
            }
            while (!returnresult && i < MaxRetryTimes);
            
            //if sensorList is longer than max channel count it will be truncated.
            if (returnresult)
            {
                sensorList = SensorList;
                List<uint> outputlist = new List<uint>();
                
                // gets rid of 65535 entires for empty values in array.

                try
                {
                    // For example, the entries 101, 65535, 205 followed by placeholders give {101,
                    // 205}. If `SensorList` has fewer than `maxChannelCount` entries, the indexing
                    // throws and the method returns false.
                    for(int idx=0; idx< maxChannelCount; idx++)
                    {
                        if (sensorList[idx] != 65535)
                        {
                            outputlist.Add(sensorList[idx]);
                        }
                    }
                    sensorList = outputlist.ToArray();
                    return true;
                }
                catch
                {
                    return false;
                }
                
            }
            else
                return false;
        }

        /// <summary>
        /// Packs the ten-word router configuration into the ten-byte form sent to the device, so
        /// `routerconfigdata` must have at least ten entries. It stores the clamped change flag in
        /// the shared `ChannelChangeFlag` field before writing.
        /// </summary>
        private bool WriteRouterConfiguration(uint changeradioflag, uint[] routerconfigdata)
        {
            byte[] configBytes;
            configBytes = new byte[10];

            configBytes[0] = (byte)routerconfigdata[0];
            configBytes[1] = (byte)routerconfigdata[1];
            configBytes[2] = (byte)routerconfigdata[4];
            configBytes[3] = (byte)routerconfigdata[5];
            // Word values go out high byte first. For example, 1000 becomes configBytes[4] = 3 and
            // configBytes[5] = 232. Only the low byte of entries 0, 1, 4, 5, 8 and 9 is sent, and
            // entries 2 and 3 are not sent at all.
            configBytes[4] = (byte)(routerconfigdata[6] / 256);
            configBytes[5] = (byte)(routerconfigdata[6] % 256);
            configBytes[6] = (byte)(routerconfigdata[7] / 256);
            configBytes[7] = (byte)(routerconfigdata[7] % 256);
            configBytes[8] = (byte)(routerconfigdata[8]);
            configBytes[9] = (byte)(routerconfigdata[9]);
            
            // Flags 0, 1 and 2 pass through unchanged, and any larger value becomes 2.
            if (changeradioflag < 3)
                ChannelChangeFlag = Convert.ToByte(changeradioflag);
            else
                ChannelChangeFlag = 2;

            bool returnValue = WriteConfiguration(ChannelChangeFlag, configBytes);
            // The write is followed by the same 50 ms message-pumping wait used between the other
            // device calls.
            int waitStart = Environment.TickCount;
            while (Environment.TickCount - waitStart < 50)
            {
                Application.DoEvents();
            }

            return returnValue;
        }

        /// <summary>
        /// Fills all `maxChannelCount` slots of `SensorList` with 65535, overlays the given serials
        /// from slot 0, and sends the whole list. The slots left over read back as empty in
        /// `ReadRouterSensorList`. The input must not be longer than `SensorList`.
        /// </summary>
        private void WriteRouterSensorList(uint[] sensorlist)
        {
            uint i;
            for (i = 0; i < maxChannelCount; i++)
            {
                SensorList[i] = 65535;
            }
            for (i = 0; i < sensorlist.Length; i++)
            {
                SensorList[i] = sensorlist[i];
            }
            WriteSensorListToRouter(SensorList);
        }

        /// <summary>
        /// Rebuilds the status grid with `maxChannelCount` rows numbered from 1, and blanks the
        /// text columns. It then fills serial, channel name and display name for each configured
        /// sensor in order. `CurrentSensorConfig.Length` must not exceed `maxChannelCount`, or the
        /// row indexing throws.
        /// </summary>
        private void InitializeSensorStatusDataGridView()
        {
            dataGridViewSensorStatus1.Rows.Clear();

            dataGridViewSensorStatus1.RowCount = maxChannelCount;
            for (int i = 0; i < maxChannelCount; i++)
            {
                dataGridViewSensorStatus1.Rows[i].Cells[0].Value = i + 1;
                dataGridViewSensorStatus1.Rows[i].Cells[1].Value = "";
                dataGridViewSensorStatus1.Rows[i].Cells[2].Value = "";
                dataGridViewSensorStatus1.Rows[i].Cells[3].Value = "";
            }

            configrowcnt = maxChannelCount;
            dataGridViewSensorStatus1.RowCount = configrowcnt;

            for (int i = 0; i < configrowcnt; i++)
            {
                dataGridViewSensorStatus1.Rows[i].Cells[0].Value = i + 1;
                dataGridViewSensorStatus1.Rows[i].Cells[1].Value = "";
                dataGridViewSensorStatus1.Rows[i].Cells[2].Value = "";
                dataGridViewSensorStatus1.Rows[i].Cells[3].Value = "";

                // The -1 in the signal and battery columns marks "no reading yet" until
                // `UpdateSensorStatus` writes real values.
                dataGridViewSensorStatus1.Rows[i].Cells[4].Value = -1;
                dataGridViewSensorStatus1.Rows[i].Cells[5].Value = -1;
                dataGridViewSensorStatus1.Rows[i].Cells[6].Value = "";
                dataGridViewSensorStatus1.Rows[i].Cells[7].Value = "";
                dataGridViewSensorStatus1.Rows[i].Cells[8].Value = "";
            }

            for (uint i = 0; i < config.CurrentSensorConfig.Length; i++)
            {
                dataGridViewSensorStatus1.Rows[(int)(i)].Cells[1].Value = config.CurrentSensorConfig[i].sensorSN;
                dataGridViewSensorStatus1.Rows[(int)(i)].Cells[2].Value = config.CurrentSensorConfig[i].channelName;
                dataGridViewSensorStatus1.Rows[(int)(i)].Cells[3].Value = config.CurrentSensorConfig[i].channelNameDisplay;
            }
        }

        /// <summary>
        /// Recomputes the status grid from the per-sensor arrays filled by incoming data. It
        /// colours signal, battery, temperature and alarm cells, and checks reported sensor types
        /// against the settings grid. Any red or yellow alarm, or an out-of-range temperature, sets
        /// the warning flag. A low battery colours cells but does not set it.
        /// </summary>
        private void UpdateSensorStatus()
        {
            // When updates are stopped, nothing is touched, including the warning icon.
            if (stopUpdating)
                return;

            Boolean raisewarning = false;
            try
            {
                int i;

                for (i = 0; i < config.CurrentSensorConfig.Length; i++)
                {
                    // Rows past `maxChannelCount` have no status row, but they still go through
                    // the sensor-type check below.
                    if (i < maxChannelCount)
                    {
                        // A serial whose text is shorter than five characters counts as no sensor.
                        // For example, 1234 clears the reading cell, while 12345 is processed.
                        if (dataGridViewSensorStatus1.Rows[i].Cells[1].Value.ToString().Length < 5)//no valid sensorsn
                        {
                            dataGridViewSensorStatus1.Rows[i].Cells[8].Value = "";
                        }
                        else
                        {
                            // Readings change only once the sensor has responded or ten empty
                            // packages have built up. Otherwise the cells keep their previous
                            // values.
                            if (sensorResponseStatus1[i, 0] || numberofemptypackages[i] >= 10)
                            {
                                // A silent sensor with ten or more empty packages has its signal
                                // forced to 0 and shown in red. Its battery and temperature cells
                                // are left as they were.
                                if (!sensorResponseStatus1[i, 0] && numberofemptypackages[i] >= 10)
                                {
                                    signalStrenth1[i] = 0;
                                    dataGridViewSensorStatus1.Rows[i].Cells[4].Value = 200 + signalStrenth1[i];
                                    dataGridViewSensorStatus1.Rows[i].Cells[4].Style.BackColor = Color.Red;
                                }
                                else
                                {
                                    // The displayed signal is 200 plus the stored strength, so a
                                    // strength of 45 shows as 245. A strength of 0 shows as 200 in
                                    // red.
                                    dataGridViewSensorStatus1.Rows[i].Cells[4].Value = 200 + signalStrenth1[i];
                                    if (signalStrenth1[i] == 0) dataGridViewSensorStatus1.Rows[i].Cells[4].Style.BackColor = Color.Red; else dataGridViewSensorStatus1.Rows[i].Cells[4].Style.BackColor = Color.WhiteSmoke;

                                    dataGridViewSensorStatus1.Rows[i].Cells[5].Value = batteryLevel1[i];

                                    // A battery level of 10 or less turns the battery and
                                    // days-remaining cells red, but does not raise the warning
                                    // icon.
                                    if (batteryLevel1[i] <= 10)
                                    {
                                        dataGridViewSensorStatus1.Rows[i].Cells[5].Style.BackColor = Color.Red;
                                        dataGridViewSensorStatus1.Rows[i].Cells[6].Style.BackColor = Color.Red;
                                    }
                                    else
                                    {
                                        dataGridViewSensorStatus1.Rows[i].Cells[5].Style.BackColor = Color.WhiteSmoke;
                                        dataGridViewSensorStatus1.Rows[i].Cells[6].Style.BackColor = Color.WhiteSmoke;
                                    }
                                    // The divisor is chosen by sampling rate: 1 gives 23, 2 gives
                                    // 13, 3 gives 9, up to 5 gives 5, up to 30 gives 1.6, and
                                    // anything higher gives 1.3. A rate of 0 falls into the
                                    // up-to-5 case.
                                    double rateDivisor = 23;
                                    if (config.CurrentSysSettings.SamplingRate == 1)
                                        rateDivisor = 23;
                                    else if (config.CurrentSysSettings.SamplingRate == 2)
                                        rateDivisor = 13;
                                    else if (config.CurrentSysSettings.SamplingRate == 3)
                                        rateDivisor = 9;
                                    else if (config.CurrentSysSettings.SamplingRate <= 5)
                                        rateDivisor = 5;
                                    else if (config.CurrentSysSettings.SamplingRate <= 30)
                                        rateDivisor = 1.6;
                                    else
                                        rateDivisor = 1.3;
                                    // The first product and division are integer arithmetic. For
                                    // example, a battery of 50 at rate 1 gives 9500, then 9500 /
                                    // 23 / 24 × 0.85 ≈ 14.63, shown as 15.
                                    double estimatedDays = (19000 * (int)batteryLevel1[i] / 100) / rateDivisor / 24 * 0.85;
                                    dataGridViewSensorStatus1.Rows[i].Cells[6].Value = Math.Round(estimatedDays).ToString();

                                    // The raw inner temperature is converted through
                                    // `config.GetFinalValue` with factor 1 and shown with no
                                    // decimals and the current temperature unit.
                                    dataGridViewSensorStatus1.Rows[i].Cells[7].Value = config.GetFinalValue(innertemperature1[i], 1, Sensor.SENSOR_TYPE_TEMPERATURE).ToString("n0") + " " + GetUnitName(Sensor.SENSOR_TYPE_TEMPERATURE);
                                    double tempRangeUp = 80;
                                    double tempRangeLow = -40;
                                    // The allowed range is -40 to 80. When the unit name is degF,
                                    // compared without case, the upper limit becomes 176. A value
                                    // outside the range turns the cell red and raises the warning.
                                    if (String.Compare(GetUnitName(Sensor.SENSOR_TYPE_TEMPERATURE), "degF", true) == 0)
                                    {
                                        tempRangeUp = 176;
                                        tempRangeLow = -40;
                                    }
                                    if ((config.GetFinalValue(innertemperature1[i], 1, Sensor.SENSOR_TYPE_TEMPERATURE) > tempRangeUp) || (config.GetFinalValue(innertemperature1[i], 1, Sensor.SENSOR_TYPE_TEMPERATURE) < tempRangeLow))
                                    {
                                        dataGridViewSensorStatus1.Rows[i].Cells[7].Style.BackColor = Color.Red;
                                        raisewarning = true;
                                    }
                                    else
                                        dataGridViewSensorStatus1.Rows[i].Cells[7].Style.BackColor = Color.WhiteSmoke;

                                    // The reading is shown with three decimals and the pressure
                                    // unit for that sensor type.
                                    dataGridViewSensorStatus1.Rows[i].Cells[8].Value = measurements1[i].ToString("n3") + " " + GetUnitNamePressure(config.CurrentSensorConfig[i].sensorType, config.CurrentSysSettings.PressureOffset);
                                }
                            }
                        }

                        // Alarm colouring applies to every row within `maxChannelCount`, including
                        // rows without a valid serial. For example, with low 0, lower-high 80 and
                        // high 100, a reading of 105 turns red, 90 turns yellow and 50 stays
                        // plain. Both red and yellow raise the warning.
                        if (measurements1[i] > config.CurrentSensorConfig[i].highAlarm || measurements1[i] < config.CurrentSensorConfig[i].lowAlarm)
                        {
                            dataGridViewSensorStatus1.Rows[i].Cells[1].Style.BackColor = Color.Red;
                            dataGridViewSensorStatus1.Rows[i].Cells[2].Style.BackColor = Color.Red;
                            dataGridViewSensorStatus1.Rows[i].Cells[3].Style.BackColor = Color.Red;
                            dataGridViewSensorStatus1.Rows[i].Cells[8].Style.BackColor = Color.Red;
                            raisewarning = true;
                        }
                        else if (measurements1[i] > config.CurrentSensorConfig[i].lowerHighAlarm)
                        {
                            dataGridViewSensorStatus1.Rows[i].Cells[1].Style.BackColor = Color.Yellow;
                            dataGridViewSensorStatus1.Rows[i].Cells[2].Style.BackColor = Color.Yellow;
                            dataGridViewSensorStatus1.Rows[i].Cells[3].Style.BackColor = Color.Yellow;
                            dataGridViewSensorStatus1.Rows[i].Cells[8].Style.BackColor = Color.Yellow;
                            raisewarning = true;

                        }
                        else
                        {
                            dataGridViewSensorStatus1.Rows[i].Cells[1].Style.BackColor = Color.WhiteSmoke;
                            dataGridViewSensorStatus1.Rows[i].Cells[2].Style.BackColor = Color.WhiteSmoke;
                            dataGridViewSensorStatus1.Rows[i].Cells[3].Style.BackColor = Color.WhiteSmoke;
                            dataGridViewSensorStatus1.Rows[i].Cells[8].Style.BackColor = Color.WhiteSmoke;
                        }
                    }
                    // The type check runs only when `checksensortype` is set and the settings grid
                    // has exactly one row per configured sensor. A nonzero reported type whose
                    // name differs from column 2 writes a message in column 9. The message is
                    // cleared when the types match, or when the sensor has not responded. A
                    // responding sensor that reports type 0 leaves column 9 unchanged.
                    if (config.CurrentSensorConfig.Length == dataGridViewSensorSettings.RowCount)
                        if (checksensortype && dataGridViewSensorSettings.Rows[i].Cells[2].Value != null)
                        {
                            if ((GetSensorTypeName(sensorTypeReturned1[i]) != dataGridViewSensorSettings.Rows[i].Cells[2].Value.ToString()) && (sensorTypeReturned1[i] > 0))
                            {
                                dataGridViewSensorSettings.Rows[i].Cells[9].Value = "Sensor type should be " + GetSensorTypeName(sensorTypeReturned1[i]);
                            }
                            else if (sensorTypeReturned1[i] > 0 || sensorResponseStatus1[i, 0] == false)
                            {
                                dataGridViewSensorSettings.Rows[i].Cells[9].Value = "";
                            }
                        }
                }

                dataGridViewSensorStatus1.Refresh();
            }
            catch (Exception E) {; }
            //raise warning signal
            if (timerLogFile.Enabled == false && LoggingPaused==false)
                pictureBoxWarning.Visible = raisewarning;
        }

        /// <summary>
        /// Puts the grids and panels back to their pre-connection state and shows the SYSTEM-only
        /// columns and group boxes only for SYSTEM tools. It then marks initialisation as finished.
        /// </summary>
        public void InitializeReset()
        {
            dataGridViewSensorSettings.RowCount = 0;
            panelData.Controls.Clear();
            // Dropping to zero rows before restoring `maxChannelCount` means the new rows carry no
            // values or colours from before.
            dataGridViewSensorStatus1.RowCount = 0;
            dataGridViewSensorStatus1.RowCount = maxChannelCount;
            for (int i = 0; i < maxChannelCount; i++)
            {
                dataGridViewSensorStatus1.Rows[i].Cells[0].Value = i + 1;
                dataGridViewSensorStatus1.Rows[i].Cells[1].Value = "";
                dataGridViewSensorStatus1.Rows[i].Cells[2].Value = "";

            }
            // The data and configuration panels stay disabled until a later step enables them
            // again.
            tableLayoutPanelDataMain.Enabled = false;
            panelConfigBottom.Enabled = false;
            tableLayoutPanelConfigAll.Enabled = false;

            if (toolType == TOOL_TYPE.SYSTEM)
            {
                ColumnDisplayName.Visible = true;
                StatusDisplayNameColumn.Visible = true;
                EstimatedDaysRemaining.Visible = true;
                groupBoxModbus.Visible = true;
                groupBoxRTC.Visible = true;
            }
            else
            {
                ColumnDisplayName.Visible = false;
                StatusDisplayNameColumn.Visible = false;
                EstimatedDaysRemaining.Visible = false;
                groupBoxModbus.Visible = false;
                groupBoxRTC.Visible = false;
            }
            InitializationFinished = true;
        }

        /// <summary>
        /// Builds the log file header lines into `currentLoggingHeader`. It returns false and shows
        /// a message when `TotalChannels` is not above zero. Sensor channels come first in each
        /// comma list, then equation channels, each appended after a comma. The channel-name line
        /// is space-separated, has spaces inside names replaced by underscores, and starts with the
        /// elapsed-time column.
        /// </summary>
        private Boolean GetRealTimeLogInfo(ref String[] currentLoggingHeader)
        {
            String rateString = "hours";
            // A stored value of 147 is written as "14.700 psi".
            String pressuredata = (config.CurrentSysSettings.AtmosphericPressure/10d).ToString("0.000") + " psi";
            if (config.CurrentSysSettings.TotalChannels > 0)
            {
                List<string> headerList = new List<string>();
                headerList.Add("Time Stamp:        " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                headerList.Add("Tool S/N:          " + config.CurrentSysSettings.RouterID.ToString("00000"));
                String datasensorsn = "";
                String dataunit = "";
                String datafactors = "";
                String groupname = "";
                String groupid = "";
                String datachannelname = "Elapsed Time  ";
                String dataloalarm = "";
                String datalowhighalarm = "";
                String datahialarm = "";
                for (uint i = 0; i < config.CurrentSensorConfig.Length; i++)
                {
                    // Serials are padded to five digits, so sensors 12 and 345 give "00012,00345".
                    // A comma follows every item except the last sensor.
                    datasensorsn += config.CurrentSensorConfig[i].sensorSN.ToString("00000") + (i < config.CurrentSensorConfig.Length - 1 ? ("," ) : "");
                    dataunit += (GetUnitNamePressure(config.CurrentSensorConfig[i].sensorType, config.CurrentSysSettings.PressureOffset) + (i < config.CurrentSensorConfig.Length - 1 ? ("," ) : ""));
                    datafactors += (config.CurrentSensorConfig[i].kFactor.ToString() + (i < config.CurrentSensorConfig.Length - 1 ? ("," ) : ""));
                    groupname += (config.CurrentSensorConfig[i].groupName + (i < config.CurrentSensorConfig.Length - 1 ? ("," ) : ""));
                    groupid += (config.CurrentSensorConfig[i].groupNumber.ToString() + (i < config.CurrentSensorConfig.Length - 1 ? ("," ) : ""));
                    datachannelname += config.CurrentSensorConfig[i].channelName.Replace(' ', '_') + " ";
                    dataloalarm += (config.CurrentSensorConfig[i].lowAlarm + (i < config.CurrentSensorConfig.Length - 1 ? "," : ""));
                    datalowhighalarm += (config.CurrentSensorConfig[i].lowerHighAlarm + (i < config.CurrentSensorConfig.Length - 1 ? "," : ""));
                    datahialarm += (config.CurrentSensorConfig[i].highAlarm + (i < config.CurrentSensorConfig.Length - 1 ? "," : ""));
                }
                for (int i = 0; i < config.CurrentEquationConfig.Length; i++)
                {
                    // An equation's `sensorNumber` is 1-based. When it points at a configured
                    // sensor, that sensor's serial and unit are used. Otherwise the number itself,
                    // for example "00000" for 0, and "NA" are written.
                    if (config.CurrentEquationConfig[i].sensorNumber > 0 && config.CurrentEquationConfig[i].sensorNumber <= config.CurrentSensorConfig.Length)
                    {
                        datasensorsn += ("," + config.CurrentSensorConfig[config.CurrentEquationConfig[i].sensorNumber - 1].sensorSN.ToString("00000"));
                        dataunit += ("," + GetUnitNamePressure(config.CurrentSensorConfig[config.CurrentEquationConfig[i].sensorNumber - 1].sensorType, config.CurrentSysSettings.PressureOffset));
                    }
                    else
                    {
                        datasensorsn += ("," + config.CurrentEquationConfig[i].sensorNumber.ToString("00000"));
                        dataunit += (",NA");
                    }
                    // Equation channels always get a factor of 1 in the header.
                    datafactors += (",1");

                    groupname += ("," + config.CurrentEquationConfig[i].groupName);
                    groupid += ("," + config.CurrentEquationConfig[i].groupNumber.ToString());
                    datachannelname += config.CurrentEquationConfig[i].channelName.Replace(' ', '_') + " ";
                    dataloalarm += ("," + config.CurrentEquationConfig[i].lowAlarm);
                    datalowhighalarm += ("," + config.CurrentEquationConfig[i].highAlarm);
                    datahialarm += ("," + config.CurrentEquationConfig[i].highAlarm);                    
                }

                headerList.Add("Sensor S/N:        " + datasensorsn);
                // The units list starts with the unit of the elapsed-time column, so it lines up
                // with the channel-name row.
                headerList.Add("Data Units:        " + rateString + "," + dataunit);
                headerList.Add("Atm. Pressure: \t   " + pressuredata);
                headerList.Add("**Sampling Rates:  " + config.CurrentSysSettings.SamplingRate.ToString() + "," + config.CurrentSysSettings.RecordingRate.ToString());
                headerList.Add("**Channel Factors: " + datafactors);
                headerList.Add("**Group Names:     " + groupname);
                headerList.Add("**Group IDs:       " + groupid);

                headerList.Add("***Low Alarm:      " + dataloalarm);
                headerList.Add("**Low High Alarm:  " + datalowhighalarm);
                headerList.Add("**High Alarm:      " + datahialarm);
                // The wireless line depends on the tool: a SYSTEM tool with the three-sensor LoRa
                // device gives the LoRa channel and 0, any other SYSTEM tool gives
                // `XBEEPreambleID` and 0, and other tools give radio channel and spacer.
                if (toolType == TOOL_TYPE.SYSTEM && (DeviceID)config.CurrentSysSettings.DeviceID == DeviceID.LoraThreeSensors)
                    headerList.Add("**Wireless Info:   " + config.CurrentSysSettings.LoraRadioChannel.ToString() + "," + (0).ToString());
                else if (toolType == TOOL_TYPE.SYSTEM)
                    headerList.Add("**Wireless Info:   " + config.CurrentSysSettings.XBEEPreambleID.ToString() + "," + (0).ToString());
                else
                    headerList.Add("**Wireless Info:   " + config.CurrentSysSettings.RadioChannel.ToString() + "," + config.CurrentSysSettings.RadioChannelSpacer.ToString());
                headerList.Add("**Site Description:" + config.CurrentSysSettings.LSDID);
                // Blank lines frame the channel-name row that heads the data columns.
                headerList.Add("");
                headerList.Add(datachannelname);
                headerList.Add("");
                currentLoggingHeader = headerList.ToArray();
                return true;
            }
            else
            {
                MessageBox.Show("Write Logging file error occurred. Logging is stopped.");
                return false;
            }
        }

        /// <summary>
        /// Forwards the new channel with LoRa mode 0 to `ChangeSystemRadioAll` and does not pass on
        /// its result.
        /// </summary>
        public void ChangeRadioChannel(byte originalchannel, byte newchannel)
        {
            ChangeSystemRadioAll(newchannel, 0);
        }

        private Bitmap GetPercentageImage(uint percentage100, bool warning, bool battery)
        {
            return new Bitmap(1,1);
        }
            
        private void RefreshSensorStatus(uint[] batteryLevel, uint[] signalStrength, uint[] innerTemperature,  uint sensorSn)
        {
            for (int i = 0; i < dataGridViewSensorStatus1.RowCount; i++)
            {
                if (dataGridViewSensorStatus1.Rows[i].Cells[1].Value != null)
                {
                    if (uint.Parse(dataGridViewSensorStatus1.Rows[i].Cells[1].Value.ToString()) != sensorSn) continue;
                }
            }
        }

        /// <summary>
        /// Shows an empty fixed-size 500×450 dialog centred on the form. The form is disposed
        /// afterwards because a form shown with `ShowDialog` is not disposed when it closes.
        /// </summary>
        private void buttonMoreSettings_Click(object sender, EventArgs e)
        {
            Form fdetails = new Form();
            fdetails.Size = new Size(500, 450);
            fdetails.MaximizeBox = false;
            fdetails.MinimizeBox = false;
            fdetails.FormBorderStyle = FormBorderStyle.FixedDialog;
            fdetails.StartPosition = FormStartPosition.CenterParent;
            fdetails.ShowDialog();
            fdetails.Dispose();
        }

        /// <summary>
        /// The button's text holds the state. Pausing stops `timerLogFile` and sets
        /// `LoggingPaused`, which also stops `UpdateSensorStatus` from changing the warning icon.
        /// </summary>
        private void buttonPauseResume_Click(object sender, EventArgs e)
        {
            if (buttonPauseResume.Text == "Pause")
            {
                LoggingPaused = true;
                buttonPauseResume.Text = "Resume";
                timerLogFile.Enabled = false;
            }
            else
            {
                LoggingPaused = false;
                buttonPauseResume.Text = "Pause";
                timerLogFile.Enabled = true;
            }
        }

        /// <summary>
        /// Starts real-time logging. It confirms with the user if not all sensors are ready,
        /// restarts the real-time timer, proposes a file name and asks where to save. It then
        /// writes the header, locks the configuration panels and starts the log timer. Cancelling
        /// the save dialog only resets the start and stop buttons.
        /// </summary>
        private void buttonStartLogging_Click(object sender, EventArgs e)
        {
            if (!RealtimeDataReady)
            {
                // No is the default button, so pressing Enter abandons the start.
                DialogResult dialogResult = MessageBox.Show("Please note not all sensors are ready. Some readings could be zero.\n\nDo you want to continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }

            buttonPauseResume.Enabled = true;
            buttonPauseResume.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);

            // Stopping first means a running timer is restarted rather than started twice.
            if(timerRealtimeLogging.Enabled)
                timerRealtimeLogging.Stop();

            timerProgressSystem.Interval = 10 * 10;
            timerRealtimeLogging.Start();

            String[] tempLoggingHeader = new String[0];
            if (toolType == TOOL_TYPE.SYSTEM)
                FileName = "Gateway-";
            else
                FileName = "Router-";
            // The name is the tool prefix plus "@", the month abbreviation for the current
            // culture, the day, a comma, the year, a comma, and hours and minutes.
            FileName = FileName + String.Format("@{0:MMMdd,yyyy,HHmm}", DateTime.Now);

            // Slashes, backslashes, dots, pipes, colons and spaces become underscores, while
            // commas and "@" are kept. The time's colon-free format and this pass keep the
            // suggested name usable as a file name.
            char[] fileNameChars = FileName.ToCharArray();
            for (int i = 0; i < FileName.Length; i++)
            {
                if (fileNameChars[i] == '/' || fileNameChars[i] == '\\' || fileNameChars[i] == '.' || fileNameChars[i] == '|' ||
                    fileNameChars[i] == ':' || fileNameChars[i] == ' ')
                    fileNameChars[i] = '_';
                    
            }
            FileName = new string(fileNameChars);
            // The extension is added after the cleanup so its dot is not replaced.
            FileName = FileName + ".log";

            this.saveFileDialogDataLogging.FileName = FileName;
            this.saveFileDialogDataLogging.Filter = "Data Recorder log file (*.log)|*.log";
            this.saveFileDialogDataLogging.DefaultExt = "log";
            if (this.saveFileDialogDataLogging.ShowDialog() == DialogResult.OK)
            {
                FileName = saveFileDialogDataLogging.FileName;
                if (FileName != "")
                {
                    loggingFileName=FileName;
                    // The header is written before any logging state changes. If it cannot be
                    // built, the error message is shown, nothing below runs, and
                    // `timerRealtimeLogging` stays started.
                    if (GetRealTimeLogInfo(ref tempLoggingHeader))
                    {
                        FileRW.WriteLogHeader(FileName, tempLoggingHeader);
                        LoggingStarted = true;
                        LoggingPaused = false;
                        buttonStartLogging.Enabled = false;
                        buttonStartLogging.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                        buttonStoplogging.Enabled = true;
                        buttonStoplogging.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                        // Both a tick count and a clock time are saved as the logging start, for
                        // elapsed-time and timestamp use.
                        StartTime = Environment.TickCount;
                        StartTimeDateTime = DateTime.Now;
                        // Configuration panels are locked while logging so the settings written in
                        // the header stay in force.
                        panelConfigBottom.Enabled = false;
                        tableLayoutPanelConfigAll.Enabled = false;
                        panelLoggingOptionsItems.Enabled = false;
                        if (Properties.Settings.Default.showFormStatus)
                        {
                            // The status window is reused unless it was never created or the user
                            // has closed it, which disposes it. Each start reloads its sensor,
                            // system and equation configuration.
                            if (formDisplayStatus == null || formDisplayStatus.IsDisposed)
                            {
                                formDisplayStatus = new FormStatusDisplay();
                                
                            }
                            formDisplayStatus.SetupSensorConfig(config.CurrentSensorConfig, config.CurrentSysSettings,config.CurrentEquationConfig);

                            formDisplayStatus.Show();
                        }
                        timerLogFile_Start();

                        // start logging.
                        return;
                    }
                }
                else
                {
                    FileName = "not assigned.";
                    return;
                }
            }
            else
            {
                buttonStartLogging.Enabled = true;
                buttonStartLogging.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                buttonStoplogging.Enabled = false;
                buttonStoplogging.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
            }
        }
    }


}
