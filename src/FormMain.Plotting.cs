/*
 * Fills the form's scatter graphs with recorded channel data and builds the channel-group
 * configuration those graphs use. SetupChannelGroups (with GetSensorGroupingInfo) and the two file
 * variants turn sensor and equation settings into per-group ChannelConfig arrays keyed by 1-based
 * channel IDs. The plotting methods use those IDs to pick rows of channelData, resample each row
 * to the graph size, fit the Y axis shared by its unit type, and plot against elapsed hours or
 * absolute time depending on Settings.Default.TimeFormat. SetupCurrentConfigurations copies
 * real-time settings into the "current" set that SetupChannelGroups reads, so it should run before
 * it for new values to be seen. SetSamplingRate reads the device configuration, patches the
 * sampling rate and writes it back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Collections.Generic;

using System.Text;

using System.Linq;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.Common;
using NationalInstruments.UI.WindowsForms;
using SolvaTo.Properties;

namespace SolvaTo
{
    public partial class FormMain : Form
    {
		/// <summary>
		/// Draws the report graph with one plot per TempChannelConfig entry, Y axes shared by unit
		/// type and fitted to the data. elapsedTime is read as hours after StartTimeDateTimeF, and
		/// channelData is indexed by ChannelID - 1, so it needs a row for every configured channel
		/// ID.
		/// </summary>
		private void PlotReportData(ref double[] elapsedTime, ref float[][] channelData)
		{
			// A single sample or none gives no span to plot, so the graph is left as it was.
			if (elapsedTime.Length <= 1)
			{
				return;
			}
			// TimeFormat 1 shows wall-clock date/time labels; any other value shows plain elapsed
			// hours.
			if (Settings.Default.TimeFormat == 1)
			{
				xAxis1.Caption = "Time";
				xAxis1.CaptionFont = new Font("Lucida Console", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
				xAxis1.MajorDivisions.GridColor = Color.DarkGray;
				xAxis1.MajorDivisions.GridLineStyle = LineStyle.Dash;
				xAxis1.MajorDivisions.GridVisible = true;
				(xAxis1.MajorDivisions as ScaleLabeledDivisions).LabelFormat = new FormatString(FormatStringMode.DateTime, "MM-dd HH:mm:ss");
				xAxis1.MinorDivisions.GridColor = Color.DarkGray;
				xAxis1.MinorDivisions.GridLineStyle = LineStyle.Dash;
				xAxis1.MinorDivisions.GridVisible = true;
				xAxis1.Mode = AxisMode.Fixed;
				// Placeholder span; the real range is set from the first and last samples further
				// down.
				xAxis1.Range = new Range(0, 3600);
			}
			else
			{
				xAxis1.BaseLineColor = Color.DarkGray;
				xAxis1.BaseLineVisible = true;
				xAxis1.Caption = "Time";
				xAxis1.CaptionFont = new Font("Arial Narrow", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
				xAxis1.Mode = AxisMode.Fixed;
			}
			// The first three Y axes start hidden; only axes that some channel uses are shown
			// again in the loop below.
			for (int i = 0; i < 3; i++)
			{
				scatterReportGraph.YAxes[i].Visible = false;
			}

            scatterReportGraph.PlotLineColorGenerator = ChannelGroup.SetUpColorGenerator();


			// Old plots are removed so that plot j matches TempChannelConfig[j] by position in the
			// loops that follow.
			scatterReportGraph.Plots.Clear();

			if (Settings.Default.TimeFormat == 1)
			{
				// Elapsed hours are added to the start time and converted to the graph's double
				// time scale, the same conversion each point gets below, so axis limits and points
				// agree.
				double xMax = (double)DataConverter.Convert(StartTimeDateTimeF.AddHours(elapsedTime[elapsedTime.Length - 1]), typeof(double));
				double xMin = (double)DataConverter.Convert(StartTimeDateTimeF.AddHours(elapsedTime[0]), typeof(double));
				scatterReportGraph.XAxes[0].Range = new Range(xMin, xMax + 1);
			}
			else
			{
				// Elapsed mode starts the axis at zero rather than at the first sample.
				scatterReportGraph.XAxes[0].Range = new Range(0, elapsedTime[elapsedTime.Length - 1]);
			}

			int TotalChNums = TempChannelConfig.Count;
			for (int i = 0; i < TotalChNums; i++)
			{
				var plot1 = new ScatterPlot();
				plot1.LineWidth = 2.0f;
				scatterReportGraph.Plots.Add(plot1);
			}
			legendReportGraph.Items.Clear();

			// (0,1) marks an axis no channel has fitted yet; the fitting step below tests for
			// exactly this range.
			for (int a = 0; a < scatterReportGraph.YAxes.Count; a++)
			{
				scatterReportGraph.YAxes[a].Range = new Range(0, 1);
			}
			for (int j = 0; j < TotalChNums; j++)
			{
				// getChannelType's result is used as an index into YAxes, so channels of the same
				// unit type share one axis, and that axis caption is rewritten by each of its
				// channels, the last one winning.
				scatterReportGraph.Plots[j].YAxis = scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)];
				scatterReportGraph.Plots[j].YAxis.Caption = ChannelGroup.getChannelTypeString(TempChannelConfig[j].ChannelUnitName) + " ( " + TempChannelConfig[j].ChannelUnitName + " )";
				scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)].Visible = true;

				// The legend item's Source is the plot itself, tying each legend entry to plot j.
				LegendItem legendItem1 = new LegendItem();
				legendItem1.Text = TempChannelConfig[j].ChannelName;
				legendItem1.Source = scatterReportGraph.Plots[j];
				legendReportGraph.Items.Add(legendItem1);
			}

			
			int graphWidth = scatterReportGraph.Width;
			int graphHeight = scatterReportGraph.Height;
			double[] plotElapsedTime = new double[elapsedTime.Length];
			double[] plotValues = new double[elapsedTime.Length];
			for (int i = 0; i < elapsedTime.Length; i++)
			{
				plotElapsedTime[i] = elapsedTime[i];
			}
			for (int j = 0; j < TotalChNums; j++)
			{
				// Channel IDs are 1-based; row ChannelID - 1 of channelData holds that channel.
				uint index = TempChannelConfig[j].ChannelID - 1;
				// Resampling is sized by the graph's pixel width and height and hands back new
				// arrays through the out parameters, replacing the arrays made above.
				dataConversion.ResamplePlotPoints(ref elapsedTime, ref channelData[index], out plotElapsedTime, out plotValues, graphWidth, graphHeight);

				// Sentinels: with no points they stay as set, rounding leaves tempMin at 1e9 above
				// tempMax at -1e9, and the channel is skipped by the tempMin < tempMax test.
				double tempMin = 1000000000;
				double tempMax = -1000000000;
				for (int i = 0; i < plotValues.Length; i++)
				{
					if (plotValues[i] < tempMin)
					{
						tempMin = plotValues[i];
					}
					if (plotValues[i] > tempMax)
					{
						tempMax = plotValues[i];
					}
				}
				// Bounds are pushed out to multiples of 5; e.g. values 12.3 to 47.1 give
				// floor(2.46)*5 = 10 and ceil(9.42)*5 = 50, so the channel needs 10 to 50.
				tempMax = (Math.Ceiling(tempMax / 5)) * 5;
				tempMin = (Math.Floor(tempMin / 5)) * 5;
				// A flat signal, e.g. all 20, rounds to 20..20, so 5 is added to give a 20..25
				// span.
				if (tempMax == tempMin)
				{
					tempMax = tempMin + 5;
				}
				if (tempMin < tempMax)
				{
					// An axis still at the (0,1) marker takes this channel's bounds outright;
					// fitted bounds are multiples of 5 with max above min, so a fitted axis never
					// matches (0,1) again.
					if ((scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)].Range.Minimum == 0)
						 && (scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)].Range.Maximum == 1))
					{
						scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)].Range = new Range(tempMin, tempMax);
					}
					else
					{
						// Otherwise the axis grows to the union of its range and this channel's;
						// e.g. an axis at 10..50 and a channel at 0..30 give 0..50. An axis never
						// shrinks here.
						double minData = 0;
						double maxData = 1;
						if (scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)].Range.Minimum > tempMin)
						{
							minData = tempMin;
						}
						else
						{
                            minData = scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)].Range.Minimum;
						}

						if (scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)].Range.Maximum < tempMax)
						{
							maxData = tempMax;
						}
						else
						{
							maxData = scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)].Range.Maximum;
						}

                        scatterReportGraph.YAxes[ChannelGroup.getChannelType(TempChannelConfig[j].ChannelUnitName)].Range = new Range(minData, maxData);
					}
					// Each resampled time is converted the same way as the axis limits so the
					// points land inside the range set earlier.
					if (Settings.Default.TimeFormat == 1)
					{

						double[] dateTimeArray = new double[plotElapsedTime.Length];
						for (int i = 0; i < plotElapsedTime.Length; i++)
						{
							dateTimeArray[i] = (double)DataConverter.Convert(StartTimeDateTimeF.AddHours(plotElapsedTime[i]), typeof(double));
						}
						scatterReportGraph.Plots[j].PlotXY(dateTimeArray, plotValues);
					}
					else
					{
						scatterReportGraph.Plots[j].PlotXY(plotElapsedTime, plotValues);
					}

				}
			}
		}

        /// <summary>
        /// Plots file data into each group in groupf, with the same resample, axis-fitting and
        /// time-conversion steps as the report graph. groupf needs one group per
        /// DataFileSysSettings.TotalGroups, each with ChannelConfig filled, as the
        /// SetupChannelGroups...File methods produce.
        /// </summary>
        private void PlotFileData(ref double[] elapsedTime, ref float[][] channelData)
        {
            uint totalGroups = config.DataFileSysSettings.TotalGroups;


            // Every group sets up its channels and legend before any plotting, so plot j exists in
            // each graph when the second loop calls PlotXY on it.
            for (int i = 0; i < totalGroups; i++)
            {
                groupf[i].SetupChannelsForFileData(ref elapsedTime, ref channelData);
                groupf[i].AddPlotLegend();
            }
            for (int i = 0; i < totalGroups; i++)
            {
                // Plot j of this group's graph pairs with ChannelConfig[j] by position.
                uint channelsInGroup = (uint)groupf[i].ChannelConfig.Length;

                // Each group resamples to its own graph's size.
                int graphWidth = groupf[i].scatterGraphMain.Width;
                int graphHeight = groupf[i].scatterGraphMain.Height;

                StringBuilder messageStr = new StringBuilder();

                double[] plotElapsedTime;
                double[] plotValues;

                for (int j = 0; j < channelsInGroup; j++)
                {
                    uint index = groupf[i].ChannelConfig[j].ChannelID - 1; // ChannelIDs start at 1, and the index in Data starts at 0.
                    dataConversion.ResamplePlotPoints(ref elapsedTime, ref channelData[index], out plotElapsedTime, out plotValues, graphWidth, graphHeight);


                    double tempMin = 1000000000;
                    double tempMax = -1000000000;
                    for (int kk = 0; kk < plotValues.Length; kk++)
                    {
                        if (plotValues[kk] < tempMin)
                        { tempMin = plotValues[kk]; }
                        if (plotValues[kk] > tempMax)
                        { tempMax = plotValues[kk]; }
                    }
                    tempMax = (Math.Ceiling(tempMax / 5)) * 5;
                    tempMin = (Math.Floor(tempMin / 5)) * 5;
                    if (tempMax == tempMin)
                    {
                        tempMax = tempMin + 5;
                    }
                    if (tempMin < tempMax)
                    {
                        // Same rule as in PlotReportData: only an axis at exactly (0,1) is
                        // replaced outright; any other range is widened to cover both.
                        if ((groupf[i].scatterGraphMain.YAxes[ChannelGroup.getChannelType(groupf[i].ChannelConfig[j].ChannelUnitName)].Range.Minimum == 0)
                             && (groupf[i].scatterGraphMain.YAxes[ChannelGroup.getChannelType(groupf[i].ChannelConfig[j].ChannelUnitName)].Range.Maximum == 1))
                        {
                            groupf[i].scatterGraphMain.YAxes[ChannelGroup.getChannelType(groupf[i].ChannelConfig[j].ChannelUnitName)].Range = new Range(tempMin, tempMax);
                        }
                        else
                        {
                            double minData = 0;
                            double maxData = 1;
                            if (groupf[i].scatterGraphMain.YAxes[ChannelGroup.getChannelType(groupf[i].ChannelConfig[j].ChannelUnitName)].Range.Minimum > tempMin)
                            {
                                minData = tempMin;
                            }
                            else
                            {
                                minData = groupf[i].scatterGraphMain.YAxes[ChannelGroup.getChannelType(groupf[i].ChannelConfig[j].ChannelUnitName)].Range.Minimum;
                            }

                            if (groupf[i].scatterGraphMain.YAxes[ChannelGroup.getChannelType(groupf[i].ChannelConfig[j].ChannelUnitName)].Range.Maximum < tempMax)
                            {
                                maxData = tempMax;
                            }
                            else
                            {
                                maxData = groupf[i].scatterGraphMain.YAxes[ChannelGroup.getChannelType(groupf[i].ChannelConfig[j].ChannelUnitName)].Range.Maximum;
                            }

                            groupf[i].scatterGraphMain.YAxes[ChannelGroup.getChannelType(groupf[i].ChannelConfig[j].ChannelUnitName)].Range = new Range(minData, maxData);
                        }
                        // Absolute-time mode converts every resampled point from hours after
                        // StartTimeDateTimeF before plotting.
                        if (Settings.Default.TimeFormat == 1)
                        {

                            double[] dateTimeArray = new double[plotElapsedTime.Length];
                            for (int kk = 0; kk < plotElapsedTime.Length; kk++)
                            {
                                dateTimeArray[kk] = (double)DataConverter.Convert(StartTimeDateTimeF.AddHours(plotElapsedTime[kk]), typeof(double));
                            }
                            groupf[i].scatterGraphMain.Plots[j].PlotXY(dateTimeArray, plotValues);
                        }
                        else
                        {
                            groupf[i].scatterGraphMain.Plots[j].PlotXY(plotElapsedTime, plotValues);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the live channel groups from the current sensor and equation settings and resets
        /// the per-channel logging buffers. Channel IDs from 1 to the sensor count address
        /// CurrentSensorConfig; higher IDs address CurrentEquationConfig, which
        /// GetSensorGroupingInfo numbers on the way.
        /// </summary>
        private void SetupChannelGroups()
        {
            uint[][] groupInfo;
            // Must run first: it assigns the equation channel IDs that the else branch below turns
            // back into equation indices.
            GetSensorGroupingInfo(out groupInfo);
            uint totalGroups = config.CurrentSysSettings.TotalGroups;
            uint channels = config.CurrentSysSettings.TotalChannels;
            // One empty list per channel in each buffer; any data these fields held before is
            // dropped.
            ChannelLoggingData = new List<float>[channels];
            NewLoggingData = new List<float>[channels];
            group = new ChannelGroup[totalGroups];

            for (int i = 0; i < channels; i++)
            {
                ChannelLoggingData[i] = new List<float>();
                NewLoggingData[i] = new List<float>();
            }

            for (int i = 0; i < totalGroups; i++)
            {
                group[i] = new ChannelGroup();
                int channels_in_group = groupInfo[i].Length;
                group[i].ChannelConfig = new ChannelGroup.ChannelConfigurations[channels_in_group];

                for (int j = 0; j < groupInfo[i].Length; j++)
				{
					uint ichannel = groupInfo[i][j];
					// IDs up to the sensor count are real sensors; anything higher is an equation
					// channel.
					if (ichannel <= config.CurrentSensorConfig.Length)
					{
                    	group[i].ChannelConfig[j].ChannelID = ichannel;
                    	group[i].ChannelConfig[j].ChannelName = config.CurrentSensorConfig[ichannel - 1].channelName;
                    	group[i].ChannelConfig[j].SensorSn = config.CurrentSensorConfig[ichannel - 1].sensorSN.ToString();
                    	// Quartz pressure is stored as the plain pressure type, so both kinds
                    	// share one type and axis.
                    	if (config.CurrentSensorConfig[ichannel - 1].sensorType == Sensor.SENSOR_TYPE_PRESSURE_QUARTZ)
                    	{
                        	group[i].ChannelConfig[j].ChannelType = Sensor.SENSOR_TYPE_PRESSURE;
                    	}
                    	else
                    	{
                        	group[i].ChannelConfig[j].ChannelType = config.CurrentSensorConfig[ichannel - 1].sensorType;
                    	}
                    	group[i].ChannelConfig[j].kFactor = config.CurrentSensorConfig[ichannel - 1].kFactor;
                    	group[i].ChannelConfig[j].GroupID = config.CurrentSensorConfig[ichannel - 1].groupNumber;
                    	group[i].ChannelConfig[j].GroupName = config.CurrentSensorConfig[ichannel - 1].groupName;
                    	group[i].ChannelConfig[j].ChannelUnitId = config.CurrentSensorConfig[ichannel - 1].unitID;
                    	// The unit name is derived from sensor type and pressure offset rather
                    	// than read from the sensor entry.
                    	group[i].ChannelConfig[j].ChannelUnitName = GetUnitNamePressure(config.CurrentSensorConfig[ichannel - 1].sensorType, config.CurrentSysSettings.PressureOffset);
                    	group[i].ChannelConfig[j].LowAlarm = Configuration.MIN_ALARM;
                    	group[i].ChannelConfig[j].LowerHighAlarm = config.CurrentSensorConfig[ichannel - 1].lowerHighAlarm;
                    	group[i].ChannelConfig[j].HighAlarm = config.CurrentSensorConfig[ichannel - 1].highAlarm;
					}
					else
					{
						// Equation IDs follow the sensors; e.g. with 8 sensors the first equation
						// is ID 9, so ID 11 maps to CurrentEquationConfig[2].
						uint firstEquationChannelId = (uint)(config.CurrentSensorConfig.Length + 1);
						// An equation takes the type, and so the unit, of the sensor its 1-based
						// sensorNumber names.
						uint referencedSensorType = config.CurrentSensorConfig[config.CurrentEquationConfig[ichannel - firstEquationChannelId].sensorNumber - 1].sensorType;
                    	group[i].ChannelConfig[j].ChannelID = ichannel;
						group[i].ChannelConfig[j].ChannelName = config.CurrentEquationConfig[ichannel - firstEquationChannelId].channelName;
						group[i].ChannelConfig[j].SensorSn = config.CurrentEquationConfig[ichannel - firstEquationChannelId].channelName.ToString();
                    	if (referencedSensorType == Sensor.SENSOR_TYPE_PRESSURE_QUARTZ)
                    	{
                        	group[i].ChannelConfig[j].ChannelType = Sensor.SENSOR_TYPE_PRESSURE;
                    	}
                    	else
                    	{
                        	group[i].ChannelConfig[j].ChannelType = referencedSensorType;
                    	}
                    	group[i].ChannelConfig[j].kFactor = 0;
                    	group[i].ChannelConfig[j].GroupID = config.CurrentEquationConfig[ichannel - firstEquationChannelId].groupNumber;
                    	group[i].ChannelConfig[j].GroupName = config.CurrentEquationConfig[ichannel - firstEquationChannelId].groupName;
                    	group[i].ChannelConfig[j].ChannelUnitId = config.CurrentEquationConfig[ichannel - firstEquationChannelId].unitID;
						group[i].ChannelConfig[j].ChannelUnitName = GetUnitNamePressure(referencedSensorType, config.CurrentSysSettings.PressureOffset);
                    	group[i].ChannelConfig[j].LowAlarm = config.CurrentEquationConfig[ichannel - firstEquationChannelId].lowAlarm;
                    	group[i].ChannelConfig[j].LowerHighAlarm = config.CurrentEquationConfig[ichannel - firstEquationChannelId].highAlarm;
                    	group[i].ChannelConfig[j].HighAlarm = config.CurrentEquationConfig[ichannel - firstEquationChannelId].highAlarm;
						
					}
                }

                // Types are numbered from 1 here: caption j pairs TypeList[j] with the unit of
                // type j + 1, and the last TypeList entry gets no caption.
                int numberOfTypes = config.TypeList.Length - 1;

                // SetupGroupInfo must come before the caption loop, which writes into
                // GroupInfo.YAxisCaptions.
                group[i].SetupGroupInfo(numberOfTypes);
                group[i].SetLayoutMode((int)LayoutMode.W1200H537);

                for (int j = 0; j < numberOfTypes; j++)
                {
                    group[i].GroupInfo.YAxisCaptions[j] = config.TypeList[j] + "(" + GetUnitNamePressure((uint)j + 1, config.CurrentSysSettings.PressureOffset) + ")";
                }

            }
        }

        /// <summary>
        /// Builds channel groups for data loaded from a file, from DataFileSysSettings and
        /// DataFileSensorConfig. Unlike SetupChannelGroupsByFile it neither flags the groups as
        /// file data nor calls SetupGroupInfo.
        /// </summary>
        private void SetupChannelGroupsForFile(out ChannelGroup[] groupf)
        {
            uint[][] groupInfo;
            uint totalGroups = config.DataFileSysSettings.TotalGroups;
            uint channels = config.DataFileSysSettings.TotalChannels;

            groupInfo = new uint[totalGroups][];
            // Group numbers are 1-based: group i collects channels whose groupNumber is i + 1, in
            // file order. A channel with group number 0 or above TotalGroups lands in no group.
            for (int i = 0; i < totalGroups; i++)
            {
                List<uint> tempList = new List<uint>();
                // Assumes DataFileSensorConfig has at least TotalChannels entries.
                for (int j = 0; j < channels; j++)
                {
                    if (config.DataFileSensorConfig[j].groupNumber == i + 1)
                    {
                        tempList.Add(config.DataFileSensorConfig[j].channelID);
                    }
                }
                groupInfo[i] = tempList.ToArray();
            }
            groupf = new ChannelGroup[totalGroups];

            for (int i = 0; i < totalGroups; i++)
            {
                groupf[i] = new ChannelGroup();
                int channels_in_group = groupInfo[i].Length;
                groupf[i].ChannelConfig = new ChannelGroup.ChannelConfigurations[channels_in_group];

                for (int j = 0; j < channels_in_group; j++)
                {
                    uint ichannel = groupInfo[i][j];
                    groupf[i].ChannelConfig[j].ChannelID = ichannel;
                    // Channel IDs are 1-based positions in DataFileSensorConfig.
                    groupf[i].ChannelConfig[j].ChannelName = config.DataFileSensorConfig[ichannel - 1].channelName;
                    groupf[i].ChannelConfig[j].SensorSn = config.DataFileSensorConfig[ichannel - 1].sensorSN.ToString();
                    if (config.DataFileSensorConfig[ichannel - 1].sensorType == Sensor.SENSOR_TYPE_PRESSURE_QUARTZ)
                    {
                        groupf[i].ChannelConfig[j].ChannelType = Sensor.SENSOR_TYPE_PRESSURE;
                    }
                    else
                    {
                        groupf[i].ChannelConfig[j].ChannelType = config.DataFileSensorConfig[ichannel - 1].sensorType;
                    }
                    groupf[i].ChannelConfig[j].kFactor = config.DataFileSensorConfig[ichannel - 1].kFactor;
                    groupf[i].ChannelConfig[j].GroupID = config.DataFileSensorConfig[ichannel - 1].groupNumber;
                    groupf[i].ChannelConfig[j].GroupName = config.DataFileSensorConfig[ichannel - 1].groupName;
                    groupf[i].ChannelConfig[j].ChannelUnitId = config.DataFileSensorConfig[ichannel - 1].unitID;
                    // The unit name saved in the file configuration is used as is, not recomputed
                    // from type and pressure offset as in SetupChannelGroups.
                    groupf[i].ChannelConfig[j].ChannelUnitName = config.DataFileSensorConfig[ichannel - 1].unitName;
                    groupf[i].ChannelConfig[j].LowAlarm = config.DataFileSensorConfig[ichannel - 1].lowAlarm;
                    groupf[i].ChannelConfig[j].LowerHighAlarm = config.DataFileSensorConfig[ichannel - 1].lowerHighAlarm;
                    groupf[i].ChannelConfig[j].HighAlarm = config.DataFileSensorConfig[ichannel - 1].highAlarm;
                }
            }
        }

        /// <summary>
        /// Same grouping and channel copy as SetupChannelGroupsForFile, but each group is also
        /// marked isFileData, gets a fixed splitter and has SetupGroupInfo called for
        /// TypeList.Length - 1 types, without the captions or layout mode SetupChannelGroups sets.
        /// </summary>
        private void SetupChannelGroupsByFile(out ChannelGroup[] groupf)
        {
            uint[][] groupInfo;
            uint totalGroups = config.DataFileSysSettings.TotalGroups;
            uint channels = config.DataFileSysSettings.TotalChannels;

            groupInfo = new uint[totalGroups][];
            for (int i = 0; i < totalGroups; i++)
            {
                List<uint> tempList = new List<uint>();
                for (int j = 0; j < channels; j++)
                {
                    if (config.DataFileSensorConfig[j].groupNumber == i + 1)
                    {
                        tempList.Add(config.DataFileSensorConfig[j].channelID);
                    }
                }
                groupInfo[i] = tempList.ToArray();
            }
            groupf = new ChannelGroup[totalGroups];

            for (int i = 0; i < totalGroups; i++)
            {
                groupf[i] = new ChannelGroup();

                groupf[i].isFileData = true;

                int channels_in_group = groupInfo[i].Length;
                groupf[i].ChannelConfig = new ChannelGroup.ChannelConfigurations[channels_in_group];


                // The middle horizontal splitter cannot be dragged in file view.
                groupf[i].splitContainerMidHorizontal.IsSplitterFixed = true;

                for (int j = 0; j < channels_in_group; j++)
                {
                    uint ichannel = groupInfo[i][j];
                    groupf[i].ChannelConfig[j].ChannelID = ichannel;
                    groupf[i].ChannelConfig[j].ChannelName = config.DataFileSensorConfig[ichannel - 1].channelName;
					groupf[i].ChannelConfig[j].SensorSn = config.DataFileSensorConfig[ichannel - 1].sensorSN.ToString();

                    if (config.DataFileSensorConfig[ichannel - 1].sensorType == Sensor.SENSOR_TYPE_PRESSURE_QUARTZ)
                    {
                        groupf[i].ChannelConfig[j].ChannelType = Sensor.SENSOR_TYPE_PRESSURE;
                    }
                    else
                    {
                        groupf[i].ChannelConfig[j].ChannelType = config.DataFileSensorConfig[ichannel - 1].sensorType;
                    }
                    groupf[i].ChannelConfig[j].kFactor = config.DataFileSensorConfig[ichannel - 1].kFactor;
                    groupf[i].ChannelConfig[j].GroupID = config.DataFileSensorConfig[ichannel - 1].groupNumber;
                    groupf[i].ChannelConfig[j].GroupName = config.DataFileSensorConfig[ichannel - 1].groupName;
                    groupf[i].ChannelConfig[j].ChannelUnitId = config.DataFileSensorConfig[ichannel - 1].unitID;
                    groupf[i].ChannelConfig[j].ChannelUnitName = config.DataFileSensorConfig[ichannel - 1].unitName;
                    groupf[i].ChannelConfig[j].LowAlarm = config.DataFileSensorConfig[ichannel - 1].lowAlarm;
                    groupf[i].ChannelConfig[j].LowerHighAlarm = config.DataFileSensorConfig[ichannel - 1].lowerHighAlarm;
                    groupf[i].ChannelConfig[j].HighAlarm = config.DataFileSensorConfig[ichannel - 1].highAlarm;
                }

                int numberOfTypes = config.TypeList.Length - 1;
                groupf[i].SetupGroupInfo(numberOfTypes);

            }
        }

        /// <summary>
        /// Lists each live group's channel IDs: sensors with groupNumber i + 1 first, then
        /// equations with that group number. As a side effect it writes each grouped equation's
        /// channelID as sensor count + equation index + 1.
        /// </summary>
        private void GetSensorGroupingInfo(out uint[][] groupInfo)
        {
            uint totalGroups = config.CurrentSysSettings.TotalGroups;
            uint channels = config.CurrentSysSettings.TotalChannels;

            groupInfo = new uint[totalGroups][];
            for (int i = 0; i < totalGroups; i++)
            {
                List<uint> tempList = new List<uint>();
                // Bounded by both TotalChannels and the array length, so the shorter one limits
                // the scan.
                for (uint j = 0; (j < channels) && (j < config.CurrentSensorConfig.Length); j++)
                {
                    if (config.CurrentSensorConfig[j].groupNumber == i + 1)
                    {
                        tempList.Add(config.CurrentSensorConfig[j].channelID);
                    }
                }
                for (uint j = 0; (j < channels) && (j < config.CurrentEquationConfig.Length); j++)
                {
                    if (config.CurrentEquationConfig[j].groupNumber == i + 1)
                    {
                        // e.g. with 8 sensors, equation 0 gets ID 9 and equation 2 gets ID 11;
                        // SetupChannelGroups subtracts 9 to get the index back. Equations in no
                        // group keep whatever ID they had.
                        config.CurrentEquationConfig[j].channelID = (uint)config.CurrentSensorConfig.Length + j + 1;
                        tempList.Add(config.CurrentEquationConfig[j].channelID);
                    }
                }
                groupInfo[i] = tempList.ToArray();
            }
        }

        /// <summary>
        /// Fills the "current" configuration that SetupChannelGroups reads. Mode 1 takes the
        /// real-time settings and sensors and recomputes every sensor's unit name and ID from its
        /// type and the pressure offset; mode 2 and any other value change nothing.
        /// </summary>
        private void SetupCurrentConfigurations(uint configurationMode)
        {
			switch (configurationMode)
			{
				case 1:
					{
						config.CurrentSysSettings = config.RealTimeSysSettings;
						int sensorConfigLength = config.RealTimeSensorConfig.Length;
						// A fresh array of the real-time length replaces the old current sensor
						// list.
						config.CurrentSensorConfig = new Configuration.SensorConfiguration[sensorConfigLength];
						for (int i = 0; i < sensorConfigLength; i++)
						{
                            config.CurrentSensorConfig[i] = config.RealTimeSensorConfig[i];
                            config.CurrentSensorConfig[i].unitName = GetUnitNamePressure(config.CurrentSensorConfig[i].sensorType, config.CurrentSysSettings.PressureOffset);
                            config.CurrentSensorConfig[i].unitID = GetUnitId(config.CurrentSensorConfig[i].sensorType);
						}
                        // An equation whose sensor number is 0 or past the sensor count keeps its
                        // old unit; the equations after it are still updated.
                        for (int j = 0; j < config.CurrentEquationConfig.Length; j++)
						{
							// sensorNumber is 1-based, so valid values run from 1 to the sensor
							// count.
							if (config.CurrentEquationConfig[j].sensorNumber > 0 && config.CurrentEquationConfig[j].sensorNumber <= config.CurrentSensorConfig.Length)
							{
								config.CurrentEquationConfig[j].unitName = config.CurrentSensorConfig[config.CurrentEquationConfig[j].sensorNumber - 1].unitName;
								config.CurrentEquationConfig[j].unitID = config.CurrentSensorConfig[config.CurrentEquationConfig[j].sensorNumber - 1].unitID;
							}
						}
						break;
					}
				case 2:
					{
						break;
					}
			}
        }

        /// <summary>
        /// Sets the device's sampling rate by reading its configuration, patching one slot and
        /// writing it back, with 50 ms pauses between device calls. Returns the write's result,
        /// false when the read fails, and false for any tool type other than ROUTER or SYSTEM.
        /// </summary>
        private bool SetSamplingRate(byte samplingrate)
        {
            // Logged to the COM data text box before anything is sent.
            richTextBoxCOMData_AddText("SetSamplingRate " + samplingrate.ToString() + "**************************************************\n");
            bool bRet = false;
            if (this.toolType == TOOL_TYPE.ROUTER)
            {
                // Router tools use a uint configuration; the sampling rate sits at index 4.
                uint[] routerConfig = new uint[10];
                bRet = ReadRouterConfiguration(out routerConfig);

                //Sleep 50
				int tick = Environment.TickCount;
                // Waits about 50 ms while still pumping window messages, so the form stays
                // responsive between device calls.
                while (Environment.TickCount - tick < 50)
                {
                    Application.DoEvents();
                }

                // A failed read writes nothing back; the return value reports the write.
                if (!bRet)
                {
                    return false;
                }
                // Only the sampling-rate slot changes; every other value is written back as read,
                // with change flag 2.
                routerConfig[4] = samplingrate;
                byte channelChangeFlag = 2;
                bRet = WriteRouterConfiguration(channelChangeFlag, routerConfig);

                //Sleep 50
				tick = Environment.TickCount;
                while (Environment.TickCount - tick < 50)
                {
                    Application.DoEvents();
                }
            }
            else if (this.toolType == TOOL_TYPE.SYSTEM)
            {
                // System tools use a byte configuration of LengthOfEE bytes; the sampling rate
                // sits at byte 8.
                byte[] routerConfig = new byte[config.LengthOfEE];
                bRet = ReadRouterConfigurationByte(out routerConfig);
                // A read that fails or returns under 200 bytes stops here with a message box,
                // before anything is written.
                if (routerConfig.Length < 200 || !bRet)
                {
                    MessageBox.Show("failed to ReadRouterConfigurationByte");
                    return false;
                }

                //Sleep 50
				int tick = Environment.TickCount;
                while (Environment.TickCount - tick < 50)
                {
                    Application.DoEvents();
                }

                // Only byte 8 is changed; all other bytes go back unchanged.
                routerConfig[8] = samplingrate;
                byte channelChangeFlag = 2;
                
				// Up to three write attempts, with a message after each failure. False is returned
				// if all three fail.
				for (int i = 0; i < 3; i++)
				{
					bRet = WriteConfiguration(channelChangeFlag, routerConfig);
					if (bRet)
					{
						break;
					}
					MessageBox.Show("failed to WriteConfiguration");
				}

                //Sleep 50
				tick = Environment.TickCount;
                while (Environment.TickCount - tick < 50)
                {
                    Application.DoEvents();
                }
                // Reports the last write attempt, true if any of the three succeeded.
                return bRet;
            }
            return bRet;
        }
    }
}
