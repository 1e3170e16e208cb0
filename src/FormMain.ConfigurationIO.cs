/*
 * Moves a router's configuration between the in-memory config object, the router itself and XML
 * files, for two router kinds chosen by toolType. A write packs the current settings into a byte
 * image and a sensor serial list, then sends each one as a framed command with a checksum and
 * retries. A read sends a request frame and then decodes the fields RouterConfigSet,
 * RouterConfigData and SensorList into the real-time settings. Each exchange clears a status flag
 * (ReadWriteConfigurationOK or ReadWriteSensorListOK), sends, and then polls until the flag turns
 * true or a time limit passes, so the flag must be set by whatever handles the router's reply. The
 * sensor list is exchanged before the configuration, and the Gen4 write and read paths use the
 * same byte offsets, so a layout change must be made in both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using FTD2XX_NET;
using System.Security;
using Application = System.Windows.Forms.Application;
using Timer = System.Windows.Forms.Timer;
using DataGrid = System.Windows.Forms.DataGrid;
using DataGridView = System.Windows.Forms.DataGridView;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.Forms.MessageBox;
using TextBox = System.Windows.Forms.TextBox;

using CrystalDecisions.CrystalReports.Engine;


namespace SolvaTo
{     
    public partial class FormMain : Form
    {
        /// <summary>
        /// Builds the configuration image for the current router kind and fills SensorList from the
        /// sensor grid. It then sends the list and the image with up to three attempts each. The
        /// configuration is sent even when every sensor list attempt fails, and nothing is returned
        /// to the caller. Exceptions from parsing grid cells are not caught here.
        /// </summary>
        private void WriteAllConfigurationsToRouter(byte requestedChannelChangeFlag)
        {
            if (toolType == TOOL_TYPE.ROUTER) // Gen3 Router
            {
                // The Gen3 image is 10 bytes. WriteConfiguration copies them into a 17-byte frame
                // and inserts the channel change flag after the third byte.
                byte[] b_config_set = new byte[10];
                uint i = 0;

                b_config_set[0] = (byte)config.CurrentSysSettings.RadioChannel;
                b_config_set[1] = (byte)config.CurrentSysSettings.RadioChannelSpacer;
                b_config_set[2] = (byte)config.CurrentSysSettings.SamplingRate;
                b_config_set[3] = 2;
                // 16-bit IDs are split high byte first: a ConfigurationID of 1000 gives 3 at index
                // 4 and 232 at index 5 (3*256+232=1000). Values above 65535 lose their upper bits
                // in the byte cast.
                b_config_set[4] = (byte)(config.CurrentSysSettings.ConfigurationID / 256);
                b_config_set[5] = (byte)(config.CurrentSysSettings.ConfigurationID % 256);
                b_config_set[6] = (byte)(config.CurrentSysSettings.RouterID / 256);
                b_config_set[7] = (byte)(config.CurrentSysSettings.RouterID % 256);
                b_config_set[8] = 0;
                b_config_set[9] = 0;

                // Flag values 0 to 2 pass through unchanged and anything larger is clamped to 2,
                // so a request of 5 is sent as 2. The result is kept in the ChannelChangeFlag
                // field, not only passed to the write.
                if (requestedChannelChangeFlag <= 2)
                {
                    ChannelChangeFlag = requestedChannelChangeFlag;
                }
                else
                {
                    ChannelChangeFlag = 2;
                }

                // Every slot is first marked empty with 0xffff. Slots past the last grid row, and
                // rows with an empty serial cell, are then sent as unused rather than keeping
                // serials from an earlier write.
                for (i = 0; i < maxChannelCount; i++)
                {
                    SensorList[i] = 0xffff;
                }

                // Row i fills slot i, so slot order follows grid row order. Column 1 holds the
                // serial as text, and UInt32.Parse throws on anything that is not a plain unsigned
                // number.
                for (i = 0; i < dataGridViewSensorSettings.RowCount; i++)
                {
                    if (dataGridViewSensorSettings.Rows[(int)i].Cells[1].Value != null)
                    {
                        SensorList[i] = UInt32.Parse(dataGridViewSensorSettings.Rows[(int)i].Cells[1].Value.ToString());
                    }
                }

                // The sensor list goes first. Each write is tried up to three times, and each loop
                // stops at the first success.
                for (i = 0; i < 3; i++)
                {
                    if (WriteSensorListToRouter(SensorList))
                        break;
                }
                for (i = 0; i < 3; i++)
                {
                    if (WriteConfiguration(ChannelChangeFlag, b_config_set))
                        break;
                }

                // Pumps window messages for about 50 ms after the writes so that UI events queued
                // during the exchange are handled. The subtraction stays correct when TickCount
                // wraps, because int arithmetic overflows silently in the default unchecked
                // context.
                int startTime = System.Environment.TickCount;
                while (System.Environment.TickCount - startTime < 50)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            else if (toolType == TOOL_TYPE.SYSTEM) //Gen4_Router
            {
                // The Gen4 image is sized by config.LengthOfEE, which
                // ReadAllConfigurationsFromRouter sets to 200 or ROUTER_CONFIG_SET_LENGTH
                // depending on the firmware version. Bytes not written below stay zero.
                byte[] wordBytes = new byte[2];
                byte[] floatBytes = new byte[4];
                byte[] b_config_set = new byte[config.LengthOfEE];

                // Each 16-bit setting takes two bytes, in the order Convert16ToBytes returns them.
                // Offsets 0 to 31 hold the system settings, and the read path decodes the same
                // offsets with GetUInt16FromByteArray.
                DataConverter.Convert16ToBytes(config.CurrentSysSettings.GatewaySN, ref wordBytes);
                b_config_set[0] = wordBytes[0];
                b_config_set[1] = wordBytes[1];

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.ConfigurationID, ref wordBytes);
                b_config_set[2] = wordBytes[0];
                b_config_set[3] = wordBytes[1];

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.ModbusSlaveAddress, ref wordBytes);
                b_config_set[4] = wordBytes[0];
                b_config_set[5] = wordBytes[1];

                // Serial settings are packed as one-bit flags at bits 7 to 3, with the baud rate
                // code in the low bits that the read side masks with 0x07. For example,
                // CommunicationType 1, ParityEnabledType 1 and BaudRateType 3 give 0x80 | 0x10 |
                // 0x03 = 0x93. Convert.ToUInt16 throws if a shifted value exceeds 65535.
                ushort comSetting = Convert.ToUInt16(config.CurrentSysSettings.CommunicationType << 7);
                comSetting = (ushort)(comSetting | Convert.ToUInt16(config.CurrentSysSettings.DataFormatType << 6));
                comSetting = (ushort)(comSetting | Convert.ToUInt16(config.CurrentSysSettings.ParityModeType << 5));
                comSetting = (ushort)(comSetting | Convert.ToUInt16(config.CurrentSysSettings.ParityEnabledType << 4));
                comSetting = (ushort)(comSetting | Convert.ToUInt16(config.CurrentSysSettings.StopBitsType << 3));
                comSetting = (ushort)(comSetting | Convert.ToUInt16(config.CurrentSysSettings.BaudRateType));
                DataConverter.Convert16ToBytes(comSetting, ref wordBytes);
                // Only the first converted byte of the packed serial word is stored. Byte 7
                // carries SerialPortDisabled instead, which the read side takes back from
                // RouterConfigSet[7].
                b_config_set[6] = wordBytes[0];
                b_config_set[7] = config.CurrentSysSettings.SerialPortDisabled;

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.SamplingRate, ref wordBytes);
                b_config_set[8] = wordBytes[0];
                b_config_set[9] = wordBytes[1];

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.PushDataRate, ref wordBytes);
                b_config_set[10] = wordBytes[0];
                b_config_set[11] = wordBytes[1];

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.GSMID, ref wordBytes);
                b_config_set[12] = wordBytes[0];
                b_config_set[13] = wordBytes[1];

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.PressureUnit, ref wordBytes);
                b_config_set[14] = wordBytes[0];
                b_config_set[15] = wordBytes[1];

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.AtmosphericPressure, ref wordBytes);
                b_config_set[16] = wordBytes[0];
                b_config_set[17] = wordBytes[1];

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.PressureOffset, ref wordBytes);
                b_config_set[18] = wordBytes[0];
                b_config_set[19] = wordBytes[1];

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.TemperatureUnit, ref wordBytes);
                b_config_set[20] = wordBytes[0];
                b_config_set[21] = wordBytes[1];

                DataConverter.Convert16ToBytes(config.CurrentSysSettings.FlowUnit, ref wordBytes);
                b_config_set[22] = wordBytes[0];
                b_config_set[23] = wordBytes[1];

                // Offsets 24 to 29 are shared. A LoRa gateway stores channel, mode, sync word and
                // power level there, while any other device ID stores the XBee preamble, network
                // ID and power level. The read side picks the same branch from the device ID byte
                // it reads at offset 32.
                if (config.CurrentSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA)
                {
                    // Channel and mode take one byte each, and the byte cast keeps only the low
                    // eight bits of the channel.
                    b_config_set[24] = (byte)config.CurrentSysSettings.LoraRadioChannel;
                    b_config_set[25] = config.CurrentSysSettings.LoraMode;

                    DataConverter.Convert16ToBytes(config.CurrentSysSettings.LoraSyncword, ref wordBytes);
                    b_config_set[26] = wordBytes[0];
                    b_config_set[27] = wordBytes[1];

                    DataConverter.Convert16ToBytes(config.CurrentSysSettings.LoraPowerLevel, ref wordBytes);
                    b_config_set[28] = wordBytes[0];
                    b_config_set[29] = wordBytes[1];
                }
                else
                {
                    DataConverter.Convert16ToBytes(config.CurrentSysSettings.XBEEPreambleID, ref wordBytes);
                    b_config_set[24] = wordBytes[0];
                    b_config_set[25] = wordBytes[1];

                    DataConverter.Convert16ToBytes(config.CurrentSysSettings.XBEENetworkID, ref wordBytes);
                    b_config_set[26] = wordBytes[0];
                    b_config_set[27] = wordBytes[1];

                    DataConverter.Convert16ToBytes(config.CurrentSysSettings.XBEEPowerLevel, ref wordBytes);
                    b_config_set[28] = wordBytes[0];
                    b_config_set[29] = wordBytes[1];
                }
               
                // Bytes 32 to 37 are not written here and stay zero. On read, offsets 32, 33 and
                // 34 are taken as the device ID, firmware version and PCB version.
                DataConverter.Convert16ToBytes(config.CurrentSysSettings.SDCardFileNumber, ref wordBytes);
                b_config_set[30] = wordBytes[0];
                b_config_set[31] = wordBytes[1];


                // The 18-byte ID at offset 102 is first padded with spaces and then overwritten by
                // up to 18 characters. So "AB12" becomes those four bytes followed by 14 spaces,
                // and longer IDs are cut at 18. Convert.ToByte throws for a character above 255.
                for (int i = 0; i < 18; i++)
                {
                    b_config_set[102 + i] = Convert.ToByte(' ');
                }
                for (int i = 0; i < 18 && i < config.CurrentSysSettings.LSDID.Length; i++)
                {
                    b_config_set[102 + i] = Convert.ToByte(config.CurrentSysSettings.LSDID[i]);
                }

                // sensorIndex is declared outside the loop because the padding loop below
                // continues from where this one stops.
                uint sensorIndex = 0;

                // Channel slot n uses a 4-character display name at 38+4n, the sensor type byte at
                // 120+n and the k-factor float at 136+4n. With 16 slots these run 38 to 101, 120
                // to 135 and 136 to 199, which fits between the ID at 102 and the dual-rate fields
                // at 200.
                for (sensorIndex = 0; sensorIndex < config.CurrentSensorConfig.Length; sensorIndex++)
                {
                    for (int j = 0; j < 4; j++)
                        b_config_set[38 + sensorIndex * 4 + j] = Convert.ToByte(' ');
                    // Names shorter than four characters keep the space padding, and longer ones
                    // are cut to four. The name comes from config.nameondisplay by slot index, so
                    // that array needs an entry for every slot written.
                    for (int j = 0; j < 4 && j < config.nameondisplay[sensorIndex].Length; j++)
                        b_config_set[38 + sensorIndex * 4 + j] = Convert.ToByte(config.nameondisplay[sensorIndex][j]);

                    comSetting = Convert.ToUInt16(config.CurrentSensorConfig[sensorIndex].sensorType);
                    DataConverter.Convert16ToBytes(comSetting, ref wordBytes);
                    // Only the first byte Convert16ToBytes produces for the type is stored,
                    // because each slot has one type byte.
                    b_config_set[120 + sensorIndex] = wordBytes[0];

                    DataConverter.Convert32ToBytes(config.CurrentSensorConfig[sensorIndex].kFactor, ref floatBytes);
                    // The four float bytes are stored in reverse of the order Convert32ToBytes
                    // returns them. The read side decodes them with GetFloat32FromByteArray at the
                    // same offset.
                    for (int j = 0; j < 4; j++)
                        b_config_set[136 + sensorIndex * 4 + j] = floatBytes[3 - j];
                }

                // Slots beyond the configured sensors, up to maxChannelCount, get type 0 and a
                // k-factor of 1.0, while their names still come from nameondisplay. For example,
                // with 10 configured sensors and 16 slots, slots 10 to 15 are filled here.
                if (sensorIndex < maxChannelCount)
                {
                    for (; sensorIndex < maxChannelCount; sensorIndex++)
                    {
                        for (int j = 0; j < 4; j++)
                            b_config_set[38 + sensorIndex * 4 + j] = Convert.ToByte(' ');
                        for (int j = 0; j < 4 && j < config.nameondisplay[sensorIndex].Length; j++)
                            b_config_set[38 + sensorIndex * 4 + j] = Convert.ToByte(config.nameondisplay[sensorIndex][j]);

                        comSetting = Convert.ToUInt16(0);
                        DataConverter.Convert16ToBytes(comSetting, ref wordBytes);
                        b_config_set[120 + sensorIndex] = wordBytes[0];

                        DataConverter.Convert32ToBytes(1.0f, ref floatBytes);
                        for (int j = 0; j < 4; j++)
                            b_config_set[136 + sensorIndex * 4 + j] = floatBytes[3 - j];
                    }
                }

                // The dual-rate fields at 200 to 205 are written only when the image is at least
                // ROUTER_CONFIG_SET_LENGTH long. LengthOfEE gets that length in
                // ReadAllConfigurationsFromRouter when the firmware is at or above
                // FIRMWARE_DUAL_RATES. A 200-byte image ends before offset 200.
                if (b_config_set.Length >= ROUTER_CONFIG_SET_LENGTH)
                {
                    DataConverter.Convert16ToBytes(config.CurrentSysSettings.SamplingRate2, ref wordBytes);
                    b_config_set[200] = wordBytes[0];
                    b_config_set[201] = wordBytes[1];

                    DataConverter.Convert16ToBytes(config.CurrentSysSettings.SamplingDuration, ref wordBytes);
                    b_config_set[202] = wordBytes[0];
                    b_config_set[203] = wordBytes[1];

                    DataConverter.Convert16ToBytes(config.CurrentSysSettings.SamplingDuration2, ref wordBytes);
                    b_config_set[204] = wordBytes[0];
                    b_config_set[205] = wordBytes[1];
                }

                // Uses the same flag clamping and sensor list preparation as the Gen3 branch. The
                // list and then the image are sent with up to three attempts each, followed by the
                // same 50 ms message pump.
                if (requestedChannelChangeFlag <= 2)
                {
                    ChannelChangeFlag = requestedChannelChangeFlag;
                }
                else
                {
                    ChannelChangeFlag = 2;
                }

                for (uint i = 0; i < maxChannelCount; i++)
                {
                    SensorList[i] = 0xffff;
                }

                for (uint i = 0; i < dataGridViewSensorSettings.RowCount; i++)
                {
                    if (dataGridViewSensorSettings.Rows[(int)i].Cells[1].Value != null)
                    {
                        SensorList[i] = UInt32.Parse(dataGridViewSensorSettings.Rows[(int)i].Cells[1].Value.ToString());
                    }
                }

                for (uint i = 0; i < 3; i++)
                {
                    if (WriteSensorListToRouter(SensorList))
                        break;
                }
                for (uint i = 0; i < 3; i++)
                {
                    if (WriteConfiguration(ChannelChangeFlag, b_config_set))
                        break;
                }

                int startTime = System.Environment.TickCount;
                while (System.Environment.TickCount - startTime < 50)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Saves the current sensor, system and equation settings to the fixed file pps33sys.xml in
        /// SystemDir, the same file ReadAllConfigurationsFromConfigFile loads. The writer's result
        /// is not returned.
        /// </summary>
        private void WriteAllConfigurationsToFile()
        {
            FileRW.WriteConfigurationFileXML(SystemDir + "\\pps33sys.xml", config.CurrentSensorConfig, config.CurrentSysSettings, toolType, config.CurrentEquationConfig);            
        }

        /// <summary>
        /// Exports to a file chosen by the caller and, unlike the XML save, also passes the display
        /// names. The return value is whatever FileRW reports.
        /// </summary>
        private bool WriteAllConfigurationsToFileAs(string fileName)
        {
            return FileRW.WriteConfigurationFileExport(fileName, config.CurrentSensorConfig, config.CurrentSysSettings, config.CurrentEquationConfig, config.nameondisplay, toolType);
        }

        /// <summary>
        /// Reads the sensor list and then the configuration from the router, and rebuilds
        /// config.RealTimeSensorConfig and config.RealTimeSysSettings from the received fields. It
        /// returns false if either read never succeeds (outputs then keep the empty defaults set at
        /// the top), if toolType is neither router kind, or if decoding throws. In the last case
        /// the outputs and config may already be partly filled. On success the outputs are the
        /// compacted serial list, the raw RouterConfigData, the rebuilt sensor entries and the
        /// system settings.
        /// </summary>
        private bool ReadAllConfigurationsFromRouter(out uint configId, out uint[] sensorList, out uint[] routerconfigdata, out Configuration.SensorConfiguration[] sensorconfig, out Configuration.SystemSettings sysconfig)
        {
            // Out parameters must be assigned on every path, so each gets an empty value first.
            // Callers see these values when the router reads fail.
            configId = 0;
            sensorList = new uint[0];
            routerconfigdata = new uint[0];
            sensorconfig = new Configuration.SensorConfiguration[0];
            sysconfig = new Configuration.SystemSettings();

            int i = 0;
            bool b_readSensorListOk = false;

            // Makes up to ten attempts at the sensor list and stops at the first success. The
            // configuration read below gets only three.
            do
            {
                if(ReadSensorListFromRouter())
                {
                    b_readSensorListOk = true;
                    break;
                }
                i++;
            }while (!b_readSensorListOk && i < 10);
                        
            if (b_readSensorListOk)
            {
                // sensorList now refers to the same array as the SensorList field, which is used
                // here as the received list. It is replaced by a compacted copy further down, so
                // the field itself keeps its 0xFFFF slots.
                sensorList = SensorList;
                               
                bool b_readConfigOk = false;

                i = 0;
                do
                {
                    if (ReadConfiguration())
                    {
                        b_readConfigOk = true;
                        break;
                    }
                    i++;
                } while (!b_readConfigOk && i < 3);

                if (b_readConfigOk)
                {
                    if (toolType == TOOL_TYPE.SYSTEM) // Gen4 Router
                    {
                        // The configuration ID sits at offset 2 of RouterConfigSet, the same place
                        // the Gen4 write puts it.
                        configId = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 2);

                        routerconfigdata = RouterConfigData;

                        List<uint> sList = new List<uint>();
                        List<uint> sList2 = new List<uint>();
                        try
                        {
                            // The device ID at offset 32 is read first because it decides how
                            // offsets 24 to 29 are decoded below.
                            config.RealTimeSysSettings.DeviceID = RouterConfigSet[32];
                            
                            // Walks every slot. sList keeps only used serials (not 0xFFFF), while
                            // sList2 keeps all of them in slot order so the second pass can map
                            // used entries back to their slot offsets. nameondisplay is refreshed
                            // for every slot, used or not. sensorList must have at least
                            // maxChannelCount entries, or the index throws and the method returns
                            // false.
                            for (i = 0; i < maxChannelCount; i++)
                            {
                                if (sensorList[i] != 0xFFFF)
                                {
                                    sList.Add(sensorList[i]);
                                }

                                sList2.Add(sensorList[i]);
                                config.nameondisplay[i] = DataConverter.GetStringFromByteArray(RouterConfigSet, 38 + i * 4, 4);
                            }
                            sensorList = sList.ToArray();

                            // Creates one entry per used serial; j counts entries while i walks
                            // slots. For slots holding 101, 0xFFFF and 205, entry 0 comes from
                            // slot 0 and entry 1 from slot 2, which reads its type at 122 and its
                            // k-factor at 144.
                            config.RealTimeSensorConfig = new Configuration.SensorConfiguration[sList.Count];

                            int j = 0;
                            for (i = 0; i < sList2.Count; i++)
                            {
                                if (sList2[i] != 0xFFFF)
                                {
                                    // Channel IDs are 1-based and consecutive over used slots
                                    // only, so they differ from slot numbers when empty slots lie
                                    // in between.
                                    config.RealTimeSensorConfig[j].channelID = (uint)(j + 1);
                                    config.RealTimeSensorConfig[j].channelNameDisplay = DataConverter.GetStringFromByteArray(RouterConfigSet, 38 + i * 4, 4);
                                    // The channel name is taken from the same slot i as
                                    // channelNameDisplay, also when there are empty slots.
                                    config.RealTimeSensorConfig[j].channelName = config.nameondisplay[i];
                                    config.RealTimeSensorConfig[j].sensorType = RouterConfigSet[120 + i];
                                    config.RealTimeSensorConfig[j].kFactor = DataConverter.GetFloat32FromByteArray(RouterConfigSet, 136 + i * 4);
                                    config.RealTimeSensorConfig[j].sensorSN = sList2[i];

                                    // Alarms, group and unit are not part of the router image, so
                                    // fixed defaults are filled in here.
                                    config.RealTimeSensorConfig[j].lowAlarm = Configuration.MIN_ALARM;
                                    config.RealTimeSensorConfig[j].lowerHighAlarm = Configuration.MAX_ALARM;
                                    config.RealTimeSensorConfig[j].highAlarm = Configuration.MAX_ALARM;
                                    config.RealTimeSensorConfig[j].groupNumber = 1;
                                    config.RealTimeSensorConfig[j].groupName = "Group01";

                                    config.RealTimeSensorConfig[j].unitID = GetUnitId(config.RealTimeSensorConfig[j].sensorType);

                                    // An entry that follows a pressure-temperature sensor takes
                                    // that sensor's serial instead of its own. Because the check
                                    // looks at the previous entry, a run of such sensors carries
                                    // the first serial forward.
                                    if (j > 0 && config.RealTimeSensorConfig[j - 1].sensorType == Sensor.SENSOR_TYPE_PRESSURE_TEMPERATURE)
                                        config.RealTimeSensorConfig[j].sensorSN = config.RealTimeSensorConfig[j - 1].sensorSN;
                                    j++;
                                }
                            }

                            config.RealTimeSysSettings.GatewaySN = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 0);
                            config.RealTimeSysSettings.ConfigurationID = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 2);
                            config.RealTimeSysSettings.ModbusSlaveAddress = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 4);
                            
                            // Decodes the packed serial word at offset 6: bits 7 to 3 give one
                            // flag each, and the baud code is the low three bits. For example, a
                            // word of 0x93 gives CommunicationType 1, ParityEnabledType 1 and
                            // BaudRateType 3.
                            config.RealTimeSysSettings.CommunicationType = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 6) >> 7 & 0x01;
                            config.RealTimeSysSettings.DataFormatType = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 6) >> 6 & 0x01;
                            config.RealTimeSysSettings.ParityModeType = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 6) >> 5 & 0x01;
                            config.RealTimeSysSettings.ParityEnabledType = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 6) >> 4 & 0x01;
                            config.RealTimeSysSettings.StopBitsType = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 6) >> 3 & 0x01;
                            config.RealTimeSysSettings.BaudRateType = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 6) & 0x07;
                            config.RealTimeSysSettings.SerialPortDisabled = RouterConfigSet[7];

                            config.RealTimeSysSettings.SamplingRate = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 8);
                            config.RealTimeSysSettings.PushDataRate = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 10);
                            config.RealTimeSysSettings.GSMID = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 12);
                            config.RealTimeSysSettings.PressureUnit = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 14);
                            config.RealTimeSysSettings.AtmosphericPressure = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 16);
                            config.RealTimeSysSettings.PressureOffset = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 18);
                            config.RealTimeSysSettings.TemperatureUnit = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 20);
                            config.RealTimeSysSettings.FlowUnit = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 22);

                            if (config.RealTimeSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA)
                            {
                                config.RealTimeSysSettings.LoraRadioChannel = RouterConfigSet[24];
                                config.RealTimeSysSettings.LoraMode = RouterConfigSet[25];
                                config.RealTimeSysSettings.LoraSyncword = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 26);
                                config.RealTimeSysSettings.LoraPowerLevel = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 28);

                                // For LoRa gateways the LoRa channel is copied into
                                // XBEEPreambleID, which becomes RadioChannel further down. Both
                                // device kinds therefore report their radio channel through the
                                // same field.
                                config.RealTimeSysSettings.XBEEPreambleID = config.RealTimeSysSettings.LoraRadioChannel;

                                // UpdateSampleRateOptions is called only on the LoRa path, with
                                // the device ID and the mode just read.
                                UpdateSampleRateOptions(config.RealTimeSysSettings.DeviceID, config.RealTimeSysSettings.LoraMode);
                            }
                            else
                            {
                                config.RealTimeSysSettings.XBEEPreambleID = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 24);
                                config.RealTimeSysSettings.XBEENetworkID = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 26);
                                config.RealTimeSysSettings.XBEEPowerLevel = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 28);
                            }
                            
                            config.RealTimeSysSettings.SDCardFileNumber = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 30);
                            // Firmware and PCB versions are single bytes at offsets 33 and 34, and
                            // the firmware byte decides below whether the dual-rate fields are
                            // read. The ID is read as 18 bytes from offset 102, where the write
                            // stores it.
                            config.RealTimeSysSettings.FirmwareVersion = RouterConfigSet[33];
                            config.RealTimeSysSettings.PCBVersion = RouterConfigSet[34];
                            config.RealTimeSysSettings.LSDID = DataConverter.GetStringFromByteArray(RouterConfigSet, 102, 18);

                            // The LengthOfEE set here sizes the image that the next
                            // WriteAllConfigurationsToRouter builds. A router read with older
                            // firmware is therefore written back with a 200-byte image and no
                            // dual-rate fields, and its SerialPortDisabled is forced to 0x00
                            // whatever byte 7 held.
                            if (config.RealTimeSysSettings.FirmwareVersion >= Configuration.FIRMWARE_DUAL_RATES)
                            {
                                config.LengthOfEE = ROUTER_CONFIG_SET_LENGTH;
                                config.RealTimeSysSettings.SamplingRate2 = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 200);
                                config.RealTimeSysSettings.SamplingDuration = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 202);
                                config.RealTimeSysSettings.SamplingDuration2 = DataConverter.GetUInt16FromByteArray(RouterConfigSet, 204);
                            }
                            else
                            {
                                config.LengthOfEE = 200;
                                config.RealTimeSysSettings.SerialPortDisabled = 0x00;
                            }

                            // The gateway serial is used as the router ID.
                            config.RealTimeSysSettings.RouterID = config.RealTimeSysSettings.GatewaySN;
                            config.RealTimeSysSettings.UnitSet = new string[3] { "psi", "degC", "GPM" };
                            // Unit names are looked up by the unit codes read above. A code
                            // outside a table's range throws, and the catch returns false.
                            config.RealTimeSysSettings.UnitSet[0] = config.PressureUnits[config.RealTimeSysSettings.PressureUnit];
                            config.RealTimeSysSettings.UnitSet[1] = config.TemperatureUnits[config.RealTimeSysSettings.TemperatureUnit];
                            config.RealTimeSysSettings.UnitSet[2] = config.FlowrateUnits[config.RealTimeSysSettings.FlowUnit];

                            // The radio channel comes from XBEEPreambleID, and RecordingRate from
                            // element 4 of RouterConfigData.
                            config.RealTimeSysSettings.RadioChannel = config.RealTimeSysSettings.XBEEPreambleID;
                            config.RealTimeSysSettings.RadioChannelSpacer = 1;

                            config.RealTimeSysSettings.RecordingRate = routerconfigdata[4];
                            config.RealTimeSysSettings.TotalGroups = 1;
                            config.RealTimeSysSettings.TotalChannels = (uint)sensorList.Length;

                            // sysconfig is assigned before the unit name loop because that loop
                            // reads PressureOffset through it.
                            sysconfig = config.RealTimeSysSettings;

                            for (int k = 0; k < config.RealTimeSensorConfig.Length; k++)
                            {
                                config.RealTimeSensorConfig[k].unitName = GetUnitNamePressure(config.RealTimeSensorConfig[k].sensorType, sysconfig.PressureOffset);
                            }

                            sensorconfig = config.RealTimeSensorConfig;

                            // Serial port controls are enabled unless the stored byte equals
                            // SERIAL_PORT_DISABLED. The apply button is then disabled and its font
                            // set to regular weight.
                            EnableSerialPortSettings(config.RealTimeSysSettings.SerialPortDisabled != Configuration.SERIAL_PORT_DISABLED);
                            buttonApplyConfigurationChange.Enabled = false;
                            buttonApplyConfigurationChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular,
                                    System.Drawing.GraphicsUnit.Point);
                            return true;
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (toolType == TOOL_TYPE.ROUTER) // Gen3 Router
                    {
                        // The Gen3 path reads everything from RouterConfigData by element: 0 is
                        // the radio channel, 4 the sampling rate, 6 the configuration ID and 7 the
                        // router ID. These are the same positions
                        // ReadAllConfigurationsFromConfigFile fills.
                        configId = RouterConfigData[6];

                        routerconfigdata = RouterConfigData;

                        config.LengthOfEE = 200;

                        List<uint> sList = new List<uint>();
                        try
                        {
                            // Gen3 lists have a fixed 60 slots, matching the 120 data bytes of the
                            // Gen3 sensor list write. A shorter sensorList throws and ends in the
                            // "exception" message and a false result.
                            for (i = 0; i < 60; i++)
                            {
                                if (sensorList[i] != 0xFFFF)
                                {
                                    sList.Add(sensorList[i]);
                                }
                            }

                            sensorList = sList.ToArray();


                            config.RealTimeSensorConfig = new Configuration.SensorConfiguration[sList.Count];

                            // Each used serial gets fixed defaults: names CH01, CH02 and so on
                            // from the 1-based index formatted to two digits, k-factor 1.0, type 0
                            // and unit psia.
                            for (int j = 0; j < sList.Count; j++)
                            {
                                config.RealTimeSensorConfig[j].channelID = (uint)(j + 1);
                                config.RealTimeSensorConfig[j].sensorSN = sList[j];
                                config.RealTimeSensorConfig[j].channelName = "CH" + (j + 1).ToString("00");
                                config.RealTimeSensorConfig[j].kFactor = 1.0f;
                                config.RealTimeSensorConfig[j].groupNumber = 1;
                                config.RealTimeSensorConfig[j].groupName = "Group01";
                                config.RealTimeSensorConfig[j].sensorType = 0;
                                config.RealTimeSensorConfig[j].unitID = 0;
                                config.RealTimeSensorConfig[j].unitName = "psia";
                                config.RealTimeSensorConfig[j].lowAlarm = Configuration.MIN_ALARM;
                                config.RealTimeSensorConfig[j].lowerHighAlarm = Configuration.MAX_ALARM;
                                config.RealTimeSensorConfig[j].highAlarm = Configuration.MAX_ALARM;
                            }

                            config.RealTimeSysSettings.ConfigurationID = (ushort)routerconfigdata[6];
                            config.RealTimeSysSettings.RouterID = (ushort)routerconfigdata[7];
                            config.RealTimeSysSettings.GatewaySN = config.RealTimeSysSettings.RouterID;
                            config.RealTimeSysSettings.SamplingRate = (ushort)routerconfigdata[4];
                            config.RealTimeSysSettings.RadioChannel = routerconfigdata[0];
                            config.RealTimeSysSettings.RadioChannelSpacer = 1;
                            config.RealTimeSysSettings.RecordingRate = routerconfigdata[4];
                            config.RealTimeSysSettings.UnitSet = new string[3] { "psi", "DegC", "GPM" };
                            config.RealTimeSysSettings.TotalGroups = 1;
                            config.RealTimeSysSettings.TotalChannels = (uint)sensorList.Length;
                            // Atmospheric pressure and offset get the same values that
                            // ReadAllConfigurationsFromConfigFile starts with.
                            config.RealTimeSysSettings.AtmosphericPressure = 143;
                            config.RealTimeSysSettings.PressureOffset = 0;
                            
                            sensorconfig = config.RealTimeSensorConfig;
                            sysconfig = config.RealTimeSysSettings;

                            return true;
                        }
                        catch
                        {
                            MessageBox.Show("exception");
                            return false;
                        }
                    }
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the settings saved under SerialNumberID from pps33sys.xml and derives the same
        /// outputs a router read gives. Before the reader receives them by ref, sensorconfig is
        /// created with sensorconfigLength entries and sysconfig with a three-slot UnitSet and the
        /// default atmospheric pressure and offset. On failure it returns false with configId 0 and
        /// an empty sensor list and router data.
        /// </summary>
        private bool ReadAllConfigurationsFromConfigFile(string SerialNumberID, int sensorconfigLength, out uint configId, out uint[] sensorList, out uint[] routerconfigdata, out Configuration.SensorConfiguration[] sensorconfig, out Configuration.SystemSettings sysconfig, out Configuration.EquationConfiguration[] equationConfig)
        {
            configId = 0;
            sensorList = new uint[0];
            routerconfigdata = new uint[0];
            
            sensorconfig = new Configuration.SensorConfiguration[sensorconfigLength];
            equationConfig = new Configuration.EquationConfiguration[0];
            sysconfig = new Configuration.SystemSettings();
            sysconfig.UnitSet = new string[3];
            sysconfig.AtmosphericPressure = 143; 
            sysconfig.PressureOffset = 0;

            bool ret = FileRW.ReadConfigurationFileXML(SystemDir + "\\pps33sys.xml", SerialNumberID, ref sensorconfig, ref sysconfig, toolType, ref equationConfig);

            if (ret)
            {
                configId = sysconfig.ConfigurationID;
                // The serial list is taken from the loaded entries in order, one per entry, with
                // no 0xFFFF filtering.
                sensorList = new uint[sensorconfig.Length];
                for (int i = 0; i < sensorconfig.Length; i++)
                {
                    sensorList[i] = sensorconfig[i].sensorSN;
                }

                if (toolType == TOOL_TYPE.ROUTER) // Gen3 Router
                {
                    // Gen3 settings hold units as names in UnitSet, so each name is turned back
                    // into a code. One is subtracted from GetUnitId's result, so a name for which
                    // it returns 1 becomes code 0.
                    sysconfig.PressureUnit = (ushort)(GetUnitId(sysconfig.UnitSet[0]) - 1);
                    sysconfig.TemperatureUnit = (ushort)(GetUnitId(sysconfig.UnitSet[1]) - 1);
                    sysconfig.FlowUnit = (ushort)(GetUnitId(sysconfig.UnitSet[2]) - 1);
                }

                // Builds a 10-element array using the element positions the Gen3 router read takes
                // from RouterConfigData. Elements 0 and 2 hold the radio channel, 1 the spacer, 4
                // the sampling rate, 6 the configuration ID and 7 the router ID, and the rest are
                // zero.
                routerconfigdata = new uint[10];
                routerconfigdata[0] = sysconfig.RadioChannel;
                routerconfigdata[1] = sysconfig.RadioChannelSpacer;
                routerconfigdata[2] = sysconfig.RadioChannel;
                routerconfigdata[3] = 0;
                routerconfigdata[4] = sysconfig.SamplingRate;
                routerconfigdata[5] = 0;
                routerconfigdata[6] = sysconfig.ConfigurationID;
                routerconfigdata[7] = sysconfig.RouterID;
                routerconfigdata[8] = 0;
                routerconfigdata[9] = 0;

                return true;
            }
            return ret;
        }

        /// <summary>
        /// Frames routerconfig as a configuration write for the current router kind, sends it, and
        /// then waits up to 2000 ms for ReadWriteConfigurationOK. It returns that flag, or false
        /// with a message box when sending fails or toolType is neither kind.
        /// </summary>
        public bool WriteConfiguration(byte channelchangeflag, byte[] routerconfig)
        {
            bool ret = true;
            UInt32 valueReturned = 0;

            if (toolType == TOOL_TYPE.ROUTER) // Gen3 Router
            {
                // The Gen3 frame has 17 bytes. It starts with two 0xff bytes, the command 0x37
                // 0x01 and the length 0x0b for 11 data bytes (the flag plus 10 image bytes). The
                // flag sits between image bytes 2 and 3, and GetCheckSum's result fills the last
                // byte. routerconfig must have at least 10 bytes.
                byte[] writeCMDBuf = new byte[17];
                writeCMDBuf[0] = 0xff;
                writeCMDBuf[1] = 0xff;
                writeCMDBuf[2] = 0x37;
                writeCMDBuf[3] = 0x01;
                writeCMDBuf[4] = 0x0b;
                writeCMDBuf[5] = routerconfig[0];
                writeCMDBuf[6] = routerconfig[1];
                writeCMDBuf[7] = routerconfig[2];
                writeCMDBuf[8] = channelchangeflag;
                writeCMDBuf[9] = routerconfig[3];
                writeCMDBuf[10] = routerconfig[4];
                writeCMDBuf[11] = routerconfig[5];
                writeCMDBuf[12] = routerconfig[6];
                writeCMDBuf[13] = routerconfig[7];
                writeCMDBuf[14] = routerconfig[8];
                writeCMDBuf[15] = routerconfig[9];

                writeCMDBuf[16] = GetCheckSum(ref writeCMDBuf);

                // The flag is cleared before sending, so a success left over from an earlier
                // exchange is not taken as the reply to this one.
                ReadWriteConfigurationOK = false;
                ret = SendCommand(writeCMDBuf, out valueReturned);
                if (ret)
                {
                    uint[] originalRouterConfigData = new uint[10] { 65535, 65535, 65535, 65535, 65535, 65535, 65535, 65535, 65535, 65535 };
                    ReadRouterConfiguration(out originalRouterConfigData);

                    int startTime = System.Environment.TickCount;
                    int timeElapsed = 0;

                    // Spins without pumping window messages until the flag turns true or 2000 ms
                    // pass. The result is the flag's value at that moment.
                    do
                    {
                        timeElapsed = System.Environment.TickCount - startTime;
                    } while (timeElapsed < 2000 && !ReadWriteConfigurationOK);
                    return ReadWriteConfigurationOK;
                }
                else
                {
                    MessageBox.Show("Failed to write configuration. Please check the cable connection.");
                    return false;
                }
            }
            else if (toolType == TOOL_TYPE.SYSTEM) // Gen4 Router
            {
                // The Gen4 frame is the image plus 7 bytes: the same 0xff 0xff 0x37 0x01 header, a
                // length byte counting the flag and the image, the flag at index 5, the image from
                // index 6 and a checksum last. A 200-byte image gives a length byte of 201 and a
                // 207-byte frame. The byte cast wraps for images longer than 254 bytes.
                byte[] writeCMDBuf = new byte[routerconfig.Length + 7];
                writeCMDBuf[0] = 0xff;
                writeCMDBuf[1] = 0xff;
                writeCMDBuf[2] = 0x37;
                writeCMDBuf[3] = 0x01;
                writeCMDBuf[4] = (byte)(routerconfig.Length + 1);
                writeCMDBuf[5] = channelchangeflag;
                for (int i = 0; i < routerconfig.Length; i++)
                {
                    writeCMDBuf[6 + i] = routerconfig[i];
                }

                writeCMDBuf[routerconfig.Length + 6] = GetCheckSum(ref writeCMDBuf);

                ReadWriteConfigurationOK = false;
                ret = SendCommand(writeCMDBuf, out valueReturned);
                if (ret)
                {
                    uint[] originalRouterConfigData = new uint[10] { 65535, 65535, 65535, 65535, 65535, 65535, 65535, 65535, 65535, 65535 };
                    ReadRouterConfiguration(out originalRouterConfigData);

                    int startTime = System.Environment.TickCount;
                    int timeElapsed = 0;

                    do
                    {
                        timeElapsed = System.Environment.TickCount - startTime;
                    } while (timeElapsed < 2000 && !ReadWriteConfigurationOK);
                    return ReadWriteConfigurationOK;
                }
                else
                {
                    MessageBox.Show("Failed to write configuration. Please check the cable connection.");
                    return false;
                }
            }
            else
            {
                MessageBox.Show("Failed to write configuration. Please check the cable connection.");
                return false;
            }
        }

        /// <summary>
        /// Sends the read request and waits up to 2000 ms for ReadWriteConfigurationOK without
        /// pumping messages. The request has no variable content, so the whole frame is a constant.
        /// The method only reports success; the caller takes the received data from RouterConfigSet
        /// and RouterConfigData.
        /// </summary>
        public bool ReadConfiguration()
        {
            bool ret = true;
            UInt32 valueReturned = 0;

            byte[] readCMDBuf = new byte[8] { 0xff, 0xff, 0x37, 0x02, 0x02, 0xaa, 0x55, 0xc8 };

            ReadWriteConfigurationOK = false;
            ret = SendCommand(readCMDBuf, out valueReturned);
            if (ret)
            {
                int startTime = System.Environment.TickCount;
                int timeElapsed = 0;

                do
                {
                    timeElapsed = System.Environment.TickCount - startTime;
                } while (timeElapsed < 2000 && !ReadWriteConfigurationOK);
                if (ReadWriteConfigurationOK)
                {
                    return true;
                }
                else
                {
                    return ReadWriteConfigurationOK;
                }
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Sends the sensor serial list, one 16-bit value per slot for maxChannelCount slots, and
        /// waits up to 4000 ms for ReadWriteSensorListOK while pumping window messages. It returns
        /// the flag, or false without a message box if sending fails or toolType is neither router
        /// kind.
        /// </summary>
        public bool WriteSensorListToRouter(uint[] sensorsnlist)
        {
            bool ret = true;
            UInt32 valueReturned = 0;

            if (toolType == TOOL_TYPE.ROUTER) // Gen3 Router
            {
                // The Gen3 frame has five header bytes with length 120 for 60 two-byte serials,
                // data at indexes 5 to 124 and the checksum at 125. Slot 59 lands at 123 and 124,
                // so maxChannelCount must not exceed 60, and sensorsnlist needs that many entries.
                byte[] writeCMDBuf = new byte[126];
                writeCMDBuf[0] = 0xff;
                writeCMDBuf[1] = 0xff;
                writeCMDBuf[2] = 0x37;
                writeCMDBuf[3] = 0x03;
                writeCMDBuf[4] = 120;
                for (int i = 0; i < maxChannelCount; i++)
                {
                    byte[] byteData = new byte[2];
                    // Each serial is cut to 16 bits, so 0xFFFF still marks an empty slot but a
                    // serial of 70000 is sent as 4464. Its two bytes are written in reverse of the
                    // order Convert16ToBytes returns them.
                    DataConverter.Convert16ToBytes((ushort)sensorsnlist[i], ref byteData);
                    writeCMDBuf[2 * i + 5] = byteData[1];
                    writeCMDBuf[2 * i + 5 + 1] = byteData[0];
                }                

                writeCMDBuf[125] = GetCheckSum(ref writeCMDBuf);

                ReadWriteSensorListOK = false;
                ret = SendCommand(writeCMDBuf, out valueReturned);
                if (ret)
                {
                    int startTime = System.Environment.TickCount;
                    int timeElapsed = 0;
                    do
                    {
                        timeElapsed = System.Environment.TickCount - startTime;
                        System.Windows.Forms.Application.DoEvents();
                    } while (timeElapsed < 4000 && ReadWriteSensorListOK==false);

                    return ReadWriteSensorListOK;
                }
                else
                {
                    return false;
                }
            }
            else if (toolType == TOOL_TYPE.SYSTEM) // Gen4 Router
            {
                // The Gen4 frame has length 32 for 16 two-byte serials at indexes 5 to 36 and the
                // checksum at 37. Slot 15 lands at 35 and 36, so maxChannelCount must be at most
                // 16 here.
                byte[] writeCMDBuf = new byte[38];
                writeCMDBuf[0] = 0xff;
                writeCMDBuf[1] = 0xff;
                writeCMDBuf[2] = 0x37;
                writeCMDBuf[3] = 0x03;
                writeCMDBuf[4] = 32;
                byte[] byteData = new byte[2];
                for (int i = 0; i < maxChannelCount; i++)
                {
                    DataConverter.Convert16ToBytes((ushort)sensorsnlist[i], ref byteData);
                    writeCMDBuf[2 * i + 5] = byteData[1];
                    writeCMDBuf[2 * i + 5 + 1] = byteData[0];
                }               

                writeCMDBuf[37] = GetCheckSum(ref writeCMDBuf);

                ReadWriteSensorListOK = false;
                ret = SendCommand(writeCMDBuf, out valueReturned);
                if (ret)
                {
                    int startTime = System.Environment.TickCount;
                    int timeElapsed = 0;
                    do
                    {
                        timeElapsed = System.Environment.TickCount - startTime;
                        System.Windows.Forms.Application.DoEvents();
                    } while (timeElapsed < 4000 && ReadWriteSensorListOK==false);

                    return ReadWriteSensorListOK;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }
        
        /// <summary>
        /// Requests the sensor list with a constant frame and waits up to 2000 ms for
        /// ReadWriteSensorListOK, pumping messages meanwhile. A true result means the flag was
        /// raised in time; the caller then reads the list from the SensorList field.
        /// </summary>
        public bool ReadSensorListFromRouter()
        {
            bool ret = true;
            UInt32 valueReturned = 0;

            byte[] readCMDBuf = new byte[8] { 0xff, 0xff, 0x37, 0x04, 0x02, 0xaa, 0x55, 206 };

            ReadWriteSensorListOK = false;
            ret = SendCommand(readCMDBuf, out valueReturned);
            if (ret)
            {
                int startTime = System.Environment.TickCount;
                int timeElapsed = 0;
                do
                {
                    timeElapsed = System.Environment.TickCount - startTime;
                    Application.DoEvents(); 
                } while (timeElapsed < 2000 && ReadWriteSensorListOK==false);
                if (ReadWriteSensorListOK)
                {
                    return true;
                }
                else
                {
                    return ReadWriteSensorListOK;
                }
            }
            else
            {
                return false;
            }
        }

    }
}
