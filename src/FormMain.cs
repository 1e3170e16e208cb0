/*
 * Drives a Windows form that talks to a USB-connected router or gateway through a DataTranceiver
 * and loads the headers of recorded data files. The constructor subscribes the form's handlers to
 * the transceiver's events, connects, starts a background receive thread, and then calls
 * Initialize. Initialize reads the device's sensor list and configuration and compares them with
 * the stored file entry for that device. It then fills the tabs from whichever configuration won.
 * LoadDataFileConfigurations parses a data-file header into the data-file part of the shared
 * config object. Flags such as configurationOK and the ReadWrite*OK fields are shared between the
 * receive thread and the waiting caller, which is why several are volatile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Data.SqlClient;
using SolvaTo.Properties;

using usb = FTD2XX_NET;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.Win32;


namespace SolvaTo
{
    public partial class FormMain : Form
    {
        #region Fields

        // The configuration block of a gateway with firmware 32 or later, second rates included.
        private const int ROUTER_CONFIG_SET_LENGTH = 206;

        /// <summary>
        /// One object holds the current, stored-file and data-file configurations. Initialize
        /// writes the current part and LoadDataFileConfigurations the data-file part.
        /// </summary>
        private Configuration config;
        private DataFile FileRW;
        private DataTranceiver datatranceiver;
        private DataConverter dataConversion = new DataConverter();
        private string SystemDir;
        private Thread T1;
        private bool RouterConnectOK;

        // 0 for the Gen3 router, 1 for the gateway, as ReceiveConfiguration finds it.
        public int toolType;
        /// <summary>
        /// Starts at the same capacity as SensorList, so both describe the same number of channel
        /// slots.
        /// </summary>
        private int maxChannelCount = (int)Configuration.SystemCapacity;
        private uint[] SensorList = new uint[Configuration.SystemCapacity];
        private uint[] RouterConfigData = new uint[10];
        /// <summary>
        /// Sized by ROUTER_CONFIG_SET_LENGTH, the largest configuration block described above.
        /// </summary>
        private byte[] RouterConfigSet = new byte[ROUTER_CONFIG_SET_LENGTH];
        private byte ChannelChangeFlag;
        private bool AdminSettingsAdjustable;

        // Set by the receive thread when a reply arrives, polled by the waiting sender.
        private volatile bool ReadWriteConfigurationOK;
        private volatile bool ReadWriteSensorListOK;
        private volatile bool ReadWriteRTCOK;
        /// <summary>
        /// Text of the last clock value, kept beside ReadWriteRTCOK.
        /// </summary>
        private string RTCtext;

        /// <summary>
        /// Cleared when Initialize starts and set at its end. It stays false when no device is
        /// connected, because that branch returns before reaching the last line.
        /// </summary>
        private volatile bool InitializationFinished;
        /// <summary>
        /// One flag is shared by two paths. Initialize sets it after a successful device read, and
        /// LoadDataFileConfigurations sets it to its own result. Whichever ran last decides its
        /// value.
        /// </summary>
        private volatile bool configurationOK;
        private bool isInitialDataGridViewSensorSettings;
        private bool sensorChanged;
        private bool checksensortype;
        private bool stopUpdating;
        private int configrowcnt;
        private DataGridViewRow rw;
        private int rowIndexFromMouseDown;

        // Live readings and the state of each sensor, indexed by channel.
        private float[] measurements1 = new float[0];
        private float[] RealTimeDataFrames = new float[0];
        private uint[] batteryLevel1 = new uint[0];
        private uint[] signalStrenth1 = new uint[0];
        private uint[] sensorTypeReturned1 = new uint[0];
        private int[] innertemperature1 = new int[0];
        private int[] numberofemptypackages = new int[0];
        /// <summary>
        /// Each status array has one row per sensor and two columns.
        /// </summary>
        private bool[,] sensorResponseStatus1 = new bool[0, 2];
        private bool[,] sensorResponseStatus2 = new bool[0, 2];
        private bool[] HighAlarmActive = new bool[0];
        private bool[] LowAlarmActive = new bool[0];
        private bool RealtimeDataReady;
        private string receivedatastatus;
        private uint previousPacketSensorSN;
        private DateTime startDateTime;

        // Logging.
        private ChannelGroup[] group = new ChannelGroup[0];
        internal List<float> ElapsedTimeData = new List<float>();
        internal List<float>[] ChannelLoggingData = new List<float>[0];
        private List<float>[] NewLoggingData = new List<float>[0];
        private string FileName;
        private string loggingFileName = "";
        private bool LoggingStarted;
        private bool LoggingPaused;
        private int StartTime;
        internal DateTime StartTimeDateTime;
        private FormStatusDisplay formDisplayStatus;
        private int newCount = 1;
        private int pixCount;

        // The data file opened on the File and Report tabs.
        public static DateTime StartTimeDateTimeF;
        public static bool saveConfigFileRequired;
        /// <summary>
        /// The file-side counterpart of group, walked by SetupDataListViewsFile.
        /// </summary>
        private ChannelGroup[] groupf = new ChannelGroup[0];
        internal List<double> ElapsedTimeDataf = new List<double>();
        internal List<float>[] ChannelLoggingDataf = new List<float>[0];
        private double[] eTime = new double[0];
        private float[][] ChData = new float[0][];
        private int ChannelNumber;
        private string currentFileName = "";

        // Report.
        private string[] reportconfig = new string[26];
        private List<ChannelGroup.ChannelConfigurations> TempChannelConfig = new List<ChannelGroup.ChannelConfigurations>();
        private double[] TempElapsedTimeData;
        private float[][] TempChannelLoggingData;
        private string TempGroupName;
        private List<float>[] DataChannels;
        private DateTime DataStartDateTime;
        private bool isTreeViewChanged;

        // Radio channel change.
        private volatile bool isProcessRunning;
        private volatile int collectCurrentPack_flag;
        private int numberOfProcessedPackets;
        private int if0_num;
        private int if1_num;
        private DateTime curDateTime;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first real timestamp always compares as later.
        /// </summary>
        private DateTime prevDateTime = DateTime.MinValue;
        private int desiredADCsps;

        #endregion

        #region Constructor

        public FormMain()
        {
            InitializeComponent();
            // This must come after InitializeComponent, which creates the combo box. It restores
            // the saved time format index from the user settings.
            comboBoxTimeFormat.SelectedIndex = Settings.Default.TimeFormat;

            config = new Configuration();
            FileRW = new DataFile();
            SystemDir = FileRW.GetSysDirectory();

            datatranceiver = new DataTranceiver();
            // All handlers are attached before ConnectRouter and before the receive thread starts,
            // so no reply raised by the first commands goes unhandled.
            datatranceiver.DataFrameReceived += new DataTranceiver.DataFrameReceivedHandler(ReceiveDataFrame);
            datatranceiver.ConfigurationRead += new DataTranceiver.ConfigurationReadHandler(ReceiveConfiguration);
            datatranceiver.SensorListRead += new DataTranceiver.SensorListReadHandler(ReceiveSensorList);
            datatranceiver.SensorListWritten += new DataTranceiver.SensorListWrittenHandler(VerifySensorList);
            datatranceiver.RTCRead += new DataTranceiver.ReadRTCHandler(ReceiveReadRTC);
            datatranceiver.RTCWrite += new DataTranceiver.WriteRTCHandler(ReceiveWriteRTC);
            datatranceiver.USBError += new DataTranceiver.USBErrorHandler(USBError);
            datatranceiver.ConfigurationWritten += new DataTranceiver.ConfigurationWrittenHandler(VerifyConfiguration);

            // The replies update the status bar through the form's window, so it must exist
            // before the first command goes out.
            CreateHandle();

            string usbSN;
            // Reports success and the USB serial through the out parameter. Only the success flag
            // is kept.
            RouterConnectOK = datatranceiver.ConnectRouter(out usbSN);

            // A background thread does not keep the process alive once the form closes. It reads
            // frames only when the connection succeeded.
            T1 = new Thread(new ThreadStart(RepeatUntilClose));
            T1.IsBackground = true;
            T1.Start();

            // Runs after the receive thread is started, because the reads it sends are answered
            // through that thread setting the ReadWrite*OK flags.
            Initialize(RouterConnectOK);
            // The report settings are loaded whether or not a device was found.
            LoadReportConfig();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The receive thread: reads and dispatches the device's frames while a device is connected.
        /// </summary>
        private void RepeatUntilClose()
        {
            // Without a connection the thread ends at once. Nothing here retries the connection
            // later.
            if (RouterConnectOK)
            {
                datatranceiver.ReceiveData();
            }
        }

        /// <summary>
        /// Reads the sensor list and configuration from the device and takes the saved
        /// pps33sys.xml entry for it when the two agree, then fills every tab. Without a device the
        /// tabs are reset and the status bar says so.
        /// </summary>
        private void Initialize(bool routerConnected)
        {
            // Both flags are cleared first, so any reader sees an unfinished, unconfigured state
            // until the reads below complete.
            InitializationFinished = false;
            configurationOK = false;
            if (!routerConnected)
            {
                InitializeReset();
                toolStripStatusLabelGeneral.Text = "not connected";
                return;
            }

            uint configIdRouter, configIdFile;
            uint[] sensorListRouter, sensorListFile, routerConfigRouter, routerConfigFile;
            Configuration.SensorConfiguration[] sensorConfigRouter, sensorConfigFile;
            Configuration.SystemSettings sysConfigRouter, sysConfigFile;
            Configuration.EquationConfiguration[] equationConfigFile;

            // When this read fails, the stored file is never consulted and the else branch resets
            // the tabs.
            bool readRouterOK = ReadAllConfigurationsFromRouter(out configIdRouter, out sensorListRouter, out routerConfigRouter, out sensorConfigRouter, out sysConfigRouter);
            bool readFileOK = false;
            if (readRouterOK)
            {
                // The stored entry is looked up by the gateway serial as text, together with the
                // number of sensors the device reported.
                readFileOK = ReadAllConfigurationsFromConfigFile(sysConfigRouter.GatewaySN.ToString(), sensorConfigRouter.Length, out configIdFile, out sensorListFile,
                                                                 out routerConfigFile, out sensorConfigFile, out sysConfigFile, out equationConfigFile);
                // The device's own settings come first. The gateway keeps all of them itself, and
                // its file entry holds only the recording rate and the sensors, so only the sensor
                // lists are compared for it.
                SetupCurrentConfigurations(1);
                // For the gateway, routerConfigRouter is passed as both configuration arguments,
                // so only the sensor lists can make the check fail. For the router, the stored
                // configuration words are compared with the device's, skipping the indexes
                // ValidateConfigurations ignores.
                readFileOK = readFileOK && ValidateConfigurations(sensorListFile, sensorListRouter, toolType == TOOL_TYPE.SYSTEM ? routerConfigRouter : routerConfigFile, routerConfigRouter);
                if (readFileOK)
                {
                    // A match lets the stored sensor and equation settings replace those just
                    // taken from the device.
                    config.CurrentSensorConfig = sensorConfigFile;
                    config.CurrentEquationConfig = equationConfigFile;
                    // The router takes every stored system setting, while the gateway keeps its
                    // own and takes only the stored recording rate.
                    if (toolType == TOOL_TYPE.ROUTER)
                        config.CurrentSysSettings = sysConfigFile;
                    else
                        config.CurrentSysSettings.RecordingRate = sysConfigFile.RecordingRate;
                }
                else
                {
                    // With no matching entry, no equations are kept, and the sensor settings stay
                    // as read from the device.
                    config.CurrentEquationConfig = new Configuration.EquationConfiguration[0];
                }
                // The channel count covers sensors plus equations. For example, 8 sensors and 2
                // equations give 10 channels.
                config.CurrentSysSettings.TotalChannels = (uint)(config.CurrentSensorConfig.Length + config.CurrentEquationConfig.Length);
                config.CurrentSysSettings.TotalGroups = GetTotalGroupNumber();

                UpdateSampleRateOptions(config.CurrentSysSettings.DeviceID, config.CurrentSysSettings.LoraMode);
                // The gateway holds its sensors' types, k-factors and names itself, so its grid is
                // filled in full even without a matching file.
                InitializeConfigurationTab(readRouterOK, readFileOK || toolType == TOOL_TYPE.SYSTEM);
                // The channel groups are built before the data tab and sensor status grid are
                // filled.
                SetupChannelGroups();
                InitializeDataTab(true);
                InitializeSensorStatusDataGridView();
                // Reached only after every tab has been filled from a successful device read.
                configurationOK = true;
            }
            else
            {
                InitializeReset();
            }
            InitializationFinished = true;
        }

        /// <summary>
        /// Ticks the second sampling rate box when the device has a second rate set.
        /// </summary>
        private void EnableSampleSecondaryRate(bool enable)
        {
            checkBoxSampleSecondaryRate.Checked = enable;
        }

        /// <summary>
        /// Unlocks or locks the gateway's serial port settings.
        /// </summary>
        private void EnableSerialPortSettings(bool enable)
        {
            textBoxModbusSlaveAddress.Enabled = enable;
            comboBoxCommunication.Enabled = enable;
            comboBoxDataFormat.Enabled = enable;
            comboBoxParityMode.Enabled = enable;
            comboBoxParityEnabled.Enabled = enable;
            comboBoxStopBits.Enabled = enable;
            comboBoxBaudRate.Enabled = enable;
        }

        /// <summary>
        /// Folds the equation grid down to its header row, or opens it again.
        /// </summary>
        private void minimizeEquationSettings(bool minimize)
        {
            // Hiding the grid collapses the section to its header.
            dataGridViewEquationSettings.Visible = !minimize;
        }

        /// <summary>
        /// Puts the router on the given channel and mode, where the sensors still listen, before
        /// the new channel is sent to them.
        /// </summary>
        private void SendCommandToAll_Modbus(byte command, byte channel, byte mode)
        {
            ChangeRouterRadioAll(channel, mode);
        }

        /// <summary>
        /// Same step as the Modbus variant for the other radio type.
        /// </summary>
        private void SendCommandToAll_XBRF(byte command, byte channel, byte mode)
        {
            ChangeRouterRadioAll(channel, mode);
        }

        /// <summary>
        /// Sends the target channel to the whole system, router and sensors.
        /// </summary>
        private void WriteAllConfigurationsToAll_Modbus_XBEE(byte targetchannel)
        {
            // The current LoRa mode is sent along with the target channel.
            ChangeSystemRadioAll(targetchannel, config.CurrentSysSettings.LoraMode);
        }

        private void WriteAllConfigurationsToAll_Modbus_XBRF(byte targetchannel)
        {
            // This variant always sends mode 0.
            ChangeSystemRadioAll(targetchannel, 0);
        }

        /// <summary>
        /// Sends the gateway's clock again on the new channel, so the sensors take up their
        /// sampling times.
        /// </summary>
        private void SetupTime_ModbusCommand()
        {
            // Invoke runs WriteRTC on the form's thread and waits for it to return. The returned
            // bool is not examined here.
            Invoke(new Func<bool>(WriteRTC));
        }

        /// <summary>
        /// The Gen3 router has no clock: its sampling rate is sent again instead.
        /// </summary>
        private void SetupTime_XBRF()
        {
            // The cast to byte keeps only the low 8 bits of the stored sampling rate.
            SetSamplingRate((byte)config.CurrentSysSettings.SamplingRate);
        }

        private void SetupDataTabPage()
        {



        }
        private void SetupAxes()
        {
            for (int i = 0; i < group.Length; i++)
            {
            }
        }
        /// <summary>
        /// Each live group is sized to its own channel count with fixed starting ranges before its
        /// table is built.
        /// </summary>
        private void SetupDataListViews()
        {
            int numGroups;


            numGroups = group.Length;
            for (int i = 0; i < numGroups; i++)
            {
                uint numChannels;


                numChannels = (uint)group[i].ChannelConfig.Length;
                group[i].SetupChannelsForRealtimeData(numChannels, 0.0F, 1.0F, 0.0F, 1.0F, 0.0F, 0.1F);
                group[i].InitializeTable();
            }
        }

        /// <summary>
        /// Same steps as SetupDataListViews, applied to the file groups in groupf.
        /// </summary>
        private void SetupDataListViewsFile()
        {
            int numGroups;


            numGroups = groupf.Length;
            for (int i = 0; i < numGroups; i++)
            {
                uint numChannels;


                numChannels = (uint)groupf[i].ChannelConfig.Length;
                groupf[i].SetupChannelsForRealtimeData(numChannels, 0.0F, 1.0F, 0.0F, 1.0F, 0.0F, 0.1F);
                groupf[i].InitializeTable();
            }
        }

        /// <summary>
        /// Parses a data-file header in one of two layouts, chosen by the line count. A 6 or 7 line
        /// header has a short layout with default settings, and a 14 or 15 line header has a full
        /// layout with rows marked by asterisks. On success it fills config.DataFileSensorConfig
        /// and config.DataFileSysSettings. The return value and configurationOK carry the same
        /// result. Any parse exception is shown in a message box and yields false.
        /// </summary>
        private bool LoadDataFileConfigurations(string[] fileheaderInfo, out string[] naColumnIndexes, string FileName)
        {
            // Assigned first, so the out value is defined on every exit, including the early
            // return and the catch.
            naColumnIndexes = new string[0];
            string jobStartTime = string.Empty, rid = string.Empty;
            string[] ss;
           

            string[] sensortype = new string[0];
            
            try
            {
                if (fileheaderInfo.Length == 6 || fileheaderInfo.Length == 7)
                {
                    int i = 0;
                    ss = fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    // The job start time is everything after the first colon. For "Start:
                    // 10:20:30", ss[0] is "Start", and the Substring from index 6 gives
                    // "10:20:30".
                    jobStartTime = fileheaderInfo[i].Substring(ss[0].Length + 1).Trim(); // job start time

                    // The router id is the second colon-separated token of the second row.
                    i++; ss = fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries); rid = ss[1].Trim(); // router id

                    // The third row is split on both commas and colons. Its first token decides
                    // below how the serials are found.
                    i++; string[] wapcal = fileheaderInfo[i].Split(new Char[] { ',', ':' }, StringSplitOptions.RemoveEmptyEntries); 

                    //SENSOR LIST
                    i++; 
                    // The label token is dropped, the next entry becomes utname, and the rest are
                    // the per-sensor unit entries. For "X:U,A,N/A,B", sslist1 is [U,A,N/A,B],
                    // utname is U, and sslistutn is [A,N/A,B].
                    string[] sslistact1 = fileheaderInfo[i].Split(new Char[] { ':', ',' }, StringSplitOptions.RemoveEmptyEntries),
                        sslist1 = new string[sslistact1.Length - 1];
                    Array.Copy(sslistact1, 1, sslist1, 0, sslistact1.Length - 1);// copy array

                    string utname = sslist1[0];
                    string[] sslistutn = new string[sslist1.Length-1];
                    Array.Copy(sslist1, 1, sslistutn, 0, sslist1.Length - 1);

                    //********************************************************
                    //get the N/A section
                    List<string> NAfileindex = new List<string>();

                    // Positions are stored as strings, and every later filter compares against
                    // them the same way.
                    for (int n = 0; n < sslistutn.Length; n++)
			        {
                        if (sslistutn[n].Trim() == "N/A")
                        {
                            NAfileindex.Add(n.ToString());
                        }
			        }

                    //remove all the "NA"
                    if (NAfileindex.Count > 0)
                    {
                        List<string> utnN_Afiltered = new List<string>();
                        for (int n = 0; n < sslistutn.Length; n++)
                        {
                            if (!NAfileindex.Contains(n.ToString()))
                            {
                                utnN_Afiltered.Add(sslistutn[n]);
                            }
                        }

                        // For [A,N/A,B], index "1" is recorded and sensortype becomes [A,B].
                        sensortype = utnN_Afiltered.ToArray();
                    }
                    else
                    {
                        sensortype = sslistutn;
                    }//end remove all the "NA"

                    //********************************************************

                    //if the  list does not content CAL section, copy the NAs
                    string[] rawSerials;
                    // Without "Calibration" in the first token, the serials are read from that
                    // row. Otherwise one placeholder serial per raw entry is generated.
                    if ((wapcal[0].Contains("Calibration")) == false)
                    {
                        rawSerials = new string[wapcal.Length - 1];
                        Array.Copy(wapcal, 1, rawSerials, 0, wapcal.Length - 1);

                        // Only the last comma/colon token is used, split on spaces and tabs. For
                        // "S: 101 102 103", that token is " 101 102 103", which yields
                        // [101,102,103].
                        string[] serialTokens = rawSerials.Last().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        List<string> lstWAPCAL = new List<string>();
                        lstWAPCAL.AddRange(serialTokens);
                        rawSerials = lstWAPCAL.ToArray();
                    }
                    else
                    {
                        rawSerials = new string[sslistutn.Length];
                        for (int o = 0; o < sslistutn.Length; o++)
                        {
                            // For three raw entries this produces "99900", "99901" and "99902".
                            rawSerials[o] = (99900 +o).ToString();
                        }
                    }

                    //remove all the "NA" in the sensor cal number list
                    string[] sslist;
                    // Only the serials are filtered here. The index list itself is returned
                    // through naColumnIndexes so the caller can skip the same columns in the data rows.
                    if (NAfileindex.Count > 0)
                    {
                        List<string> serialsNAFiltered = new List<string>();
                        // The serials are filtered by the same positions as the unit entries, so
                        // the two lists are assumed to line up column for column.
                        for (int n = 0; n < rawSerials.Length; n++)
                        {
                            if (!NAfileindex.Contains(n.ToString()))
                            {
                                serialsNAFiltered.Add(rawSerials[n]);
                            }
                        }
                        sslist = serialsNAFiltered.ToArray();
                    }
                    else
                    {
                        sslist = rawSerials;
                    }//end remove all the "NA"



                    // naColumnIndexes holds the positions, as strings, of the N/A columns in the raw sensor
                    // list. It stays empty when no N/A entry exists or when the header does not
                    // match either layout.
                    naColumnIndexes = NAfileindex.ToArray();//send out the NA index list 



            

                    //TIME
                    i++; ss = fileheaderInfo[i].Split(new Char[] { ':','\t',' ' }, StringSplitOptions.RemoveEmptyEntries); float.Parse(ss[2]);

                    // The time row is only parsed as a check: float.Parse throws on a non-numeric
                    // third token, and the catch then fails the load. This step moves on to the
                    // names row at index 5. A seventh header line, when present, is never read.
                    i++;



                    // The short layout carries no rates, so both stay 0.
                    ushort sr = 0, rr = 0;
                    string[] scal = new string[0];
                    
                    // The short layout has no k-factor, group or alarm rows, so every sensor gets
                    // the same defaults: k-factor 1, group 1 named GROUP01, both alarm strings as
                    // below, and channel 0.
                    List<string> lscal = new List<string>();
                    for (int pp = 0; pp < sslist.Count(); pp++)
                    {
                        lscal.Add("1");
                    }
                    scal = lscal.ToArray();
                    
                    //sensor group
                    string[] sgroup = new string[0];
                    List<string> lgroup = new List<string>();
                    for (int pp = 0; pp < sslist.Count(); pp++)
                    {
                        lgroup.Add("GROUP01");
                    }
                    sgroup = lgroup.ToArray();
                    
                    //sensor group number
                    string[] sgnum = new string[0];
                    List<string> lgnum = new List<string>();
                    for (int pp = 0; pp < sslist.Count(); pp++)
                    {
                        lgnum.Add("1");
                    }
                    sgnum = lgnum.ToArray();
                    
                    //low alarm
                    string[] salarm = new string[0];
                    List<string> llar = new List<string>();
                    for (int pp = 0; pp < sslist.Count(); pp++)
                    {
                        llar.Add("1000000000000000");
                    }
                    salarm = llar.ToArray();
                
                    //high alarm
                    string[] shalarm = new string[0];
                    List<string> lhar = new List<string>();
                    for (int pp = 0; pp < sslist.Count(); pp++)
                    {
                        lhar.Add("1000000000000000");
                    }
                    shalarm = lhar.ToArray();
                    
                    //wireless channel
                    string[] schan = new string[0];
                    List<string> lchan = new List<string>();
                    for (int pp = 0; pp < sslist.Count(); pp++)
                    {
                        lchan.Add("0");
                    }
                    schan = lchan.ToArray();

                    // The names row has a column for every raw entry, N/A ones included; they are
                    // filtered out below.
                    string[] sensornames = new string[sslistutn.Length];
                    //sensor names and wireless channel
                    if (FileName.EndsWith(".REC"))
                    {
                        // In .REC files each sensor takes a 12-character field after 9 leading
                        // characters, and its name is the 4 characters at offset 8 of that field.
                        // The last field ends exactly at 9+12n, so for 3 sensors the row needs at
                        // least 45 characters.
                        if (fileheaderInfo[i].Length < 9 + 12 * sslistutn.Length)
                        {
                            // This early return leaves configurationOK unchanged.
                            return false;
                        }

                        for (int kk = 0; kk < sslistutn.Length; kk++)
                        {
                            // For kk = 0 the name is read from characters 17 to 20, and for kk = 1
                            // from characters 29 to 32.
                            sensornames[kk] = fileheaderInfo[i].Substring(9 + 12 * kk + 8, 4);
                        }
                    }
                    else
                    {
                        // Other files give space-separated names after two leading tokens, which
                        // are dropped.
                        string[] temp = fileheaderInfo[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                        sensornames = new string[temp.Length - 2];
                        Array.Copy(temp, 2, sensornames, 0, temp.Length - 2);
                    }//end sensor names and wireless channel
                    //****************************
                    List<string> filteredNames = new List<string>();
                    // Names are filtered by the same N/A positions, so they line up with the
                    // filtered serials and types.
                    for (int ccc = 0; ccc < sensornames.Length; ccc++)
                    {
                        if (!NAfileindex.Contains(ccc.ToString()))
                        {
                            filteredNames.Add(sensornames[ccc]);
                        }
                    }
                    string[] sensornamesf = filteredNames.ToArray();
                    //****************************
                    if (sslist.Length == sensornamesf.Length && sslist.Length != 0)
                    {
                        uint num = (uint)sslist.Length;
                        config.DataFileSensorConfig = new Configuration.SensorConfiguration[num];
                        for (uint j = 0; j < num; j++)
                        {
                                // Channel IDs are 1-based in file order.
                                config.DataFileSensorConfig[j].channelID = j + 1;
                                config.DataFileSensorConfig[j].channelName = sensornamesf[j];
                                config.DataFileSensorConfig[j].sensorSN = uint.Parse(sslist[j]);
                                // The type and unit ID are derived from the unit text, which is
                                // also kept as the unit name.
                                config.DataFileSensorConfig[j].sensorType = GetSensorType(sensortype[j]);
                                config.DataFileSensorConfig[j].kFactor = float.Parse(scal[j]);
                                config.DataFileSensorConfig[j].groupNumber = uint.Parse(sgnum[j]);
                                config.DataFileSensorConfig[j].groupName = sgroup[j].Trim();
                                config.DataFileSensorConfig[j].unitID = GetUnitId(sensortype[j]);
                                config.DataFileSensorConfig[j].unitName = sensortype[j];
                                // The short layout has no low alarm, so the minimum alarm constant
                                // is used. The lower high alarm comes from the default string
                                // list.
                                config.DataFileSensorConfig[j].lowAlarm = Configuration.MIN_ALARM;
                                config.DataFileSensorConfig[j].lowerHighAlarm = float.Parse(salarm[j]);
                                config.DataFileSensorConfig[j].highAlarm = float.Parse(shalarm[j]);
                            
                        }

                        // get the number of groups
                        uint groups = 0;
                        // Counts the distinct group numbers from 1 to 10 that at least one sensor
                        // uses. For groups {1,1,3} the count is 2, and numbers above 10 are not
                        // counted.
                        for (uint groupId = 1; groupId <= 10; groupId++)
                        {
                            for (int j = 0; j < num; j++)
                            {
                                if (config.DataFileSensorConfig[j].groupNumber == groupId)
                                {
                                    groups++;
                                    break;
                                }
                            }
                        }

                        // update system setting
                        // since the "wap.cal" version downloaded from the router may not be consist with the one in .R2D file
                        // from version 2012, we discard the "wap.cal" from the router and keep RAM, sample rate and recording rate as the same as the file

                        config.DataFileSysSettings.ConfigurationID = 0;
                        // 001h version 2012. condition added, since rid(:CID) read from file could be 002(lsdn)
                        if (rid.Substring(0, 1).CompareTo("0") < 0 || rid.Substring(0, 1).CompareTo("9") > 0)
                        {
                            // An id that does not start with a digit loses its first three
                            // characters, so "XYZ42" becomes 42. A value above 65535 or with no
                            // digits throws, which ends in the catch.
                            config.DataFileSysSettings.RouterID = ushort.Parse(rid.Substring(3));
                        }
                        else
                        {
                            config.DataFileSysSettings.RouterID = ushort.Parse(rid);
                        }
                        // The gateway serial is taken to be the same as the router id.
                        config.DataFileSysSettings.GatewaySN = config.DataFileSysSettings.RouterID;
                        config.DataFileSysSettings.SamplingRate = sr;
                        config.DataFileSysSettings.RecordingRate = rr;
                        // The unit set is computed from the full list, including utname and any
                        // N/A entries.
                        config.DataFileSysSettings.UnitSet = GetUnitSet(sslist1);
                        // Every default channel entry is "0", so both the channel and the spacer
                        // come out as 0 in this layout.
                        config.DataFileSysSettings.RadioChannel = uint.Parse(schan[0]);
                        // 003i
                        if (schan.Length > 1)
                        {
                            config.DataFileSysSettings.RadioChannelSpacer = uint.Parse(schan[1]);
                        }
                        else
                        {
                            config.DataFileSysSettings.RadioChannelSpacer = 0;
                        }
                        config.DataFileSysSettings.TotalChannels = num;
                        config.DataFileSysSettings.TotalGroups = groups;
                        config.DataFileSysSettings.JobStartTime = jobStartTime.Trim();
                        // The short layout carries no job id.
                        config.DataFileSysSettings.LSDID = "";

                        configurationOK = true;
                    }
                    else
                    {
                        configurationOK = false;
                    }


                }
                else if (fileheaderInfo.Length == 14 || fileheaderInfo.Length == 15)
                {
                    int i = 0;
                    ss = fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    jobStartTime = fileheaderInfo[i].Substring(ss[0].Length + 1).Trim(); // job start time

                    i++; ss = fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries); rid = ss[1].Trim(); // router id
                                                                                                                                      //SENSOR LIST
                    i++; string[] sslistact = fileheaderInfo[i].Split(new Char[] { ':', ',' }, StringSplitOptions.RemoveEmptyEntries),
                        sslist = new string[sslistact.Length - 1];
                    Array.Copy(sslistact, 1, sslist, 0, sslistact.Length - 1);// copy array
                                                                              //SENSOR CALIBRATION
                    i++; string[] calactt = fileheaderInfo[i].Split(new Char[] { ':', ',' }, StringSplitOptions.RemoveEmptyEntries),
                       calact = new string[calactt.Length - 1];
                    Array.Copy(calactt, 1, calact, 0, calactt.Length - 1);// copy array
                    string calny = calact[0];
                    string[] calact1 = new string[calact.Length - 1];
                    Array.Copy(calact, 1, calact1, 0, calact.Length - 1);// copy array
                                                                         //TIME
                    i++; ss = fileheaderInfo[i].Split(new Char[] { ':', '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries); float.Parse(ss[2]);
                                                                                                                                                  //CONFIGURATION ID
                    i++; string[] cid = new string[] { "" };
                    ushort sr, rr;
                    // A row counts as present only when it starts with "**". A row shorter than
                    // two characters throws and ends in the catch.
                    if (fileheaderInfo[i].Substring(0, 2) == "**")
                    {
                        cid = fileheaderInfo[i].Split(new Char[] { ':', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // The sampling and recording rates are the second and third tokens of the
                        // configuration row.
                        sr = ushort.Parse(cid[1]); //sample rate
                        rr = ushort.Parse(cid[2]); //recording rate
                    }
                    else
                    {
                        sr = 0; rr = 0;
                    }
                    //SENSOR K-FACTOR
                    i++; string[] skfa = new string[0];
                    if (fileheaderInfo[i].Substring(0, 2) == "**")
                    {
                        // A present row's values are the comma-separated list after its first
                        // colon. An absent row leaves an empty array.
                        skfa = (fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1]).Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    //SENSOR GROUP NAME
                    i++; string[] sgname = new string[0];
                    if (fileheaderInfo[i].Substring(0, 2) == "**")
                    {
                        sgname = (fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1]).Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    //SENSOR GROUP
                    i++; string[] sgroup = new string[0];
                    if (fileheaderInfo[i].Substring(0, 2) == "**")
                    {
                        sgroup = (fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1]).Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    //SENSOR LOW ALARM
                    i++; string[] salarm = new string[0];
                    // The low alarm row is marked with "***", and only then does the index
                    // advance. So the header has 15 rows with it and 14 without, and the next row
                    // is read from the shared index either way.
                    if (fileheaderInfo[i].Substring(0, 3) == "***")
                    {
                        salarm = (fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1]).Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        i++;
                    }
                    //SENSOR lower HIGH ALARM
                    string[] slhalarm = new string[0];
                    if (fileheaderInfo[i].Substring(0, 2) == "**")
                    {
                        slhalarm = (fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1]).Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    //SENSOR HIGH ALARM
                    i++; string[] shalarm = new string[0];
                    if (fileheaderInfo[i].Substring(0, 2) == "**")
                    {
                        shalarm = (fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1]).Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    //WIRELESS CHANNEL SPACING
                    i++; string[] ws = new string[0];
                    if (fileheaderInfo[i].Substring(0, 2) == "**")
                    {
                        ws = (fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1]).Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    //LSDNUMBER INCLUDED
                    i++; string[] job_id = new string[0];
                    // A job row must also be longer than 19 characters before its value is taken.
                    if (fileheaderInfo[i].Substring(0, 2) == "**" && fileheaderInfo[i].Length > 19)
                    {
                        job_id = (fileheaderInfo[i].Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1]).Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    //SENSOR NAMES AND WIRELESS CHANNEL
                    i++;
                    // The names come after two leading space-separated tokens, as in the short
                    // layout.
                    string[] temp = fileheaderInfo[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] sensornames = new string[temp.Length - 2];
                    System.Array.Copy(temp, 2, sensornames, 0, temp.Length - 2);

                    // The same count and non-empty check as the short layout decides success.
                    if (sslist.Length == sensornames.Length && sslist.Length != 0)
                    {
                        uint num = (uint)sslist.Length;
                        config.DataFileSensorConfig = new Configuration.SensorConfiguration[num];
                        for (uint j = 0; j < num; j++)
                        {
                            config.DataFileSensorConfig[j].channelID = j + 1;
                            config.DataFileSensorConfig[j].channelName = sensornames[j];
                            config.DataFileSensorConfig[j].sensorSN = uint.Parse(sslist[j]);
                            config.DataFileSensorConfig[j].sensorType = GetSensorType(calact1[j]);
                            // The k-factor, group, group name and alarm rows are indexed per
                            // sensor without a fallback. A row that is absent or shorter than the
                            // sensor list throws, and the catch returns false.
                            config.DataFileSensorConfig[j].kFactor = float.Parse(skfa[j]);
                            config.DataFileSensorConfig[j].groupNumber = uint.Parse(sgroup[j]);
                            config.DataFileSensorConfig[j].groupName = sgname[j].Trim();
                            config.DataFileSensorConfig[j].unitID = GetUnitId(calact1[j]);
                            config.DataFileSensorConfig[j].unitName = calact1[j];
                            // Only the low alarm falls back to the minimum constant when its row
                            // is absent or shorter than the sensor list.
                            config.DataFileSensorConfig[j].lowAlarm = j < salarm.Length ? float.Parse(salarm[j]) : Configuration.MIN_ALARM;
                            config.DataFileSensorConfig[j].lowerHighAlarm = float.Parse(slhalarm[j]);
                            config.DataFileSensorConfig[j].highAlarm = float.Parse(shalarm[j]);
                        }

                        // get the number of groups
                        uint groups = 0;
                        for (uint groupId = 1; groupId <= 10; groupId++)
                        {
                            for (int j = 0; j < num; j++)
                            {
                                if (config.DataFileSensorConfig[j].groupNumber == groupId)
                                {
                                    groups++;
                                    break;
                                }
                            }
                        }

                        // update system setting
                        // since the "wap.cal" version downloaded from the router may not be consist with the one in .R2D file
                        // from version 2012, we discard the "wap.cal" from the router and keep RAM, sample rate and recording rate as the same as the file

                        config.DataFileSysSettings.ConfigurationID = 0;
                        // 001h version 2012. condition added, since rid(:CID) read from file could be 002(lsdn)
                        if (rid.Substring(0, 1).CompareTo("0") < 0 || rid.Substring(0, 1).CompareTo("9") > 0)
                        {
                            config.DataFileSysSettings.RouterID = ushort.Parse(rid.Substring(3));
                        }
                        else
                        {
                            config.DataFileSysSettings.RouterID = ushort.Parse(rid);
                        }
                        config.DataFileSysSettings.GatewaySN = config.DataFileSysSettings.RouterID;
                        config.DataFileSysSettings.SamplingRate = sr;
                        config.DataFileSysSettings.RecordingRate = rr;
                        // The unit set here includes calny as well as the per-sensor units.
                        config.DataFileSysSettings.UnitSet = GetUnitSet(calact);
                        // The radio channel is the first value of the spacing row, and the spacer
                        // is the second when present.
                        config.DataFileSysSettings.RadioChannel = uint.Parse(ws[0]);
                        // 003i
                        if (ws.Length > 1)
                        {
                            config.DataFileSysSettings.RadioChannelSpacer = uint.Parse(ws[1]);
                        }
                        else
                        {
                            config.DataFileSysSettings.RadioChannelSpacer = 0;
                        }
                        config.DataFileSysSettings.TotalChannels = num;
                        config.DataFileSysSettings.TotalGroups = groups;
                        config.DataFileSysSettings.JobStartTime = jobStartTime.Trim();
                        // added for version 2012, job id from header row
                        if (job_id.Length > 0)
                        {
                            // The job id is the first value of the job row, trimmed.
                            config.DataFileSysSettings.LSDID = job_id[0].Trim();
                        }
                        else
                        {
                            config.DataFileSysSettings.LSDID = "";
                        }

                        configurationOK = true;
                    }
                    else
                    {
                        configurationOK = false;
                    }
                }
                else
                {
                    configurationOK = false;
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown to the user, and the load reports failure.
                MessageBox.Show(ex.Message.ToString());
                configurationOK = false;
            }

            return configurationOK;
        }

        /// <summary>
        /// Compares the stored sensor list and configuration words with the device's. All lengths
        /// must match, every sensor entry must be equal, and every configuration word must be equal
        /// except at indexes 2, 3, 5, 6, 8 and 9. Two empty lists of the same length count as
        /// matching.
        /// </summary>
        private Boolean ValidateConfigurations(uint[] sensorlistFile, uint[] sensorListRouter, uint[] configFile, uint[] configRouter)
        {
            Boolean valid = false;
            if (sensorlistFile.Length == sensorListRouter.Length && configFile.Length == configRouter.Length)
            {
                Boolean sensorConfigMatch = true, systemConfigMatch = true;
                for (int i = 0; i < sensorlistFile.Length; i++)
                {
                    if (sensorlistFile[i] != sensorListRouter[i])
                    {
                        sensorConfigMatch = false;
                        break;
                    }
                }
                for (int i = 0; i < configFile.Length; i++)
                {
                    // For 10-word arrays, only indexes 0, 1, 4 and 7 are compared.
                    if (i != 2 && i != 3 && i != 5 && i != 6 && i != 8 && i != 9)
                    {
                        if (configFile[i] != configRouter[i])
                        {
                            systemConfigMatch = false;
                            break;
                        }
                    }
                }
                // The result is true only when both the sensor list and the compared configuration
                // words match.
                if (sensorConfigMatch)
                {
                    valid = systemConfigMatch;
                }
                else
                {
                    valid = false;
                }

            }
            else
            {
                valid = false;
            }
            return valid;
        }
        
       
        #endregion
    }
}
