/*
 * Handles the main window's report, configuration import, logging stop and data-view actions,
 * working on fields shared across the partial class. The preview handler saves the report
 * captions, checks that a channel is ticked in the channel tree, then builds a ReportForm page by
 * page from the text boxes, the report graph and the channel data in TempChannelConfig, ChData and
 * eTime. GetTempChannelsInformation fills TempChannelConfig and the per-channel data arrays from
 * the ticked tree nodes, whose text AddNodes builds in the "(#NN" format that it parses back.
 * LoadReportConfig and SaveReportConfig map the same 26 slots of reportconfig between the report
 * text boxes and a file in SystemDir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing;
using PPSReporting;

namespace SolvaTo
{
    public partial class FormMain : Form
    {
        #region Report Buttons

        #region Preview Button
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            //If the user wants to print, check first that at least some channels are selected
            try
            {
                // The captions are written to the configuration file before anything else, so the
                // file matches what is about to be printed even if the preview later fails.
                SaveReportConfig();
                // Only second-level nodes (the channels under each group node) are tested; a group
                // node's own check state does not count.
                bool channelChecked = false;
                int i;
                foreach (TreeNode tn in treeViewChannelDataList.Nodes)
                {
                    for (i = 0; i < tn.Nodes.Count; i++)
                        if (tn.Nodes[i].Checked)
                            channelChecked = true;
                }
                if (!channelChecked)//Indicate that no channels are selected
                {
                    MessageBox.Show("Please select data channels first.");
                    return;
                }

                // at least one channel gets selected, show the report read-only form
                this.Cursor = Cursors.WaitCursor; //Set cursor symbol to hour
                // The job start time parsed here is the base time for the data listing; if parsing
                // fails, the message is shown and no report is built.
                DataStartDateTime = DateTime.Parse(config.DataFileSysSettings.JobStartTime);
            }
            catch (Exception ex)
            {
                // Any failure in the save, the channel check or the start-time parse ends here,
                // before a ReportForm is created.
                MessageBox.Show("Failed to preview the data. Please try again");
                this.Cursor = Cursors.Default;
                return;
            }

            // A separate try block, so failures while building or showing the report get their own
            // message, apart from the earlier input checks.
            try
            {
                ReportForm report = new ReportForm();

                #region initialize the label and content for all rports
                // One header object is passed to the graph, data listing and comments pages;
                // column headings are only added to it later, when the data table page is chosen.
                ReportForm.HeaderInfo headerinfo = new ReportForm.HeaderInfo();
                try
                {
                    headerinfo.UpdateHeaderValues(textBoxClient.Text, textBoxTestDate.Text,
                                                    textBoxFormation.Text, textBoxWellName.Text,
                                                    textBoxLocation.Text, textBoxField.Text);

                    headerinfo.UpdateHeaderLabels(textBoxClientCaption.Text, textBoxTestDateCaption.Text,
                                                    textBoxFormationCaption.Text, textBoxWellNameCaption.Text,
                                                    textBoxLocationCaption.Text, textBoxFieldCaption.Text);

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed to Update Header Values ");
                }

                #endregion
                

                #region initialize the cover page style 1
                // Each cover style loads the logo on its own, so with both boxes ticked
                // AddLogoImage runs twice. A failed logo load only shows a message, and the cover
                // page is still added.
                if (checkBoxCoverPage.Checked)//cover page
                {
                    try
                    {
                        report.AddLogoImage(textBoxLogoImage.Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Failed to load the logo image");
                    }

                    // AddPage_CoverPage is called twice here: first with the field values alone,
                    // then with each caption followed by its value.
                    report.AddPage_CoverPage(textBoxClient.Text, textBoxWellName.Text,
                                            textBoxLocation.Text, textBoxField.Text,
                                            textBoxFormation.Text, textBoxTestInterval.Text,
                                            textBoxTestDate.Text, textBoxTestNumber.Text,
                                            richTbServiceCompany.Lines);

                    report.AddPage_CoverPage(textBoxClientCaption.Text, textBoxClient.Text,
                                                textBoxWellNameCaption.Text, textBoxWellName.Text,
                                                textBoxLocationCaption.Text, textBoxLocation.Text,
                                                textBoxFieldCaption.Text, textBoxField.Text,
                                                textBoxFormationCaption.Text, textBoxFormation.Text,
                                                textBoxTestIntervalCaption.Text, textBoxTestInterval.Text,
                                                textBoxTestDateCaption.Text, textBoxTestDate.Text,
                                                textBoxTestNumberCaption.Text, textBoxTestNumber.Text,
                                                new string[] { textBoxServiceCompanyCaption.Text }, richTbServiceCompany.Lines);
                }
                #endregion

                #region initialize the cover page style 2
                if (checkBoxCoverPageAlternate.Checked)
                {
                    try
                    {
                        report.AddLogoImage(textBoxLogoImage.Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Failed to load the logo image");
                    }

                    report.AddPage_CoverPageAlternate(textBoxClientCaption.Text, textBoxClient.Text,
                                                textBoxWellNameCaption.Text, textBoxWellName.Text,
                                                textBoxLocationCaption.Text, textBoxLocation.Text,
                                                textBoxFieldCaption.Text, textBoxField.Text,
                                                textBoxFormationCaption.Text, textBoxFormation.Text,
                                                textBoxTestIntervalCaption.Text, textBoxTestInterval.Text,
                                                textBoxTestDateCaption.Text, textBoxTestDate.Text,
                                                textBoxTestNumberCaption.Text, textBoxTestNumber.Text,
                                                new string[] { textBoxServiceCompanyCaption.Text }, richTbServiceCompany.Lines,
                                                textBoxReportSummaryLabel10.Text, textBoxReportSummary10.Text,
                                                textBoxReportSummaryLabel11.Text, textBoxReportSummary11.Text,
                                                textBoxReportSummaryLabel12.Text, textBoxReportSummary12.Text);
                }
                #endregion

                #region initialize the graph page
                if (checkBoxGraphs.Checked)
                {
                    // These starting bitmaps are placeholders. The graph image is replaced by the
                    // 1300x850 render below, and if that fails, by a 10x10 bitmap so composing the
                    // page still goes ahead.
                    Bitmap image = new Bitmap(1300, 1000);
                    Bitmap imageleg = new Bitmap(1300, 150, PixelFormat.Format32bppArgb);

                    try
                    {
                        image = (Bitmap)scatterReportGraph.ToImage(new Size(1300, 850));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        image = new Bitmap(10, 10);
                    }

                    #region generate the legend picture

                    try
                    {
                        Graphics Gleg = Graphics.FromImage(imageleg);
                        Gleg.Clear(Color.White);
                        Gleg.Flush();
                        Font legendFont = new Font(new FontFamily("Arial"), 14);

                        // Legend entries are laid out ten per row, each 120 px wide, with rows 40
                        // px apart starting 50 px down. For example, i = 13 lands in column 3 of
                        // row 1: the 20x3 colour bar at (390, 100) and its text at (415, 90).
                        for (int i = 0; i < legendReportGraph.Items.Count; i++)
                        {

                            #region Draw Long Color Bar

                            Gleg.FillRectangle(new SolidBrush(((ScatterPlot)legendReportGraph.Items[i].Source).LineColor),
                                (i % 10) * 120 + 30, (i / 10) * 40 + 10 + 50, 20, 3);

                            #endregion

                            // Names longer than 8 characters are cut to their first 8 so they fit
                            // the 120 px cell, and an entry with no text is drawn as "Null".
                            if (legendReportGraph.Items[i].Text != null)
                                if (legendReportGraph.Items[i].Text.Length > 8)
                                    Gleg.DrawString(legendReportGraph.Items[i].Text.Substring(0, 8), legendFont, Brushes.Black,
                                                        new PointF((i % 10) * 120 + 25 + 30, (i / 10) * 40 + 50));
                                else
                                    Gleg.DrawString(legendReportGraph.Items[i].Text, legendFont, Brushes.Black,
                                                        new PointF((i % 10) * 120 + 25 + 30, (i / 10) * 40 + 50));
                            else
                                Gleg.DrawString("Null", legendFont, Brushes.Black,
                                                        new PointF((i % 10) * 120 + 25 + 30, (i / 10) * 40 + 50));
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        // On any drawing failure the legend becomes a 10x10 bitmap, which is still
                        // placed at y = 850 below the graph.
                        imageleg = new Bitmap(10, 10);
                    }

                    #endregion

                    #region combine the graph and legend pictures

                    // The combined page image is 1300x1000: the graph fills the top 850 px and the
                    // 150 px legend strip fills the rest.
                    Bitmap imagecomb = new Bitmap(1300, 1000);
                    Graphics GComb = Graphics.FromImage(imagecomb);

                    try
                    {
                        GComb.Clear(Color.White);
                        GComb.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
                        GComb.DrawImage(imageleg, new Rectangle(0, 850, imageleg.Width, imageleg.Height));
                    }
                    finally
                    {
                        if (GComb != null)
                            GComb.Dispose();
                    }

                    #endregion

                    // The second text argument is passed empty.
                    report.AddPage_DataPlot(headerinfo, textBoxGraphTitle.Text, "", imagecomb);

                }
                #endregion

                #region initialize the data table page
                if (checkBoxDataTable.Checked)
                {
                    // ChannelID is 1-based, while ChData is indexed from 0. For example, ChannelID
                    // 4 gives index 3, the same mapping GetTempChannelsInformation uses when it
                    // fills TempChannelLoggingData. This page relies on TempChannelConfig as last
                    // built by GetTempChannelsInformation; the preview does not rebuild it.
                    uint[] ChannelId = new uint[TempChannelConfig.Count];
                    for (int i = 0; i < ChannelId.Length; i++)
                        ChannelId[i] = TempChannelConfig[i].ChannelID - 1;

                    uint totalChannels = (uint)TempChannelConfig.Count;

                    // With no channels in TempChannelConfig, no data listing page is added even
                    // though the box is ticked.
                    if (totalChannels > 0)
                    {
                        string[] Column = new string[totalChannels];
                        string[] Units = new string[Column.Length];

                        for (int i = 0; i < Column.Length; i++)
                        {
                            Column[i] = TempChannelConfig[i].ChannelName;
                            Units[i] = TempChannelConfig[i].ChannelUnitName;
                        }

                        headerinfo.UpdateColumnHeadings(Column, Units);

                        // DataStartDateTime is the job start time parsed at the top of this
                        // handler.
                        report.AddPage_DataListing(headerinfo, (int)numUpDnPages.Value, DataStartDateTime, TempGroupName, ChannelId,
                                                    ChData, eTime);

                                    
                    }
                }
                #endregion

                #region initialize the comments page at the end of the report
                if (checkBoxComments.Checked)
                {
                    report.AddPage_CommentsPage(headerinfo, "Comments", textBoxComments.Lines);
                }
                #endregion

                // The cursor is reset before ShowDialog because that call blocks until the user
                // closes the report; the form is disposed right after.
                this.Cursor = Cursors.Default;//Change cursor symbol back to normal
                report.ShowDialog();
                report.Dispose();

            }
            catch (Exception ex)
            {
                // Any exception while adding pages or showing the report lands here.
                MessageBox.Show("Please make sure the latest version of SAP Crystal Reports runtime library has been installed.\n\n" +
                                "You can download it from our website at www.vendor-downloads.example.\n\n" + ex.Message);
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #endregion

        private void timerProgressSystem_Tick(object sender, EventArgs e)
        {
        }

        private void buttonImportConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog only accepts existing .dat files; cancelling it changes nothing.
                openFileDialogDataFile.Filter = "PPS33 configuration file (*.dat)|*.dat";
                openFileDialogDataFile.CheckFileExists = true;
                openFileDialogDataFile.CheckPathExists = true;
                openFileDialogDataFile.Title = "Import configuration from a file";
                if (openFileDialogDataFile.ShowDialog() == DialogResult.OK)
                {
                    string fileName = openFileDialogDataFile.FileName;
                    Cursor = Cursors.WaitCursor;

                    // The sensor array is sized from the current real-time sensor configuration,
                    // and UnitSet and TBArray are given 3 and 16 slots before FileRW fills them by
                    // reference.
                    Configuration.SensorConfiguration[] sensorConfigFile = new Configuration.SensorConfiguration[config.RealTimeSensorConfig.Length];
                    Configuration.SystemSettings systemConfigFile = new Configuration.SystemSettings();
                    Configuration.EquationConfiguration[] equationConfigFile = new Configuration.EquationConfiguration[0];
                    string[] TBArray = new string[16];

                    systemConfigFile.UnitSet = new string[3];
                    bool importResult = FileRW.ReadConfigurationFileImport(fileName, ref sensorConfigFile, ref systemConfigFile,
                                                    ref equationConfigFile, ref TBArray, toolType);

                    if (importResult == true)
                    {
                        // On success the values are only loaded into the configuration tab and
                        // sensorChanged is set; as the message says, they take effect once the
                        // user applies them.
                        InitializeConfigurationTabTmp(sensorConfigFile, systemConfigFile, equationConfigFile, TBArray);
                        sensorChanged = true;
                        MessageBox.Show("The configuration information has been imported. \r\nPlease check and apply changes to take effect.");
                    }
                    else
                        MessageBox.Show("Please check if it is the right configuration data file.", "Reading Configuration data file failed!",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to import configuration information from the file");
            }

            // Runs after the success, failure and exception paths, and also after a cancelled
            // dialog, so the wait cursor never stays on.
            Cursor = Cursors.Default;
        }

        #region Delay function

        /// <summary>
        /// Busy-waits on the calling thread while pumping the message queue, so other UI events,
        /// including timer ticks and clicks, can run during the wait. Since int subtraction is
        /// unchecked by default, the elapsed time stays correct when Environment.TickCount wraps.
        /// </summary>
        public void Delay(int milliseconds)
        {
            // Pause for the given number of milliseconds in system time
            int startTicks = Environment.TickCount;
            // The loop runs at least once and exits only when more than the requested time has
            // passed; for example, 0 ms still pumps messages at least once.
            do
            {
                //Allow other thread to execute and get CPU cycles in the meantime
                Application.DoEvents();
            } while ((Environment.TickCount - startTicks) <= milliseconds);
        }

        public void HighPrecisionDelay(int microSeconds)
        {
            // Pause for a duration of microSeconds microseconds with in accuracy of 1 microsecond
            long startTicks;
            // DateTime ticks are 100 ns each, so each microsecond is 10 ticks; for example, 250 µs
            // waits until more than 2500 ticks have passed. Messages are pumped meanwhile, just as
            // in Delay.
            startTicks = DateTime.Now.Ticks;
            do
            {
                // Allow other thread to execute and get CPU cycles in the meantime
                Application.DoEvents();
            } while ((DateTime.Now.Ticks - startTicks) <= (microSeconds * 10));
        }
        #endregion

        private void buttonStoplogging_Click(object sender, EventArgs e)
        {
            // Button2 makes "No" the default, so pressing Enter does not stop logging by accident.
            DialogResult diaResult = MessageBox.Show("Are you sure to stop current logging?", "",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (diaResult == DialogResult.Yes)
            {
                #region stop

                // Disabling the log timer and clearing LoggingStarted come first. The rest
                // restores the idle state: Start is enabled and bold, Stop and Pause are disabled,
                // and the configuration panels are editable again.
                timerLogFile.Enabled = false;
                LoggingStarted = false;
                
                buttonStartLogging.Enabled = true;
                buttonStartLogging.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);

                buttonStoplogging.Enabled = false;
                buttonStoplogging.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);

                panelConfigBottom.Enabled = true;
                tableLayoutPanelConfigAll.Enabled = true;
                panelLoggingOptionsItems.Enabled = true;

                buttonPauseResume.Enabled = false;
                buttonPauseResume.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);

                // Clearing the file name means the next logging start does not reuse the finished
                // file.
                loggingFileName = "";

                #endregion
            }
        }

        #region view files

        private void numericUpDownPaging_ValueChanged(object sender, EventArgs e)
        {
            // With no groups to show, the pane count is forced back to the minimum.
            if (group.Length > 0)
            {
                // A value above the number of groups is clamped to group.Length. Setting Value
                // raises ValueChanged again, and that second pass does the resizing.
                if (numericUpDownPaging.Value <= group.Length)
                {
                    // The maximum is reset to the group count on each valid change, so the spinner
                    // cannot go beyond the panes that exist.
                    numericUpDownPaging.Maximum = group.Length;

                    int panelHeight = panelData.Height;
                    int panelWidth = panelData.Width;

                    foreach (Control control in panelData.Controls)
                    {
                        if (control.GetType() != typeof(Splitter))
                        {
                            // Panel height is shared among Value panes after taking 3 px for each
                            // splitter between them. For example, height 603 with 3 panes gives
                            // (603 - 6) / 3 = 199 px each. Splitters keep their own size.
                            control.Height =
                                     (int)((panelHeight - (numericUpDownPaging.Value - 1) * 3) / numericUpDownPaging.Value);
                            control.Width = panelWidth;
                        }
                    }
                }
                else
                {
                    numericUpDownPaging.Value = group.Length;
                    return;
                }
            }
            else
            {
                numericUpDownPaging.Value = numericUpDownPaging.Minimum;
            }
        }

        /// <summary>
        /// Uses the same height split as the paging handler with the current pane count; called
        /// when the window size changes.
        /// </summary>
        private void ResizeDataTab()
        {
            int panelHeight = panelData.Height;
            int panelWidth = panelData.Width;

            foreach (Control control in panelData.Controls)
            {
                if (control.GetType() != typeof(Splitter))
                {
                    control.Height =
                             (int)((panelHeight - (numericUpDownPaging.Value - 1) * 3) / numericUpDownPaging.Value);
                    control.Width = panelWidth;
                }
            }
        }

        /// <summary>
        /// Same split as ResizeDataTab, but for the file view panel and its own pane counter
        /// numericUpDownPagingf.
        /// </summary>
        private void ResizeDataTabFile()
        {
            int panelHeight = panelFile.Height;
            int panelWidth = panelFile.Width;

            foreach (Control control in panelFile.Controls)
            {
                if (control.GetType() != typeof(Splitter))
                {
                    control.Height =
                             (int)((panelHeight - (numericUpDownPagingf.Value - 1) * 3) / numericUpDownPagingf.Value);
                    control.Width = panelWidth;
                }
            }
        }

        #endregion

        private void FormMain_ResizeEnd(object sender, EventArgs e)
        {
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            // Both the data panel and the file panel are resized, so each keeps its pane layout
            // after the window changes size.
            ResizeDataTab();
            ResizeDataTabFile();
        }


        private void button1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < group.Length; i++)
            {
                // Docking each group control to Fill overrides the explicit heights and widths set
                // by the resize methods.
                group[i].Dock = DockStyle.Fill;
            }
        }

        #region Treeview node selection related methods

        private void InstantiateDataList(int channelCount)
        {
            // Allocates one empty float list per channel, replacing any earlier lists.
            DataChannels = new List<float>[channelCount];
            for (int i = 0; i < channelCount; i++)
                DataChannels[i] = new List<float>();
        }

        private void treeViewChannelDataList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked on a child also raises AfterCheck for that child, so deeper levels
            // are reached both through the recursion and through those events.
            if (e.Node.Nodes.Count > 0)
                CheckAllChildNodes(e.Node, e.Node.Checked);

            // Any check change, on a group or a channel, marks the tree as changed.
            isTreeViewChanged = true;
        }

        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                    CheckAllChildNodes(node, nodeChecked);
            }
        }

        // Uncheck the parent node
        private void UnCheckParentNode(TreeNode treeNode)
        {
            // Walks up to the root, clearing Checked on every ancestor; a root node has no parent,
            // so nothing changes for it.
            if (treeNode.Parent != null)
            {
                treeNode.Parent.Checked = false;
                UnCheckParentNode(treeNode.Parent);
            }
        }

        private void treeViewChannelDataList_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            
        }

        #endregion

        private void AddNodes(ChannelGroup[] groupf, string[] Fileheader)
        {

            // One parent node is added per group, up to TotalGroups, named after the group name of
            // that group's first channel. groupf must therefore hold at least that many groups,
            // each with at least one channel.
            for (int i = 0; i < config.DataFileSysSettings.TotalGroups; i++)
            {
                TreeNode parent = treeViewChannelDataList.Nodes.Add(groupf[i].ChannelConfig[0].GroupName);
                int groupChannels = groupf[i].ChannelConfig.Length;
                string s = "";

                for (int ii = 0; ii < groupChannels; ii++)
                {
                    // Names over 20 characters are shortened in groupf itself, so the caller's
                    // configuration keeps the cut name.
                    if (groupf[i].ChannelConfig[ii].ChannelName.Length > 20)
                        groupf[i].ChannelConfig[ii].ChannelName = groupf[i].ChannelConfig[ii].ChannelName.Substring(0, 20);
                    // The node text is the name padded to 20 characters (21 if the name is exactly
                    // 20, since PadRight on a one-space string never returns less than one space),
                    // then the sensor type name padded to 12, then "(#" and the two-digit channel
                    // ID. For example, "Temp1" gets 15 spaces. The sensor serial follows unless it
                    // compares between "99900" and "99999", in which case only ")" is appended.
                    // GetTempChannelsInformation reads the "(#NN" part back from this text.
                    string sensorInfo = groupf[i].ChannelConfig[ii].ChannelName + " ".PadRight(20 - groupf[i].ChannelConfig[ii].ChannelName.Length) +
                        GetSensorTypeName((uint)(ChannelGroup.getChannelType(groupf[i].ChannelConfig[ii].ChannelUnitName) + 1)) + " ".PadRight(12 - GetSensorTypeName((uint)(ChannelGroup.getChannelType(groupf[i].ChannelConfig[ii].ChannelUnitName) + 1)).Length) + "(#" +
                        groupf[i].ChannelConfig[ii].ChannelID.ToString("D2") + " " +
                        ((groupf[i].ChannelConfig[ii].SensorSn.CompareTo("99900") >= 0 && groupf[i].ChannelConfig[ii].SensorSn.CompareTo("99999") <= 0) ? ")" : groupf[i].ChannelConfig[ii].SensorSn + ")");
                    parent.Nodes.Add(sensorInfo);
                    s += ChannelGroup.getChannelType(groupf[i].ChannelConfig[ii].ChannelUnitName) + ":" + groupf[i].ChannelConfig[ii].ChannelUnitName;
                }
            }
        }

        private void GetTempChannelsInformation()
        {
            // TempChannelConfig is rebuilt from scratch on each call, from the channels ticked in
            // the tree.
            TempChannelConfig = new List<ChannelGroup.ChannelConfigurations>();
            ChannelGroup.ChannelConfigurations tempChannel = new ChannelGroup.ChannelConfigurations();

            bool channelChecked = false;
            int i, j, chnlID;
            int sensorIndex;
            string tempString;

            foreach (TreeNode tn in treeViewChannelDataList.Nodes)
            {
                for (i = 0; i < tn.Nodes.Count; i++)
                {
                    if (tn.Nodes[i].Checked)
                    {   
                        #region read the channel ID info
                        channelChecked = true;
                        //Tokenize the string to get the SN        
                        tempString = tn.Nodes[i].Text.Substring(tn.Nodes[i].Text.IndexOf("(SN ") + 4,
                            (tn.Nodes[i].Text.Length - tn.Nodes[i].Text.IndexOf("(SN ") - 5));

                        sensorIndex = 0;
                        try
                        {
                            // The two digits after "(#" are the 1-based channel number; if parsing
                            // fails sensorIndex stays 0, so the first configured sensor is used.
                            sensorIndex = ((int.Parse(tn.Nodes[i].Text.Substring(tn.Nodes[i].Text.LastIndexOf("(#") + 2, 2))) - 1);
                        }
                        catch (Exception ex)
                        {
                        }

                        // The number after "(#" is used as a position in DataFileSensorConfig, not
                        // searched for among channelID values.
                        if (sensorIndex >= 0) 
                        {
                            tempChannel.ChannelID = config.DataFileSensorConfig[sensorIndex].channelID;
                            tempChannel.ChannelName = config.DataFileSensorConfig[sensorIndex].channelName;
                            // Quartz pressure sensors are listed under the general pressure type,
                            // so both kinds are handled alike later on.
                            if (config.DataFileSensorConfig[sensorIndex].sensorType == Sensor.SENSOR_TYPE_PRESSURE_QUARTZ)
                                tempChannel.ChannelType = Sensor.SENSOR_TYPE_PRESSURE;
                            else
                                tempChannel.ChannelType = config.DataFileSensorConfig[sensorIndex].sensorType;
                            tempChannel.ChannelUnitName = config.DataFileSensorConfig[sensorIndex].unitName;
                            tempChannel.ChannelUnitId = config.DataFileSensorConfig[sensorIndex].unitID;
                            tempChannel.GroupID = config.DataFileSensorConfig[sensorIndex].groupNumber;
                            tempChannel.GroupName = config.DataFileSensorConfig[sensorIndex].groupName;
                            tempChannel.HighAlarm = config.DataFileSensorConfig[sensorIndex].highAlarm;
                            tempChannel.kFactor = config.DataFileSensorConfig[sensorIndex].kFactor;
                            tempChannel.LowerHighAlarm = config.DataFileSensorConfig[sensorIndex].lowerHighAlarm;
                            tempChannel.LowAlarm = config.DataFileSensorConfig[sensorIndex].lowAlarm;
                            tempChannel.SensorSn = config.DataFileSensorConfig[sensorIndex].sensorSN.ToString();

                            TempChannelConfig.Add(tempChannel); 
                        }
                        #endregion
                    }
                }
            }

            #region initalize the data

            // With nothing ticked, TempChannelConfig stays empty and the earlier
            // TempChannelLoggingData and TempGroupName are left as they were.
            if (!channelChecked)//Indicate that no channels are selected
                return;
            else
            {
                int ChannelCount = TempChannelConfig.Count;
                TempElapsedTimeData = eTime;
                TempChannelLoggingData = new float[ChannelCount][];
                bool isCombined = false;
                TempGroupName = TempChannelConfig[0].GroupName;

                for (i = 0; i < ChannelCount; i++)
                {
                    // The same 1-based to 0-based mapping as the data table page; the data arrays
                    // are shared with ChData, not copied.
                    chnlID = (int)(TempChannelConfig[i].ChannelID - 1);
                    TempChannelLoggingData[i] = ChData[chnlID];

                    // Every channel whose group differs from the first channel's group adds its
                    // name again. For example, groups A, B, B give "A,B,B", wrapped as "Combined
                    // Group(A,B,B)".
                    if (TempChannelConfig[i].GroupName != TempChannelConfig[0].GroupName)
                    {
                        TempGroupName += "," + TempChannelConfig[i].GroupName;
                        isCombined = true;
                    }
                }

                if (isCombined == true)
                    TempGroupName = "Combined Group(" + TempGroupName + ")";

            }
            #endregion

        }

        /// <summary>
        /// nullsensorlist holds channel indices as decimal strings. The output keeps the other rows
        /// in their original order; for example, 5 rows with {"1","3"} give rows 0, 2 and 4. The
        /// entries must be distinct, in-range indices, because the output length is set from the
        /// list's count.
        /// </summary>
        public void removeNullData(float[][] inData, out float[][] channelData, string[] nullsensorlist)
        {
            List<string> nullindex = nullsensorlist.ToList();
            channelData = new float[inData.Length - nullsensorlist.Length][];
            int c = 0;
            for (int i = 0; i < inData.Length; i++)
            {
                if (!nullindex.Contains(i.ToString()))
                    channelData[c++] = inData[i];
            }
        }

        #region report config

        private void LoadReportConfig()
        {
            // Slots 0-8 hold captions, 9-17 field values, 18 the logo path, 19 the graph title and
            // 20-25 three summary label/value pairs. Nothing changes if the file cannot be read.
            if (FileRW.ReadReportConfigurationFile(SystemDir + @"\pps33sys_report.cfg", ref reportconfig))
            {
                textBoxClientCaption.Text = reportconfig[0];
                textBoxWellNameCaption.Text = reportconfig[1];
                textBoxLocationCaption.Text = reportconfig[2];
                textBoxFieldCaption.Text = reportconfig[3];
                textBoxFormationCaption.Text = reportconfig[4];
                textBoxTestIntervalCaption.Text = reportconfig[5];
                textBoxTestDateCaption.Text = reportconfig[6];
                textBoxTestNumberCaption.Text = reportconfig[7];
                textBoxServiceCompanyCaption.Text = reportconfig[8];

                textBoxClient.Text = reportconfig[9];
                textBoxWellName.Text = reportconfig[10];
                textBoxLocation.Text = reportconfig[11];
                textBoxField.Text = reportconfig[12];
                textBoxFormation.Text = reportconfig[13];
                textBoxTestInterval.Text = reportconfig[14];
                textBoxTestDate.Text = reportconfig[15];
                textBoxTestNumber.Text = reportconfig[16];
                // Line breaks are stored as "<newline>" markers so the service company block fits
                // in one slot; SaveReportConfig writes them that way.
                richTbServiceCompany.Text = reportconfig[17].Replace("<newline>", "\n");

                textBoxLogoImage.Text = reportconfig[18];
                textBoxGraphTitle.Text = reportconfig[19];

                // The summary slots are applied only when present, so an older file without them
                // leaves those text boxes as they are.
                if (reportconfig[20] != null)
                    textBoxReportSummaryLabel10.Text = reportconfig[20];
                if (reportconfig[21] != null)
                    textBoxReportSummary10.Text = reportconfig[21];
                if (reportconfig[22] != null)
                    textBoxReportSummaryLabel11.Text = reportconfig[22];
                if (reportconfig[23] != null)
                    textBoxReportSummary11.Text = reportconfig[23];
                if (reportconfig[24] != null)
                    textBoxReportSummaryLabel12.Text = reportconfig[24];
                if (reportconfig[25] != null)
                    textBoxReportSummary12.Text = reportconfig[25];

                // A missing last slot means the file predates the summary fields, so it is
                // rewritten at once with every slot filled from the current text boxes.
                if (reportconfig[25] == null)
                    SaveReportConfig();


                // Only a path ending in ".jpg", ".JPG" or ".Jpg" is shown in the preview box; any
                // load error leaves the picture unchanged.
                if (textBoxLogoImage.Text.EndsWith(".jpg") ||
                    textBoxLogoImage.Text.EndsWith(".JPG") ||
                    textBoxLogoImage.Text.EndsWith(".Jpg"))
                {
                    pictureBoxLogo.BorderStyle = BorderStyle.None;

                    try
                    {

                        using (FileStream fsimage = new FileStream(textBoxLogoImage.Text, FileMode.Open, FileAccess.Read))
                        using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(fsimage))
                        {
                            // The pixels are copied before the stream closes, since a Bitmap built
                            // from a stream needs that stream for its whole life.
                            pictureBoxLogo.Image = new System.Drawing.Bitmap(image);
                        }
                    }
                    catch (Exception ex)
                    {
                        //auto fail because there is no image.
                    }
                }
                // The text boxes now match the file, so there is nothing to save yet.
                buttonSaveCap.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the same slot layout as LoadReportConfig; both methods must change together if a
        /// slot is added or moved.
        /// </summary>
        private void SaveReportConfig()
        {
            reportconfig[0] = this.textBoxClientCaption.Text;
            reportconfig[1] = this.textBoxWellNameCaption.Text;
            reportconfig[2] = this.textBoxLocationCaption.Text;
            reportconfig[3] = this.textBoxFieldCaption.Text;
            reportconfig[4] = this.textBoxFormationCaption.Text;
            reportconfig[5] = this.textBoxTestIntervalCaption.Text;
            reportconfig[6] = this.textBoxTestDateCaption.Text;
            reportconfig[7] = this.textBoxTestNumberCaption.Text;
            reportconfig[8] = this.textBoxServiceCompanyCaption.Text;

            reportconfig[9] = this.textBoxClient.Text;
            reportconfig[10] = this.textBoxWellName.Text;
            reportconfig[11] = this.textBoxLocation.Text;
            reportconfig[12] = this.textBoxField.Text;
            reportconfig[13] = this.textBoxFormation.Text;
            reportconfig[14] = this.textBoxTestInterval.Text;
            reportconfig[15] = this.textBoxTestDate.Text;
            reportconfig[16] = this.textBoxTestNumber.Text;
            // The rich text box separates lines with "\n", and each one becomes a "<newline>"
            // marker that LoadReportConfig turns back into a line break.
            reportconfig[17] = this.richTbServiceCompany.Text.Replace("\n", "<newline>");

            reportconfig[18] = this.textBoxLogoImage.Text;
            reportconfig[19] = this.textBoxGraphTitle.Text;

            reportconfig[20] = this.textBoxReportSummaryLabel10.Text;
            reportconfig[21] = this.textBoxReportSummary10.Text;
            reportconfig[22] = this.textBoxReportSummaryLabel11.Text;
            reportconfig[23] = this.textBoxReportSummary11.Text;
            reportconfig[24] = this.textBoxReportSummaryLabel12.Text;
            reportconfig[25] = this.textBoxReportSummary12.Text;

            // The file is written in full on each save, and the save button is disabled because
            // the file now matches the form.
            FileRW.WriteReportConfigurationFile(SystemDir + @"\pps33sys_report.cfg", reportconfig);
            buttonSaveCap.Enabled = false;
        }
        #endregion
    }
}
