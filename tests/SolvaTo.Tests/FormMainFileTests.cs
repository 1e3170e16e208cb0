/*
 * Drives the real main window without a device, checking its start state, the single-instance
 * guard, the unhandled-exception dialog, the exit prompts, help, and the File and Report tabs.
 * Each test instance gets its own directory, where it writes log text and reads back the files the
 * program saves. The window is built on first use of Form and disposed after the test, and the
 * time-format setting is reset so no test leaks it into another. Modal dialogs are answered by a
 * Dialogs scope whose button names are used in the order the dialogs appear, and whose Seen list
 * is compared with the dialog texts.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using PPSReporting;
using Xunit;

namespace SolvaTo.Tests
{
    /// <summary>
    /// The program's jobs without a device: start, dialogs, closing, help, the File and Report
    /// tabs, each through the real main window.
    /// </summary>
    public class FormMainFileTests : IDisposable
    {
        // What logging writes: the full header, a P+T pair on one serial, a flow sensor on a
        // 4-digit serial in a second group.
        internal const string FullLog =
            "Time Stamp:        2024-03-05 09:30:00\n" +
            "Tool S/N:          00042\n" +
            "Sensor S/N:        12345,12345,4567\n" +
            "Data Units:        hours,psia,degC,GPM\n" +
            "Atm. Pressure: \t   14.700 psi\n" +
            "**Sampling Rates:  1,5\n" +
            "**Channel Factors: 1,1,100\n" +
            "**Group Names:     Wellhead,Wellhead,Flowline\n" +
            "**Group IDs:       1,1,2\n" +
            "***Low Alarm:      -1E+15,-1E+15,-1E+15\n" +
            "**Low High Alarm:  1E+15,1E+15,1E+15\n" +
            "**High Alarm:      1E+15,1E+15,1E+15\n" +
            "**Wireless Info:   12,1\n" +
            "**Site Description:Pad A\n" +
            "\n" +
            "Elapsed Time  WHP WHT FLOW\n" +
            "\n" +
            "0.00000 1001.250 21.500 0.000\n" +
            "0.50000 1001.300 21.510 12.500\n" +
            "1.00000 1001.400 21.520 13.000\n";

        // The short header: serials on one line, units with an unused N/A column, no rates.
        const string ShortLog =
            "Time Stamp:        2024-03-05 09:30:00\n" +
            "Tool S/N:          00042\n" +
            "Sensor S/N:        12345 99999 23456\n" +
            "Data Units:        hours,psia,N/A,degC\n" +
            "Atm. Pressure:     14.700 psi\n" +
            "Elapsed Time  WHP SPARE WHT\n" +
            "0.00000 1001.250 0.000 21.500\n" +
            "0.50000 1001.300 0.000 21.510\n";

        /// <summary>
        /// A fresh directory per test; written logs, the .REC files saved beside them and the
        /// report .cfg all land here, and the save and caption tests read them back from it.
        /// </summary>
        readonly string dir = Ui.NewDirectory();
        FormMain form;

        FormMain Form
        {
            // Built lazily, so a test that never touches the window creates none; the captions
            // test nulls the field to get a second, freshly started window.
            get { return form ?? (form = Ui.NewForm()); }
        }

        public void Dispose()
        {
            if (form != null)
                form.Dispose();
            // Settings are process-wide and the save and closing tests change TimeFormat, so it is
            // put back to 0 after every test; otherwise a leftover value would change how later
            // tests save and display time.
            Properties.Settings.Default.TimeFormat = 0;
        }

        string Write(string name, string text)
        {
            // Saved outputs are named after the log and placed beside it, so writing the log here
            // puts files such as run-01.REC here as well.
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Opens a data file on the File tab as the user does, through the file dialog.</summary>
        void OpenOnFileTab(string path)
        {
            // FileName is set before the click so that pressing Open in the dialog hands this path
            // to the click handler, the same read path the user takes.
            Ui.Get<OpenFileDialog>(Form, "openFileDialogDataFile").FileName = path;
            using (new Dialogs("Open"))
                Ui.Call(Form, "buttonReadFile_Click");
        }

        [Fact]
        public void Start_OpensFiveTabsNotConnected()
        {
            // A fresh window shows its five tabs in this order and the disconnected status before
            // any device is found.
            TabControl tabs = Ui.Get<TabControl>(Form, "tabControlMain");
            Assert.Equal(new[] { "Configuration", "Data", "Configuration File", "File", "Report" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("not connected", Ui.Get<ToolStripStatusLabel>(Form, "toolStripStatusLabelGeneral").Text);
            Assert.Equal(9, Ui.Get<DataGridView>(Form, "dataGridViewSensorSettings").ColumnCount - 1);
        }

        [Fact]
        public void SecondStart_OpensNoSecondWindow()
        {
            // CodeBase is where the build put the program, beside its libraries, not the shadow copy.
            string exe = new Uri(typeof(FormMain).Assembly.CodeBase).LocalPath;
            // Runs the built program under mono from the test directory; UseShellExecute must be
            // false to start it by file name with arguments and no shell.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, WorkingDirectory = dir };
            using (Process first = Process.Start(info))
            {
                try
                {
                    // Eight seconds lets the first instance come up; if it has already exited
                    // there is nothing for the second start to find.
                    Thread.Sleep(8000);
                    Assert.False(first.HasExited);
                    using (Process second = Process.Start(info))
                    {
                        // The second start must end on its own within 30 seconds while the first
                        // keeps running; a second window would keep that process alive and fail
                        // the wait.
                        Assert.True(second.WaitForExit(30000), "the second start kept running");
                    }
                    Assert.False(first.HasExited);
                }
                finally
                {
                    // Killed in finally so a failed assertion never leaves the first instance
                    // running after the test.
                    first.Kill();
                }
            }
        }

        [Fact]
        public void UiThreadException_ShowsTheDialog_ContinueGoesOn_AbortQuits()
        {
            Form probe = new Form();
            bool exitAsked = false;
            // The probe records whether a close came from Application.Exit and cancels it, so the
            // Abort path can be seen without ending the test run.
            probe.FormClosing += (s, e) => { exitAsked = e.CloseReason == CloseReason.ApplicationExitCall; e.Cancel = true; };
            probe.Show();
            // The handler is a private static method on Program, reached by reflection and invoked
            // with a null sender as the thread-exception event would call it.
            Type program = typeof(FormMain).Assembly.GetType("SolvaTo.Program");
            var args = new ThreadExceptionEventArgs(new InvalidOperationException("boom"));
            // Answers are used in order: Continue for the first call, Abort for the second; both
            // calls must show the same dialog.
            using (Dialogs dialogs = new Dialogs("Continue", "Abort"))
            {
                program.GetMethod("Application_ThreadException", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { null, args });
                // Continue must not ask the application to exit.
                Assert.False(exitAsked);
                program.GetMethod("Application_ThreadException", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { null, args });
                // Abort does, which the probe sees as an ApplicationExitCall close.
                Assert.True(exitAsked);
                Assert.Equal(new[] { "Unhandled Exception", "Unhandled Exception" }, dialogs.Seen);
            }
            probe.Dispose();
        }

        [Fact]
        public void Closing_AsksFirst_ThenSavesTheSettings()
        {
            FormMain f = Form;
            // Three closes answered No, No, Yes: the first No cancels the plain exit prompt, the
            // second cancels the warning shown while logging runs, and Yes with logging stopped
            // lets the window close.
            using (Dialogs dialogs = new Dialogs("No", "No", "Yes"))
            {
                f.Close();
                Assert.False(f.IsDisposed);
                // LoggingStarted is set directly to reach the logging warning without a device.
                Ui.Set(f, "LoggingStarted", true);
                f.Close();
                Assert.False(f.IsDisposed);
                // TimeFormat is changed just before the accepted close so the test can tell
                // whether closing stored it.
                Properties.Settings.Default.TimeFormat = 1;
                Ui.Set(f, "LoggingStarted", false);
                f.Close();
                Assert.True(f.IsDisposed);
                Assert.Equal("Do you really want to exit the application?", dialogs.Seen[0]);
                Assert.StartsWith("Logging data is still running!", dialogs.Seen[1]);
            }
            Properties.Settings.Default.TimeFormat = 0;
            // Setting 0 in memory and then reloading reads back what was stored, so a 1 here
            // proves closing saved the settings.
            Properties.Settings.Default.Reload();
            Assert.Equal(1, Properties.Settings.Default.TimeFormat);
            // Storing 0 again keeps the saved value from carrying into later runs.
            Properties.Settings.Default.TimeFormat = 0;
            Properties.Settings.Default.Save();
        }

        [Fact]
        public void Help_WithoutTheHelpFile_SaysSo()
        {
            // The test directory holds no help file, so the button reports that instead of opening
            // help.
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                Ui.Call(Form, "buttonHelp_Click");
                Assert.Equal(new[] { "Help file not found." }, dialogs.Seen);
            }
        }

        [Fact]
        public void OpenFile_FullHeader_ShowsAGroupPerGroupWithGraphAndTable()
        {
            // FullLog has three channels in two groups, WHP and WHT under Wellhead and FLOW under
            // Flowline, so the File tab builds two ChannelGroup panels with 2 and 1 plots, each
            // listing all three samples.
            OpenOnFileTab(Write("run.log", FullLog));

            ChannelGroup[] groups = Ui.Get<ChannelGroup[]>(Form, "groupf");
            Assert.Equal(new[] { "Wellhead", "Flowline" }, groups.Select(g => g.ChannelConfig[0].GroupName));
            Assert.Equal(new[] { 2, 1 }, groups.Select(g => g.scatterGraphMain.Plots.Count));
            Assert.All(groups, g => Assert.Equal(3, g.listViewChannelData.VirtualListSize));
            Assert.Same(Ui.Get<Panel>(Form, "panelFile"), groups[0].Parent);
            NumericUpDown paging = Ui.Get<NumericUpDown>(Form, "numericUpDownPagingf");
            // The paging maximum equals the number of groups, here 2.
            Assert.Equal(2, (int)paging.Maximum);
            // Two pages share the panel, 3 pixels apart; the layout buttons act on every group.
            paging.Value = 2;
            // With two groups per page the panel height less the 3-pixel gap is halved; a
            // 403-pixel panel gives 200-pixel groups.
            Assert.Equal((Ui.Get<Panel>(Form, "panelFile").Height - 3) / 2, groups[1].Height);
            // The table button collapses Panel2 of every group's split container, not only the one
            // on the current page.
            Ui.Call(Form, "buttonNonDataTablef_Click");
            Assert.All(groups, g => Assert.True(g.splitContainerMidHorizontal.Panel2Collapsed));
            Configuration config = Ui.Get<Configuration>(Form, "config");
            // Serials come straight from the Sensor S/N line, the three columns get types 1, 2 and
            // 3, the third channel factor of 100 becomes the flow k-factor, and the site
            // description becomes LSDID.
            Assert.Equal(new uint[] { 12345, 12345, 4567 }, config.DataFileSensorConfig.Select(s => s.sensorSN));
            Assert.Equal(new uint[] { 1, 2, 3 }, config.DataFileSensorConfig.Select(s => s.sensorType));
            Assert.Equal(100f, config.DataFileSensorConfig[2].kFactor);
            Assert.Equal("Pad A", config.DataFileSysSettings.LSDID);
        }

        // A .REC names row has a 9-character lead, then 12 characters a column with the name in the last 4.
        [Theory]
        [InlineData("short.log", "Elapsed Time  WHP1 SPAR WHT1")]
        [InlineData("short.REC", "Time(hr)         WHP1        SPAR        WHT1")]
        public void OpenFile_ShortHeader_DropsTheNAColumns(string name, string namesRow)
        {
            // The same names row is given in both forms: space-separated for .log, fixed-width for
            // .REC. The N/A unit marks SPAR, so that column, its 99999 serial and its zero samples
            // are all dropped, leaving WHP1 and WHT1 in a single group since the short header has
            // no group names.
            OpenOnFileTab(Write(name, ShortLog.Replace("Elapsed Time  WHP SPARE WHT", namesRow)));

            Configuration config = Ui.Get<Configuration>(Form, "config");
            Assert.Equal(new[] { "WHP1", "WHT1" }, config.DataFileSensorConfig.Select(s => s.channelName));
            Assert.Equal(new uint[] { 12345, 23456 }, config.DataFileSensorConfig.Select(s => s.sensorSN));
            Assert.Equal(new[] { "psia", "degC" }, config.DataFileSensorConfig.Select(s => s.unitName));
            // ChData holds one array per kept channel, so data[1] is WHT1 and not the dropped
            // column.
            float[][] data = Ui.Get<float[][]>(Form, "ChData");
            Assert.Equal(new[] { 1001.25f, 1001.3f }, data[0]);
            Assert.Equal(new[] { 21.5f, 21.51f }, data[1]);
            Assert.Single(Ui.Get<ChannelGroup[]>(Form, "groupf"));
        }

        [Fact]
        public void OpenFile_HeaderOfAnotherLength_IsRefused()
        {
            using (Dialogs dialogs = new Dialogs("Open", "OK"))
            {
                // Leaving out the two group lines gives a header length the reader does not
                // accept.
                Ui.Get<OpenFileDialog>(Form, "openFileDialogDataFile").FileName = Write("odd.log", FullLog.Replace("**Group IDs:       1,1,2\n", "").Replace("**Group Names:     Wellhead,Wellhead,Flowline\n", ""));
                Ui.Call(Form, "buttonReadFile_Click");
                // Seen[0] is the file dialog; the refusal is the message after it, dismissed with
                // OK.
                Assert.StartsWith("This file is not correct logging file", dialogs.Seen[1]);
            }
            // Five header lines are refused too, unless they are of the other program's files.
            using (Dialogs dialogs = new Dialogs("Open", "OK"))
            {
                // Dropping the pressure line leaves five header lines of the short form.
                Ui.Get<OpenFileDialog>(Form, "openFileDialogDataFile").FileName = Write("five.log", ShortLog.Replace("Atm. Pressure:     14.700 psi\n", ""));
                Ui.Call(Form, "buttonReadFile_Click");
                Assert.StartsWith("This file is not correct logging file", dialogs.Seen[1]);
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void SaveData_WritesARecFilePerSensor_PTPairTogether_InHours(int timeFormat)
        {
            // Both values of the setting are tried, and the saved files must give time in hours
            // either way.
            Properties.Settings.Default.TimeFormat = timeFormat;
            OpenOnFileTab(Write("run.log", FullLog));
            // One .REC is written per sensor serial next to the log, numbered by channel: WHP and
            // WHT share serial 12345 and go into run-01, the flow channel into run-03, and no
            // run-02 appears because channel 2 belongs to the pair.
            using (new Dialogs("Save"))
                Ui.Call(Form, "buttonSaveData_Click");

            string[] pt = File.ReadAllLines(Path.Combine(dir, "run-01.REC"));
            Assert.Equal("       Data Units:  hours,psia,degC", pt[3]);
            // Row 7 is the second sample at 0.5 hours, with the pair's pressure and temperature in
            // fixed-width columns.
            Assert.Equal("   0.50000    1001.300      21.510", pt[7]);
            string[] flow = File.ReadAllLines(Path.Combine(dir, "run-03.REC"));
            // The flow file's tool serial is the sensor's 4-digit serial padded with a zero to
            // five digits.
            Assert.Equal("  Tool Serial No.:  04567", flow[1]);
            // A flow file still carries a temperature column, filled with 0.000; row 8 is the
            // third sample at 1 hour with 13.000 flow.
            Assert.Equal("       Data Units:  hours,GPM,degC", flow[3]);
            Assert.Equal("   1.00000      13.000       0.000", flow[8]);
            Assert.False(File.Exists(Path.Combine(dir, "run-02.REC")));
        }

        [Fact]
        public void Report_LoadsFile_ReplotsTheTickedChannels()
        {
            // LoadReportFile is called directly, skipping the Report tab's file dialog.
            Ui.Call(Form, "LoadReportFile", Write("run.log", FullLog));

            Assert.Contains("Total Channels:   3", Ui.Get<RichTextBox>(Form, "richTextBoxFileSummary").Text);
            // With a one-letter time unit the unit set is picked out of the file's units.
            Ui.Call(Form, "LoadReportFile", Write("h.log", FullLog.Replace("Data Units:        hours,psia,degC,GPM", "Data Units:h,kPa,degF,LPM")));
            // A units line with no padding after its colon still parses.
            Assert.Contains("Units:    kPa, degF, LPM", Ui.Get<RichTextBox>(Form, "richTextBoxFileSummary").Text);
            // Reloading the normal log replaces the summary, tree and plots built from h.log.
            Ui.Call(Form, "LoadReportFile", Write("run.log", FullLog));
            TreeView tree = Ui.Get<TreeView>(Form, "treeViewChannelDataList");
            // The tree has a node per group, Wellhead with two channels and Flowline with one, and
            // every channel starts ticked and plotted.
            Assert.Equal(new[] { 2, 1 }, tree.Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count));
            ScatterGraph graph = Ui.Get<ScatterGraph>(Form, "scatterReportGraph");
            Assert.Equal(3, graph.Plots.Count);

            // Only the flow channel, on its 4-digit serial, stays ticked.
            tree.Nodes[0].Checked = false;
            // Unticking the Wellhead node drops both its channels once Leave runs, which rebuilds
            // TempChannelConfig and the plots from what is still ticked.
            Ui.Call(Form, "treeViewChannelDataList_Leave");
            var chosen = Ui.Get<System.Collections.Generic.List<ChannelGroup.ChannelConfigurations>>(Form, "TempChannelConfig");
            // ChannelID 3 is the flow channel's position in the file.
            Assert.Equal(new uint[] { 3 }, chosen.Select(c => c.ChannelID));
            Assert.Single(graph.Plots);
        }

        [Fact]
        public void Captions_AreSavedAndKeptAcrossStarts()
        {
            // The customize button enables the caption boxes; saving disables them again and
            // writes the .cfg into the working directory.
            Ui.Call(Form, "buttonCustomizeCaptions_Click");
            TextBox caption = Ui.Get<TextBox>(Form, "textBoxClientCaption");
            Assert.True(caption.Enabled);
            caption.Text = "Operator";
            Ui.Get<TextBox>(Form, "textBoxClient").Text = "Acme";
            Ui.Call(Form, "buttonSaveCap_Click");
            Assert.False(caption.Enabled);
            Assert.True(File.Exists(Path.Combine(dir, "pps33sys_report.cfg")));

            // Disposing and nulling the field makes Form build a new window, which must read the
            // saved captions back from the file.
            form.Dispose();
            form = null;
            Assert.Equal("Operator", Ui.Get<TextBox>(Form, "textBoxClientCaption").Text);
            Assert.Equal("Acme", Ui.Get<TextBox>(Form, "textBoxClient").Text);
        }

        [Fact]
        public void Logo_IsShownFromTheChosenImage()
        {
            string jpg = Path.Combine(dir, "logo.jpg");
            // A 40 by 20 JPEG is made so the loaded image's size proves it came from this file.
            using (Bitmap b = new Bitmap(40, 20))
                b.Save(jpg, ImageFormat.Jpeg);
            // The dialog opens with "Image" as the name; the file's name is typed over it.
            using (new Dialogs((Action<Form>)(f => { Dialogs.Type(f, "Image", jpg); Dialogs.Press(f, "Open"); })))
                Ui.Call(Form, "buttonAddLogoPath_Click");
            Assert.Equal(jpg, Ui.Get<TextBox>(Form, "textBoxLogoImage").Text);
            Assert.Equal(new Size(40, 20), Ui.Get<PictureBox>(Form, "pictureBoxLogo").Image.Size);
        }

        [Fact]
        public void PrintPreview_ShowsEveryTickedPageKind_OrAsksForChannels()
        {
            using (Dialogs dialogs = new Dialogs("OK"))
            {
                // With no report file loaded no channels are chosen, so preview only asks for
                // them.
                Ui.Call(Form, "buttonPrintPreview_Click");
                Assert.Equal(new[] { "Please select data channels first." }, dialogs.Seen);
            }

            Ui.Call(Form, "LoadReportFile", Write("run.log", FullLog));
            // All five page kinds are ticked and comments given, so every kind must reach the
            // report.
            foreach (string box in new[] { "checkBoxCoverPage", "checkBoxCoverPageAlternate", "checkBoxGraphs", "checkBoxDataTable", "checkBoxComments" })
                Ui.Get<CheckBox>(Form, box).Checked = true;
            Ui.Get<TextBox>(Form, "textBoxComments").Lines = new[] { "first", "second" };
            Report_MainLayout shown = null;
            // The preview opens as a ReportForm; its Report is captured and the form closed so the
            // test carries on.
            using (new Dialogs((Action<Form>)(f => { shown = ((ReportForm)f).Report; f.Close(); })))
                Ui.Call(Form, "buttonPrintPreview_Click");

            Assert.NotNull(shown);
            // Each ticked kind leaves its section unsuppressed.
            Assert.False(shown.ReportHeaderSectionCoverPage.Suppress);
            Assert.False(shown.ReportHeaderSectionCoverPageAlternate.Suppress);
            Assert.False(shown.GroupHeaderSection00.Suppress);
            Assert.False(shown.GroupHeaderSection10.Suppress);
            Assert.False(shown.GroupHeaderSectionComments.Suppress);
            // The first data-listing section's table holds all three samples of the log.
            Assert.Equal(3, shown.DataSource.Tables[shown.GroupHeaderSection10.Name].Rows.Count);
        }
    }
}
