namespace SolvaTo
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageConfiguration = new System.Windows.Forms.TabPage();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.tabPageConfigurationFile = new System.Windows.Forms.TabPage();
            this.tabPageFile = new System.Windows.Forms.TabPage();
            this.tabPageReport = new System.Windows.Forms.TabPage();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelGeneral = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanelConfigAll = new System.Windows.Forms.TableLayoutPanel();
            this.panelConfigBottom = new System.Windows.Forms.Panel();
            this.panelSensorSettings = new System.Windows.Forms.Panel();
            this.flowLayoutPanelSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.dataGridViewSensorSettings = new System.Windows.Forms.DataGridView();
            this.flowLayoutPanelSensorRows = new System.Windows.Forms.FlowLayoutPanel();
            this.labelEquationSettings = new System.Windows.Forms.Label();
            this.dataGridViewEquationSettings = new System.Windows.Forms.DataGridView();
            this.buttonAddSensorRow = new System.Windows.Forms.Button();
            this.buttonInsertSensorRow = new System.Windows.Forms.Button();
            this.buttonRemoveSensorRow = new System.Windows.Forms.Button();
            this.ColumnChannel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSensorSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSensorType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnKFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGraphName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAlarm1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAlarm2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSensorStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEquationNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEquationSensor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEquationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnEquationWindow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEquationName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEquationGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEquationLowAlarm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEquationHighAlarm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxSystemSettings = new System.Windows.Forms.GroupBox();
            this.labelSamplingRate = new System.Windows.Forms.Label();
            this.comboBoxSamplingRate = new System.Windows.Forms.ComboBox();
            this.labelRecordingRate = new System.Windows.Forms.Label();
            this.comboBoxRecordingRate = new System.Windows.Forms.ComboBox();
            this.labelPushDataRate = new System.Windows.Forms.Label();
            this.comboBoxPushDataRate = new System.Windows.Forms.ComboBox();
            this.checkBoxSampleSecondaryRate = new System.Windows.Forms.CheckBox();
            this.comboBoxSamplingRate2 = new System.Windows.Forms.ComboBox();
            this.labelSampleDuration = new System.Windows.Forms.Label();
            this.textBoxSampleDuration = new System.Windows.Forms.TextBox();
            this.textBoxSampleDuration2 = new System.Windows.Forms.TextBox();
            this.labelPressureUnit = new System.Windows.Forms.Label();
            this.comboBoxPressureUnit = new System.Windows.Forms.ComboBox();
            this.labelPressureOffset = new System.Windows.Forms.Label();
            this.comboBoxPressureOffset = new System.Windows.Forms.ComboBox();
            this.labelAtmosphericPressure = new System.Windows.Forms.Label();
            this.textBoxAtmosphericPressure = new System.Windows.Forms.TextBox();
            this.labelAtmosphericPressureUnit = new System.Windows.Forms.Label();
            this.labelTemperatureUnit = new System.Windows.Forms.Label();
            this.comboBoxTemperatureUnit = new System.Windows.Forms.ComboBox();
            this.labelFlowrateUnit = new System.Windows.Forms.Label();
            this.comboBoxFlowrateUnit = new System.Windows.Forms.ComboBox();
            this.labelDensity = new System.Windows.Forms.Label();
            this.textBoxDensity = new System.Windows.Forms.TextBox();
            this.labelDensityUnit = new System.Windows.Forms.Label();
            this.labelGSMID = new System.Windows.Forms.Label();
            this.textBoxGSMID = new System.Windows.Forms.TextBox();
            this.labelUserdefinedID = new System.Windows.Forms.Label();
            this.textBoxUserdefinedID = new System.Windows.Forms.TextBox();
            this.groupBoxRadio = new System.Windows.Forms.GroupBox();
            this.labelRadioChannel = new System.Windows.Forms.Label();
            this.comboBoxRadioChannel = new System.Windows.Forms.ComboBox();
            this.labelLoraMode = new System.Windows.Forms.Label();
            this.comboBoxLoraMode = new System.Windows.Forms.ComboBox();
            this.buttonApplyChannel = new System.Windows.Forms.Button();
            this.labelPreviousRadioChannel = new System.Windows.Forms.Label();
            this.comboBoxPreviousRadioChannel = new System.Windows.Forms.ComboBox();
            this.labelPreviousLoraMode = new System.Windows.Forms.Label();
            this.comboBoxPreviousLoraMode = new System.Windows.Forms.ComboBox();
            this.buttonRecoverSensor = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.groupBoxModbus = new System.Windows.Forms.GroupBox();
            this.labelModbusSlaveAddress = new System.Windows.Forms.Label();
            this.textBoxModbusSlaveAddress = new System.Windows.Forms.TextBox();
            this.checkBoxSerialPortDisabled = new System.Windows.Forms.CheckBox();
            this.labelCommunication = new System.Windows.Forms.Label();
            this.comboBoxCommunication = new System.Windows.Forms.ComboBox();
            this.labelDataFormat = new System.Windows.Forms.Label();
            this.comboBoxDataFormat = new System.Windows.Forms.ComboBox();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.comboBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.labelParityEnabled = new System.Windows.Forms.Label();
            this.comboBoxParityEnabled = new System.Windows.Forms.ComboBox();
            this.labelParityMode = new System.Windows.Forms.Label();
            this.comboBoxParityMode = new System.Windows.Forms.ComboBox();
            this.labelStopBits = new System.Windows.Forms.Label();
            this.comboBoxStopBits = new System.Windows.Forms.ComboBox();
            this.groupBoxRTC = new System.Windows.Forms.GroupBox();
            this.labelRTCCaption = new System.Windows.Forms.Label();
            this.labelRTC = new System.Windows.Forms.Label();
            this.radioButtonTimeLocal = new System.Windows.Forms.RadioButton();
            this.radioButtonTimeUTC = new System.Windows.Forms.RadioButton();
            this.buttonReadRTC = new System.Windows.Forms.Button();
            this.buttonSyncRTC = new System.Windows.Forms.Button();
            this.buttonReadSensorList = new System.Windows.Forms.Button();
            this.buttonWriteSensorList = new System.Windows.Forms.Button();
            this.buttonAdvancedConfigure = new System.Windows.Forms.Button();
            this.buttonMoreSettings = new System.Windows.Forms.Button();
            this.buttonRefreshConfiguration = new System.Windows.Forms.Button();
            this.buttonApplyConfigurationChange = new System.Windows.Forms.Button();
            this.tableLayoutPanelDataMain = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelDataButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.panelData = new System.Windows.Forms.Panel();
            this.dataGridViewSensorStatus1 = new System.Windows.Forms.DataGridView();
            this.richTextBoxCOMData = new System.Windows.Forms.RichTextBox();
            this.buttonStartLogging = new System.Windows.Forms.Button();
            this.buttonPauseResume = new System.Windows.Forms.Button();
            this.buttonStoplogging = new System.Windows.Forms.Button();
            this.panelLoggingOptionsItems = new System.Windows.Forms.Panel();
            this.labelTimeFormat = new System.Windows.Forms.Label();
            this.comboBoxTimeFormat = new System.Windows.Forms.ComboBox();
            this.labelPaging = new System.Windows.Forms.Label();
            this.numericUpDownPaging = new System.Windows.Forms.NumericUpDown();
            this.buttonNormalLayout = new System.Windows.Forms.Button();
            this.buttonDataTableOnly = new System.Windows.Forms.Button();
            this.buttonWiderTable = new System.Windows.Forms.Button();
            this.buttonOverall = new System.Windows.Forms.Button();
            this.buttonTopExpend = new System.Windows.Forms.Button();
            this.buttonRealtime = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.numericEdit1 = new System.Windows.Forms.NumericUpDown();
            this.StatusChannelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusSensorSNColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusDisplayNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusSignalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusBatteryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EstimatedDaysRemaining = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusTemperatureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanelConfigurationFile = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonImportConfiguration = new System.Windows.Forms.Button();
            this.buttonExportConfiguration = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelFile = new System.Windows.Forms.Panel();
            this.flowLayoutPanelFileButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonReadFile = new System.Windows.Forms.Button();
            this.labelPagingf = new System.Windows.Forms.Label();
            this.numericUpDownPagingf = new System.Windows.Forms.NumericUpDown();
            this.buttonNormalLayoutf = new System.Windows.Forms.Button();
            this.buttonNonDataTablef = new System.Windows.Forms.Button();
            this.buttonWiderTablef = new System.Windows.Forms.Button();
            this.buttonOverallf = new System.Windows.Forms.Button();
            this.buttonTopExpendf = new System.Windows.Forms.Button();
            this.buttonSaveData = new System.Windows.Forms.Button();
            this.buttonReportFile = new System.Windows.Forms.Button();
            this.tableLayoutPanelReport = new System.Windows.Forms.TableLayoutPanel();
            this.panelReportFile = new System.Windows.Forms.Panel();
            this.panelReportGraph = new System.Windows.Forms.Panel();
            this.panelReportSettings = new System.Windows.Forms.Panel();
            this.treeViewChannelDataList = new System.Windows.Forms.TreeView();
            this.richTextBoxFileSummary = new System.Windows.Forms.RichTextBox();
            this.buttonReadLoggingFile = new System.Windows.Forms.Button();
            this.scatterReportGraph = new NationalInstruments.UI.WindowsForms.ScatterGraph();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxisPressure = new NationalInstruments.UI.YAxis();
            this.yAxisTemperature = new NationalInstruments.UI.YAxis();
            this.yAxisFlowrate = new NationalInstruments.UI.YAxis();
            this.legendReportGraph = new NationalInstruments.UI.WindowsForms.Legend();
            this.panelReportMarkers = new System.Windows.Forms.Panel();
            this.dataGridViewReportMarkedPoints = new System.Windows.Forms.DataGridView();
            this.flowLayoutPanelReportMarkers = new System.Windows.Forms.FlowLayoutPanel();
            this.labelReportSelectedPoint = new System.Windows.Forms.Label();
            this.buttonReportMarkerAdd = new System.Windows.Forms.Button();
            this.buttonReportMarkerRemove = new System.Windows.Forms.Button();
            this.textBoxClientCaption = new System.Windows.Forms.TextBox();
            this.textBoxClient = new System.Windows.Forms.TextBox();
            this.textBoxWellNameCaption = new System.Windows.Forms.TextBox();
            this.textBoxWellName = new System.Windows.Forms.TextBox();
            this.textBoxLocationCaption = new System.Windows.Forms.TextBox();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.textBoxFieldCaption = new System.Windows.Forms.TextBox();
            this.textBoxField = new System.Windows.Forms.TextBox();
            this.textBoxFormationCaption = new System.Windows.Forms.TextBox();
            this.textBoxFormation = new System.Windows.Forms.TextBox();
            this.textBoxTestIntervalCaption = new System.Windows.Forms.TextBox();
            this.textBoxTestInterval = new System.Windows.Forms.TextBox();
            this.textBoxTestDateCaption = new System.Windows.Forms.TextBox();
            this.textBoxTestDate = new System.Windows.Forms.TextBox();
            this.textBoxTestNumberCaption = new System.Windows.Forms.TextBox();
            this.textBoxTestNumber = new System.Windows.Forms.TextBox();
            this.textBoxServiceCompanyCaption = new System.Windows.Forms.TextBox();
            this.richTbServiceCompany = new System.Windows.Forms.RichTextBox();
            this.textBoxReportSummaryLabel10 = new System.Windows.Forms.TextBox();
            this.textBoxReportSummary10 = new System.Windows.Forms.TextBox();
            this.textBoxReportSummaryLabel11 = new System.Windows.Forms.TextBox();
            this.textBoxReportSummary11 = new System.Windows.Forms.TextBox();
            this.textBoxReportSummaryLabel12 = new System.Windows.Forms.TextBox();
            this.textBoxReportSummary12 = new System.Windows.Forms.TextBox();
            this.buttonCustomizeCaptions = new System.Windows.Forms.Button();
            this.buttonSaveCap = new System.Windows.Forms.Button();
            this.labelGraphTitle = new System.Windows.Forms.Label();
            this.textBoxGraphTitle = new System.Windows.Forms.TextBox();
            this.checkBoxCoverPage = new System.Windows.Forms.CheckBox();
            this.checkBoxCoverPageAlternate = new System.Windows.Forms.CheckBox();
            this.checkBoxGraphs = new System.Windows.Forms.CheckBox();
            this.checkBoxDataTable = new System.Windows.Forms.CheckBox();
            this.numUpDnPages = new System.Windows.Forms.NumericUpDown();
            this.checkBoxComments = new System.Windows.Forms.CheckBox();
            this.textBoxComments = new System.Windows.Forms.TextBox();
            this.labelLogoImage = new System.Windows.Forms.Label();
            this.textBoxLogoImage = new System.Windows.Forms.TextBox();
            this.buttonAddLogoPath = new System.Windows.Forms.Button();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.buttonPrintPreview = new System.Windows.Forms.Button();
            this.timerRealtimeLogging = new System.Windows.Forms.Timer(this.components);
            this.timerProgressSystem = new System.Windows.Forms.Timer(this.components);
            this.timerLogFile = new System.Timers.Timer();
            this.openFileDialogDataFile = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogDataLogging = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialogSmartView = new System.Windows.Forms.SaveFileDialog();
            this.tabControlMain.SuspendLayout();
            this.tabPageConfiguration.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.tabPageConfigurationFile.SuspendLayout();
            this.tabPageFile.SuspendLayout();
            this.tabPageReport.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.tableLayoutPanelConfigAll.SuspendLayout();
            this.panelConfigBottom.SuspendLayout();
            this.panelSensorSettings.SuspendLayout();
            this.flowLayoutPanelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSensorSettings)).BeginInit();
            this.flowLayoutPanelSensorRows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEquationSettings)).BeginInit();
            this.groupBoxSystemSettings.SuspendLayout();
            this.groupBoxRadio.SuspendLayout();
            this.groupBoxModbus.SuspendLayout();
            this.groupBoxRTC.SuspendLayout();
            this.tableLayoutPanelDataMain.SuspendLayout();
            this.flowLayoutPanelDataButtons.SuspendLayout();
            this.panelData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSensorStatus1)).BeginInit();
            this.panelLoggingOptionsItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPaging)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit1)).BeginInit();
            this.flowLayoutPanelConfigurationFile.SuspendLayout();
            this.panelFile.SuspendLayout();
            this.flowLayoutPanelFileButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPagingf)).BeginInit();
            this.tableLayoutPanelReport.SuspendLayout();
            this.panelReportFile.SuspendLayout();
            this.panelReportGraph.SuspendLayout();
            this.panelReportSettings.SuspendLayout();
            this.panelReportMarkers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReportMarkedPoints)).BeginInit();
            this.flowLayoutPanelReportMarkers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnPages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerLogFile)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageConfiguration);
            this.tabControlMain.Controls.Add(this.tabPageData);
            this.tabControlMain.Controls.Add(this.tabPageConfigurationFile);
            this.tabControlMain.Controls.Add(this.tabPageFile);
            this.tabControlMain.Controls.Add(this.tabPageReport);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(1264, 739);
            this.tabControlMain.TabIndex = 0;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabPageConfiguration
            // 
            this.tabPageConfiguration.Controls.Add(this.tableLayoutPanelConfigAll);
            this.tabPageConfiguration.Controls.Add(this.panelConfigBottom);
            this.tabPageConfiguration.Location = new System.Drawing.Point(4, 22);
            this.tabPageConfiguration.Name = "tabPageConfiguration";
            this.tabPageConfiguration.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConfiguration.Size = new System.Drawing.Size(1256, 713);
            this.tabPageConfiguration.TabIndex = 0;
            this.tabPageConfiguration.Text = "Configuration";
            this.tabPageConfiguration.UseVisualStyleBackColor = true;
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.tableLayoutPanelDataMain);
            this.tabPageData.Location = new System.Drawing.Point(4, 22);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageData.Size = new System.Drawing.Size(1256, 713);
            this.tabPageData.TabIndex = 1;
            this.tabPageData.Text = "Data";
            this.tabPageData.UseVisualStyleBackColor = true;
            // 
            // tabPageConfigurationFile
            // 
            this.tabPageConfigurationFile.Controls.Add(this.flowLayoutPanelConfigurationFile);
            this.tabPageConfigurationFile.Location = new System.Drawing.Point(4, 22);
            this.tabPageConfigurationFile.Name = "tabPageConfigurationFile";
            this.tabPageConfigurationFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageConfigurationFile.Size = new System.Drawing.Size(1256, 713);
            this.tabPageConfigurationFile.TabIndex = 2;
            this.tabPageConfigurationFile.Text = "Configuration File";
            this.tabPageConfigurationFile.UseVisualStyleBackColor = true;
            // 
            // tabPageFile
            // 
            this.tabPageFile.Controls.Add(this.panelFile);
            this.tabPageFile.Controls.Add(this.flowLayoutPanelFileButtons);
            this.tabPageFile.Location = new System.Drawing.Point(4, 22);
            this.tabPageFile.Name = "tabPageFile";
            this.tabPageFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFile.Size = new System.Drawing.Size(1256, 713);
            this.tabPageFile.TabIndex = 3;
            this.tabPageFile.Text = "File";
            this.tabPageFile.UseVisualStyleBackColor = true;
            // 
            // tabPageReport
            // 
            this.tabPageReport.Controls.Add(this.tableLayoutPanelReport);
            this.tabPageReport.Location = new System.Drawing.Point(4, 22);
            this.tabPageReport.Name = "tabPageReport";
            this.tabPageReport.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageReport.Size = new System.Drawing.Size(1256, 713);
            this.tabPageReport.TabIndex = 4;
            this.tabPageReport.Text = "Report";
            this.tabPageReport.UseVisualStyleBackColor = true;
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatusLabelGeneral});
            this.statusStripMain.Location = new System.Drawing.Point(0, 739);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(1264, 22);
            this.statusStripMain.TabIndex = 1;
            // 
            // toolStripStatusLabelGeneral
            // 
            this.toolStripStatusLabelGeneral.Name = "toolStripStatusLabelGeneral";
            this.toolStripStatusLabelGeneral.Size = new System.Drawing.Size(1249, 17);
            this.toolStripStatusLabelGeneral.Spring = true;
            this.toolStripStatusLabelGeneral.Text = "not connected";
            this.toolStripStatusLabelGeneral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelConfigAll
            // 
            this.tableLayoutPanelConfigAll.Controls.Add(this.panelSensorSettings, 0, 0);
            this.tableLayoutPanelConfigAll.Controls.Add(this.flowLayoutPanelSettings, 1, 0);
            this.tableLayoutPanelConfigAll.ColumnCount = 2;
            this.tableLayoutPanelConfigAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62F));
            this.tableLayoutPanelConfigAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38F));
            this.tableLayoutPanelConfigAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfigAll.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelConfigAll.Name = "tableLayoutPanelConfigAll";
            this.tableLayoutPanelConfigAll.RowCount = 1;
            this.tableLayoutPanelConfigAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelConfigAll.Size = new System.Drawing.Size(1250, 667);
            this.tableLayoutPanelConfigAll.TabIndex = 0;
            // 
            // panelConfigBottom
            // 
            this.panelConfigBottom.Controls.Add(this.buttonReadSensorList);
            this.panelConfigBottom.Controls.Add(this.buttonWriteSensorList);
            this.panelConfigBottom.Controls.Add(this.buttonAdvancedConfigure);
            this.panelConfigBottom.Controls.Add(this.buttonMoreSettings);
            this.panelConfigBottom.Controls.Add(this.buttonRefreshConfiguration);
            this.panelConfigBottom.Controls.Add(this.buttonApplyConfigurationChange);
            this.panelConfigBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelConfigBottom.Location = new System.Drawing.Point(3, 670);
            this.panelConfigBottom.Name = "panelConfigBottom";
            this.panelConfigBottom.Size = new System.Drawing.Size(1250, 40);
            this.panelConfigBottom.TabIndex = 1;
            // 
            // panelSensorSettings
            // 
            this.panelSensorSettings.Controls.Add(this.dataGridViewSensorSettings);
            this.panelSensorSettings.Controls.Add(this.flowLayoutPanelSensorRows);
            this.panelSensorSettings.Controls.Add(this.labelEquationSettings);
            this.panelSensorSettings.Controls.Add(this.dataGridViewEquationSettings);
            this.panelSensorSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSensorSettings.Location = new System.Drawing.Point(3, 3);
            this.panelSensorSettings.Name = "panelSensorSettings";
            this.panelSensorSettings.Size = new System.Drawing.Size(769, 661);
            this.panelSensorSettings.TabIndex = 0;
            // 
            // flowLayoutPanelSettings
            // 
            this.flowLayoutPanelSettings.Controls.Add(this.groupBoxSystemSettings);
            this.flowLayoutPanelSettings.Controls.Add(this.groupBoxRadio);
            this.flowLayoutPanelSettings.Controls.Add(this.groupBoxModbus);
            this.flowLayoutPanelSettings.Controls.Add(this.groupBoxRTC);
            this.flowLayoutPanelSettings.AutoScroll = true;
            this.flowLayoutPanelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSettings.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelSettings.Location = new System.Drawing.Point(775, 3);
            this.flowLayoutPanelSettings.Name = "flowLayoutPanelSettings";
            this.flowLayoutPanelSettings.Size = new System.Drawing.Size(469, 661);
            this.flowLayoutPanelSettings.TabIndex = 1;
            this.flowLayoutPanelSettings.WrapContents = false;
            // 
            // dataGridViewSensorSettings
            // 
            this.dataGridViewSensorSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSensorSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.ColumnChannel,
                this.ColumnSensorSN,
                this.ColumnSensorType,
                this.ColumnKFactor,
                this.ColumnGraphName,
                this.ColumnDisplayName,
                this.ColumnGroup,
                this.ColumnAlarm1,
                this.ColumnAlarm2,
                this.ColumnSensorStatus});
            this.dataGridViewSensorSettings.AllowDrop = true;
            this.dataGridViewSensorSettings.AllowUserToAddRows = false;
            this.dataGridViewSensorSettings.AllowUserToDeleteRows = false;
            this.dataGridViewSensorSettings.MultiSelect = false;
            this.dataGridViewSensorSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSensorSettings.Location = new System.Drawing.Point(0, 36);
            this.dataGridViewSensorSettings.Name = "dataGridViewSensorSettings";
            this.dataGridViewSensorSettings.Size = new System.Drawing.Size(769, 455);
            this.dataGridViewSensorSettings.TabIndex = 1;
            this.dataGridViewSensorSettings.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewSensorSettings_CellFormatting);
            this.dataGridViewSensorSettings.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSensorSettings_CellValueChanged);
            this.dataGridViewSensorSettings.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewSensorSettings_CurrentCellDirtyStateChanged);
            this.dataGridViewSensorSettings.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewSensorSettings_DragDrop);
            this.dataGridViewSensorSettings.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewSensorSettings_DragEnter);
            this.dataGridViewSensorSettings.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewSensorSettings_MouseClick);
            // 
            // flowLayoutPanelSensorRows
            // 
            this.flowLayoutPanelSensorRows.Controls.Add(this.buttonAddSensorRow);
            this.flowLayoutPanelSensorRows.Controls.Add(this.buttonInsertSensorRow);
            this.flowLayoutPanelSensorRows.Controls.Add(this.buttonRemoveSensorRow);
            this.flowLayoutPanelSensorRows.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelSensorRows.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelSensorRows.Name = "flowLayoutPanelSensorRows";
            this.flowLayoutPanelSensorRows.Size = new System.Drawing.Size(769, 36);
            this.flowLayoutPanelSensorRows.TabIndex = 0;
            // 
            // labelEquationSettings
            // 
            this.labelEquationSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelEquationSettings.Location = new System.Drawing.Point(0, 491);
            this.labelEquationSettings.Name = "labelEquationSettings";
            this.labelEquationSettings.Size = new System.Drawing.Size(769, 20);
            this.labelEquationSettings.TabIndex = 2;
            this.labelEquationSettings.Text = "Derived channels (equations):";
            this.labelEquationSettings.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // dataGridViewEquationSettings
            // 
            this.dataGridViewEquationSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEquationSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.ColumnEquationNumber,
                this.ColumnEquationSensor,
                this.ColumnEquationType,
                this.ColumnEquationWindow,
                this.ColumnEquationName,
                this.ColumnEquationGroup,
                this.ColumnEquationLowAlarm,
                this.ColumnEquationHighAlarm});
            this.dataGridViewEquationSettings.AllowUserToAddRows = false;
            this.dataGridViewEquationSettings.AllowUserToDeleteRows = false;
            this.dataGridViewEquationSettings.MultiSelect = false;
            this.dataGridViewEquationSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridViewEquationSettings.Location = new System.Drawing.Point(0, 511);
            this.dataGridViewEquationSettings.Name = "dataGridViewEquationSettings";
            this.dataGridViewEquationSettings.Size = new System.Drawing.Size(769, 150);
            this.dataGridViewEquationSettings.TabIndex = 3;
            this.dataGridViewEquationSettings.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.EventHandler_SettingsChanged);
            // 
            // buttonAddSensorRow
            // 
            this.buttonAddSensorRow.Name = "buttonAddSensorRow";
            this.buttonAddSensorRow.Size = new System.Drawing.Size(120, 30);
            this.buttonAddSensorRow.TabIndex = 0;
            this.buttonAddSensorRow.Text = "Add Sensor";
            this.buttonAddSensorRow.UseVisualStyleBackColor = true;
            this.buttonAddSensorRow.Click += new System.EventHandler(this.buttonAddSensorRow_Click);
            // 
            // buttonInsertSensorRow
            // 
            this.buttonInsertSensorRow.Name = "buttonInsertSensorRow";
            this.buttonInsertSensorRow.Size = new System.Drawing.Size(120, 30);
            this.buttonInsertSensorRow.TabIndex = 1;
            this.buttonInsertSensorRow.Text = "Insert Sensor";
            this.buttonInsertSensorRow.UseVisualStyleBackColor = true;
            this.buttonInsertSensorRow.Click += new System.EventHandler(this.buttonInsertSensorRow_Click);
            // 
            // buttonRemoveSensorRow
            // 
            this.buttonRemoveSensorRow.Name = "buttonRemoveSensorRow";
            this.buttonRemoveSensorRow.Size = new System.Drawing.Size(120, 30);
            this.buttonRemoveSensorRow.TabIndex = 2;
            this.buttonRemoveSensorRow.Text = "Remove Sensor";
            this.buttonRemoveSensorRow.UseVisualStyleBackColor = true;
            this.buttonRemoveSensorRow.Click += new System.EventHandler(this.buttonRemoveSensorRow_Click);
            // 
            // ColumnChannel
            // 
            this.ColumnChannel.HeaderText = "#";
            this.ColumnChannel.Name = "ColumnChannel";
            this.ColumnChannel.ReadOnly = true;
            this.ColumnChannel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnChannel.Width = 35;
            // 
            // ColumnSensorSN
            // 
            this.ColumnSensorSN.HeaderText = "Sensor S/N";
            this.ColumnSensorSN.Name = "ColumnSensorSN";
            this.ColumnSensorSN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSensorSN.Width = 70;
            // 
            // ColumnSensorType
            // 
            this.ColumnSensorType.HeaderText = "Sensor Type";
            this.ColumnSensorType.Items.AddRange(new object[] {
                "Pressure",
                "Temperature",
                "Flowrate",
                "P+T"});
            this.ColumnSensorType.Name = "ColumnSensorType";
            this.ColumnSensorType.Width = 115;
            // 
            // ColumnKFactor
            // 
            this.ColumnKFactor.HeaderText = "K-Factor";
            this.ColumnKFactor.Name = "ColumnKFactor";
            this.ColumnKFactor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnKFactor.Width = 60;
            // 
            // ColumnGraphName
            // 
            this.ColumnGraphName.HeaderText = "Name on Graph";
            this.ColumnGraphName.Name = "ColumnGraphName";
            this.ColumnGraphName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnGraphName.Width = 90;
            // 
            // ColumnDisplayName
            // 
            this.ColumnDisplayName.HeaderText = "Name on Display";
            this.ColumnDisplayName.Name = "ColumnDisplayName";
            this.ColumnDisplayName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnDisplayName.Width = 90;
            // 
            // ColumnGroup
            // 
            this.ColumnGroup.HeaderText = "Group";
            this.ColumnGroup.Name = "ColumnGroup";
            this.ColumnGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnGroup.Width = 50;
            // 
            // ColumnAlarm1
            // 
            this.ColumnAlarm1.HeaderText = "Alarm 1";
            this.ColumnAlarm1.Name = "ColumnAlarm1";
            this.ColumnAlarm1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnAlarm1.Width = 65;
            // 
            // ColumnAlarm2
            // 
            this.ColumnAlarm2.HeaderText = "Alarm 2";
            this.ColumnAlarm2.Name = "ColumnAlarm2";
            this.ColumnAlarm2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnAlarm2.Width = 65;
            // 
            // ColumnSensorStatus
            // 
            this.ColumnSensorStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSensorStatus.MinimumWidth = 100;
            this.ColumnSensorStatus.HeaderText = "Status";
            this.ColumnSensorStatus.Name = "ColumnSensorStatus";
            this.ColumnSensorStatus.ReadOnly = true;
            this.ColumnSensorStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSensorStatus.Width = 150;
            // 
            // ColumnEquationNumber
            // 
            this.ColumnEquationNumber.HeaderText = "#";
            this.ColumnEquationNumber.Name = "ColumnEquationNumber";
            this.ColumnEquationNumber.ReadOnly = true;
            this.ColumnEquationNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEquationNumber.Width = 35;
            // 
            // ColumnEquationSensor
            // 
            this.ColumnEquationSensor.HeaderText = "Sensor #";
            this.ColumnEquationSensor.Name = "ColumnEquationSensor";
            this.ColumnEquationSensor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEquationSensor.Width = 60;
            // 
            // ColumnEquationType
            // 
            this.ColumnEquationType.HeaderText = "Equation";
            this.ColumnEquationType.Items.AddRange(new object[] {
                "Average",
                "Average Difference"});
            this.ColumnEquationType.Name = "ColumnEquationType";
            this.ColumnEquationType.Width = 130;
            // 
            // ColumnEquationWindow
            // 
            this.ColumnEquationWindow.HeaderText = "Window (s)";
            this.ColumnEquationWindow.Name = "ColumnEquationWindow";
            this.ColumnEquationWindow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEquationWindow.Width = 75;
            // 
            // ColumnEquationName
            // 
            this.ColumnEquationName.HeaderText = "Name on Graph";
            this.ColumnEquationName.Name = "ColumnEquationName";
            this.ColumnEquationName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEquationName.Width = 100;
            // 
            // ColumnEquationGroup
            // 
            this.ColumnEquationGroup.HeaderText = "Group";
            this.ColumnEquationGroup.Name = "ColumnEquationGroup";
            this.ColumnEquationGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEquationGroup.Width = 50;
            // 
            // ColumnEquationLowAlarm
            // 
            this.ColumnEquationLowAlarm.HeaderText = "Low Alarm";
            this.ColumnEquationLowAlarm.Name = "ColumnEquationLowAlarm";
            this.ColumnEquationLowAlarm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEquationLowAlarm.Width = 75;
            // 
            // ColumnEquationHighAlarm
            // 
            this.ColumnEquationHighAlarm.HeaderText = "High Alarm";
            this.ColumnEquationHighAlarm.Name = "ColumnEquationHighAlarm";
            this.ColumnEquationHighAlarm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnEquationHighAlarm.Width = 75;
            // 
            // groupBoxSystemSettings
            // 
            this.groupBoxSystemSettings.Controls.Add(this.labelSamplingRate);
            this.groupBoxSystemSettings.Controls.Add(this.comboBoxSamplingRate);
            this.groupBoxSystemSettings.Controls.Add(this.labelRecordingRate);
            this.groupBoxSystemSettings.Controls.Add(this.comboBoxRecordingRate);
            this.groupBoxSystemSettings.Controls.Add(this.labelPushDataRate);
            this.groupBoxSystemSettings.Controls.Add(this.comboBoxPushDataRate);
            this.groupBoxSystemSettings.Controls.Add(this.checkBoxSampleSecondaryRate);
            this.groupBoxSystemSettings.Controls.Add(this.comboBoxSamplingRate2);
            this.groupBoxSystemSettings.Controls.Add(this.labelSampleDuration);
            this.groupBoxSystemSettings.Controls.Add(this.textBoxSampleDuration);
            this.groupBoxSystemSettings.Controls.Add(this.textBoxSampleDuration2);
            this.groupBoxSystemSettings.Controls.Add(this.labelPressureUnit);
            this.groupBoxSystemSettings.Controls.Add(this.comboBoxPressureUnit);
            this.groupBoxSystemSettings.Controls.Add(this.labelPressureOffset);
            this.groupBoxSystemSettings.Controls.Add(this.comboBoxPressureOffset);
            this.groupBoxSystemSettings.Controls.Add(this.labelAtmosphericPressure);
            this.groupBoxSystemSettings.Controls.Add(this.textBoxAtmosphericPressure);
            this.groupBoxSystemSettings.Controls.Add(this.labelAtmosphericPressureUnit);
            this.groupBoxSystemSettings.Controls.Add(this.labelTemperatureUnit);
            this.groupBoxSystemSettings.Controls.Add(this.comboBoxTemperatureUnit);
            this.groupBoxSystemSettings.Controls.Add(this.labelFlowrateUnit);
            this.groupBoxSystemSettings.Controls.Add(this.comboBoxFlowrateUnit);
            this.groupBoxSystemSettings.Controls.Add(this.labelDensity);
            this.groupBoxSystemSettings.Controls.Add(this.textBoxDensity);
            this.groupBoxSystemSettings.Controls.Add(this.labelDensityUnit);
            this.groupBoxSystemSettings.Controls.Add(this.labelGSMID);
            this.groupBoxSystemSettings.Controls.Add(this.textBoxGSMID);
            this.groupBoxSystemSettings.Controls.Add(this.labelUserdefinedID);
            this.groupBoxSystemSettings.Controls.Add(this.textBoxUserdefinedID);
            this.groupBoxSystemSettings.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSystemSettings.Name = "groupBoxSystemSettings";
            this.groupBoxSystemSettings.Size = new System.Drawing.Size(436, 377);
            this.groupBoxSystemSettings.TabIndex = 0;
            this.groupBoxSystemSettings.Text = "System Settings";
            // 
            // labelSamplingRate
            // 
            this.labelSamplingRate.AutoSize = true;
            this.labelSamplingRate.Location = new System.Drawing.Point(8, 23);
            this.labelSamplingRate.Name = "labelSamplingRate";
            this.labelSamplingRate.TabIndex = 0;
            this.labelSamplingRate.Text = "Sampling rate (s):";
            // 
            // comboBoxSamplingRate
            // 
            this.comboBoxSamplingRate.FormattingEnabled = true;
            this.comboBoxSamplingRate.Location = new System.Drawing.Point(185, 20);
            this.comboBoxSamplingRate.Name = "comboBoxSamplingRate";
            this.comboBoxSamplingRate.Size = new System.Drawing.Size(100, 21);
            this.comboBoxSamplingRate.TabIndex = 1;
            this.comboBoxSamplingRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxSamplingRate_SelectedIndexChanged);
            this.comboBoxSamplingRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxSamplingRate_KeyPress);
            this.comboBoxSamplingRate.Leave += new System.EventHandler(this.comboBoxSamplingRate_Leave);
            // 
            // labelRecordingRate
            // 
            this.labelRecordingRate.AutoSize = true;
            this.labelRecordingRate.Location = new System.Drawing.Point(8, 50);
            this.labelRecordingRate.Name = "labelRecordingRate";
            this.labelRecordingRate.TabIndex = 2;
            this.labelRecordingRate.Text = "Recording rate (s):";
            // 
            // comboBoxRecordingRate
            // 
            this.comboBoxRecordingRate.FormattingEnabled = true;
            this.comboBoxRecordingRate.Location = new System.Drawing.Point(185, 47);
            this.comboBoxRecordingRate.Name = "comboBoxRecordingRate";
            this.comboBoxRecordingRate.Size = new System.Drawing.Size(100, 21);
            this.comboBoxRecordingRate.TabIndex = 3;
            this.comboBoxRecordingRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxRecordingRate_KeyPress);
            this.comboBoxRecordingRate.TextChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelPushDataRate
            // 
            this.labelPushDataRate.AutoSize = true;
            this.labelPushDataRate.Location = new System.Drawing.Point(8, 77);
            this.labelPushDataRate.Name = "labelPushDataRate";
            this.labelPushDataRate.TabIndex = 4;
            this.labelPushDataRate.Text = "Push data rate (s):";
            // 
            // comboBoxPushDataRate
            // 
            this.comboBoxPushDataRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPushDataRate.FormattingEnabled = true;
            this.comboBoxPushDataRate.Location = new System.Drawing.Point(185, 74);
            this.comboBoxPushDataRate.Name = "comboBoxPushDataRate";
            this.comboBoxPushDataRate.Size = new System.Drawing.Size(100, 21);
            this.comboBoxPushDataRate.TabIndex = 5;
            this.comboBoxPushDataRate.SelectedIndexChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // checkBoxSampleSecondaryRate
            // 
            this.checkBoxSampleSecondaryRate.AutoSize = true;
            this.checkBoxSampleSecondaryRate.Location = new System.Drawing.Point(8, 103);
            this.checkBoxSampleSecondaryRate.Name = "checkBoxSampleSecondaryRate";
            this.checkBoxSampleSecondaryRate.TabIndex = 6;
            this.checkBoxSampleSecondaryRate.Text = "Secondary sampling rate (s):";
            this.checkBoxSampleSecondaryRate.UseVisualStyleBackColor = true;
            this.checkBoxSampleSecondaryRate.CheckedChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // comboBoxSamplingRate2
            // 
            this.comboBoxSamplingRate2.FormattingEnabled = true;
            this.comboBoxSamplingRate2.Location = new System.Drawing.Point(185, 101);
            this.comboBoxSamplingRate2.Name = "comboBoxSamplingRate2";
            this.comboBoxSamplingRate2.Size = new System.Drawing.Size(100, 21);
            this.comboBoxSamplingRate2.TabIndex = 7;
            this.comboBoxSamplingRate2.SelectedIndexChanged += new System.EventHandler(this.comboBoxSamplingRate2_SelectedIndexChanged);
            // 
            // labelSampleDuration
            // 
            this.labelSampleDuration.AutoSize = true;
            this.labelSampleDuration.Location = new System.Drawing.Point(8, 131);
            this.labelSampleDuration.Name = "labelSampleDuration";
            this.labelSampleDuration.TabIndex = 8;
            this.labelSampleDuration.Text = "Sampling durations:";
            // 
            // textBoxSampleDuration
            // 
            this.textBoxSampleDuration.Location = new System.Drawing.Point(185, 128);
            this.textBoxSampleDuration.Name = "textBoxSampleDuration";
            this.textBoxSampleDuration.Size = new System.Drawing.Size(70, 20);
            this.textBoxSampleDuration.TabIndex = 9;
            this.textBoxSampleDuration.TextChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // textBoxSampleDuration2
            // 
            this.textBoxSampleDuration2.Location = new System.Drawing.Point(265, 128);
            this.textBoxSampleDuration2.Name = "textBoxSampleDuration2";
            this.textBoxSampleDuration2.Size = new System.Drawing.Size(70, 20);
            this.textBoxSampleDuration2.TabIndex = 10;
            this.textBoxSampleDuration2.TextChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelPressureUnit
            // 
            this.labelPressureUnit.AutoSize = true;
            this.labelPressureUnit.Location = new System.Drawing.Point(8, 158);
            this.labelPressureUnit.Name = "labelPressureUnit";
            this.labelPressureUnit.TabIndex = 11;
            this.labelPressureUnit.Text = "Pressure unit:";
            // 
            // comboBoxPressureUnit
            // 
            this.comboBoxPressureUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPressureUnit.FormattingEnabled = true;
            this.comboBoxPressureUnit.Items.AddRange(new object[] {
                "kPa",
                "psi",
                "bar"});
            this.comboBoxPressureUnit.Location = new System.Drawing.Point(185, 155);
            this.comboBoxPressureUnit.Name = "comboBoxPressureUnit";
            this.comboBoxPressureUnit.Size = new System.Drawing.Size(100, 21);
            this.comboBoxPressureUnit.TabIndex = 12;
            this.comboBoxPressureUnit.SelectedIndexChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelPressureOffset
            // 
            this.labelPressureOffset.AutoSize = true;
            this.labelPressureOffset.Location = new System.Drawing.Point(8, 185);
            this.labelPressureOffset.Name = "labelPressureOffset";
            this.labelPressureOffset.TabIndex = 13;
            this.labelPressureOffset.Text = "Pressure reference:";
            // 
            // comboBoxPressureOffset
            // 
            this.comboBoxPressureOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPressureOffset.FormattingEnabled = true;
            this.comboBoxPressureOffset.Items.AddRange(new object[] {
                "Absolute",
                "Gauge"});
            this.comboBoxPressureOffset.Location = new System.Drawing.Point(185, 182);
            this.comboBoxPressureOffset.Name = "comboBoxPressureOffset";
            this.comboBoxPressureOffset.Size = new System.Drawing.Size(100, 21);
            this.comboBoxPressureOffset.TabIndex = 14;
            this.comboBoxPressureOffset.SelectedIndexChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelAtmosphericPressure
            // 
            this.labelAtmosphericPressure.AutoSize = true;
            this.labelAtmosphericPressure.Location = new System.Drawing.Point(8, 212);
            this.labelAtmosphericPressure.Name = "labelAtmosphericPressure";
            this.labelAtmosphericPressure.TabIndex = 15;
            this.labelAtmosphericPressure.Text = "Atmospheric pressure:";
            // 
            // textBoxAtmosphericPressure
            // 
            this.textBoxAtmosphericPressure.Location = new System.Drawing.Point(185, 209);
            this.textBoxAtmosphericPressure.Name = "textBoxAtmosphericPressure";
            this.textBoxAtmosphericPressure.Size = new System.Drawing.Size(100, 20);
            this.textBoxAtmosphericPressure.TabIndex = 16;
            this.textBoxAtmosphericPressure.TextChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelAtmosphericPressureUnit
            // 
            this.labelAtmosphericPressureUnit.AutoSize = true;
            this.labelAtmosphericPressureUnit.Location = new System.Drawing.Point(291, 212);
            this.labelAtmosphericPressureUnit.Name = "labelAtmosphericPressureUnit";
            this.labelAtmosphericPressureUnit.TabIndex = 17;
            this.labelAtmosphericPressureUnit.Text = "psi";
            // 
            // labelTemperatureUnit
            // 
            this.labelTemperatureUnit.AutoSize = true;
            this.labelTemperatureUnit.Location = new System.Drawing.Point(8, 239);
            this.labelTemperatureUnit.Name = "labelTemperatureUnit";
            this.labelTemperatureUnit.TabIndex = 18;
            this.labelTemperatureUnit.Text = "Temperature unit:";
            // 
            // comboBoxTemperatureUnit
            // 
            this.comboBoxTemperatureUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTemperatureUnit.FormattingEnabled = true;
            this.comboBoxTemperatureUnit.Items.AddRange(new object[] {
                "degC",
                "degF"});
            this.comboBoxTemperatureUnit.Location = new System.Drawing.Point(185, 236);
            this.comboBoxTemperatureUnit.Name = "comboBoxTemperatureUnit";
            this.comboBoxTemperatureUnit.Size = new System.Drawing.Size(100, 21);
            this.comboBoxTemperatureUnit.TabIndex = 19;
            this.comboBoxTemperatureUnit.SelectedIndexChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelFlowrateUnit
            // 
            this.labelFlowrateUnit.AutoSize = true;
            this.labelFlowrateUnit.Location = new System.Drawing.Point(8, 266);
            this.labelFlowrateUnit.Name = "labelFlowrateUnit";
            this.labelFlowrateUnit.TabIndex = 20;
            this.labelFlowrateUnit.Text = "Flow rate unit:";
            // 
            // comboBoxFlowrateUnit
            // 
            this.comboBoxFlowrateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFlowrateUnit.FormattingEnabled = true;
            this.comboBoxFlowrateUnit.Items.AddRange(new object[] {
                "Pulse",
                "GPM",
                "LPM",
                "M3M",
                "F3M",
                "BPM",
                "kg/s"});
            this.comboBoxFlowrateUnit.Location = new System.Drawing.Point(185, 263);
            this.comboBoxFlowrateUnit.Name = "comboBoxFlowrateUnit";
            this.comboBoxFlowrateUnit.Size = new System.Drawing.Size(100, 21);
            this.comboBoxFlowrateUnit.TabIndex = 21;
            this.comboBoxFlowrateUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxFlowrateUnit_SelectedIndexChanged);
            // 
            // labelDensity
            // 
            this.labelDensity.AutoSize = true;
            this.labelDensity.Location = new System.Drawing.Point(8, 293);
            this.labelDensity.Name = "labelDensity";
            this.labelDensity.TabIndex = 22;
            this.labelDensity.Text = "Density:";
            this.labelDensity.Enabled = false;
            // 
            // textBoxDensity
            // 
            this.textBoxDensity.Location = new System.Drawing.Point(185, 290);
            this.textBoxDensity.Name = "textBoxDensity";
            this.textBoxDensity.Size = new System.Drawing.Size(100, 20);
            this.textBoxDensity.TabIndex = 23;
            this.textBoxDensity.Enabled = false;
            this.textBoxDensity.TextChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelDensityUnit
            // 
            this.labelDensityUnit.AutoSize = true;
            this.labelDensityUnit.Location = new System.Drawing.Point(291, 293);
            this.labelDensityUnit.Name = "labelDensityUnit";
            this.labelDensityUnit.TabIndex = 24;
            this.labelDensityUnit.Text = "kg/m3";
            this.labelDensityUnit.Enabled = false;
            // 
            // labelGSMID
            // 
            this.labelGSMID.AutoSize = true;
            this.labelGSMID.Location = new System.Drawing.Point(8, 320);
            this.labelGSMID.Name = "labelGSMID";
            this.labelGSMID.TabIndex = 25;
            this.labelGSMID.Text = "GSM ID:";
            // 
            // textBoxGSMID
            // 
            this.textBoxGSMID.Location = new System.Drawing.Point(185, 317);
            this.textBoxGSMID.Name = "textBoxGSMID";
            this.textBoxGSMID.Size = new System.Drawing.Size(100, 20);
            this.textBoxGSMID.TabIndex = 26;
            this.textBoxGSMID.TextChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelUserdefinedID
            // 
            this.labelUserdefinedID.AutoSize = true;
            this.labelUserdefinedID.Location = new System.Drawing.Point(8, 347);
            this.labelUserdefinedID.Name = "labelUserdefinedID";
            this.labelUserdefinedID.TabIndex = 27;
            this.labelUserdefinedID.Text = "Site description:";
            // 
            // textBoxUserdefinedID
            // 
            this.textBoxUserdefinedID.Location = new System.Drawing.Point(185, 344);
            this.textBoxUserdefinedID.Name = "textBoxUserdefinedID";
            this.textBoxUserdefinedID.Size = new System.Drawing.Size(230, 20);
            this.textBoxUserdefinedID.TabIndex = 28;
            this.textBoxUserdefinedID.MaxLength = 18;
            this.textBoxUserdefinedID.TextChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // groupBoxRadio
            // 
            this.groupBoxRadio.Controls.Add(this.labelRadioChannel);
            this.groupBoxRadio.Controls.Add(this.comboBoxRadioChannel);
            this.groupBoxRadio.Controls.Add(this.labelLoraMode);
            this.groupBoxRadio.Controls.Add(this.comboBoxLoraMode);
            this.groupBoxRadio.Controls.Add(this.buttonApplyChannel);
            this.groupBoxRadio.Controls.Add(this.labelPreviousRadioChannel);
            this.groupBoxRadio.Controls.Add(this.comboBoxPreviousRadioChannel);
            this.groupBoxRadio.Controls.Add(this.labelPreviousLoraMode);
            this.groupBoxRadio.Controls.Add(this.comboBoxPreviousLoraMode);
            this.groupBoxRadio.Controls.Add(this.buttonRecoverSensor);
            this.groupBoxRadio.Controls.Add(this.progressBar);
            this.groupBoxRadio.Location = new System.Drawing.Point(3, 386);
            this.groupBoxRadio.Name = "groupBoxRadio";
            this.groupBoxRadio.Size = new System.Drawing.Size(436, 215);
            this.groupBoxRadio.TabIndex = 1;
            this.groupBoxRadio.Text = "Radio Channel";
            // 
            // labelRadioChannel
            // 
            this.labelRadioChannel.AutoSize = true;
            this.labelRadioChannel.Location = new System.Drawing.Point(8, 23);
            this.labelRadioChannel.Name = "labelRadioChannel";
            this.labelRadioChannel.TabIndex = 0;
            this.labelRadioChannel.Text = "Radio channel:";
            // 
            // comboBoxRadioChannel
            // 
            this.comboBoxRadioChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRadioChannel.FormattingEnabled = true;
            this.comboBoxRadioChannel.Items.AddRange(new object[] {
                "00",
                "01",
                "02",
                "03",
                "04",
                "05",
                "06",
                "07"});
            this.comboBoxRadioChannel.Location = new System.Drawing.Point(185, 20);
            this.comboBoxRadioChannel.Name = "comboBoxRadioChannel";
            this.comboBoxRadioChannel.Size = new System.Drawing.Size(100, 21);
            this.comboBoxRadioChannel.TabIndex = 1;
            this.comboBoxRadioChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxRadioChannel_SelectedIndexChanged);
            // 
            // labelLoraMode
            // 
            this.labelLoraMode.AutoSize = true;
            this.labelLoraMode.Location = new System.Drawing.Point(8, 50);
            this.labelLoraMode.Name = "labelLoraMode";
            this.labelLoraMode.TabIndex = 2;
            this.labelLoraMode.Text = "LoRa mode:";
            // 
            // comboBoxLoraMode
            // 
            this.comboBoxLoraMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLoraMode.FormattingEnabled = true;
            this.comboBoxLoraMode.Items.AddRange(new object[] {
                "Mode 1 (Normal)",
                "Mode 3 (Power Saving)"});
            this.comboBoxLoraMode.Location = new System.Drawing.Point(185, 47);
            this.comboBoxLoraMode.Name = "comboBoxLoraMode";
            this.comboBoxLoraMode.Size = new System.Drawing.Size(150, 21);
            this.comboBoxLoraMode.TabIndex = 3;
            // 
            // buttonApplyChannel
            // 
            this.buttonApplyChannel.Location = new System.Drawing.Point(185, 74);
            this.buttonApplyChannel.Name = "buttonApplyChannel";
            this.buttonApplyChannel.Size = new System.Drawing.Size(150, 25);
            this.buttonApplyChannel.TabIndex = 4;
            this.buttonApplyChannel.Text = "Change Channel";
            this.buttonApplyChannel.UseVisualStyleBackColor = true;
            this.buttonApplyChannel.Enabled = false;
            this.buttonApplyChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonApplyChannel.Click += new System.EventHandler(this.buttonApplyChannel_Click);
            // 
            // labelPreviousRadioChannel
            // 
            this.labelPreviousRadioChannel.AutoSize = true;
            this.labelPreviousRadioChannel.Location = new System.Drawing.Point(8, 104);
            this.labelPreviousRadioChannel.Name = "labelPreviousRadioChannel";
            this.labelPreviousRadioChannel.TabIndex = 5;
            this.labelPreviousRadioChannel.Text = "Previous radio channel:";
            // 
            // comboBoxPreviousRadioChannel
            // 
            this.comboBoxPreviousRadioChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreviousRadioChannel.FormattingEnabled = true;
            this.comboBoxPreviousRadioChannel.Items.AddRange(new object[] {
                "00",
                "01",
                "02",
                "03",
                "04",
                "05",
                "06",
                "07"});
            this.comboBoxPreviousRadioChannel.Location = new System.Drawing.Point(185, 101);
            this.comboBoxPreviousRadioChannel.Name = "comboBoxPreviousRadioChannel";
            this.comboBoxPreviousRadioChannel.Size = new System.Drawing.Size(100, 21);
            this.comboBoxPreviousRadioChannel.TabIndex = 6;
            // 
            // labelPreviousLoraMode
            // 
            this.labelPreviousLoraMode.AutoSize = true;
            this.labelPreviousLoraMode.Location = new System.Drawing.Point(8, 131);
            this.labelPreviousLoraMode.Name = "labelPreviousLoraMode";
            this.labelPreviousLoraMode.TabIndex = 7;
            this.labelPreviousLoraMode.Text = "Previous LoRa mode:";
            // 
            // comboBoxPreviousLoraMode
            // 
            this.comboBoxPreviousLoraMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreviousLoraMode.FormattingEnabled = true;
            this.comboBoxPreviousLoraMode.Items.AddRange(new object[] {
                "Mode 1 (Normal)",
                "Mode 3 (Power Saving)"});
            this.comboBoxPreviousLoraMode.Location = new System.Drawing.Point(185, 128);
            this.comboBoxPreviousLoraMode.Name = "comboBoxPreviousLoraMode";
            this.comboBoxPreviousLoraMode.Size = new System.Drawing.Size(150, 21);
            this.comboBoxPreviousLoraMode.TabIndex = 8;
            // 
            // buttonRecoverSensor
            // 
            this.buttonRecoverSensor.Location = new System.Drawing.Point(185, 155);
            this.buttonRecoverSensor.Name = "buttonRecoverSensor";
            this.buttonRecoverSensor.Size = new System.Drawing.Size(150, 25);
            this.buttonRecoverSensor.TabIndex = 9;
            this.buttonRecoverSensor.Text = "Recover Sensors";
            this.buttonRecoverSensor.UseVisualStyleBackColor = true;
            this.buttonRecoverSensor.Enabled = false;
            this.buttonRecoverSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRecoverSensor.Click += new System.EventHandler(this.buttonRecoverSensor_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(8, 182);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(420, 20);
            this.progressBar.TabIndex = 10;
            // 
            // groupBoxModbus
            // 
            this.groupBoxModbus.Controls.Add(this.labelModbusSlaveAddress);
            this.groupBoxModbus.Controls.Add(this.textBoxModbusSlaveAddress);
            this.groupBoxModbus.Controls.Add(this.checkBoxSerialPortDisabled);
            this.groupBoxModbus.Controls.Add(this.labelCommunication);
            this.groupBoxModbus.Controls.Add(this.comboBoxCommunication);
            this.groupBoxModbus.Controls.Add(this.labelDataFormat);
            this.groupBoxModbus.Controls.Add(this.comboBoxDataFormat);
            this.groupBoxModbus.Controls.Add(this.labelBaudRate);
            this.groupBoxModbus.Controls.Add(this.comboBoxBaudRate);
            this.groupBoxModbus.Controls.Add(this.labelParityEnabled);
            this.groupBoxModbus.Controls.Add(this.comboBoxParityEnabled);
            this.groupBoxModbus.Controls.Add(this.labelParityMode);
            this.groupBoxModbus.Controls.Add(this.comboBoxParityMode);
            this.groupBoxModbus.Controls.Add(this.labelStopBits);
            this.groupBoxModbus.Controls.Add(this.comboBoxStopBits);
            this.groupBoxModbus.Location = new System.Drawing.Point(3, 607);
            this.groupBoxModbus.Name = "groupBoxModbus";
            this.groupBoxModbus.Size = new System.Drawing.Size(436, 242);
            this.groupBoxModbus.TabIndex = 2;
            this.groupBoxModbus.Text = "Modbus / Serial Port";
            // 
            // labelModbusSlaveAddress
            // 
            this.labelModbusSlaveAddress.AutoSize = true;
            this.labelModbusSlaveAddress.Location = new System.Drawing.Point(8, 23);
            this.labelModbusSlaveAddress.Name = "labelModbusSlaveAddress";
            this.labelModbusSlaveAddress.TabIndex = 0;
            this.labelModbusSlaveAddress.Text = "Slave address:";
            // 
            // textBoxModbusSlaveAddress
            // 
            this.textBoxModbusSlaveAddress.Location = new System.Drawing.Point(185, 20);
            this.textBoxModbusSlaveAddress.Name = "textBoxModbusSlaveAddress";
            this.textBoxModbusSlaveAddress.Size = new System.Drawing.Size(100, 20);
            this.textBoxModbusSlaveAddress.TabIndex = 1;
            this.textBoxModbusSlaveAddress.TextChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // checkBoxSerialPortDisabled
            // 
            this.checkBoxSerialPortDisabled.AutoSize = true;
            this.checkBoxSerialPortDisabled.Location = new System.Drawing.Point(8, 49);
            this.checkBoxSerialPortDisabled.Name = "checkBoxSerialPortDisabled";
            this.checkBoxSerialPortDisabled.TabIndex = 2;
            this.checkBoxSerialPortDisabled.Text = "Serial port disabled";
            this.checkBoxSerialPortDisabled.UseVisualStyleBackColor = true;
            this.checkBoxSerialPortDisabled.CheckedChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelCommunication
            // 
            this.labelCommunication.AutoSize = true;
            this.labelCommunication.Location = new System.Drawing.Point(8, 77);
            this.labelCommunication.Name = "labelCommunication";
            this.labelCommunication.TabIndex = 3;
            this.labelCommunication.Text = "Communication:";
            // 
            // comboBoxCommunication
            // 
            this.comboBoxCommunication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommunication.FormattingEnabled = true;
            this.comboBoxCommunication.Items.AddRange(new object[] {
                "RS485",
                "RS232"});
            this.comboBoxCommunication.Location = new System.Drawing.Point(185, 74);
            this.comboBoxCommunication.Name = "comboBoxCommunication";
            this.comboBoxCommunication.Size = new System.Drawing.Size(100, 21);
            this.comboBoxCommunication.TabIndex = 4;
            this.comboBoxCommunication.SelectedIndexChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelDataFormat
            // 
            this.labelDataFormat.AutoSize = true;
            this.labelDataFormat.Location = new System.Drawing.Point(8, 104);
            this.labelDataFormat.Name = "labelDataFormat";
            this.labelDataFormat.TabIndex = 5;
            this.labelDataFormat.Text = "Data format:";
            // 
            // comboBoxDataFormat
            // 
            this.comboBoxDataFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataFormat.FormattingEnabled = true;
            this.comboBoxDataFormat.Items.AddRange(new object[] {
                "Standard",
                "Alternate"});
            this.comboBoxDataFormat.Location = new System.Drawing.Point(185, 101);
            this.comboBoxDataFormat.Name = "comboBoxDataFormat";
            this.comboBoxDataFormat.Size = new System.Drawing.Size(150, 21);
            this.comboBoxDataFormat.TabIndex = 6;
            this.comboBoxDataFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataFormat_SelectedIndexChanged);
            // 
            // labelBaudRate
            // 
            this.labelBaudRate.AutoSize = true;
            this.labelBaudRate.Location = new System.Drawing.Point(8, 131);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.TabIndex = 7;
            this.labelBaudRate.Text = "Baud rate:";
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.Items.AddRange(new object[] {
                "1200",
                "2400",
                "4800",
                "9600",
                "19200",
                "38400",
                "57600",
                "115200"});
            this.comboBoxBaudRate.Location = new System.Drawing.Point(185, 128);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new System.Drawing.Size(100, 21);
            this.comboBoxBaudRate.TabIndex = 8;
            this.comboBoxBaudRate.SelectedIndexChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelParityEnabled
            // 
            this.labelParityEnabled.AutoSize = true;
            this.labelParityEnabled.Location = new System.Drawing.Point(8, 158);
            this.labelParityEnabled.Name = "labelParityEnabled";
            this.labelParityEnabled.TabIndex = 9;
            this.labelParityEnabled.Text = "Parity:";
            // 
            // comboBoxParityEnabled
            // 
            this.comboBoxParityEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParityEnabled.FormattingEnabled = true;
            this.comboBoxParityEnabled.Items.AddRange(new object[] {
                "Disabled",
                "Enabled"});
            this.comboBoxParityEnabled.Location = new System.Drawing.Point(185, 155);
            this.comboBoxParityEnabled.Name = "comboBoxParityEnabled";
            this.comboBoxParityEnabled.Size = new System.Drawing.Size(100, 21);
            this.comboBoxParityEnabled.TabIndex = 10;
            this.comboBoxParityEnabled.SelectedIndexChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelParityMode
            // 
            this.labelParityMode.AutoSize = true;
            this.labelParityMode.Location = new System.Drawing.Point(8, 185);
            this.labelParityMode.Name = "labelParityMode";
            this.labelParityMode.TabIndex = 11;
            this.labelParityMode.Text = "Parity mode:";
            // 
            // comboBoxParityMode
            // 
            this.comboBoxParityMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParityMode.FormattingEnabled = true;
            this.comboBoxParityMode.Items.AddRange(new object[] {
                "Even",
                "Odd"});
            this.comboBoxParityMode.Location = new System.Drawing.Point(185, 182);
            this.comboBoxParityMode.Name = "comboBoxParityMode";
            this.comboBoxParityMode.Size = new System.Drawing.Size(100, 21);
            this.comboBoxParityMode.TabIndex = 12;
            this.comboBoxParityMode.SelectedIndexChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // labelStopBits
            // 
            this.labelStopBits.AutoSize = true;
            this.labelStopBits.Location = new System.Drawing.Point(8, 212);
            this.labelStopBits.Name = "labelStopBits";
            this.labelStopBits.TabIndex = 13;
            this.labelStopBits.Text = "Stop bits:";
            // 
            // comboBoxStopBits
            // 
            this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStopBits.FormattingEnabled = true;
            this.comboBoxStopBits.Items.AddRange(new object[] {
                "1",
                "2"});
            this.comboBoxStopBits.Location = new System.Drawing.Point(185, 209);
            this.comboBoxStopBits.Name = "comboBoxStopBits";
            this.comboBoxStopBits.Size = new System.Drawing.Size(100, 21);
            this.comboBoxStopBits.TabIndex = 14;
            this.comboBoxStopBits.SelectedIndexChanged += new System.EventHandler(this.EventHandler_SettingsChanged);
            // 
            // groupBoxRTC
            // 
            this.groupBoxRTC.Controls.Add(this.labelRTCCaption);
            this.groupBoxRTC.Controls.Add(this.labelRTC);
            this.groupBoxRTC.Controls.Add(this.radioButtonTimeLocal);
            this.groupBoxRTC.Controls.Add(this.radioButtonTimeUTC);
            this.groupBoxRTC.Controls.Add(this.buttonReadRTC);
            this.groupBoxRTC.Controls.Add(this.buttonSyncRTC);
            this.groupBoxRTC.Location = new System.Drawing.Point(3, 855);
            this.groupBoxRTC.Name = "groupBoxRTC";
            this.groupBoxRTC.Size = new System.Drawing.Size(436, 107);
            this.groupBoxRTC.TabIndex = 3;
            this.groupBoxRTC.Text = "Real-Time Clock";
            // 
            // labelRTCCaption
            // 
            this.labelRTCCaption.AutoSize = true;
            this.labelRTCCaption.Location = new System.Drawing.Point(8, 23);
            this.labelRTCCaption.Name = "labelRTCCaption";
            this.labelRTCCaption.TabIndex = 0;
            this.labelRTCCaption.Text = "Device clock:";
            // 
            // labelRTC
            // 
            this.labelRTC.AutoSize = true;
            this.labelRTC.Location = new System.Drawing.Point(185, 23);
            this.labelRTC.Name = "labelRTC";
            this.labelRTC.TabIndex = 1;
            this.labelRTC.Text = "";
            // 
            // radioButtonTimeLocal
            // 
            this.radioButtonTimeLocal.AutoSize = true;
            this.radioButtonTimeLocal.Checked = true;
            this.radioButtonTimeLocal.Location = new System.Drawing.Point(185, 49);
            this.radioButtonTimeLocal.Name = "radioButtonTimeLocal";
            this.radioButtonTimeLocal.TabIndex = 2;
            this.radioButtonTimeLocal.Text = "Local time";
            this.radioButtonTimeLocal.TabStop = true;
            this.radioButtonTimeLocal.UseVisualStyleBackColor = true;
            // 
            // radioButtonTimeUTC
            // 
            this.radioButtonTimeUTC.AutoSize = true;
            this.radioButtonTimeUTC.Location = new System.Drawing.Point(291, 49);
            this.radioButtonTimeUTC.Name = "radioButtonTimeUTC";
            this.radioButtonTimeUTC.TabIndex = 3;
            this.radioButtonTimeUTC.Text = "UTC";
            this.radioButtonTimeUTC.UseVisualStyleBackColor = true;
            // 
            // buttonReadRTC
            // 
            this.buttonReadRTC.Location = new System.Drawing.Point(185, 74);
            this.buttonReadRTC.Name = "buttonReadRTC";
            this.buttonReadRTC.Size = new System.Drawing.Size(100, 25);
            this.buttonReadRTC.TabIndex = 4;
            this.buttonReadRTC.Text = "Read Clock";
            this.buttonReadRTC.UseVisualStyleBackColor = true;
            this.buttonReadRTC.Click += new System.EventHandler(this.buttonReadRTC_Click);
            // 
            // buttonSyncRTC
            // 
            this.buttonSyncRTC.Location = new System.Drawing.Point(291, 74);
            this.buttonSyncRTC.Name = "buttonSyncRTC";
            this.buttonSyncRTC.Size = new System.Drawing.Size(100, 25);
            this.buttonSyncRTC.TabIndex = 5;
            this.buttonSyncRTC.Text = "Synchronize";
            this.buttonSyncRTC.UseVisualStyleBackColor = true;
            this.buttonSyncRTC.Click += new System.EventHandler(this.buttonSyncRTC_Click);
            // 
            // buttonReadSensorList
            // 
            this.buttonReadSensorList.Location = new System.Drawing.Point(3, 5);
            this.buttonReadSensorList.Name = "buttonReadSensorList";
            this.buttonReadSensorList.Size = new System.Drawing.Size(140, 30);
            this.buttonReadSensorList.TabIndex = 0;
            this.buttonReadSensorList.Text = "Read Sensor List";
            this.buttonReadSensorList.UseVisualStyleBackColor = true;
            this.buttonReadSensorList.Click += new System.EventHandler(this.buttonReadSensorList_Click);
            // 
            // buttonWriteSensorList
            // 
            this.buttonWriteSensorList.Location = new System.Drawing.Point(149, 5);
            this.buttonWriteSensorList.Name = "buttonWriteSensorList";
            this.buttonWriteSensorList.Size = new System.Drawing.Size(140, 30);
            this.buttonWriteSensorList.TabIndex = 1;
            this.buttonWriteSensorList.Text = "Write Sensor List";
            this.buttonWriteSensorList.UseVisualStyleBackColor = true;
            this.buttonWriteSensorList.Click += new System.EventHandler(this.buttonWriteSensorList_Click);
            // 
            // buttonAdvancedConfigure
            // 
            this.buttonAdvancedConfigure.Location = new System.Drawing.Point(295, 5);
            this.buttonAdvancedConfigure.Name = "buttonAdvancedConfigure";
            this.buttonAdvancedConfigure.Size = new System.Drawing.Size(110, 30);
            this.buttonAdvancedConfigure.TabIndex = 2;
            this.buttonAdvancedConfigure.Text = "Advanced...";
            this.buttonAdvancedConfigure.UseVisualStyleBackColor = true;
            this.buttonAdvancedConfigure.Click += new System.EventHandler(this.buttonAdvancedConfigure_Click);
            // 
            // buttonMoreSettings
            // 
            this.buttonMoreSettings.Location = new System.Drawing.Point(411, 5);
            this.buttonMoreSettings.Name = "buttonMoreSettings";
            this.buttonMoreSettings.Size = new System.Drawing.Size(110, 30);
            this.buttonMoreSettings.TabIndex = 3;
            this.buttonMoreSettings.Text = "More Settings...";
            this.buttonMoreSettings.UseVisualStyleBackColor = true;
            this.buttonMoreSettings.Click += new System.EventHandler(this.buttonMoreSettings_Click);
            // 
            // buttonRefreshConfiguration
            // 
            this.buttonRefreshConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefreshConfiguration.Location = new System.Drawing.Point(941, 5);
            this.buttonRefreshConfiguration.Name = "buttonRefreshConfiguration";
            this.buttonRefreshConfiguration.Size = new System.Drawing.Size(150, 30);
            this.buttonRefreshConfiguration.TabIndex = 4;
            this.buttonRefreshConfiguration.Text = "Refresh";
            this.buttonRefreshConfiguration.UseVisualStyleBackColor = true;
            this.buttonRefreshConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRefreshConfiguration.Click += new System.EventHandler(this.buttonRefreshConfiguration_Click);
            // 
            // buttonApplyConfigurationChange
            // 
            this.buttonApplyConfigurationChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApplyConfigurationChange.Location = new System.Drawing.Point(1097, 5);
            this.buttonApplyConfigurationChange.Name = "buttonApplyConfigurationChange";
            this.buttonApplyConfigurationChange.Size = new System.Drawing.Size(150, 30);
            this.buttonApplyConfigurationChange.TabIndex = 5;
            this.buttonApplyConfigurationChange.Text = "Apply Changes";
            this.buttonApplyConfigurationChange.UseVisualStyleBackColor = true;
            this.buttonApplyConfigurationChange.Enabled = false;
            this.buttonApplyConfigurationChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonApplyConfigurationChange.Click += new System.EventHandler(this.buttonApplyConfigurationChange_Click);
            // 
            // tableLayoutPanelDataMain
            // 
            this.tableLayoutPanelDataMain.Controls.Add(this.flowLayoutPanelDataButtons, 0, 0);
            this.tableLayoutPanelDataMain.Controls.Add(this.panelData, 0, 1);
            this.tableLayoutPanelDataMain.Controls.Add(this.dataGridViewSensorStatus1, 0, 2);
            this.tableLayoutPanelDataMain.Controls.Add(this.richTextBoxCOMData, 1, 2);
            this.tableLayoutPanelDataMain.ColumnCount = 2;
            this.tableLayoutPanelDataMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanelDataMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelDataMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDataMain.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelDataMain.Name = "tableLayoutPanelDataMain";
            this.tableLayoutPanelDataMain.RowCount = 3;
            this.tableLayoutPanelDataMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDataMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDataMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tableLayoutPanelDataMain.SetColumnSpan(this.flowLayoutPanelDataButtons, 2);
            this.tableLayoutPanelDataMain.SetColumnSpan(this.panelData, 2);
            this.tableLayoutPanelDataMain.Size = new System.Drawing.Size(1250, 707);
            this.tableLayoutPanelDataMain.TabIndex = 0;
            // 
            // flowLayoutPanelDataButtons
            // 
            this.flowLayoutPanelDataButtons.Controls.Add(this.buttonStartLogging);
            this.flowLayoutPanelDataButtons.Controls.Add(this.buttonPauseResume);
            this.flowLayoutPanelDataButtons.Controls.Add(this.buttonStoplogging);
            this.flowLayoutPanelDataButtons.Controls.Add(this.panelLoggingOptionsItems);
            this.flowLayoutPanelDataButtons.Controls.Add(this.labelPaging);
            this.flowLayoutPanelDataButtons.Controls.Add(this.numericUpDownPaging);
            this.flowLayoutPanelDataButtons.Controls.Add(this.buttonNormalLayout);
            this.flowLayoutPanelDataButtons.Controls.Add(this.buttonDataTableOnly);
            this.flowLayoutPanelDataButtons.Controls.Add(this.buttonWiderTable);
            this.flowLayoutPanelDataButtons.Controls.Add(this.buttonOverall);
            this.flowLayoutPanelDataButtons.Controls.Add(this.buttonTopExpend);
            this.flowLayoutPanelDataButtons.Controls.Add(this.buttonRealtime);
            this.flowLayoutPanelDataButtons.Controls.Add(this.button1);
            this.flowLayoutPanelDataButtons.Controls.Add(this.numericEdit1);
            this.flowLayoutPanelDataButtons.AutoSize = true;
            this.flowLayoutPanelDataButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelDataButtons.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelDataButtons.Name = "flowLayoutPanelDataButtons";
            this.flowLayoutPanelDataButtons.Size = new System.Drawing.Size(1244, 36);
            this.flowLayoutPanelDataButtons.TabIndex = 0;
            // 
            // panelData
            // 
            this.panelData.AutoScroll = true;
            this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelData.Location = new System.Drawing.Point(3, 42);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(1244, 469);
            this.panelData.TabIndex = 1;
            // 
            // dataGridViewSensorStatus1
            // 
            this.dataGridViewSensorStatus1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSensorStatus1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.StatusChannelColumn,
                this.StatusSensorSNColumn,
                this.StatusNameColumn,
                this.StatusDisplayNameColumn,
                this.StatusSignalColumn,
                this.StatusBatteryColumn,
                this.EstimatedDaysRemaining,
                this.StatusTemperatureColumn,
                this.StatusValueColumn});
            this.dataGridViewSensorStatus1.AllowUserToAddRows = false;
            this.dataGridViewSensorStatus1.AllowUserToDeleteRows = false;
            this.dataGridViewSensorStatus1.ReadOnly = true;
            this.dataGridViewSensorStatus1.RowHeadersVisible = false;
            this.dataGridViewSensorStatus1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSensorStatus1.Location = new System.Drawing.Point(3, 520);
            this.dataGridViewSensorStatus1.Name = "dataGridViewSensorStatus1";
            this.dataGridViewSensorStatus1.Size = new System.Drawing.Size(869, 184);
            this.dataGridViewSensorStatus1.TabIndex = 2;
            this.dataGridViewSensorStatus1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewSensorStatus1_CellFormatting);
            // 
            // richTextBoxCOMData
            // 
            this.richTextBoxCOMData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxCOMData.Location = new System.Drawing.Point(878, 520);
            this.richTextBoxCOMData.Name = "richTextBoxCOMData";
            this.richTextBoxCOMData.ReadOnly = true;
            this.richTextBoxCOMData.Size = new System.Drawing.Size(369, 184);
            this.richTextBoxCOMData.TabIndex = 3;
            this.richTextBoxCOMData.Text = "";
            // 
            // buttonStartLogging
            // 
            this.buttonStartLogging.Name = "buttonStartLogging";
            this.buttonStartLogging.Size = new System.Drawing.Size(130, 30);
            this.buttonStartLogging.TabIndex = 0;
            this.buttonStartLogging.Text = "Start Logging";
            this.buttonStartLogging.UseVisualStyleBackColor = true;
            this.buttonStartLogging.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStartLogging.Click += new System.EventHandler(this.buttonStartLogging_Click);
            // 
            // buttonPauseResume
            // 
            this.buttonPauseResume.Name = "buttonPauseResume";
            this.buttonPauseResume.Size = new System.Drawing.Size(90, 30);
            this.buttonPauseResume.TabIndex = 1;
            this.buttonPauseResume.Text = "Pause";
            this.buttonPauseResume.UseVisualStyleBackColor = true;
            this.buttonPauseResume.Enabled = false;
            this.buttonPauseResume.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPauseResume.Click += new System.EventHandler(this.buttonPauseResume_Click);
            // 
            // buttonStoplogging
            // 
            this.buttonStoplogging.Name = "buttonStoplogging";
            this.buttonStoplogging.Size = new System.Drawing.Size(130, 30);
            this.buttonStoplogging.TabIndex = 2;
            this.buttonStoplogging.Text = "Stop Logging";
            this.buttonStoplogging.UseVisualStyleBackColor = true;
            this.buttonStoplogging.Enabled = false;
            this.buttonStoplogging.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStoplogging.Click += new System.EventHandler(this.buttonStoplogging_Click);
            // 
            // panelLoggingOptionsItems
            // 
            this.panelLoggingOptionsItems.Controls.Add(this.labelTimeFormat);
            this.panelLoggingOptionsItems.Controls.Add(this.comboBoxTimeFormat);
            this.panelLoggingOptionsItems.Name = "panelLoggingOptionsItems";
            this.panelLoggingOptionsItems.Size = new System.Drawing.Size(230, 30);
            this.panelLoggingOptionsItems.TabIndex = 3;
            // 
            // labelTimeFormat
            // 
            this.labelTimeFormat.AutoSize = true;
            this.labelTimeFormat.Location = new System.Drawing.Point(3, 8);
            this.labelTimeFormat.Name = "labelTimeFormat";
            this.labelTimeFormat.TabIndex = 0;
            this.labelTimeFormat.Text = "Time format:";
            // 
            // comboBoxTimeFormat
            // 
            this.comboBoxTimeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeFormat.FormattingEnabled = true;
            this.comboBoxTimeFormat.Items.AddRange(new object[] {
                "Elapsed Time (hours)",
                "Clock Time"});
            this.comboBoxTimeFormat.Location = new System.Drawing.Point(75, 4);
            this.comboBoxTimeFormat.Name = "comboBoxTimeFormat";
            this.comboBoxTimeFormat.Size = new System.Drawing.Size(150, 21);
            this.comboBoxTimeFormat.TabIndex = 1;
            // 
            // labelPaging
            // 
            this.labelPaging.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPaging.AutoSize = true;
            this.labelPaging.Name = "labelPaging";
            this.labelPaging.TabIndex = 4;
            this.labelPaging.Text = "Graphs per page:";
            // 
            // numericUpDownPaging
            // 
            this.numericUpDownPaging.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDownPaging.Name = "numericUpDownPaging";
            this.numericUpDownPaging.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownPaging.TabIndex = 5;
            this.numericUpDownPaging.Maximum = new decimal(new int[] {
                60,
                0,
                0,
                0});
            this.numericUpDownPaging.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDownPaging.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDownPaging.ValueChanged += new System.EventHandler(this.numericUpDownPaging_ValueChanged);
            // 
            // buttonNormalLayout
            // 
            this.buttonNormalLayout.Name = "buttonNormalLayout";
            this.buttonNormalLayout.Size = new System.Drawing.Size(100, 30);
            this.buttonNormalLayout.TabIndex = 6;
            this.buttonNormalLayout.Text = "Normal";
            this.buttonNormalLayout.UseVisualStyleBackColor = true;
            this.buttonNormalLayout.Image = global::SolvaTo.Properties.Resources.LayoutNormal;
            this.buttonNormalLayout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNormalLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonNormalLayout.Click += new System.EventHandler(this.buttonNormalLayout_Click);
            // 
            // buttonDataTableOnly
            // 
            this.buttonDataTableOnly.Name = "buttonDataTableOnly";
            this.buttonDataTableOnly.Size = new System.Drawing.Size(100, 30);
            this.buttonDataTableOnly.TabIndex = 7;
            this.buttonDataTableOnly.Text = "No Table";
            this.buttonDataTableOnly.UseVisualStyleBackColor = true;
            this.buttonDataTableOnly.Image = global::SolvaTo.Properties.Resources.LayoutNoTable;
            this.buttonDataTableOnly.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDataTableOnly.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonDataTableOnly.Click += new System.EventHandler(this.buttonDataTableOnly_Click);
            // 
            // buttonWiderTable
            // 
            this.buttonWiderTable.Name = "buttonWiderTable";
            this.buttonWiderTable.Size = new System.Drawing.Size(100, 30);
            this.buttonWiderTable.TabIndex = 8;
            this.buttonWiderTable.Text = "Wide Table";
            this.buttonWiderTable.UseVisualStyleBackColor = true;
            this.buttonWiderTable.Image = global::SolvaTo.Properties.Resources.WiderTable;
            this.buttonWiderTable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonWiderTable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonWiderTable.Click += new System.EventHandler(this.buttonWiderTable_Click);
            // 
            // buttonOverall
            // 
            this.buttonOverall.Name = "buttonOverall";
            this.buttonOverall.Size = new System.Drawing.Size(80, 30);
            this.buttonOverall.TabIndex = 9;
            this.buttonOverall.Text = "Overall";
            this.buttonOverall.UseVisualStyleBackColor = true;
            this.buttonOverall.Click += new System.EventHandler(this.buttonOverall_Click);
            // 
            // buttonTopExpend
            // 
            this.buttonTopExpend.Name = "buttonTopExpend";
            this.buttonTopExpend.Size = new System.Drawing.Size(120, 30);
            this.buttonTopExpend.TabIndex = 10;
            this.buttonTopExpend.Text = "Large Graph";
            this.buttonTopExpend.UseVisualStyleBackColor = true;
            this.buttonTopExpend.Image = global::SolvaTo.Properties.Resources.LayoutLargeMainGraph;
            this.buttonTopExpend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTopExpend.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonTopExpend.Click += new System.EventHandler(this.buttonTopExpend_Click);
            // 
            // buttonRealtime
            // 
            this.buttonRealtime.Name = "buttonRealtime";
            this.buttonRealtime.Size = new System.Drawing.Size(100, 30);
            this.buttonRealtime.TabIndex = 11;
            this.buttonRealtime.Text = "Realtime";
            this.buttonRealtime.UseVisualStyleBackColor = true;
            this.buttonRealtime.Image = global::SolvaTo.Properties.Resources.LayoutRealtime;
            this.buttonRealtime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRealtime.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRealtime.Click += new System.EventHandler(this.buttonRealtime_Click);
            // 
            // button1
            // 
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 30);
            this.button1.TabIndex = 12;
            this.button1.Text = "Fill";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxWarning.Image = global::SolvaTo.Properties.Resources.warning_icon_hi;
            this.pictureBoxWarning.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxWarning.Location = new System.Drawing.Point(1230, 0);
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.Size = new System.Drawing.Size(30, 30);
            this.pictureBoxWarning.TabIndex = 13;
            this.pictureBoxWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxWarning.TabStop = false;
            this.pictureBoxWarning.Visible = false;
            this.pictureBoxWarning.Click += new System.EventHandler(this.pictureBoxWarning_Click);
            // 
            // numericEdit1
            // 
            this.numericEdit1.Name = "numericEdit1";
            this.numericEdit1.Size = new System.Drawing.Size(60, 20);
            this.numericEdit1.TabIndex = 14;
            this.numericEdit1.Visible = false;
            this.numericEdit1.ValueChanged += new System.EventHandler(this.numericEdit1_ValueChanged);
            // 
            // StatusChannelColumn
            // 
            this.StatusChannelColumn.HeaderText = "#";
            this.StatusChannelColumn.Name = "StatusChannelColumn";
            this.StatusChannelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusChannelColumn.Width = 35;
            // 
            // StatusSensorSNColumn
            // 
            this.StatusSensorSNColumn.HeaderText = "Sensor S/N";
            this.StatusSensorSNColumn.Name = "StatusSensorSNColumn";
            this.StatusSensorSNColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusSensorSNColumn.Width = 70;
            // 
            // StatusNameColumn
            // 
            this.StatusNameColumn.HeaderText = "Name on Graph";
            this.StatusNameColumn.Name = "StatusNameColumn";
            this.StatusNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusNameColumn.Width = 100;
            // 
            // StatusDisplayNameColumn
            // 
            this.StatusDisplayNameColumn.HeaderText = "Name on Display";
            this.StatusDisplayNameColumn.Name = "StatusDisplayNameColumn";
            this.StatusDisplayNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusDisplayNameColumn.Width = 100;
            // 
            // StatusSignalColumn
            // 
            this.StatusSignalColumn.HeaderText = "Signal";
            this.StatusSignalColumn.Name = "StatusSignalColumn";
            this.StatusSignalColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusSignalColumn.Width = 60;
            // 
            // StatusBatteryColumn
            // 
            this.StatusBatteryColumn.HeaderText = "Battery (%)";
            this.StatusBatteryColumn.Name = "StatusBatteryColumn";
            this.StatusBatteryColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusBatteryColumn.Width = 70;
            // 
            // EstimatedDaysRemaining
            // 
            this.EstimatedDaysRemaining.HeaderText = "Est. Days Left";
            this.EstimatedDaysRemaining.Name = "EstimatedDaysRemaining";
            this.EstimatedDaysRemaining.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EstimatedDaysRemaining.Width = 80;
            // 
            // StatusTemperatureColumn
            // 
            this.StatusTemperatureColumn.HeaderText = "Internal Temp.";
            this.StatusTemperatureColumn.Name = "StatusTemperatureColumn";
            this.StatusTemperatureColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusTemperatureColumn.Width = 90;
            // 
            // StatusValueColumn
            // 
            this.StatusValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StatusValueColumn.MinimumWidth = 100;
            this.StatusValueColumn.HeaderText = "Reading";
            this.StatusValueColumn.Name = "StatusValueColumn";
            this.StatusValueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StatusValueColumn.Width = 120;
            // 
            // flowLayoutPanelConfigurationFile
            // 
            this.flowLayoutPanelConfigurationFile.Controls.Add(this.buttonImportConfiguration);
            this.flowLayoutPanelConfigurationFile.Controls.Add(this.buttonExportConfiguration);
            this.flowLayoutPanelConfigurationFile.Controls.Add(this.buttonHelp);
            this.flowLayoutPanelConfigurationFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelConfigurationFile.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelConfigurationFile.Name = "flowLayoutPanelConfigurationFile";
            this.flowLayoutPanelConfigurationFile.Size = new System.Drawing.Size(1250, 707);
            this.flowLayoutPanelConfigurationFile.TabIndex = 0;
            // 
            // buttonImportConfiguration
            // 
            this.buttonImportConfiguration.Name = "buttonImportConfiguration";
            this.buttonImportConfiguration.Size = new System.Drawing.Size(180, 30);
            this.buttonImportConfiguration.TabIndex = 0;
            this.buttonImportConfiguration.Text = "Import Configuration...";
            this.buttonImportConfiguration.UseVisualStyleBackColor = true;
            this.buttonImportConfiguration.Click += new System.EventHandler(this.buttonImportConfiguration_Click);
            // 
            // buttonExportConfiguration
            // 
            this.buttonExportConfiguration.Name = "buttonExportConfiguration";
            this.buttonExportConfiguration.Size = new System.Drawing.Size(180, 30);
            this.buttonExportConfiguration.TabIndex = 1;
            this.buttonExportConfiguration.Text = "Export Configuration...";
            this.buttonExportConfiguration.UseVisualStyleBackColor = true;
            this.buttonExportConfiguration.Click += new System.EventHandler(this.buttonExportConfiguration_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(100, 30);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Image = global::SolvaTo.Properties.Resources.Helpss1;
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // panelFile
            // 
            this.panelFile.AutoScroll = true;
            this.panelFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFile.Location = new System.Drawing.Point(3, 39);
            this.panelFile.Name = "panelFile";
            this.panelFile.Size = new System.Drawing.Size(1250, 671);
            this.panelFile.TabIndex = 0;
            // 
            // flowLayoutPanelFileButtons
            // 
            this.flowLayoutPanelFileButtons.Controls.Add(this.buttonReadFile);
            this.flowLayoutPanelFileButtons.Controls.Add(this.labelPagingf);
            this.flowLayoutPanelFileButtons.Controls.Add(this.numericUpDownPagingf);
            this.flowLayoutPanelFileButtons.Controls.Add(this.buttonNormalLayoutf);
            this.flowLayoutPanelFileButtons.Controls.Add(this.buttonNonDataTablef);
            this.flowLayoutPanelFileButtons.Controls.Add(this.buttonWiderTablef);
            this.flowLayoutPanelFileButtons.Controls.Add(this.buttonOverallf);
            this.flowLayoutPanelFileButtons.Controls.Add(this.buttonTopExpendf);
            this.flowLayoutPanelFileButtons.Controls.Add(this.buttonSaveData);
            this.flowLayoutPanelFileButtons.Controls.Add(this.buttonReportFile);
            this.flowLayoutPanelFileButtons.AutoSize = true;
            this.flowLayoutPanelFileButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelFileButtons.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelFileButtons.Name = "flowLayoutPanelFileButtons";
            this.flowLayoutPanelFileButtons.Size = new System.Drawing.Size(1250, 36);
            this.flowLayoutPanelFileButtons.TabIndex = 1;
            // 
            // buttonReadFile
            // 
            this.buttonReadFile.Name = "buttonReadFile";
            this.buttonReadFile.Size = new System.Drawing.Size(140, 30);
            this.buttonReadFile.TabIndex = 0;
            this.buttonReadFile.Text = "Open Data File...";
            this.buttonReadFile.UseVisualStyleBackColor = true;
            this.buttonReadFile.Click += new System.EventHandler(this.buttonReadFile_Click);
            // 
            // labelPagingf
            // 
            this.labelPagingf.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPagingf.AutoSize = true;
            this.labelPagingf.Name = "labelPagingf";
            this.labelPagingf.TabIndex = 1;
            this.labelPagingf.Text = "Graphs per page:";
            // 
            // numericUpDownPagingf
            // 
            this.numericUpDownPagingf.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDownPagingf.Name = "numericUpDownPagingf";
            this.numericUpDownPagingf.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownPagingf.TabIndex = 2;
            this.numericUpDownPagingf.Maximum = new decimal(new int[] {
                60,
                0,
                0,
                0});
            this.numericUpDownPagingf.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDownPagingf.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDownPagingf.ValueChanged += new System.EventHandler(this.numericUpDownPagingf_ValueChanged);
            // 
            // buttonNormalLayoutf
            // 
            this.buttonNormalLayoutf.Name = "buttonNormalLayoutf";
            this.buttonNormalLayoutf.Size = new System.Drawing.Size(100, 30);
            this.buttonNormalLayoutf.TabIndex = 3;
            this.buttonNormalLayoutf.Text = "Normal";
            this.buttonNormalLayoutf.UseVisualStyleBackColor = true;
            this.buttonNormalLayoutf.Image = global::SolvaTo.Properties.Resources.LayoutNormal;
            this.buttonNormalLayoutf.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNormalLayoutf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonNormalLayoutf.Click += new System.EventHandler(this.buttonNormalLayoutf_Click);
            // 
            // buttonNonDataTablef
            // 
            this.buttonNonDataTablef.Name = "buttonNonDataTablef";
            this.buttonNonDataTablef.Size = new System.Drawing.Size(100, 30);
            this.buttonNonDataTablef.TabIndex = 4;
            this.buttonNonDataTablef.Text = "No Table";
            this.buttonNonDataTablef.UseVisualStyleBackColor = true;
            this.buttonNonDataTablef.Image = global::SolvaTo.Properties.Resources.LayoutNoTable;
            this.buttonNonDataTablef.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNonDataTablef.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonNonDataTablef.Click += new System.EventHandler(this.buttonNonDataTablef_Click);
            // 
            // buttonWiderTablef
            // 
            this.buttonWiderTablef.Name = "buttonWiderTablef";
            this.buttonWiderTablef.Size = new System.Drawing.Size(100, 30);
            this.buttonWiderTablef.TabIndex = 5;
            this.buttonWiderTablef.Text = "Wide Table";
            this.buttonWiderTablef.UseVisualStyleBackColor = true;
            this.buttonWiderTablef.Image = global::SolvaTo.Properties.Resources.WiderTable;
            this.buttonWiderTablef.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonWiderTablef.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonWiderTablef.Click += new System.EventHandler(this.buttonWiderTablef_Click);
            // 
            // buttonOverallf
            // 
            this.buttonOverallf.Name = "buttonOverallf";
            this.buttonOverallf.Size = new System.Drawing.Size(80, 30);
            this.buttonOverallf.TabIndex = 6;
            this.buttonOverallf.Text = "Overall";
            this.buttonOverallf.UseVisualStyleBackColor = true;
            this.buttonOverallf.Click += new System.EventHandler(this.buttonOverallf_Click);
            // 
            // buttonTopExpendf
            // 
            this.buttonTopExpendf.Name = "buttonTopExpendf";
            this.buttonTopExpendf.Size = new System.Drawing.Size(120, 30);
            this.buttonTopExpendf.TabIndex = 7;
            this.buttonTopExpendf.Text = "Large Graph";
            this.buttonTopExpendf.UseVisualStyleBackColor = true;
            this.buttonTopExpendf.Image = global::SolvaTo.Properties.Resources.LayoutLargeMainGraph;
            this.buttonTopExpendf.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTopExpendf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonTopExpendf.Click += new System.EventHandler(this.buttonTopExpendf_Click);
            // 
            // buttonSaveData
            // 
            this.buttonSaveData.Name = "buttonSaveData";
            this.buttonSaveData.Size = new System.Drawing.Size(150, 30);
            this.buttonSaveData.TabIndex = 8;
            this.buttonSaveData.Text = "Save as .REC...";
            this.buttonSaveData.UseVisualStyleBackColor = true;
            this.buttonSaveData.Enabled = false;
            this.buttonSaveData.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveData.Click += new System.EventHandler(this.buttonSaveData_Click);
            // 
            // buttonReportFile
            // 
            this.buttonReportFile.Name = "buttonReportFile";
            this.buttonReportFile.Size = new System.Drawing.Size(110, 30);
            this.buttonReportFile.TabIndex = 9;
            this.buttonReportFile.Text = "Report...";
            this.buttonReportFile.UseVisualStyleBackColor = true;
            this.buttonReportFile.Enabled = false;
            this.buttonReportFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReportFile.Click += new System.EventHandler(this.buttonReportFile_Click);
            // 
            // tableLayoutPanelReport
            // 
            this.tableLayoutPanelReport.Controls.Add(this.panelReportFile, 0, 0);
            this.tableLayoutPanelReport.Controls.Add(this.panelReportGraph, 1, 0);
            this.tableLayoutPanelReport.Controls.Add(this.panelReportSettings, 2, 0);
            this.tableLayoutPanelReport.ColumnCount = 3;
            this.tableLayoutPanelReport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelReport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46F));
            this.tableLayoutPanelReport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanelReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelReport.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelReport.Name = "tableLayoutPanelReport";
            this.tableLayoutPanelReport.RowCount = 1;
            this.tableLayoutPanelReport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelReport.Size = new System.Drawing.Size(1250, 707);
            this.tableLayoutPanelReport.TabIndex = 0;
            // 
            // panelReportFile
            // 
            this.panelReportFile.Controls.Add(this.treeViewChannelDataList);
            this.panelReportFile.Controls.Add(this.richTextBoxFileSummary);
            this.panelReportFile.Controls.Add(this.buttonReadLoggingFile);
            this.panelReportFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelReportFile.Location = new System.Drawing.Point(3, 3);
            this.panelReportFile.Name = "panelReportFile";
            this.panelReportFile.Size = new System.Drawing.Size(244, 701);
            this.panelReportFile.TabIndex = 0;
            // 
            // panelReportGraph
            // 
            this.panelReportGraph.Controls.Add(this.scatterReportGraph);
            this.panelReportGraph.Controls.Add(this.legendReportGraph);
            this.panelReportGraph.Controls.Add(this.panelReportMarkers);
            this.panelReportGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelReportGraph.Location = new System.Drawing.Point(253, 3);
            this.panelReportGraph.Name = "panelReportGraph";
            this.panelReportGraph.Size = new System.Drawing.Size(569, 701);
            this.panelReportGraph.TabIndex = 1;
            // 
            // panelReportSettings
            // 
            this.panelReportSettings.Controls.Add(this.textBoxClientCaption);
            this.panelReportSettings.Controls.Add(this.textBoxClient);
            this.panelReportSettings.Controls.Add(this.textBoxWellNameCaption);
            this.panelReportSettings.Controls.Add(this.textBoxWellName);
            this.panelReportSettings.Controls.Add(this.textBoxLocationCaption);
            this.panelReportSettings.Controls.Add(this.textBoxLocation);
            this.panelReportSettings.Controls.Add(this.textBoxFieldCaption);
            this.panelReportSettings.Controls.Add(this.textBoxField);
            this.panelReportSettings.Controls.Add(this.textBoxFormationCaption);
            this.panelReportSettings.Controls.Add(this.textBoxFormation);
            this.panelReportSettings.Controls.Add(this.textBoxTestIntervalCaption);
            this.panelReportSettings.Controls.Add(this.textBoxTestInterval);
            this.panelReportSettings.Controls.Add(this.textBoxTestDateCaption);
            this.panelReportSettings.Controls.Add(this.textBoxTestDate);
            this.panelReportSettings.Controls.Add(this.textBoxTestNumberCaption);
            this.panelReportSettings.Controls.Add(this.textBoxTestNumber);
            this.panelReportSettings.Controls.Add(this.textBoxServiceCompanyCaption);
            this.panelReportSettings.Controls.Add(this.richTbServiceCompany);
            this.panelReportSettings.Controls.Add(this.textBoxReportSummaryLabel10);
            this.panelReportSettings.Controls.Add(this.textBoxReportSummary10);
            this.panelReportSettings.Controls.Add(this.textBoxReportSummaryLabel11);
            this.panelReportSettings.Controls.Add(this.textBoxReportSummary11);
            this.panelReportSettings.Controls.Add(this.textBoxReportSummaryLabel12);
            this.panelReportSettings.Controls.Add(this.textBoxReportSummary12);
            this.panelReportSettings.Controls.Add(this.buttonCustomizeCaptions);
            this.panelReportSettings.Controls.Add(this.buttonSaveCap);
            this.panelReportSettings.Controls.Add(this.labelGraphTitle);
            this.panelReportSettings.Controls.Add(this.textBoxGraphTitle);
            this.panelReportSettings.Controls.Add(this.checkBoxCoverPage);
            this.panelReportSettings.Controls.Add(this.checkBoxCoverPageAlternate);
            this.panelReportSettings.Controls.Add(this.checkBoxGraphs);
            this.panelReportSettings.Controls.Add(this.checkBoxDataTable);
            this.panelReportSettings.Controls.Add(this.numUpDnPages);
            this.panelReportSettings.Controls.Add(this.checkBoxComments);
            this.panelReportSettings.Controls.Add(this.textBoxComments);
            this.panelReportSettings.Controls.Add(this.labelLogoImage);
            this.panelReportSettings.Controls.Add(this.textBoxLogoImage);
            this.panelReportSettings.Controls.Add(this.buttonAddLogoPath);
            this.panelReportSettings.Controls.Add(this.pictureBoxLogo);
            this.panelReportSettings.Controls.Add(this.buttonPrintPreview);
            this.panelReportSettings.AutoScroll = true;
            this.panelReportSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelReportSettings.Location = new System.Drawing.Point(828, 3);
            this.panelReportSettings.Name = "panelReportSettings";
            this.panelReportSettings.Size = new System.Drawing.Size(419, 701);
            this.panelReportSettings.TabIndex = 2;
            // 
            // treeViewChannelDataList
            // 
            this.treeViewChannelDataList.CheckBoxes = true;
            this.treeViewChannelDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewChannelDataList.HideSelection = false;
            this.treeViewChannelDataList.Location = new System.Drawing.Point(0, 200);
            this.treeViewChannelDataList.Name = "treeViewChannelDataList";
            this.treeViewChannelDataList.Size = new System.Drawing.Size(244, 501);
            this.treeViewChannelDataList.TabIndex = 2;
            this.treeViewChannelDataList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewChannelDataList_AfterCheck);
            this.treeViewChannelDataList.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewChannelDataList_BeforeCheck);
            this.treeViewChannelDataList.Leave += new System.EventHandler(this.treeViewChannelDataList_Leave);
            // 
            // richTextBoxFileSummary
            // 
            this.richTextBoxFileSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTextBoxFileSummary.Location = new System.Drawing.Point(0, 30);
            this.richTextBoxFileSummary.Name = "richTextBoxFileSummary";
            this.richTextBoxFileSummary.ReadOnly = true;
            this.richTextBoxFileSummary.Size = new System.Drawing.Size(244, 170);
            this.richTextBoxFileSummary.TabIndex = 1;
            this.richTextBoxFileSummary.Text = "";
            // 
            // buttonReadLoggingFile
            // 
            this.buttonReadLoggingFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonReadLoggingFile.Location = new System.Drawing.Point(0, 0);
            this.buttonReadLoggingFile.Name = "buttonReadLoggingFile";
            this.buttonReadLoggingFile.Size = new System.Drawing.Size(244, 30);
            this.buttonReadLoggingFile.TabIndex = 0;
            this.buttonReadLoggingFile.Text = "Open Data File...";
            this.buttonReadLoggingFile.UseVisualStyleBackColor = true;
            this.buttonReadLoggingFile.Click += new System.EventHandler(this.buttonReadLoggingFile_Click);
            // 
            // scatterReportGraph
            // 
            this.scatterReportGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scatterReportGraph.Location = new System.Drawing.Point(0, 0);
            this.scatterReportGraph.Name = "scatterReportGraph";
            this.scatterReportGraph.Size = new System.Drawing.Size(439, 581);
            this.scatterReportGraph.TabIndex = 0;
            this.scatterReportGraph.XAxes.Add(this.xAxis1);
            this.scatterReportGraph.YAxes.Add(this.yAxisPressure);
            this.scatterReportGraph.YAxes.Add(this.yAxisTemperature);
            this.scatterReportGraph.YAxes.Add(this.yAxisFlowrate);
            this.scatterReportGraph.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.scatterReportGraph_MouseDoubleClick);
            // 
            // xAxis1
            // 
            this.xAxis1.Caption = "Time";
            // 
            // yAxisPressure
            // 
            this.yAxisPressure.Caption = "Pressure";
            // 
            // yAxisTemperature
            // 
            this.yAxisTemperature.Caption = "Temperature";
            // 
            // yAxisFlowrate
            // 
            this.yAxisFlowrate.Caption = "Flowrate";
            // 
            // legendReportGraph
            // 
            this.legendReportGraph.Dock = System.Windows.Forms.DockStyle.Right;
            this.legendReportGraph.Location = new System.Drawing.Point(439, 0);
            this.legendReportGraph.Name = "legendReportGraph";
            this.legendReportGraph.Size = new System.Drawing.Size(130, 581);
            this.legendReportGraph.TabIndex = 1;
            // 
            // panelReportMarkers
            // 
            this.panelReportMarkers.Controls.Add(this.dataGridViewReportMarkedPoints);
            this.panelReportMarkers.Controls.Add(this.flowLayoutPanelReportMarkers);
            this.panelReportMarkers.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelReportMarkers.Location = new System.Drawing.Point(0, 581);
            this.panelReportMarkers.Name = "panelReportMarkers";
            this.panelReportMarkers.Size = new System.Drawing.Size(569, 120);
            this.panelReportMarkers.TabIndex = 2;
            // 
            // dataGridViewReportMarkedPoints
            // 
            this.dataGridViewReportMarkedPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewReportMarkedPoints.AllowUserToAddRows = false;
            this.dataGridViewReportMarkedPoints.AllowUserToDeleteRows = false;
            this.dataGridViewReportMarkedPoints.ReadOnly = true;
            this.dataGridViewReportMarkedPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewReportMarkedPoints.Location = new System.Drawing.Point(180, 0);
            this.dataGridViewReportMarkedPoints.Name = "dataGridViewReportMarkedPoints";
            this.dataGridViewReportMarkedPoints.Size = new System.Drawing.Size(389, 120);
            this.dataGridViewReportMarkedPoints.TabIndex = 0;
            // 
            // flowLayoutPanelReportMarkers
            // 
            this.flowLayoutPanelReportMarkers.Controls.Add(this.labelReportSelectedPoint);
            this.flowLayoutPanelReportMarkers.Controls.Add(this.buttonReportMarkerAdd);
            this.flowLayoutPanelReportMarkers.Controls.Add(this.buttonReportMarkerRemove);
            this.flowLayoutPanelReportMarkers.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanelReportMarkers.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelReportMarkers.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelReportMarkers.Name = "flowLayoutPanelReportMarkers";
            this.flowLayoutPanelReportMarkers.Size = new System.Drawing.Size(180, 120);
            this.flowLayoutPanelReportMarkers.TabIndex = 1;
            this.flowLayoutPanelReportMarkers.WrapContents = false;
            // 
            // labelReportSelectedPoint
            // 
            this.labelReportSelectedPoint.AutoSize = true;
            this.labelReportSelectedPoint.Name = "labelReportSelectedPoint";
            this.labelReportSelectedPoint.TabIndex = 0;
            this.labelReportSelectedPoint.Text = "Select a point on the graph";
            // 
            // buttonReportMarkerAdd
            // 
            this.buttonReportMarkerAdd.Name = "buttonReportMarkerAdd";
            this.buttonReportMarkerAdd.Size = new System.Drawing.Size(120, 28);
            this.buttonReportMarkerAdd.TabIndex = 1;
            this.buttonReportMarkerAdd.Text = "Add Marker";
            this.buttonReportMarkerAdd.UseVisualStyleBackColor = true;
            this.buttonReportMarkerAdd.Enabled = false;
            // 
            // buttonReportMarkerRemove
            // 
            this.buttonReportMarkerRemove.Name = "buttonReportMarkerRemove";
            this.buttonReportMarkerRemove.Size = new System.Drawing.Size(120, 28);
            this.buttonReportMarkerRemove.TabIndex = 2;
            this.buttonReportMarkerRemove.Text = "Remove Marker";
            this.buttonReportMarkerRemove.UseVisualStyleBackColor = true;
            this.buttonReportMarkerRemove.Enabled = false;
            // 
            // textBoxClientCaption
            // 
            this.textBoxClientCaption.Location = new System.Drawing.Point(6, 6);
            this.textBoxClientCaption.Name = "textBoxClientCaption";
            this.textBoxClientCaption.Size = new System.Drawing.Size(120, 20);
            this.textBoxClientCaption.TabIndex = 0;
            this.textBoxClientCaption.Enabled = false;
            this.textBoxClientCaption.Text = "Client";
            // 
            // textBoxClient
            // 
            this.textBoxClient.Location = new System.Drawing.Point(132, 6);
            this.textBoxClient.Name = "textBoxClient";
            this.textBoxClient.Size = new System.Drawing.Size(230, 20);
            this.textBoxClient.TabIndex = 1;
            this.textBoxClient.TextChanged += new System.EventHandler(this.textBoxClient_TextChanged);
            // 
            // textBoxWellNameCaption
            // 
            this.textBoxWellNameCaption.Location = new System.Drawing.Point(6, 32);
            this.textBoxWellNameCaption.Name = "textBoxWellNameCaption";
            this.textBoxWellNameCaption.Size = new System.Drawing.Size(120, 20);
            this.textBoxWellNameCaption.TabIndex = 2;
            this.textBoxWellNameCaption.Enabled = false;
            this.textBoxWellNameCaption.Text = "Well Name";
            // 
            // textBoxWellName
            // 
            this.textBoxWellName.Location = new System.Drawing.Point(132, 32);
            this.textBoxWellName.Name = "textBoxWellName";
            this.textBoxWellName.Size = new System.Drawing.Size(230, 20);
            this.textBoxWellName.TabIndex = 3;
            this.textBoxWellName.TextChanged += new System.EventHandler(this.textBoxWellName_TextChanged);
            // 
            // textBoxLocationCaption
            // 
            this.textBoxLocationCaption.Location = new System.Drawing.Point(6, 58);
            this.textBoxLocationCaption.Name = "textBoxLocationCaption";
            this.textBoxLocationCaption.Size = new System.Drawing.Size(120, 20);
            this.textBoxLocationCaption.TabIndex = 4;
            this.textBoxLocationCaption.Enabled = false;
            this.textBoxLocationCaption.Text = "Location";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Location = new System.Drawing.Point(132, 58);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(230, 20);
            this.textBoxLocation.TabIndex = 5;
            this.textBoxLocation.TextChanged += new System.EventHandler(this.textBoxLocation_TextChanged);
            // 
            // textBoxFieldCaption
            // 
            this.textBoxFieldCaption.Location = new System.Drawing.Point(6, 84);
            this.textBoxFieldCaption.Name = "textBoxFieldCaption";
            this.textBoxFieldCaption.Size = new System.Drawing.Size(120, 20);
            this.textBoxFieldCaption.TabIndex = 6;
            this.textBoxFieldCaption.Enabled = false;
            this.textBoxFieldCaption.Text = "Field";
            // 
            // textBoxField
            // 
            this.textBoxField.Location = new System.Drawing.Point(132, 84);
            this.textBoxField.Name = "textBoxField";
            this.textBoxField.Size = new System.Drawing.Size(230, 20);
            this.textBoxField.TabIndex = 7;
            this.textBoxField.TextChanged += new System.EventHandler(this.textBoxField_TextChanged);
            // 
            // textBoxFormationCaption
            // 
            this.textBoxFormationCaption.Location = new System.Drawing.Point(6, 110);
            this.textBoxFormationCaption.Name = "textBoxFormationCaption";
            this.textBoxFormationCaption.Size = new System.Drawing.Size(120, 20);
            this.textBoxFormationCaption.TabIndex = 8;
            this.textBoxFormationCaption.Enabled = false;
            this.textBoxFormationCaption.Text = "Formation";
            // 
            // textBoxFormation
            // 
            this.textBoxFormation.Location = new System.Drawing.Point(132, 110);
            this.textBoxFormation.Name = "textBoxFormation";
            this.textBoxFormation.Size = new System.Drawing.Size(230, 20);
            this.textBoxFormation.TabIndex = 9;
            this.textBoxFormation.TextChanged += new System.EventHandler(this.textBoxFormation_TextChanged);
            // 
            // textBoxTestIntervalCaption
            // 
            this.textBoxTestIntervalCaption.Location = new System.Drawing.Point(6, 136);
            this.textBoxTestIntervalCaption.Name = "textBoxTestIntervalCaption";
            this.textBoxTestIntervalCaption.Size = new System.Drawing.Size(120, 20);
            this.textBoxTestIntervalCaption.TabIndex = 10;
            this.textBoxTestIntervalCaption.Enabled = false;
            this.textBoxTestIntervalCaption.Text = "Test Interval";
            // 
            // textBoxTestInterval
            // 
            this.textBoxTestInterval.Location = new System.Drawing.Point(132, 136);
            this.textBoxTestInterval.Name = "textBoxTestInterval";
            this.textBoxTestInterval.Size = new System.Drawing.Size(230, 20);
            this.textBoxTestInterval.TabIndex = 11;
            this.textBoxTestInterval.TextChanged += new System.EventHandler(this.textBoxTestInterval_TextChanged);
            // 
            // textBoxTestDateCaption
            // 
            this.textBoxTestDateCaption.Location = new System.Drawing.Point(6, 162);
            this.textBoxTestDateCaption.Name = "textBoxTestDateCaption";
            this.textBoxTestDateCaption.Size = new System.Drawing.Size(120, 20);
            this.textBoxTestDateCaption.TabIndex = 12;
            this.textBoxTestDateCaption.Enabled = false;
            this.textBoxTestDateCaption.Text = "Test Date";
            // 
            // textBoxTestDate
            // 
            this.textBoxTestDate.Location = new System.Drawing.Point(132, 162);
            this.textBoxTestDate.Name = "textBoxTestDate";
            this.textBoxTestDate.Size = new System.Drawing.Size(230, 20);
            this.textBoxTestDate.TabIndex = 13;
            this.textBoxTestDate.TextChanged += new System.EventHandler(this.textBoxTestDate_TextChanged);
            // 
            // textBoxTestNumberCaption
            // 
            this.textBoxTestNumberCaption.Location = new System.Drawing.Point(6, 188);
            this.textBoxTestNumberCaption.Name = "textBoxTestNumberCaption";
            this.textBoxTestNumberCaption.Size = new System.Drawing.Size(120, 20);
            this.textBoxTestNumberCaption.TabIndex = 14;
            this.textBoxTestNumberCaption.Enabled = false;
            this.textBoxTestNumberCaption.Text = "Test Number";
            // 
            // textBoxTestNumber
            // 
            this.textBoxTestNumber.Location = new System.Drawing.Point(132, 188);
            this.textBoxTestNumber.Name = "textBoxTestNumber";
            this.textBoxTestNumber.Size = new System.Drawing.Size(230, 20);
            this.textBoxTestNumber.TabIndex = 15;
            this.textBoxTestNumber.TextChanged += new System.EventHandler(this.textBoxTestNumber_TextChanged);
            // 
            // textBoxServiceCompanyCaption
            // 
            this.textBoxServiceCompanyCaption.Location = new System.Drawing.Point(6, 214);
            this.textBoxServiceCompanyCaption.Name = "textBoxServiceCompanyCaption";
            this.textBoxServiceCompanyCaption.Size = new System.Drawing.Size(120, 20);
            this.textBoxServiceCompanyCaption.TabIndex = 16;
            this.textBoxServiceCompanyCaption.Enabled = false;
            this.textBoxServiceCompanyCaption.Text = "Service Company";
            // 
            // richTbServiceCompany
            // 
            this.richTbServiceCompany.Location = new System.Drawing.Point(132, 214);
            this.richTbServiceCompany.Name = "richTbServiceCompany";
            this.richTbServiceCompany.Size = new System.Drawing.Size(230, 60);
            this.richTbServiceCompany.TabIndex = 17;
            this.richTbServiceCompany.Text = "";
            this.richTbServiceCompany.TextChanged += new System.EventHandler(this.richTbServiceCompany_TextChanged);
            // 
            // textBoxReportSummaryLabel10
            // 
            this.textBoxReportSummaryLabel10.Location = new System.Drawing.Point(6, 280);
            this.textBoxReportSummaryLabel10.Name = "textBoxReportSummaryLabel10";
            this.textBoxReportSummaryLabel10.Size = new System.Drawing.Size(120, 20);
            this.textBoxReportSummaryLabel10.TabIndex = 18;
            this.textBoxReportSummaryLabel10.Enabled = false;
            this.textBoxReportSummaryLabel10.Text = "Summary 1";
            // 
            // textBoxReportSummary10
            // 
            this.textBoxReportSummary10.Location = new System.Drawing.Point(132, 280);
            this.textBoxReportSummary10.Name = "textBoxReportSummary10";
            this.textBoxReportSummary10.Size = new System.Drawing.Size(230, 20);
            this.textBoxReportSummary10.TabIndex = 19;
            // 
            // textBoxReportSummaryLabel11
            // 
            this.textBoxReportSummaryLabel11.Location = new System.Drawing.Point(6, 306);
            this.textBoxReportSummaryLabel11.Name = "textBoxReportSummaryLabel11";
            this.textBoxReportSummaryLabel11.Size = new System.Drawing.Size(120, 20);
            this.textBoxReportSummaryLabel11.TabIndex = 20;
            this.textBoxReportSummaryLabel11.Enabled = false;
            this.textBoxReportSummaryLabel11.Text = "Summary 2";
            // 
            // textBoxReportSummary11
            // 
            this.textBoxReportSummary11.Location = new System.Drawing.Point(132, 306);
            this.textBoxReportSummary11.Name = "textBoxReportSummary11";
            this.textBoxReportSummary11.Size = new System.Drawing.Size(230, 20);
            this.textBoxReportSummary11.TabIndex = 21;
            // 
            // textBoxReportSummaryLabel12
            // 
            this.textBoxReportSummaryLabel12.Location = new System.Drawing.Point(6, 332);
            this.textBoxReportSummaryLabel12.Name = "textBoxReportSummaryLabel12";
            this.textBoxReportSummaryLabel12.Size = new System.Drawing.Size(120, 20);
            this.textBoxReportSummaryLabel12.TabIndex = 22;
            this.textBoxReportSummaryLabel12.Enabled = false;
            this.textBoxReportSummaryLabel12.Text = "Summary 3";
            // 
            // textBoxReportSummary12
            // 
            this.textBoxReportSummary12.Location = new System.Drawing.Point(132, 332);
            this.textBoxReportSummary12.Name = "textBoxReportSummary12";
            this.textBoxReportSummary12.Size = new System.Drawing.Size(230, 20);
            this.textBoxReportSummary12.TabIndex = 23;
            // 
            // buttonCustomizeCaptions
            // 
            this.buttonCustomizeCaptions.Location = new System.Drawing.Point(6, 358);
            this.buttonCustomizeCaptions.Name = "buttonCustomizeCaptions";
            this.buttonCustomizeCaptions.Size = new System.Drawing.Size(120, 25);
            this.buttonCustomizeCaptions.TabIndex = 24;
            this.buttonCustomizeCaptions.Text = "Customize Captions";
            this.buttonCustomizeCaptions.UseVisualStyleBackColor = true;
            this.buttonCustomizeCaptions.Click += new System.EventHandler(this.buttonCustomizeCaptions_Click);
            // 
            // buttonSaveCap
            // 
            this.buttonSaveCap.Location = new System.Drawing.Point(132, 358);
            this.buttonSaveCap.Name = "buttonSaveCap";
            this.buttonSaveCap.Size = new System.Drawing.Size(120, 25);
            this.buttonSaveCap.TabIndex = 25;
            this.buttonSaveCap.Text = "Save Captions";
            this.buttonSaveCap.UseVisualStyleBackColor = true;
            this.buttonSaveCap.Enabled = false;
            this.buttonSaveCap.Click += new System.EventHandler(this.buttonSaveCap_Click);
            // 
            // labelGraphTitle
            // 
            this.labelGraphTitle.AutoSize = true;
            this.labelGraphTitle.Location = new System.Drawing.Point(6, 395);
            this.labelGraphTitle.Name = "labelGraphTitle";
            this.labelGraphTitle.TabIndex = 26;
            this.labelGraphTitle.Text = "Graph title:";
            // 
            // textBoxGraphTitle
            // 
            this.textBoxGraphTitle.Location = new System.Drawing.Point(132, 392);
            this.textBoxGraphTitle.Name = "textBoxGraphTitle";
            this.textBoxGraphTitle.Size = new System.Drawing.Size(230, 20);
            this.textBoxGraphTitle.TabIndex = 27;
            // 
            // checkBoxCoverPage
            // 
            this.checkBoxCoverPage.AutoSize = true;
            this.checkBoxCoverPage.Checked = true;
            this.checkBoxCoverPage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCoverPage.Location = new System.Drawing.Point(6, 422);
            this.checkBoxCoverPage.Name = "checkBoxCoverPage";
            this.checkBoxCoverPage.TabIndex = 28;
            this.checkBoxCoverPage.Text = "Cover page";
            this.checkBoxCoverPage.UseVisualStyleBackColor = true;
            // 
            // checkBoxCoverPageAlternate
            // 
            this.checkBoxCoverPageAlternate.AutoSize = true;
            this.checkBoxCoverPageAlternate.Location = new System.Drawing.Point(132, 422);
            this.checkBoxCoverPageAlternate.Name = "checkBoxCoverPageAlternate";
            this.checkBoxCoverPageAlternate.TabIndex = 29;
            this.checkBoxCoverPageAlternate.Text = "Alternate cover page";
            this.checkBoxCoverPageAlternate.UseVisualStyleBackColor = true;
            // 
            // checkBoxGraphs
            // 
            this.checkBoxGraphs.AutoSize = true;
            this.checkBoxGraphs.Checked = true;
            this.checkBoxGraphs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGraphs.Location = new System.Drawing.Point(6, 446);
            this.checkBoxGraphs.Name = "checkBoxGraphs";
            this.checkBoxGraphs.TabIndex = 30;
            this.checkBoxGraphs.Text = "Graph";
            this.checkBoxGraphs.UseVisualStyleBackColor = true;
            // 
            // checkBoxDataTable
            // 
            this.checkBoxDataTable.AutoSize = true;
            this.checkBoxDataTable.Checked = true;
            this.checkBoxDataTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDataTable.Location = new System.Drawing.Point(132, 446);
            this.checkBoxDataTable.Name = "checkBoxDataTable";
            this.checkBoxDataTable.TabIndex = 31;
            this.checkBoxDataTable.Text = "Data table, pages:";
            this.checkBoxDataTable.UseVisualStyleBackColor = true;
            // 
            // numUpDnPages
            // 
            this.numUpDnPages.Location = new System.Drawing.Point(262, 445);
            this.numUpDnPages.Name = "numUpDnPages";
            this.numUpDnPages.Size = new System.Drawing.Size(45, 20);
            this.numUpDnPages.TabIndex = 32;
            this.numUpDnPages.Maximum = new decimal(new int[] {
                10,
                0,
                0,
                0});
            this.numUpDnPages.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numUpDnPages.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            // 
            // checkBoxComments
            // 
            this.checkBoxComments.AutoSize = true;
            this.checkBoxComments.Location = new System.Drawing.Point(6, 470);
            this.checkBoxComments.Name = "checkBoxComments";
            this.checkBoxComments.TabIndex = 33;
            this.checkBoxComments.Text = "Comments:";
            this.checkBoxComments.UseVisualStyleBackColor = true;
            // 
            // textBoxComments
            // 
            this.textBoxComments.Location = new System.Drawing.Point(132, 470);
            this.textBoxComments.Name = "textBoxComments";
            this.textBoxComments.Size = new System.Drawing.Size(230, 60);
            this.textBoxComments.TabIndex = 34;
            this.textBoxComments.Multiline = true;
            this.textBoxComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // labelLogoImage
            // 
            this.labelLogoImage.AutoSize = true;
            this.labelLogoImage.Location = new System.Drawing.Point(6, 541);
            this.labelLogoImage.Name = "labelLogoImage";
            this.labelLogoImage.TabIndex = 35;
            this.labelLogoImage.Text = "Logo image (JPG):";
            // 
            // textBoxLogoImage
            // 
            this.textBoxLogoImage.Location = new System.Drawing.Point(132, 538);
            this.textBoxLogoImage.Name = "textBoxLogoImage";
            this.textBoxLogoImage.Size = new System.Drawing.Size(190, 20);
            this.textBoxLogoImage.TabIndex = 36;
            this.textBoxLogoImage.TextChanged += new System.EventHandler(this.textBoxLogoImage_TextChanged);
            // 
            // buttonAddLogoPath
            // 
            this.buttonAddLogoPath.Location = new System.Drawing.Point(328, 537);
            this.buttonAddLogoPath.Name = "buttonAddLogoPath";
            this.buttonAddLogoPath.Size = new System.Drawing.Size(34, 22);
            this.buttonAddLogoPath.TabIndex = 37;
            this.buttonAddLogoPath.Text = "...";
            this.buttonAddLogoPath.UseVisualStyleBackColor = true;
            this.buttonAddLogoPath.Click += new System.EventHandler(this.buttonAddLogoPath_Click);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxLogo.Location = new System.Drawing.Point(132, 564);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(230, 80);
            this.pictureBoxLogo.TabIndex = 38;
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabStop = false;
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.Location = new System.Drawing.Point(132, 652);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new System.Drawing.Size(150, 30);
            this.buttonPrintPreview.TabIndex = 39;
            this.buttonPrintPreview.Text = "Print Preview";
            this.buttonPrintPreview.UseVisualStyleBackColor = true;
            this.buttonPrintPreview.Enabled = false;
            this.buttonPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // timerRealtimeLogging
            // 
            this.timerRealtimeLogging.Enabled = true;
            this.timerRealtimeLogging.Interval = 1000;
            this.timerRealtimeLogging.Tick += new System.EventHandler(this.timerRealtimeLogging_Tick);
            // 
            // timerProgressSystem
            // 
            this.timerProgressSystem.Tick += new System.EventHandler(this.timerProgressSystem_Tick);
            // 
            // timerLogFile
            // 
            this.timerLogFile.AutoReset = true;
            this.timerLogFile.Interval = 1000D;
            this.timerLogFile.SynchronizingObject = this;
            this.timerLogFile.Elapsed += new System.Timers.ElapsedEventHandler(this.timerLogFile_Tick);
            // 
            // openFileDialogDataFile
            // 
            // 
            // saveFileDialogDataLogging
            // 
            // 
            // saveFileDialogSmartView
            // 
            this.saveFileDialogSmartView.DefaultExt = "REC";
            this.saveFileDialogSmartView.Filter = "REC files (*.REC)|*.REC";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 761);
            this.Controls.Add(this.pictureBoxWarning);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.statusStripMain);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SolvaTo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.FormMain_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.tabControlMain.ResumeLayout(false);
            this.tabControlMain.PerformLayout();
            this.tabPageConfiguration.ResumeLayout(false);
            this.tabPageConfiguration.PerformLayout();
            this.tabPageData.ResumeLayout(false);
            this.tabPageData.PerformLayout();
            this.tabPageConfigurationFile.ResumeLayout(false);
            this.tabPageConfigurationFile.PerformLayout();
            this.tabPageFile.ResumeLayout(false);
            this.tabPageFile.PerformLayout();
            this.tabPageReport.ResumeLayout(false);
            this.tabPageReport.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.tableLayoutPanelConfigAll.ResumeLayout(false);
            this.tableLayoutPanelConfigAll.PerformLayout();
            this.panelConfigBottom.ResumeLayout(false);
            this.panelConfigBottom.PerformLayout();
            this.panelSensorSettings.ResumeLayout(false);
            this.panelSensorSettings.PerformLayout();
            this.flowLayoutPanelSettings.ResumeLayout(false);
            this.flowLayoutPanelSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSensorSettings)).EndInit();
            this.flowLayoutPanelSensorRows.ResumeLayout(false);
            this.flowLayoutPanelSensorRows.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEquationSettings)).EndInit();
            this.groupBoxSystemSettings.ResumeLayout(false);
            this.groupBoxSystemSettings.PerformLayout();
            this.groupBoxRadio.ResumeLayout(false);
            this.groupBoxRadio.PerformLayout();
            this.groupBoxModbus.ResumeLayout(false);
            this.groupBoxModbus.PerformLayout();
            this.groupBoxRTC.ResumeLayout(false);
            this.groupBoxRTC.PerformLayout();
            this.tableLayoutPanelDataMain.ResumeLayout(false);
            this.tableLayoutPanelDataMain.PerformLayout();
            this.flowLayoutPanelDataButtons.ResumeLayout(false);
            this.flowLayoutPanelDataButtons.PerformLayout();
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSensorStatus1)).EndInit();
            this.panelLoggingOptionsItems.ResumeLayout(false);
            this.panelLoggingOptionsItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPaging)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit1)).EndInit();
            this.flowLayoutPanelConfigurationFile.ResumeLayout(false);
            this.flowLayoutPanelConfigurationFile.PerformLayout();
            this.panelFile.ResumeLayout(false);
            this.panelFile.PerformLayout();
            this.flowLayoutPanelFileButtons.ResumeLayout(false);
            this.flowLayoutPanelFileButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPagingf)).EndInit();
            this.tableLayoutPanelReport.ResumeLayout(false);
            this.tableLayoutPanelReport.PerformLayout();
            this.panelReportFile.ResumeLayout(false);
            this.panelReportFile.PerformLayout();
            this.panelReportGraph.ResumeLayout(false);
            this.panelReportGraph.PerformLayout();
            this.panelReportSettings.ResumeLayout(false);
            this.panelReportSettings.PerformLayout();
            this.panelReportMarkers.ResumeLayout(false);
            this.panelReportMarkers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewReportMarkedPoints)).EndInit();
            this.flowLayoutPanelReportMarkers.ResumeLayout(false);
            this.flowLayoutPanelReportMarkers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnPages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerLogFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageConfiguration;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.TabPage tabPageConfigurationFile;
        private System.Windows.Forms.TabPage tabPageFile;
        private System.Windows.Forms.TabPage tabPageReport;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelGeneral;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfigAll;
        private System.Windows.Forms.Panel panelConfigBottom;
        private System.Windows.Forms.Panel panelSensorSettings;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSettings;
        private System.Windows.Forms.DataGridView dataGridViewSensorSettings;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSensorRows;
        private System.Windows.Forms.Label labelEquationSettings;
        private System.Windows.Forms.DataGridView dataGridViewEquationSettings;
        private System.Windows.Forms.Button buttonAddSensorRow;
        private System.Windows.Forms.Button buttonInsertSensorRow;
        private System.Windows.Forms.Button buttonRemoveSensorRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnChannel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSensorSN;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSensorType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKFactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGraphName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAlarm1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAlarm2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSensorStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEquationNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEquationSensor;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnEquationType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEquationWindow;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEquationName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEquationGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEquationLowAlarm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEquationHighAlarm;
        private System.Windows.Forms.GroupBox groupBoxSystemSettings;
        private System.Windows.Forms.Label labelSamplingRate;
        private System.Windows.Forms.ComboBox comboBoxSamplingRate;
        private System.Windows.Forms.Label labelRecordingRate;
        private System.Windows.Forms.ComboBox comboBoxRecordingRate;
        private System.Windows.Forms.Label labelPushDataRate;
        private System.Windows.Forms.ComboBox comboBoxPushDataRate;
        private System.Windows.Forms.CheckBox checkBoxSampleSecondaryRate;
        private System.Windows.Forms.ComboBox comboBoxSamplingRate2;
        private System.Windows.Forms.Label labelSampleDuration;
        private System.Windows.Forms.TextBox textBoxSampleDuration;
        private System.Windows.Forms.TextBox textBoxSampleDuration2;
        private System.Windows.Forms.Label labelPressureUnit;
        private System.Windows.Forms.ComboBox comboBoxPressureUnit;
        private System.Windows.Forms.Label labelPressureOffset;
        private System.Windows.Forms.ComboBox comboBoxPressureOffset;
        private System.Windows.Forms.Label labelAtmosphericPressure;
        private System.Windows.Forms.TextBox textBoxAtmosphericPressure;
        private System.Windows.Forms.Label labelAtmosphericPressureUnit;
        private System.Windows.Forms.Label labelTemperatureUnit;
        private System.Windows.Forms.ComboBox comboBoxTemperatureUnit;
        private System.Windows.Forms.Label labelFlowrateUnit;
        private System.Windows.Forms.ComboBox comboBoxFlowrateUnit;
        private System.Windows.Forms.Label labelDensity;
        private System.Windows.Forms.TextBox textBoxDensity;
        private System.Windows.Forms.Label labelDensityUnit;
        private System.Windows.Forms.Label labelGSMID;
        private System.Windows.Forms.TextBox textBoxGSMID;
        private System.Windows.Forms.Label labelUserdefinedID;
        private System.Windows.Forms.TextBox textBoxUserdefinedID;
        private System.Windows.Forms.GroupBox groupBoxRadio;
        private System.Windows.Forms.Label labelRadioChannel;
        private System.Windows.Forms.ComboBox comboBoxRadioChannel;
        private System.Windows.Forms.Label labelLoraMode;
        private System.Windows.Forms.ComboBox comboBoxLoraMode;
        private System.Windows.Forms.Button buttonApplyChannel;
        private System.Windows.Forms.Label labelPreviousRadioChannel;
        private System.Windows.Forms.ComboBox comboBoxPreviousRadioChannel;
        private System.Windows.Forms.Label labelPreviousLoraMode;
        private System.Windows.Forms.ComboBox comboBoxPreviousLoraMode;
        private System.Windows.Forms.Button buttonRecoverSensor;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.GroupBox groupBoxModbus;
        private System.Windows.Forms.Label labelModbusSlaveAddress;
        private System.Windows.Forms.TextBox textBoxModbusSlaveAddress;
        private System.Windows.Forms.CheckBox checkBoxSerialPortDisabled;
        private System.Windows.Forms.Label labelCommunication;
        private System.Windows.Forms.ComboBox comboBoxCommunication;
        private System.Windows.Forms.Label labelDataFormat;
        private System.Windows.Forms.ComboBox comboBoxDataFormat;
        private System.Windows.Forms.Label labelBaudRate;
        private System.Windows.Forms.ComboBox comboBoxBaudRate;
        private System.Windows.Forms.Label labelParityEnabled;
        private System.Windows.Forms.ComboBox comboBoxParityEnabled;
        private System.Windows.Forms.Label labelParityMode;
        private System.Windows.Forms.ComboBox comboBoxParityMode;
        private System.Windows.Forms.Label labelStopBits;
        private System.Windows.Forms.ComboBox comboBoxStopBits;
        private System.Windows.Forms.GroupBox groupBoxRTC;
        private System.Windows.Forms.Label labelRTCCaption;
        private System.Windows.Forms.Label labelRTC;
        private System.Windows.Forms.RadioButton radioButtonTimeLocal;
        private System.Windows.Forms.RadioButton radioButtonTimeUTC;
        private System.Windows.Forms.Button buttonReadRTC;
        private System.Windows.Forms.Button buttonSyncRTC;
        private System.Windows.Forms.Button buttonReadSensorList;
        private System.Windows.Forms.Button buttonWriteSensorList;
        private System.Windows.Forms.Button buttonAdvancedConfigure;
        private System.Windows.Forms.Button buttonMoreSettings;
        private System.Windows.Forms.Button buttonRefreshConfiguration;
        private System.Windows.Forms.Button buttonApplyConfigurationChange;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDataMain;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelDataButtons;
        private System.Windows.Forms.Panel panelData;
        private System.Windows.Forms.DataGridView dataGridViewSensorStatus1;
        private System.Windows.Forms.RichTextBox richTextBoxCOMData;
        private System.Windows.Forms.Button buttonStartLogging;
        private System.Windows.Forms.Button buttonPauseResume;
        private System.Windows.Forms.Button buttonStoplogging;
        private System.Windows.Forms.Panel panelLoggingOptionsItems;
        private System.Windows.Forms.Label labelTimeFormat;
        private System.Windows.Forms.ComboBox comboBoxTimeFormat;
        private System.Windows.Forms.Label labelPaging;
        private System.Windows.Forms.NumericUpDown numericUpDownPaging;
        private System.Windows.Forms.Button buttonNormalLayout;
        private System.Windows.Forms.Button buttonDataTableOnly;
        private System.Windows.Forms.Button buttonWiderTable;
        private System.Windows.Forms.Button buttonOverall;
        private System.Windows.Forms.Button buttonTopExpend;
        private System.Windows.Forms.Button buttonRealtime;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private System.Windows.Forms.NumericUpDown numericEdit1;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusChannelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusSensorSNColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusDisplayNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusSignalColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusBatteryColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EstimatedDaysRemaining;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusTemperatureColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusValueColumn;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelConfigurationFile;
        private System.Windows.Forms.Button buttonImportConfiguration;
        private System.Windows.Forms.Button buttonExportConfiguration;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Panel panelFile;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFileButtons;
        private System.Windows.Forms.Button buttonReadFile;
        private System.Windows.Forms.Label labelPagingf;
        private System.Windows.Forms.NumericUpDown numericUpDownPagingf;
        private System.Windows.Forms.Button buttonNormalLayoutf;
        private System.Windows.Forms.Button buttonNonDataTablef;
        private System.Windows.Forms.Button buttonWiderTablef;
        private System.Windows.Forms.Button buttonOverallf;
        private System.Windows.Forms.Button buttonTopExpendf;
        private System.Windows.Forms.Button buttonSaveData;
        private System.Windows.Forms.Button buttonReportFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelReport;
        private System.Windows.Forms.Panel panelReportFile;
        private System.Windows.Forms.Panel panelReportGraph;
        private System.Windows.Forms.Panel panelReportSettings;
        private System.Windows.Forms.TreeView treeViewChannelDataList;
        private System.Windows.Forms.RichTextBox richTextBoxFileSummary;
        private System.Windows.Forms.Button buttonReadLoggingFile;
        private NationalInstruments.UI.WindowsForms.ScatterGraph scatterReportGraph;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxisPressure;
        private NationalInstruments.UI.YAxis yAxisTemperature;
        private NationalInstruments.UI.YAxis yAxisFlowrate;
        private NationalInstruments.UI.WindowsForms.Legend legendReportGraph;
        private System.Windows.Forms.Panel panelReportMarkers;
        private System.Windows.Forms.DataGridView dataGridViewReportMarkedPoints;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelReportMarkers;
        private System.Windows.Forms.Label labelReportSelectedPoint;
        private System.Windows.Forms.Button buttonReportMarkerAdd;
        private System.Windows.Forms.Button buttonReportMarkerRemove;
        private System.Windows.Forms.TextBox textBoxClientCaption;
        private System.Windows.Forms.TextBox textBoxClient;
        private System.Windows.Forms.TextBox textBoxWellNameCaption;
        private System.Windows.Forms.TextBox textBoxWellName;
        private System.Windows.Forms.TextBox textBoxLocationCaption;
        private System.Windows.Forms.TextBox textBoxLocation;
        private System.Windows.Forms.TextBox textBoxFieldCaption;
        private System.Windows.Forms.TextBox textBoxField;
        private System.Windows.Forms.TextBox textBoxFormationCaption;
        private System.Windows.Forms.TextBox textBoxFormation;
        private System.Windows.Forms.TextBox textBoxTestIntervalCaption;
        private System.Windows.Forms.TextBox textBoxTestInterval;
        private System.Windows.Forms.TextBox textBoxTestDateCaption;
        private System.Windows.Forms.TextBox textBoxTestDate;
        private System.Windows.Forms.TextBox textBoxTestNumberCaption;
        private System.Windows.Forms.TextBox textBoxTestNumber;
        private System.Windows.Forms.TextBox textBoxServiceCompanyCaption;
        private System.Windows.Forms.RichTextBox richTbServiceCompany;
        private System.Windows.Forms.TextBox textBoxReportSummaryLabel10;
        private System.Windows.Forms.TextBox textBoxReportSummary10;
        private System.Windows.Forms.TextBox textBoxReportSummaryLabel11;
        private System.Windows.Forms.TextBox textBoxReportSummary11;
        private System.Windows.Forms.TextBox textBoxReportSummaryLabel12;
        private System.Windows.Forms.TextBox textBoxReportSummary12;
        private System.Windows.Forms.Button buttonCustomizeCaptions;
        private System.Windows.Forms.Button buttonSaveCap;
        private System.Windows.Forms.Label labelGraphTitle;
        private System.Windows.Forms.TextBox textBoxGraphTitle;
        private System.Windows.Forms.CheckBox checkBoxCoverPage;
        private System.Windows.Forms.CheckBox checkBoxCoverPageAlternate;
        private System.Windows.Forms.CheckBox checkBoxGraphs;
        private System.Windows.Forms.CheckBox checkBoxDataTable;
        private System.Windows.Forms.NumericUpDown numUpDnPages;
        private System.Windows.Forms.CheckBox checkBoxComments;
        private System.Windows.Forms.TextBox textBoxComments;
        private System.Windows.Forms.Label labelLogoImage;
        private System.Windows.Forms.TextBox textBoxLogoImage;
        private System.Windows.Forms.Button buttonAddLogoPath;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Button buttonPrintPreview;
        private System.Windows.Forms.Timer timerRealtimeLogging;
        private System.Windows.Forms.Timer timerProgressSystem;
        private System.Timers.Timer timerLogFile;
        private System.Windows.Forms.OpenFileDialog openFileDialogDataFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialogDataLogging;
        private System.Windows.Forms.SaveFileDialog saveFileDialogSmartView;
    }
}
