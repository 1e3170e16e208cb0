namespace SolvaTo
{
    #region References
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using NationalInstruments;
    using NationalInstruments.Common;
    using NationalInstruments.UI;
    using NationalInstruments.UI.WindowsForms;
    using SolvaTo.Properties;
    #endregion

    #region ChannelGroup
    /// <summary>
    /// One channel group on the Data or File tab: its channels in a main, a general and a realtime
    /// graph, a legend, and a virtual table of the readings. The readings are the form's lists, of
    /// the live run or of the opened file (isFileData).
    /// </summary>
    public partial class ChannelGroup : UserControl
    {
        #region Types
        /// <summary>One channel of the group, as the form reads it from the configuration.</summary>
        public struct ChannelConfigurations
        {
            public uint ChannelID, ChannelType, ChannelUnitId, GroupID;
            public string ChannelName, ChannelUnitName, GroupName, SensorSn;
            public float kFactor, LowAlarm, LowerHighAlarm, HighAlarm;
        }

        /// <summary>Settings shared by the group's graphs.</summary>
        public class GroupInformation
        {
            /// <summary>Y axis captions by channel type: 0 pressure, 1 temperature, 2 flow.</summary>
            public string[] YAxisCaptions;
        }
        #endregion

        #region Fields
        // The realtime graph shows this many of the newest points.
        private const int RealtimePoints = 300;

        /// <summary>The group's channels; ChannelID - 1 is the index in the form's data lists.</summary>
        public ChannelConfigurations[] ChannelConfig = new ChannelConfigurations[0];

        /// <summary>True when the group shows the opened file rather than the live run.</summary>
        public bool isFileData;

        public GroupInformation GroupInfo;

        // Each graph has XAxes[0] and YAxes[0..2]: pressure, temperature, flow.
        public ScatterGraph scatterGraphMain;
        public ScatterGraph scatterGraphGeneral;
        public ScatterGraph scatterGraphRealtime;
        public FlickerFreeListView listViewChannelData;

        // Graphs in Panel1, the table in Panel2.
        public SplitContainer splitContainerMidHorizontal;

        // The general graph in Panel1, the main and realtime graphs in Panel2.
        private SplitContainer splitContainerGraphs;
        private Legend legendChannels;
        private int layoutMode = 1;
        private DataConverter dataConversion = new DataConverter();
        #endregion

        #region Constructor
        public ChannelGroup()
        {
            InitializeComponent();
            SetLayoutMode(1);
        }

        private void InitializeComponent()
        {
            splitContainerMidHorizontal = new SplitContainer();
            splitContainerGraphs = new SplitContainer();
            scatterGraphMain = CreateGraph();
            scatterGraphGeneral = CreateGraph();
            scatterGraphRealtime = CreateGraph();
            legendChannels = new Legend();
            listViewChannelData = new FlickerFreeListView();
            SuspendLayout();

            splitContainerGraphs.Dock = DockStyle.Fill;
            splitContainerGraphs.Panel1MinSize = 0;
            splitContainerGraphs.Panel2MinSize = 0;
            splitContainerGraphs.Panel1.Controls.Add(scatterGraphGeneral);
            splitContainerGraphs.Panel2.Controls.Add(scatterGraphMain);
            splitContainerGraphs.Panel2.Controls.Add(scatterGraphRealtime);

            legendChannels.Dock = DockStyle.Right;
            legendChannels.Width = 150;
            legendChannels.BackColor = Color.White;

            listViewChannelData.Dock = DockStyle.Fill;
            listViewChannelData.View = View.Details;
            listViewChannelData.VirtualMode = true;
            listViewChannelData.FullRowSelect = true;
            listViewChannelData.GridLines = true;
            listViewChannelData.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewChannelData.RetrieveVirtualItem += listViewChannelData_RetrieveVirtualItem;

            splitContainerMidHorizontal.Dock = DockStyle.Fill;
            splitContainerMidHorizontal.Panel1MinSize = 0;
            splitContainerMidHorizontal.Panel2MinSize = 0;
            splitContainerMidHorizontal.Panel1.Controls.Add(splitContainerGraphs);
            splitContainerMidHorizontal.Panel1.Controls.Add(legendChannels);
            splitContainerMidHorizontal.Panel2.Controls.Add(listViewChannelData);

            Controls.Add(splitContainerMidHorizontal);
            ResumeLayout(false);
        }

        /// <summary>A graph with an X axis and the pressure, temperature and flow Y axes.</summary>
        private static ScatterGraph CreateGraph()
        {
            ScatterGraph graph = new ScatterGraph();
            graph.Dock = DockStyle.Fill;
            graph.XAxes.Add(new XAxis());
            for (int i = 0; i < 3; i++)
            {
                YAxis yAxis = new YAxis();
                yAxis.Mode = AxisMode.Fixed;
                graph.YAxes.Add(yAxis);
            }
            graph.YAxes[0].MajorDivisions.GridColor = Color.DarkGray;
            graph.YAxes[0].MajorDivisions.GridLineStyle = LineStyle.Dash;
            graph.YAxes[0].MajorDivisions.GridVisible = true;
            return graph;
        }
        #endregion

        #region Static helpers
        /// <summary>Axis index of a unit: 0 pressure, 1 temperature, 2 flow.</summary>
        public static int getChannelType(string unitName)
        {
            return (int)FormMain.GetSensorType(unitName) - 1;
        }

        /// <summary>"Pressure", "Temperature" or "Flowrate" for the unit.</summary>
        public static string getChannelTypeString(string unitName)
        {
            switch (getChannelType(unitName))
            {
                case 0:
                    return "Pressure";
                case 1:
                    return "Temperature";
                default:
                    return "Flowrate";
            }
        }

        /// <summary>The plot colours, in the order the channels take them.</summary>
        public static ColorGenerator SetUpColorGenerator()
        {
            return new ColorGenerator(Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple,
                Color.Brown, Color.DeepPink, Color.Teal, Color.Olive, Color.Black);
        }
        #endregion

        #region Setup
        /// <summary>Makes the group info with one (empty) Y axis caption per channel type.</summary>
        public void SetupGroupInfo(int numberOfTypes)
        {
            GroupInfo = new GroupInformation();
            GroupInfo.YAxisCaptions = new string[numberOfTypes];
            for (int i = 0; i < numberOfTypes; i++)
            {
                GroupInfo.YAxisCaptions[i] = "";
            }
        }

        /// <summary>
        /// Creates one plot per channel in each graph, on the Y axis of the channel's type, captions
        /// the Y axes from GroupInfo and fills the legend. x0..x1 is the X range (elapsed hours)
        /// shown until data come; y0..y1 is the starting range of the pressure and temperature
        /// axes, y2..y3 that of the flow axis.
        /// </summary>
        public void SetupChannelsForRealtimeData(uint numChannels, float x0, float x1, float y0, float y1, float y2, float y3)
        {
            foreach (ScatterGraph graph in new ScatterGraph[] { scatterGraphMain, scatterGraphGeneral, scatterGraphRealtime })
            {
                SetupXAxis(graph.XAxes[0]);
                SetXRange(graph, x0, x1);
                graph.YAxes[0].Range = new Range(y0, y1);
                graph.YAxes[1].Range = new Range(y0, y1);
                graph.YAxes[2].Range = new Range(y2, y3);
                for (int i = 0; i < 3 && i < GroupInfo.YAxisCaptions.Length; i++)
                {
                    graph.YAxes[i].Caption = GroupInfo.YAxisCaptions[i];
                }
                SetupPlots(graph, numChannels);
                SetupYAxesVisible(graph);
            }
            AddPlotLegend();
        }

        /// <summary>
        /// Prepares the main and general graphs for the opened file: new plots, Y captions from the
        /// channels' units, the main graph's X range over the file and its Y ranges at 0..1 (which
        /// PlotFileData reads as not yet set). The general graph is given the whole file here.
        /// </summary>
        public void SetupChannelsForFileData(ref double[] elapsedTime, ref float[][] channelData)
        {
            foreach (ScatterGraph graph in new ScatterGraph[] { scatterGraphMain, scatterGraphGeneral })
            {
                SetupXAxis(graph.XAxes[0]);
                for (int j = 0; j < ChannelConfig.Length; j++)
                {
                    string unit = ChannelConfig[j].ChannelUnitName;
                    graph.YAxes[getChannelType(unit)].Caption = getChannelTypeString(unit) + " (" + unit + ")";
                    graph.YAxes[getChannelType(unit)].Range = new Range(0, 1);
                }
                SetupPlots(graph, (uint)ChannelConfig.Length);
                SetupYAxesVisible(graph);
            }
            SetXRange(scatterGraphMain, elapsedTime[0], elapsedTime[elapsedTime.Length - 1]);

            float[][] values = new float[ChannelConfig.Length][];
            for (int j = 0; j < ChannelConfig.Length; j++)
            {
                values[j] = channelData[ChannelConfig[j].ChannelID - 1];
            }
            PlotChannels(elapsedTime, values, scatterGraphGeneral);
        }

        /// <summary>Fills the legend with the channel names in the main graph's plot colours.</summary>
        public void AddPlotLegend()
        {
            legendChannels.Items.Clear();
            for (int j = 0; j < ChannelConfig.Length; j++)
            {
                LegendItem item = new LegendItem();
                item.Text = ChannelConfig[j].ChannelName;
                item.Source = scatterGraphMain.Plots[j];
                legendChannels.Items.Add(item);
            }
        }

        /// <summary>Makes the table's columns: the time, then "Name (unit)" per channel.</summary>
        public void InitializeTable()
        {
            listViewChannelData.Columns.Clear();
            listViewChannelData.Columns.Add(Settings.Default.TimeFormat == 1 ? "Time" : "Elapsed Time (h)", 130);
            for (int j = 0; j < ChannelConfig.Length; j++)
            {
                string header = ChannelConfig[j].ChannelName + " (" + ChannelConfig[j].ChannelUnitName + ")";
                listViewChannelData.Columns.Add(header, 110, HorizontalAlignment.Right);
            }
        }

        /// <summary>Empties every plot and the legend.</summary>
        public void ClearChannels()
        {
            foreach (ScatterGraph graph in new ScatterGraph[] { scatterGraphMain, scatterGraphGeneral, scatterGraphRealtime })
            {
                foreach (ScatterPlot plot in graph.Plots)
                {
                    plot.PlotXY(new double[0], new double[0]);
                }
            }
            legendChannels.Items.Clear();
        }
        #endregion

        #region Layout
        /// <summary>
        /// Arranges the group. 1: main graph, table beside it. 2: main graph only. 3: main graph
        /// with a wider table. 4: general graph beside the main graph, no table. 5: main graph on
        /// top, table below. 6: realtime graph, table beside it.
        /// </summary>
        public void SetLayoutMode(int mode)
        {
            layoutMode = mode;
            splitContainerMidHorizontal.Orientation = (mode == 5) ? Orientation.Horizontal : Orientation.Vertical;
            splitContainerMidHorizontal.Panel2Collapsed = (mode == 2 || mode == 4);
            splitContainerGraphs.Panel1Collapsed = (mode != 4);
            scatterGraphMain.Visible = (mode != 6);
            scatterGraphRealtime.Visible = (mode == 6);
            SizeSplitters();
        }

        /// <summary>Shows, in the graphs of the layout mode, only the Y axes the channels use.</summary>
        public void SetupYAxesVisibleByLayoutMode(int mode)
        {
            ScatterGraph[] graphs;
            switch (mode)
            {
                case 4:
                    graphs = new ScatterGraph[] { scatterGraphGeneral, scatterGraphMain };
                    break;
                case 6:
                    graphs = new ScatterGraph[] { scatterGraphRealtime };
                    break;
                default:
                    graphs = new ScatterGraph[] { scatterGraphMain };
                    break;
            }
            foreach (ScatterGraph graph in graphs)
            {
                SetupYAxesVisible(graph);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SizeSplitters();
        }

        /// <summary>Sets the splitters to the layout mode's shares of the group's size.</summary>
        private void SizeSplitters()
        {
            if (!splitContainerMidHorizontal.Panel2Collapsed)
            {
                // The graphs' share: of the height in mode 5, of the width otherwise.
                if (layoutMode == 5)
                {
                    splitContainerMidHorizontal.SplitterDistance = Height * 60 / 100;
                }
                else
                {
                    splitContainerMidHorizontal.SplitterDistance = Width * (layoutMode == 3 ? 45 : 70) / 100;
                }
            }
            if (!splitContainerGraphs.Panel1Collapsed)
            {
                splitContainerGraphs.SplitterDistance = splitContainerGraphs.Width / 2;
            }
        }
        #endregion

        #region Data
        /// <summary>Shows count rows in the table; live data keep the newest row in view.</summary>
        public void UpdateDataListThread(int count)
        {
            listViewChannelData.VirtualListSize = count;
            if (!isFileData && count > 0)
            {
                listViewChannelData.EnsureVisible(count - 1);
            }
        }

        /// <summary>
        /// Replots the channels from the form's lists up to count points: the whole run in the main
        /// and general graphs, the newest points in the realtime graph.
        /// </summary>
        public void PlotThread(int count)
        {
            FormMain form = FindForm() as FormMain;
            double[] hours = new double[count];
            for (int i = 0; i < count; i++)
            {
                hours[i] = SourceHours(form, i);
            }
            float[][] values = new float[ChannelConfig.Length][];
            for (int j = 0; j < ChannelConfig.Length; j++)
            {
                values[j] = SourceChannel(form, j).GetRange(0, count).ToArray();
            }
            PlotChannels(hours, values, scatterGraphMain, scatterGraphGeneral);

            int first = Math.Max(count - RealtimePoints, 0);
            float[][] newest = new float[values.Length][];
            for (int j = 0; j < values.Length; j++)
            {
                newest[j] = Tail(values[j], first);
            }
            PlotChannels(Tail(hours, first), newest, scatterGraphRealtime);
        }

        /// <summary>Builds table row e.ItemIndex from the form's lists.</summary>
        private void listViewChannelData_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            FormMain form = FindForm() as FormMain;
            double hours = SourceHours(form, e.ItemIndex);
            ListViewItem item = new ListViewItem(hours.ToString("0.00000"));
            if (Settings.Default.TimeFormat == 1)
            {
                item.Text = StartTime().AddHours(hours).ToString("yyyy-MM-dd HH:mm:ss");
            }
            for (int j = 0; j < ChannelConfig.Length; j++)
            {
                item.SubItems.Add(SourceChannel(form, j)[e.ItemIndex].ToString("0.000"));
            }
            e.Item = item;
        }

        /// <summary>Elapsed hours of row i: of the opened file or of the live run.</summary>
        private double SourceHours(FormMain form, int i)
        {
            return isFileData ? form.ElapsedTimeDataf[i] : form.ElapsedTimeData[i];
        }

        /// <summary>The readings of the group's channel j: of the opened file or of the live run.</summary>
        private List<float> SourceChannel(FormMain form, int j)
        {
            List<float>[] lists = isFileData ? form.ChannelLoggingDataf : form.ChannelLoggingData;
            return lists[ChannelConfig[j].ChannelID - 1];
        }

        /// <summary>The time elapsed hours count from: the file's start or the live run's.</summary>
        private DateTime StartTime()
        {
            return isFileData ? FormMain.StartTimeDateTimeF : (FindForm() as FormMain).StartTimeDateTime;
        }

        /// <summary>The items of the array from index first on.</summary>
        private static T[] Tail<T>(T[] array, int first)
        {
            T[] tail = new T[array.Length - first];
            Array.Copy(array, first, tail, 0, tail.Length);
            return tail;
        }
        #endregion

        #region Plotting
        /// <summary>Sets the caption and labels of an X axis for the time format.</summary>
        private static void SetupXAxis(XAxis xAxis)
        {
            if (Settings.Default.TimeFormat == 1)
            {
                xAxis.Caption = "Time";
                xAxis.CaptionFont = new Font("Lucida Console", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                xAxis.MajorDivisions.GridColor = Color.DarkGray;
                xAxis.MajorDivisions.GridLineStyle = LineStyle.Dash;
                xAxis.MajorDivisions.GridVisible = true;
                xAxis.MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, "MM-dd HH:mm:ss");
                xAxis.MinorDivisions.GridColor = Color.DarkGray;
                xAxis.MinorDivisions.GridLineStyle = LineStyle.Dash;
                xAxis.MinorDivisions.GridVisible = true;
                xAxis.Mode = AxisMode.Fixed;
            }
            else
            {
                xAxis.BaseLineColor = Color.DarkGray;
                xAxis.BaseLineVisible = true;
                xAxis.Caption = "Elapsed Time (h)";
                xAxis.CaptionFont = new Font("Arial Narrow", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
                xAxis.MajorDivisions.GridColor = Color.DarkGray;
                xAxis.MajorDivisions.GridLineStyle = LineStyle.Dash;
                xAxis.MajorDivisions.GridVisible = true;
                xAxis.MajorDivisions.LabelFormat = null;
                xAxis.Mode = AxisMode.Fixed;
            }
        }

        /// <summary>Replaces the graph's plots with one per channel, on its type's Y axis.</summary>
        private void SetupPlots(ScatterGraph graph, uint numChannels)
        {
            // A new generator for each graph gives channel j the same colour in every graph.
            graph.PlotLineColorGenerator = SetUpColorGenerator();
            graph.Plots.Clear();
            for (int j = 0; j < numChannels; j++)
            {
                ScatterPlot plot = new ScatterPlot();
                plot.LineWidth = 2.0f;
                graph.Plots.Add(plot);
                plot.YAxis = graph.YAxes[getChannelType(ChannelConfig[j].ChannelUnitName)];
            }
        }

        /// <summary>Shows only the graph's Y axes that some channel of the group uses.</summary>
        private void SetupYAxesVisible(ScatterGraph graph)
        {
            for (int i = 0; i < 3; i++)
            {
                graph.YAxes[i].Visible = false;
            }
            for (int j = 0; j < ChannelConfig.Length; j++)
            {
                graph.YAxes[getChannelType(ChannelConfig[j].ChannelUnitName)].Visible = true;
            }
        }

        /// <summary>
        /// Plots channel j's values[j] against the elapsed hours, reduced once to the group's
        /// width, in each of the graphs, and fits their X range and Y axes to the points.
        /// </summary>
        private void PlotChannels(double[] hours, float[][] values, params ScatterGraph[] graphs)
        {
            double[] yMin = { double.MaxValue, double.MaxValue, double.MaxValue };
            double[] yMax = { double.MinValue, double.MinValue, double.MinValue };
            for (int j = 0; j < values.Length; j++)
            {
                double[] plotHours;
                double[] plotValues;
                dataConversion.ResamplePlotPoints(ref hours, ref values[j], out plotHours, out plotValues, Width, Height);
                int type = getChannelType(ChannelConfig[j].ChannelUnitName);
                foreach (double value in plotValues)
                {
                    yMin[type] = Math.Min(yMin[type], value);
                    yMax[type] = Math.Max(yMax[type], value);
                }
                double[] plotX = ToGraphX(plotHours);
                foreach (ScatterGraph graph in graphs)
                {
                    graph.Plots[j].PlotXY(plotX, plotValues);
                }
            }
            foreach (ScatterGraph graph in graphs)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (yMin[i] <= yMax[i])
                    {
                        // 5% room above and below; a flat line gets 1 each side.
                        double margin = (yMax[i] > yMin[i]) ? (yMax[i] - yMin[i]) * 0.05 : 1;
                        graph.YAxes[i].Range = new Range(yMin[i] - margin, yMax[i] + margin);
                    }
                }
                if (hours.Length > 0)
                {
                    SetXRange(graph, hours[0], hours[hours.Length - 1]);
                }
            }
        }

        /// <summary>Sets the X range from the first to the last elapsed hour, at least one second wide.</summary>
        private void SetXRange(ScatterGraph graph, double firstHours, double lastHours)
        {
            double[] x = ToGraphX(new double[] { firstHours, lastHours });
            double oneSecond = (Settings.Default.TimeFormat == 1) ? 1 : 1 / 3600.0;
            graph.XAxes[0].Range = new Range(x[0], Math.Max(x[1], x[0] + oneSecond));
        }

        /// <summary>
        /// Graph X values of elapsed hours: the hours, or in the clock time format the dates
        /// (seconds since DateTime.MinValue) counted from the start time.
        /// </summary>
        private double[] ToGraphX(double[] hours)
        {
            if (Settings.Default.TimeFormat != 1)
            {
                return hours;
            }
            DateTime start = StartTime();
            double[] x = new double[hours.Length];
            for (int i = 0; i < hours.Length; i++)
            {
                x[i] = (double)DataConverter.Convert(start.AddHours(hours[i]), typeof(double));
            }
            return x;
        }
        #endregion
    }
    #endregion
}
