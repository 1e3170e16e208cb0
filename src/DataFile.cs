/*
 * Reads and writes the program's files: numeric logs made of text header lines and space-separated
 * rows, sensor and system configuration in a comma-separated text layout, an XML layout keyed by
 * serial number, a tagged import/export layout, and a plain list of report settings. The text
 * configuration file holds a router section and a gateway section. ReadConfigurationFile captures
 * the other tool type's section into two instance fields, and WriteConfigurationFile writes that
 * text back, so a read must come before a write on the same DataFile instance. The XML reader
 * falls back to the text reader on a .cfg path when it has nothing for the requested type.
 * Failures surface as message boxes and boolean results, and some readers also set static fields
 * on FormMain.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.IO;



using System.Xml.Linq;
using System.Xml;

namespace SolvaTo
{
    /// <summary>
    /// Its only state is the two captured configuration sections. One instance must therefore be
    /// used for both ReadConfigurationFile and WriteConfigurationFile for the other tool type's
    /// section to survive a save. A fresh instance writes an empty string in its place.
    /// </summary>
    class DataFile
    {
        #region Variables

        #region XML_Consts
        /// <summary>
        /// Element names for the XML configuration: a root element holds any number of Gateway and
        /// Router children, and each child is identified by its SN attribute.
        /// </summary>
        private const string XML_ROOT = "root";
        private const string XML_GATEWAY = "Gateway";
        private const string XML_ROUTER = "Router";
        #endregion

        /// <summary>
        /// Router section text, kept with CRLF line ends, that ReadConfigurationFile copies
        /// verbatim when reading for the gateway tool type. WriteConfigurationFile emits it ahead
        /// of the gateway section.
        /// </summary>
        private string configfilePPS33Router = "";
        /// <summary>
        /// Gateway section text that ReadConfigurationFile captures when reading for the router
        /// tool type, from its title line to end of file. WriteConfigurationFile appends it after
        /// the router section and its equations.
        /// </summary>
        private string configfilePPS33Gateway = "";

        #endregion Variables

        #region Methods
        /// <summary>
        /// Overwrites the file with the header lines, then writes one text line per inner array of
        /// channelData. On each line the first value has five decimals and the rest have three,
        /// separated by single spaces. Every inner array needs at least as many values as the first
        /// one; a shorter one throws an index exception, which ends the write with a message and
        /// false.
        /// </summary>
        public bool WriteFile(String FileName, double[] timeList, float[][] channelData, String[] fileHeader)
        {
            // Declared outside the try so that the catch can close a writer that was opened before
            // the failure.
            TextWriter tw = null;
            try
            {
                // Opening a StreamWriter on a path truncates any existing file.
                tw = new StreamWriter(FileName);

                //write file head
                int count = fileHeader.Length;
                for (int i = 0; i < count; i++)
                {
                    tw.WriteLine(fileHeader[i]);
                }

                //write data
                int rowCount = channelData.GetLength(0);
                // The column count is taken from the first inner array only. An empty outer array
                // gives zero rows, so the data loop is skipped and only the header is written.
                int columnCount = channelData.Length > 0 ? channelData[0].Length : 0;

                for (int j = 0; j < rowCount; j++)
                {
                    // Formatting uses the current culture, so under a comma-decimal culture the
                    // separator is a comma, and ReadFile's float.TryParse reads it back under the
                    // same culture. Example: 1.5 becomes 1.50000.
                    String line = string.Format("{0:0.00000}",channelData[j][0]);
                    for (int i = 1; i < columnCount; i++)
                    {
                        // Values are joined with one space each, which matches the space separator
                        // that ReadFile splits on. Example: 2.25 is written as 2.250.
                        line = line + " " + string.Format("{0:0.000}",channelData[j][i]);
                    }
                    tw.WriteLine(line);
                }

                // Closing flushes the buffered text to disk before the method reports success.
                tw.Close();
            }
            catch(Exception)
            {
                if (tw != null)
                    tw.Close();
                MessageBox.Show("Cannot save the file");
                return false;
            }
            return true;
        }


        /// <summary>
        /// Loads a log in this text layout: header lines first, then rows made of a time value
        /// followed by one value per channel. On success, channelData is indexed [channel][row] and
        /// elapsedTime[row], and the first header line also sets FormMain.StartTimeDateTimeF. ex
        /// receives the exception message only when the catch runs; the early false returns leave
        /// it empty.
        /// </summary>
        public bool ReadFile(String FileName, out double[] elapsedTime, out float[][] channelData, out string[] fileHeader, out string ex)
        {
            int lineCount = 0;                 // Number of lines in the file 
            int columnCount = 0;                 // Number of columns in the file
            int dataStartIndex = 0;      // Data start index
            bool okay = true;            // Success? 
            TextReader tr = null;        // File stream
            string line;                 // Line String
            List<string> headerList;          // Header list
            string[] words;              // Line splitted into words
            float wordVal;               // A word converted into a float

            // Initializations and resets
            ex = "";                     //Exception 
            // The outputs start as empty arrays rather than null, so every return path hands the
            // caller usable arrays.
            elapsedTime = new double[0];
            channelData = new float[0][];
            fileHeader = new string[0];

            try
            {
                // The whole file is read into memory first. Lines that are blank after trimming
                // are dropped, so all later row indices count only non-blank lines.
                tr = new StreamReader(FileName);
                List<string> list=new List<string>();
                while ((line = tr.ReadLine()) != null)
                {
                    if(line.Trim()!="")
                    {
                        list.Add(line);
                    }

                    // Pumps the Windows message queue so the form keeps responding during a long
                    // read. Other UI event handlers can run while this method is still in
                    // progress.
                    Application.DoEvents();
                }
                tr.Close();

                // Trims the list's spare capacity; after this point the list is only indexed and
                // counted.
                list.TrimExcess();

                lineCount=list.Count;


                bool isDataLine = false;
                headerList = new List<string>();
                // Finds the first line on which every space-separated word parses as a float, and
                // puts all lines before it into the header. Example: a line starting with 'Time
                // Stamp:' fails on its first word and joins the header, while '0.00000 12.345
                // 20.100' is the first data line, with three columns. A header line made only of
                // numbers would be taken as data.
                for (int i = 0; i < lineCount; i++)
                {
                    // Only spaces separate words here. A tab-separated row does not split into
                    // numbers, so it fails to parse and counts as a header line.
                    words = list[i].Split(new char[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    isDataLine = true;
                    foreach (string word in words)
                    {
                        if (!float.TryParse(word, out wordVal))
                        {
                            isDataLine = false;
                            headerList.Add(list[i]);
                            break;
                        }
                    }

                    if (isDataLine == true)
                    {
                        dataStartIndex = i;
                        columnCount = words.Length;
                        // fileHeader is set only when a data line is found. Otherwise it keeps the
                        // empty array from the initialisation.
                        fileHeader = headerList.ToArray();
                        break;
                    }

                    Application.DoEvents();
                }

                // Rejects three kinds of file: one whose first kept line is already data (index 0,
                // so no header), one with no data line at all, and one with a single column. At
                // least a time column and one channel are required.
                if (dataStartIndex <= 0 || columnCount <= 1)
                {
                    MessageBox.Show("No data found or imcomplete data in the file.");
                    return false;
                }

                // The first header line must carry the start time; the check accepts both
                // capitalisations of the prefix.
                if ((!fileHeader[0].Trim().StartsWith("Time Stamp:")) && (!fileHeader[0].Trim().StartsWith("Time stamp:")))
                {
                    MessageBox.Show("No data found or imcomplete data in the file.");
                    return false;
                }

                // Substring(11) skips the 11 characters of the 'Time Stamp:' prefix, which leaves
                // only the date text to trim and parse.
                string sTimeStr = fileHeader[0].Trim().Substring(11).Trim();
                // The start time goes to a static field on FormMain that is shared with the rest
                // of the program. An unparsable date sets it to DateTime.MinValue and does not
                // fail the read.
                DateTime.TryParse(sTimeStr, out FormMain.StartTimeDateTimeF);

                // One array per channel, leaving out the time column. Example: 3 columns and a
                // 4-line header in a 104-line file give channelData[2][100] and elapsedTime[100].
                channelData = new float[columnCount - 1][];
                elapsedTime = new double[lineCount - dataStartIndex];

                for (int i = 0; i < columnCount - 1; i++)
                {
                    channelData[i] = new float[lineCount - dataStartIndex];
                }

                // Fill the arrays row by row.

                for (int i = dataStartIndex; i < lineCount; i++)
                {
                    words = list[i].Split(new char[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    // A row with a different word count ends the fill. That row and every row
                    // after it keep zero values, because the arrays are still sized for all the
                    // lines.
                    if (columnCount != words.Length)
                        break;

                    for (int j = 0; j < words.Length; j++)
                    {
                        if (j != 0)
                        {
                            // A channel value that does not parse is stored as NaN and does not
                            // fail the read. Only the first data row had to be fully numeric.
                            if (float.TryParse(words[j], out wordVal))
                            {
                                channelData[j - 1][i - dataStartIndex] = wordVal;
                            }
                            else
                            {
                                channelData[j - 1][i - dataStartIndex] = float.NaN;
                            }
                        }
                        else
                        {
                            if (float.TryParse(words[j], out wordVal))
                            {
                                // The time column is parsed as a float and widened to double, so
                                // it carries only float precision.
                                elapsedTime[i - dataStartIndex] = wordVal;
                            }
                            else
                            {
                                // An unparsable time is extrapolated from the previous step. With
                                // earlier times 1.0 and 1.5 the gap is 0.5, so the new time is
                                // 2.0. On the second data row there is no row two back, the index
                                // -1 throws, and the catch repeats the previous time instead.
                                try
                                {
                                    elapsedTime[i - dataStartIndex] = elapsedTime[i - dataStartIndex - 1] + (elapsedTime[i - dataStartIndex - 1] - elapsedTime[i - dataStartIndex - 2]);
                                }
                                catch
                                {
                                    elapsedTime[i - dataStartIndex] = elapsedTime[i - dataStartIndex - 1];
                                }
                            }
                        }
                    }
                    Application.DoEvents();

                }

                // Frees the buffered lines; the output arrays already hold every parsed value.
                list.Clear();
                okay = true;
            }
            catch (Exception E)
            {
                if (tr != null)
                    tr.Close();
                // The caller receives the exception text through ex, while the user sees only a
                // generic message.
                ex = E.Message;
                MessageBox.Show("Failed to read the file. Please try again");
                okay = false;

            }
            return okay;
        }


        /// <summary>
        /// Writes the combined text file that holds a router section and a gateway section. The
        /// section for the other tool type is written back verbatim from the text captured by the
        /// last ReadConfigurationFile call, so reading must happen before writing, or that section
        /// is lost. toolType 0 writes router first, then the captured gateway text; 1 writes the
        /// captured router text, then the gateway section.
        /// </summary>
        public void WriteConfigurationFile(String fileName, Configuration.SensorConfiguration[] sensorconfig, Configuration.SystemSettings systemconfig,
                                    int toolType, Configuration.EquationConfiguration[] equationConfig)
        {

            try
            {
                // The using block disposes the writer even when an exception jumps to the catch,
                // so the file handle is released before the message appears.
                using (TextWriter sw = new StreamWriter(fileName))
                {
                    //sensor config
                    String[] sensorlines;
                    // Router layout: a title line, then 'ConfigurationID,sensorCount,RouterID',
                    // then one 11-field line per sensor, then an 11-field system line.
                    // ReadConfigurationFile parses them in that order.
                    if (toolType == TOOL_TYPE.ROUTER) //router settings
                    {
                        sensorlines = new string[sensorconfig.Length];
                        for (int i = 0; i < sensorconfig.Length; i++)
                        {
                            // Fields are joined with commas and no quoting, so a name that
                            // contains a comma shifts every later field when the line is read
                            // back. Field order: channelID, channelName, sensorSN, sensorType,
                            // kFactor, groupNumber, groupName, unitID, unitName, highAlarm,
                            // lowerHighAlarm.
                            sensorlines[i]
                                        = sensorconfig[i].channelID.ToString() + "," + sensorconfig[i].channelName + "," +
                                                sensorconfig[i].sensorSN.ToString() + "," + sensorconfig[i].sensorType.ToString() + "," +
                                                sensorconfig[i].kFactor.ToString() + "," +
                                                sensorconfig[i].groupNumber.ToString() + "," + sensorconfig[i].groupName + "," +
                                                    sensorconfig[i].unitID.ToString() + "," + sensorconfig[i].unitName + "," +
                                                    sensorconfig[i].highAlarm.ToString() + "," + sensorconfig[i].lowerHighAlarm.ToString()
                                                    ;

                        }

                        //system setting
                        string systemsetting = systemconfig.SamplingRate.ToString() + "," +
                                                systemconfig.RecordingRate.ToString() + "," +
                                                systemconfig.RadioChannel.ToString() + "," +
                                                systemconfig.RadioChannelSpacer.ToString() + "," +
                                                (systemconfig.TotalChannels - equationConfig.Length).ToString() + "," +
                                                systemconfig.TotalGroups.ToString() + "," +
                                                systemconfig.UnitSet[0].ToString() + "," + systemconfig.UnitSet[1].ToString() + "," + systemconfig.UnitSet[2].ToString() + "," +
                                                systemconfig.AtmosphericPressure.ToString() + "," + systemconfig.PressureOffset.ToString(); 
                
                        //write to file: local version
                        sw.WriteLine("PPS33 Router Configuration File(DO NOT MODIFY THIS FILE OR DasView WILL NOT WORK CORRECTLY!)");

                        // ReadConfigurationFile reads this line as ConfigurationID, the sensor
                        // count it uses to size the new array, and RouterID.
                        sw.WriteLine(systemconfig.ConfigurationID.ToString() + "," + sensorconfig.Length.ToString() + "," + systemconfig.RouterID.ToString());
                        for (int i = 0; i < sensorlines.Length; i++)
                        {
                            sw.WriteLine(sensorlines[i]);
                        }
                        // The system line has eleven fields, and the reader takes
                        // AtmosphericPressure and PressureOffset only when it finds exactly 11.
                        // TotalChannels is stored minus the equation count because the reader adds
                        // the equation count back: 10 channels with 2 equations are stored as 8
                        // and read back as 10.
                        sw.WriteLine(systemsetting);
                    }
                    else if (toolType == TOOL_TYPE.SYSTEM)
                    {
                        // The gateway layout uses 8 fields per sensor: channelID, sensorSN,
                        // sensorType, groupNumber, groupName, highAlarm, lowerHighAlarm,
                        // channelName. kFactor, unitID and unitName are not part of it.
                        sensorlines = new string[sensorconfig.Length];
                        for (int i = 0; i < sensorconfig.Length; i++)
                        {
                            sensorlines[i] = sensorconfig[i].channelID.ToString() + "," + sensorconfig[i].sensorSN.ToString() + "," +

                                                 sensorconfig[i].sensorType.ToString() + "," +
                                                sensorconfig[i].groupNumber.ToString() + "," + sensorconfig[i].groupName + "," +
                                                sensorconfig[i].highAlarm.ToString() + "," + sensorconfig[i].lowerHighAlarm.ToString() + "," + sensorconfig[i].channelName;

                        }

                        //system setting
                        string systemsetting = systemconfig.SamplingRate.ToString() + "," +
                                                systemconfig.RecordingRate.ToString() + "," +
                                                (systemconfig.TotalChannels - equationConfig.Length).ToString() + "," +
                                                systemconfig.TotalGroups.ToString() + "," +
                                                systemconfig.SamplingRate2.ToString() + "," +
                                                systemconfig.SamplingDuration.ToString() + "," +
                                                systemconfig.SamplingDuration2.ToString()
                                                ;


                        //write to file: Router version
                        sw.Write(configfilePPS33Router);

                        //write to file: Gateway version
                        sw.WriteLine("PPS33 Gateway Configuration File(DO NOT MODIFY THIS FILE OR DasView WILL NOT WORK CORRECTLY!)");

                        // The title is followed by a header line with GatewaySN in the third
                        // field. When reading for the gateway type, only the sensor count is taken
                        // from this line.
                        sw.WriteLine(systemconfig.ConfigurationID.ToString() + "," + sensorconfig.Length.ToString() + "," + systemconfig.GatewaySN.ToString());
                        for (int i = 0; i < sensorlines.Length; i++)
                        {
                            sw.WriteLine(sensorlines[i]);
                        }
                        // Seven fields: SamplingRate, RecordingRate, TotalChannels less equations,
                        // TotalGroups, SamplingRate2, SamplingDuration and SamplingDuration2. The
                        // gateway reader restores only RecordingRate from this line.
                        sw.WriteLine(systemsetting);
                    }


                    // The equation block follows whichever section was just written. In a router
                    // save it sits between the router section and the copied gateway text; in a
                    // gateway save it ends the file. With no equations the block is left out, and
                    // the reader then meets the next title or end of file instead of the '***'
                    // marker.
                    if (equationConfig.Length > 0)
                    {
                        //equation config
                        String[] equationConfigLines = new string[equationConfig.Length];
                        for (int i = 0; i < equationConfig.Length; i++)
                        {
                            // Ten fields, in the order both text readers parse them: sensorNumber,
                            // channelName, equationType, windowLength, groupNumber, groupName,
                            // unitID, unitName, highAlarm, lowAlarm.
                            equationConfigLines[i] = equationConfig[i].sensorNumber.ToString() + "," + equationConfig[i].channelName + "," + equationConfig[i].equationType.ToString() +
                                                "," + equationConfig[i].windowLength.ToString() + "," + equationConfig[i].groupNumber.ToString() + "," + equationConfig[i].groupName + "," +
                                                equationConfig[i].unitID.ToString() + "," + equationConfig[i].unitName + "," + equationConfig[i].highAlarm.ToString() + "," +
                                                equationConfig[i].lowAlarm.ToString();
                        }

                        // The readers recognise this marker by its first three characters being
                        // '*' on a line longer than three characters. The next line holds the
                        // equation count.
                        sw.WriteLine("*** Equation Config ***");
                        sw.WriteLine(equationConfig.Length.ToString());
                        for (int i = 0; i < equationConfigLines.Length; i++)
                        {
                            sw.WriteLine(equationConfigLines[i]);
                        }
                    }

                    //write to file: Gateway version, after the router's equations
                    if (toolType == TOOL_TYPE.ROUTER)
                    {
                        // Written with Write rather than WriteLine because the captured text
                        // already ends every line with CRLF.
                        sw.Write(configfilePPS33Gateway);
                    }

                }
            }
            catch (Exception)
            {
                // The method returns nothing, so a failed save is reported only through this
                // message.
                MessageBox.Show("Cannot save the configuration file");
            }



        }

        /// <summary>
        /// Stores one configuration as a single XML element under the root. It replaces any earlier
        /// element of the same type with the same SN and leaves elements for other serial numbers
        /// and for the other type in place. The whole document is loaded, edited in memory and
        /// saved back.
        /// </summary>
        public void WriteConfigurationFileXML(String fileName, Configuration.SensorConfiguration[] sensorconfig, Configuration.SystemSettings systemconfig,
                                    int toolType, Configuration.EquationConfiguration[] equationConfig)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    // A new file gets a comment and an empty root element so that the load and
                    // removal below find a root to work on.
                    XDocument initialXML = new XDocument( new XComment("DO NOT MODIFY THIS FILE OR RemoteView WILL NOT WORK CORRECTLY!"));
                    
                    initialXML.Add( new XElement(XML_ROOT)
                                );
                    initialXML.Save(fileName);
                }

                //delete existed entity if exist
                string XML_EntityName = XML_GATEWAY;
                // Any tool type other than router, including unknown values, is stored as a
                // Gateway element.
                if (toolType == TOOL_TYPE.ROUTER)                     //Router Setting
                {
                    XML_EntityName = XML_ROUTER;
                    
                }
                else if (toolType == TOOL_TYPE.SYSTEM)                //Gateway Setting
                {
                    XML_EntityName = XML_GATEWAY;
                }

                XDocument doc = LoadXmlDocument(fileName);
                // The entry is keyed on GatewaySN for both element types. When reading a router
                // element, the XML reader puts the SN back into GatewaySN.
                doc.Element(XML_ROOT).Elements(XML_EntityName).Where(x => (string)x.Attribute("SN") == systemconfig.GatewaySN.ToString()).Remove();

                //add new entity
                XElement xmlEntity = new XElement(XML_EntityName,
                                new XAttribute("SN", systemconfig.GatewaySN.ToString()),
                                new XAttribute("RecordingRate", systemconfig.RecordingRate.ToString()),
                                new XAttribute("TotalChannels", (systemconfig.TotalChannels - equationConfig.Length).ToString()),
                                new XAttribute("TotalGroups", systemconfig.TotalGroups.ToString()),
                                new XAttribute("SamplingRate", systemconfig.SamplingRate.ToString()),
                                new XAttribute("SamplingRate2", systemconfig.SamplingRate2.ToString()),
                                new XAttribute("SamplingDuration", systemconfig.SamplingDuration.ToString()),
                                new XAttribute("SamplingDuration2", systemconfig.SamplingDuration2.ToString()),
                                new XAttribute("ConfigurationID", systemconfig.ConfigurationID.ToString()),
                                new XAttribute("RadioChannel", systemconfig.RadioChannel),
                                new XAttribute("RadioChannelSpacer", systemconfig.RadioChannelSpacer.ToString()),
                                new XAttribute("RouterID", systemconfig.RouterID.ToString()),

                                new XAttribute("UnitSet0", systemconfig.UnitSet[0].ToString()),
                                new XAttribute("UnitSet1", systemconfig.UnitSet[1].ToString()),
                                new XAttribute("UnitSet2", systemconfig.UnitSet[2].ToString()),
                                new XAttribute("AtmosphericPressure", systemconfig.AtmosphericPressure.ToString()),
                                new XAttribute("PressureOffset", systemconfig.PressureOffset.ToString()),

                                new XAttribute("SensorConfigLength", sensorconfig.Length.ToString())
                                );
                // Sensors are flattened into attributes named by index, such as Sensor0channelID
                // or Sensor12highAlarm. SensorConfigLength is what tells the reader how many
                // indices to look for.
                for (int i = 0; i < sensorconfig.Length; i++)
                {
                    // The XAttribute constructor throws on a null value. A null groupName,
                    // unitName or channelName therefore ends the save in the catch, and the file
                    // is left unchanged.
                    xmlEntity.Add( new XAttribute("Sensor"+i.ToString()+"channelID", sensorconfig[i].channelID.ToString()),
                                    new XAttribute("Sensor"+i.ToString()+"kFactor", sensorconfig[i].kFactor.ToString()),
                                    new XAttribute("Sensor"+i.ToString()+"sensorSN", sensorconfig[i].sensorSN.ToString()),
                                    new XAttribute("Sensor"+i.ToString()+"sensorType", sensorconfig[i].sensorType.ToString()),
                                    new XAttribute("Sensor"+i.ToString()+"groupNumber", sensorconfig[i].groupNumber.ToString()),
                                    new XAttribute("Sensor"+i.ToString()+"groupName", sensorconfig[i].groupName),
                                    new XAttribute("Sensor"+i.ToString()+"unitID", sensorconfig[i].unitID.ToString()),
                                    new XAttribute("Sensor"+i.ToString()+"unitName",sensorconfig[i].unitName),
                                    new XAttribute("Sensor"+i.ToString()+"highAlarm", sensorconfig[i].highAlarm.ToString()),
                                    new XAttribute("Sensor"+i.ToString()+"lowAlarm", sensorconfig[i].lowAlarm.ToString()),
                                    new XAttribute("Sensor"+i.ToString()+"lowerHighAlarm", sensorconfig[i].lowerHighAlarm.ToString()),
                                    new XAttribute("Sensor"+i.ToString()+"channelName",sensorconfig[i].channelName)
                                    );
                }

                // Equations follow the same scheme with an Equation prefix, and their count is
                // written first so the reader can size its array.
                xmlEntity.Add(new XAttribute("EquationConfigLength", equationConfig.Length.ToString()));
                for (int i = 0; i < equationConfig.Length; i++)
                {
                    xmlEntity.Add(new XAttribute("Equation" + i.ToString() + "sensorNumber", equationConfig[i].sensorNumber.ToString()),
                                    new XAttribute("Equation" + i.ToString() + "channelName", equationConfig[i].channelName),
                                    new XAttribute("Equation" + i.ToString() + "equationType", equationConfig[i].equationType.ToString()),
                                    new XAttribute("Equation" + i.ToString() + "windowLength", equationConfig[i].windowLength.ToString()),
                                    new XAttribute("Equation" + i.ToString() + "groupNumber", equationConfig[i].groupNumber.ToString()),
                                    new XAttribute("Equation" + i.ToString() + "groupName", equationConfig[i].groupName),
                                    new XAttribute("Equation" + i.ToString() + "unitID", equationConfig[i].unitID.ToString()),
                                    new XAttribute("Equation" + i.ToString() + "unitName", equationConfig[i].unitName),
                                    new XAttribute("Equation" + i.ToString() + "highAlarm", equationConfig[i].highAlarm.ToString()),
                                    new XAttribute("Equation" + i.ToString() + "lowAlarm", equationConfig[i].lowAlarm.ToString())
                                 );
                }

                doc.Element(XML_ROOT).Add( xmlEntity );

                // Saving rewrites the whole file from the edited document, keeping the root's
                // other children.
                doc.Save(fileName);
            }
            catch (Exception e)
            {
                // The exception's type name is appended to the message; the caller gets no result
                // value.
                MessageBox.Show("Cannot save the configuration file" + e.GetType().ToString());
            }



        }



        /// <summary>
        /// Fills the caller's arrays from the first XML element of the requested type whose SN
        /// matches SerialNumberID. sensorconfig keeps the caller's length and is first reset to
        /// defaults; equationConfig is replaced. If the XML file is absent, or holds no element of
        /// that type, the text reader runs instead on the same path with a .cfg extension. If
        /// elements of the type exist but none matches, the defaults stay and true is returned.
        /// </summary>
        public bool ReadConfigurationFileXML(String fileName, String SerialNumberID,
                                             ref Configuration.SensorConfiguration[] sensorconfig, ref Configuration.SystemSettings systemconfig,
                                            int tooltype, ref Configuration.EquationConfiguration[] equationConfig)
        {
            if (!File.Exists(fileName))
            {
                // Path.ChangeExtension swaps only the extension, so the text file is looked for
                // next to the XML file under the same base name.
                return ReadConfigurationFile( Path.ChangeExtension(fileName,"cfg"), ref sensorconfig, ref systemconfig, tooltype, ref equationConfig);
            }

            bool okay = true;
            string XML_EntityName = XML_GATEWAY;
            if (tooltype == TOOL_TYPE.ROUTER)                     //Router Setting
            {
                XML_EntityName = XML_ROUTER;

            }
            else if (tooltype == TOOL_TYPE.SYSTEM)                //Gateway Setting
            {
                XML_EntityName = XML_GATEWAY;
            }
            // Cleared here. Within this class only the text reader sets it again, when it upgrades
            // an older layout.
            FormMain.saveConfigFileRequired = false;
            int i;

            //initialize configuration
            for (i = 0; i < sensorconfig.Length; i++)
            {
                // Defaults for every sensor slot: channel IDs numbered from 1, group 1 named
                // GROUP01, alarms at the configuration's minimum and maximum, and empty names.
                // sensorSN, sensorType, kFactor and unitID are not reset and keep whatever the
                // caller had.
                sensorconfig[i].channelID = (ushort)(i + 1);
                sensorconfig[i].channelNameDisplay = "";
                sensorconfig[i].groupNumber = 1;
                sensorconfig[i].groupName = "GROUP01";
                sensorconfig[i].lowAlarm = Configuration.MIN_ALARM;
                sensorconfig[i].lowerHighAlarm = Configuration.MAX_ALARM;
                sensorconfig[i].highAlarm = Configuration.MAX_ALARM;
                sensorconfig[i].channelName = "";
                sensorconfig[i].unitName="";

            }
            
            // Starts empty so that a file with no matching element leaves no stale equations
            // behind.
            equationConfig = new Configuration.EquationConfiguration[0];


            //READ CONFIGURATION FILE
            XDocument records = LoadXmlDocument(fileName);

            // Counts every element of the requested type, whether its SN matches or not. Only a
            // count of zero triggers the .cfg fallback.
            int foundCounter = 0;
            foreach (XElement el in records.Root.Elements(XML_EntityName))
            {

                foundCounter++;
                // The SN is compared as text, so '7' and '07' count as different serial numbers.
                if ((string)el.Attribute("SN") == SerialNumberID)
                {
                    try
                    {
                        // Convert.ToUInt16 of a null string returns 0, so a missing attribute
                        // yields 0 here. The catch fallback runs only for text that is not a
                        // number or does not fit in 16 bits.
                        systemconfig.RecordingRate = Convert.ToUInt16((string)el.Attribute("RecordingRate"));
                    }
                    catch
                    {
                        systemconfig.RecordingRate = 0;
                    }

                    // This conversion has no try of its own, so non-numeric text throws out of the
                    // method to the caller. A missing attribute gives 0.
                    UInt16 totalSensorConfig = Convert.ToUInt16((string)el.Attribute("SensorConfigLength"));
                    // Only router elements restore the system settings below. A gateway element
                    // contributes just RecordingRate, the sensors and the equations.
                    if (XML_EntityName == XML_ROUTER)
                    {
                        try
                        {
                            systemconfig.GatewaySN = Convert.ToUInt16((string)el.Attribute("SN"));
                        }
                        catch
                        {
                            systemconfig.GatewaySN = 0;
                        }

                        // RouterID is first set from the SN and then overwritten by the RouterID
                        // attribute a few steps later. A missing RouterID attribute yields 0
                        // there, not the SN.
                        systemconfig.RouterID = systemconfig.GatewaySN;

                        try
                        {
                            systemconfig.TotalGroups = Convert.ToUInt32((string)el.Attribute("TotalGroups"));
                        }
                        catch
                        {
                            systemconfig.TotalGroups = 1;
                        }

                        try
                        {
                            systemconfig.SamplingRate = Convert.ToUInt16((string)el.Attribute("SamplingRate"));
                        }
                        catch
                        {
                            // Fallbacks such as 3 and 65535 apply only when the attribute holds
                            // malformed text; a missing attribute converts to 0 instead.
                            systemconfig.SamplingRate = 3;
                        }

                        try
                        {
                            systemconfig.SamplingRate2 = Convert.ToUInt16((string)el.Attribute("SamplingRate2"));
                        }
                        catch
                        {
                            systemconfig.SamplingRate2 = 3;
                        }



                        try
                        {
                            systemconfig.SamplingDuration = Convert.ToUInt16((string)el.Attribute("SamplingDuration"));
                        }
                        catch
                        {
                            systemconfig.SamplingDuration = 65535;
                        }

                        try
                        {
                            systemconfig.SamplingDuration2 = Convert.ToUInt16((string)el.Attribute("SamplingDuration2"));
                        }
                        catch
                        {
                            systemconfig.SamplingDuration2 = 65535;
                        }

                        try
                        {
                            systemconfig.ConfigurationID = Convert.ToUInt16((string)el.Attribute("ConfigurationID"));
                        }
                        catch
                        {
                            systemconfig.ConfigurationID = 0;
                        }

                        try
                        {
                            systemconfig.RouterID = Convert.ToUInt16((string)el.Attribute("RouterID"));
                        }
                        catch
                        {
                            systemconfig.RouterID = 0;
                        }

                        try
                        {
                            systemconfig.RadioChannel = Convert.ToUInt16((string)el.Attribute("RadioChannel"));
                        }
                        catch
                        {
                            systemconfig.RadioChannel = 0;
                        }

                        try
                        {
                            systemconfig.RadioChannelSpacer = Convert.ToUInt16((string)el.Attribute("RadioChannelSpacer"));
                        }
                        catch
                        {
                            systemconfig.RadioChannelSpacer = 0;
                        }


                        try
                        {
                            // The explicit string conversion returns null for a missing attribute
                            // without throwing. A missing UnitSet entry therefore stores null, and
                            // the 'kPa' fallback is not reached.
                            systemconfig.UnitSet[0] = (string)el.Attribute("UnitSet0");
                        }
                        catch
                        {
                            systemconfig.UnitSet[0] = "kPa";
                        }

                        try
                        {
                            systemconfig.UnitSet[1] = (string)el.Attribute("UnitSet1");
                        }
                        catch
                        {
                            systemconfig.UnitSet[1] = "degC";
                        }

                        try
                        {
                            systemconfig.UnitSet[2] = (string)el.Attribute("UnitSet2");
                        }
                        catch
                        {
                            systemconfig.UnitSet[2] = "Pulse";
                        }

                        try
                        {
                            systemconfig.AtmosphericPressure = Convert.ToUInt16((string)el.Attribute("AtmosphericPressure"));
                        }
                        catch
                        {
                            systemconfig.AtmosphericPressure = 0;
                        }

                        try
                        {
                            systemconfig.PressureOffset = Convert.ToUInt16((string)el.Attribute("PressureOffset"));
                        }
                        catch
                        {
                            systemconfig.PressureOffset = 0;
                        }

                    }

                    // Sensors are read only when the stored count equals the caller's array
                    // length. Otherwise okay becomes false, the defaults stay, and the equations
                    // are still read.
                    if (totalSensorConfig == sensorconfig.Length)
                    {
                        for (i = 0; i < sensorconfig.Length; i++)
                        {
                            try
                            {
                                ushort checkSN = Convert.ToUInt16((string)el.Attribute("Sensor"+i.ToString()+"sensorSN"));
                            }
                            catch
                            {
                            }
                            try
                            {
                                // Each sensor attribute has its own try with an empty catch, so
                                // malformed text leaves that field at its default or at the
                                // caller's earlier value. A missing numeric attribute converts to
                                // 0, and a missing string one to null. A missing lowAlarm
                                // therefore replaces the MIN_ALARM default with 0.
                                sensorconfig[i].channelID = Convert.ToUInt16((string)el.Attribute("Sensor"+i.ToString()+"channelID"));
                            }
                            catch
                            {

                            }

                            try
                            {
                                // kFactor and the alarms are parsed with the current culture,
                                // which matches the culture-dependent ToString used when they were
                                // written.
                                sensorconfig[i].kFactor = Convert.ToSingle((string)el.Attribute("Sensor"+i.ToString()+"kFactor"));
                            }
                            catch
                            {

                            }

                           
                            try
                            {
                                sensorconfig[i].sensorSN = Convert.ToUInt16((string)el.Attribute("Sensor"+i.ToString()+"sensorSN"));
                            }
                            catch
                            {

                            }

                            try
                            {
                                sensorconfig[i].sensorType = Convert.ToUInt16((string)el.Attribute("Sensor"+i.ToString()+"sensorType"));
                            }
                            catch
                            {

                            }

                            try
                            {
                                sensorconfig[i].groupNumber = Convert.ToUInt16((string)el.Attribute("Sensor"+i.ToString()+"groupNumber"));
                            }
                            catch
                            {
                            }

                            try
                            {
                                sensorconfig[i].groupName = (string)el.Attribute("Sensor"+i.ToString()+"groupName");
                            }
                            catch
                            {
                            }

                            try
                            {
                                sensorconfig[i].unitID = Convert.ToUInt16((string)el.Attribute("Sensor"+i.ToString()+"unitID"));
                            }
                            catch
                            {
                            }

                            try
                            {
                                sensorconfig[i].unitName = (string)el.Attribute("Sensor"+i.ToString()+"unitName");
                            }
                            catch
                            {
                            }

                            try
                            {
                                sensorconfig[i].highAlarm = Convert.ToSingle((string)el.Attribute("Sensor"+i.ToString()+"highAlarm"));
                            }
                            catch
                            {
                            }

                            try
                            {
                                sensorconfig[i].lowAlarm = Convert.ToSingle((string)el.Attribute("Sensor"+i.ToString()+"lowAlarm"));
                            }
                            catch
                            {
                            }

                            try
                            {
                                sensorconfig[i].lowerHighAlarm = Convert.ToSingle((string)el.Attribute("Sensor"+i.ToString()+"lowerHighAlarm"));
                            }
                            catch
                            {
                            }

                            try
                            {
                                sensorconfig[i].channelName = (string)el.Attribute("Sensor"+i.ToString()+"channelName");
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        okay = false;
                    }


                    //equations
                    UInt16 totalEquationConfig;
                    try
                    {
                        // A missing or malformed count gives zero equations.
                        totalEquationConfig = Convert.ToUInt16((string)el.Attribute("EquationConfigLength"));
                    }
                    catch {
                        totalEquationConfig = 0;
                    }
                    // The array is replaced with one of the stored size. Each field falls back to
                    // 0 or an empty string when its text is malformed.
                    equationConfig = new Configuration.EquationConfiguration[totalEquationConfig];
                    for (i = 0; i < equationConfig.Length; i++)
                    {
                        try
                        {
                            equationConfig[i].sensorNumber = Convert.ToUInt16((string)el.Attribute("Equation" + i.ToString() + "sensorNumber"));
                        }
                        catch 
                        {
                            equationConfig[i].sensorNumber=0;
                        }

                        try
                        {
                            equationConfig[i].channelName = (string)el.Attribute("Equation" + i.ToString() + "channelName");
                        }
                        catch 
                        {
                            equationConfig[i].channelName="";
                        }

                        try
                        {
                            equationConfig[i].equationType = Convert.ToUInt16((string)el.Attribute("Equation" + i.ToString() + "equationType"));
                        }
                        catch 
                        {
                            equationConfig[i].equationType = 0;
                        }

                        try
                        {
                            equationConfig[i].windowLength = Convert.ToUInt16((string)el.Attribute("Equation" + i.ToString() + "windowLength"));
                        }
                        catch 
                        {
                            equationConfig[i].windowLength=0;
                        }

                        try
                        {
                            equationConfig[i].groupNumber = Convert.ToUInt16((string)el.Attribute("Equation" + i.ToString() + "groupNumber"));
                        }
                        catch 
                        {
                            equationConfig[i].groupNumber = 0;
                        }

                        try
                        {
                            equationConfig[i].groupName = (string)el.Attribute("Equation" + i.ToString() + "groupName");
                        }
                        catch
                        {
                            equationConfig[i].groupName = "";
                        }

                        try
                        {
                            equationConfig[i].unitID = Convert.ToUInt16((string)el.Attribute("Equation" + i.ToString() + "unitID"));
                        }
                        catch 
                        {
                            equationConfig[i].unitID = 0;
                        }

                        try
                        {
                            equationConfig[i].unitName = (string)el.Attribute("Equation" + i.ToString() + "unitName");
                        }
                        catch
                        {
                            equationConfig[i].unitName = "";
                        }

                        try
                        {
                            equationConfig[i].highAlarm = Convert.ToSingle((string)el.Attribute("Equation" + i.ToString() + "highAlarm"));
                        }
                        catch 
                        {
                            equationConfig[i].highAlarm = 0;
                        }

                        try
                        {
                            equationConfig[i].lowAlarm = Convert.ToSingle((string)el.Attribute("Equation" + i.ToString() + "lowAlarm"));
                        }
                        catch 
                        {
                            equationConfig[i].lowAlarm = 0;
                        }

                      
                    }


                    // Stops at the first element whose SN matches, so later duplicates are
                    // ignored.
                    break;
                }
            }
            
            // Reached only when the file has no element of the requested type at all. The text
            // reader then sets the outputs, starting from the defaults filled above.
            if(foundCounter == 0)
            {
                return ReadConfigurationFile( Path.ChangeExtension(fileName,"cfg"), ref sensorconfig, ref systemconfig, tooltype, ref equationConfig);
            }

            // False only when the matched element's sensor count differed from the caller's array
            // length.
            return okay;

        }

        /// <summary>
        /// Loads with DTD processing prohibited and no resolver. A document containing a DTD raises
        /// an XmlException, and no external resource is fetched while parsing. The reader is
        /// disposed after the load; the returned XDocument does not depend on it.
        /// </summary>
        private static XDocument LoadXmlDocument(string fileName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Copies the lines after the fixed title into reportconfig in order, up to the array's
        /// length. Extra lines are ignored, and a short file leaves the remaining entries as the
        /// caller had them. Returns false if the file is absent or its first line is not exactly
        /// the title.
        /// </summary>
        public bool ReadReportConfigurationFile(String filename,ref String[] reportconfig)
        {
            if (File.Exists(filename))
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    try
                    {
                        String header = sr.ReadLine();
                        if (header == "PPS33 REPORT Configuration File(DO NOT MODIFY THIS FILE)")
                        {
                            int i = 0;
                            while ((header = sr.ReadLine()) != null)
                            {

                                // Reading continues after the array is full, so the whole file is
                                // consumed even though nothing more is stored.
                                if (i < reportconfig.Length)
                                {
                                    reportconfig[i] = header;
                                    i++;
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overwrites the file with the title line that ReadReportConfigurationFile checks for,
        /// then writes each entry on its own line.
        /// </summary>
        public bool WriteReportConfigurationFile(String filename, String[] reportconfig)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    sw.WriteLine("PPS33 REPORT Configuration File(DO NOT MODIFY THIS FILE)");


                    for (int i = 0; i < reportconfig.Length; i++)
                    {
                        sw.WriteLine(reportconfig[i]);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot save report configuration file");
                return false;
            }
        }



        /// <summary>
        /// Parses the text configuration for one tool type. The router path allocates a new
        /// sensorconfig sized by the file; the gateway path fills the caller's array and requires
        /// the file's sensor count to match it. Each path also captures the other type's section
        /// into a field for WriteConfigurationFile. A parse error inside the file ends reading with
        /// false and can leave the outputs partly filled.
        /// </summary>
        public bool ReadConfigurationFile(String filename, ref Configuration.SensorConfiguration[] sensorconfig,
                                            ref Configuration.SystemSettings systemsettings,
                                            int tooltype, ref Configuration.EquationConfiguration[] equationConfig)
        {
            bool okay = true;

            // Equations are cleared up front, so a file without an equation block yields none.
            equationConfig = new Configuration.EquationConfiguration[0];
            FormMain.saveConfigFileRequired = false;
            if (tooltype == TOOL_TYPE.ROUTER)  //router config
            {
                if (File.Exists(filename))
                {
                    using (StreamReader sr = new StreamReader(filename))
                    {
                        try
                        {
                            String header = sr.ReadLine();
                            // The title must match exactly, including case and spacing.
                            if (header == "PPS33 Router Configuration File(DO NOT MODIFY THIS FILE OR DasView WILL NOT WORK CORRECTLY!)")
                            {
                                header = sr.ReadLine();
                                // Second line: ConfigurationID, sensor count and RouterID. This
                                // split keeps empty entries, so field positions follow the commas
                                // exactly.
                                string[] words = header.Split(new char[] { ',' });

                                systemsettings.ConfigurationID = UInt16.Parse(words[0]);
                                uint sensorconfigLen = uint.Parse(words[1]);
                                systemsettings.RouterID = UInt16.Parse(words[2]);
                                // A new array sized by the file replaces the caller's, and the ref
                                // parameter hands it back.
                                sensorconfig = new Configuration.SensorConfiguration[sensorconfigLen];
                                for (int i = 0; i < sensorconfigLen; i++)
                                {
                                    header = sr.ReadLine();
                                    words = header.Split(new char[] { ',' });
                                    sensorconfig[i].channelID = UInt16.Parse(words[0]);
                                    sensorconfig[i].channelName = words[1];
                                    sensorconfig[i].sensorSN = UInt16.Parse(words[2]);
                                    sensorconfig[i].sensorType = UInt16.Parse(words[3]);
                                    sensorconfig[i].kFactor = float.Parse(words[4]);
                                    sensorconfig[i].groupNumber = uint.Parse(words[5]);
                                    // A stored group 0 is read as group 1, so group numbers start
                                    // at 1.
                                    if (sensorconfig[i].groupNumber == 0)
                                    {
                                        sensorconfig[i].groupNumber = 1;
                                    }
                                    sensorconfig[i].groupName = words[6];
                                    sensorconfig[i].unitID = uint.Parse(words[7]);
                                    sensorconfig[i].unitName = words[8];
                                    sensorconfig[i].highAlarm = float.Parse(words[9]);
                                    sensorconfig[i].lowerHighAlarm = float.Parse(words[10]);

                                    // The router layout stores no low alarm, so each read resets
                                    // it to the configured minimum.
                                    sensorconfig[i].lowAlarm = Configuration.MIN_ALARM;
                                }

                                //systemsettings
                                header = sr.ReadLine();
                                // Empty entries are removed on this line, so an empty unit name
                                // would shift every later field one place left.
                                words = header.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                systemsettings.SamplingRate = UInt16.Parse(words[0]);
                                systemsettings.RecordingRate = UInt32.Parse(words[1]);
                                systemsettings.RadioChannel = UInt16.Parse(words[2]);
                                systemsettings.RadioChannelSpacer = UInt32.Parse(words[3]);
                                systemsettings.TotalChannels = UInt32.Parse(words[4]);
                                systemsettings.TotalGroups = UInt32.Parse(words[5]);

                                systemsettings.UnitSet[0] = words[6];
                                systemsettings.UnitSet[1] = words[7];
                                systemsettings.UnitSet[2] = words[8];


                                // Eleven fields carry AtmosphericPressure and PressureOffset. A
                                // shorter line is taken as the older layout: both pressure values
                                // get defaults, each sensor's unit is derived from its type, the
                                // unit set is reset, and saveConfigFileRequired is raised for the
                                // rest of the program.
                                if (words.Length == 11) //for backward compatability
                                {
                                    systemsettings.AtmosphericPressure = UInt16.Parse(words[9]);
                                    systemsettings.PressureOffset = UInt16.Parse(words[10]);
                                }
                                else
                                {
                                    systemsettings.AtmosphericPressure = 143;
                                    systemsettings.PressureOffset = 0;

                                    //UNIT
                                    for (int i = 0; i < sensorconfigLen; i++)
                                    {
                                        // Every type gets unit ID 0, and any type other than
                                        // temperature or flow gets the same unit name as pressure.
                                        if (sensorconfig[i].sensorType == Sensor.SENSOR_TYPE_PRESSURE)//sensor: pressure
                                        {
                                            sensorconfig[i].unitID = 0;
                                            sensorconfig[i].unitName = "kPaa";
                                        }
                                        else if (sensorconfig[i].sensorType == Sensor.SENSOR_TYPE_TEMPERATURE)//temperature
                                        {
                                            sensorconfig[i].unitID = 0;
                                            sensorconfig[i].unitName = "degC";
                                        }
                                        else if (sensorconfig[i].sensorType == Sensor.SENSOR_TYPE_FLOW)//flow
                                        {
                                            sensorconfig[i].unitID = 0;
                                            sensorconfig[i].unitName = "Pulse";
                                        }
                                        else //others:?
                                        {
                                            sensorconfig[i].unitID = 0;
                                            sensorconfig[i].unitName = "kPaa";
                                        }


                                    }

                                    systemsettings.UnitSet[0] = "kPa";
                                    systemsettings.UnitSet[1] = "degC";
                                    systemsettings.UnitSet[2] = "Pulse";

                                    FormMain.saveConfigFileRequired = true;
                                }

                                //equation
                                header = sr.ReadLine();
                                // The marker check needs a line of at least four characters
                                // starting with '***'. A null header at end of file skips the
                                // block.
                                if ((header!=null)&&(header.Length>3)&&(header[0]=='*')&&(header[1]=='*')&&(header[2]=='*'))
                                {
                                    header = sr.ReadLine();
                                    string[] equationwords = header.Split(new char[] { ',' });
                                    UInt32 equationNum = UInt32.Parse(equationwords[0]);
                                    equationConfig = new Configuration.EquationConfiguration[equationNum];
                                    for (int i = 0; i < equationNum; i++)
                                    {
                                        header = sr.ReadLine();
                                        equationwords = header.Split(new char[] { ',' });
                                        equationConfig[i].sensorNumber = UInt16.Parse(equationwords[0]);
                                        equationConfig[i].channelName = equationwords[1];
                                        equationConfig[i].equationType = UInt16.Parse(equationwords[2]);
                                        equationConfig[i].windowLength = UInt16.Parse(equationwords[3]);
                                        equationConfig[i].groupNumber = UInt16.Parse(equationwords[4]);
                                        if (equationConfig[i].groupNumber == 0)
                                        {
                                            equationConfig[i].groupNumber = 1;
                                        }
                                        equationConfig[i].groupName = equationwords[5];
                                        equationConfig[i].unitID = UInt16.Parse(equationwords[6]);
                                        equationConfig[i].unitName = equationwords[7];
                                        equationConfig[i].highAlarm = float.Parse(equationwords[8]);
                                        equationConfig[i].lowAlarm = float.Parse(equationwords[9]);
                                        // sensorNumber is 1-based: an equation on sensor 3 takes
                                        // the unit of sensorconfig[2]. A number outside 1 to the
                                        // sensor count keeps the unit read from its own line.
                                        if (equationConfig[i].sensorNumber > 0 && equationConfig[i].sensorNumber <= sensorconfig.Length)
                                        {
                                            equationConfig[i].unitName = sensorconfig[equationConfig[i].sensorNumber - 1].unitName;
                                            equationConfig[i].unitID = sensorconfig[equationConfig[i].sensorNumber - 1].unitID;
                                        }

                                        
                                    }

                                    // Adds the equations back onto the channel total, which
                                    // WriteConfigurationFile stored without them.
                                    systemsettings.TotalChannels += equationNum;

                                    // The line after the equations may start the gateway section.
                                    header = sr.ReadLine();


                                }

                                #region Redirect to Gateway Settings Procedure - 13-06-2016
                                // Cleared so that a file without a gateway section does not keep
                                // one captured by an earlier read.
                                configfilePPS33Gateway = "";
                                // The gateway section is captured only if it starts on the line
                                // read last. The text is kept with CRLF endings so
                                // WriteConfigurationFile can write it back unchanged.
                                if (header == "PPS33 Gateway Configuration File(DO NOT MODIFY THIS FILE OR DasView WILL NOT WORK CORRECTLY!)")
                                {
                                    // Reads to end of file, so the gateway section's equation
                                    // block, if any, is captured along with it.
                                    while (header != null)
                                    {
                                        configfilePPS33Gateway = configfilePPS33Gateway + header + "\r\n";
                                        header = sr.ReadLine();
                                    }
                                }
                                #endregion

                            }
                            else if (header == "PPS33 Gateway Configuration File(DO NOT MODIFY THIS FILE OR DasView WILL NOT WORK CORRECTLY!)")
                            {
                                // A file holding only a gateway section is kept whole, so a later
                                // router save writes it back. No router settings were found,
                                // though, so the read reports false.
                                configfilePPS33Gateway = "";
                                while (header != null)
                                {
                                    configfilePPS33Gateway = configfilePPS33Gateway + header + "\r\n";
                                    header = sr.ReadLine();
                                }
                                okay = false;
                            }
                            else
                            {
                                // Any other title leaves the caller's sensor array untouched and
                                // reports false.
                                okay = false;
                            }
                        }
                        catch (Exception)
                        {
                            // A parse error partway leaves the fields set so far, including a
                            // newly allocated sensorconfig whose later entries still hold default
                            // values.
                            okay = false;
                        }
                    }

                }
                else
                {
                    okay = false;
                }
            }
            else if (tooltype == TOOL_TYPE.SYSTEM) //Gateway config
            {
                // Channel IDs are zeroed first. The paths that fill in defaults renumber them from
                // 1.
                for (int i = 0; i < sensorconfig.Length; i++)
                {
                    sensorconfig[i].channelID = 0;
                }

                if (File.Exists(filename))
                {
                    // This reader is not in a using block; the finally below disposes it on every
                    // exit from the try.
                    StreamReader sr = new StreamReader(filename);
                    {
                        try
                        {
                            String header = sr.ReadLine();

                            //Save to variable
                            configfilePPS33Router = "";

                            // Everything from the router title up to, but not including, the
                            // gateway title is kept with CRLF endings for WriteConfigurationFile.
                            // If the file starts with the gateway title, the router text stays
                            // empty.
                            if (header == "PPS33 Router Configuration File(DO NOT MODIFY THIS FILE OR DasView WILL NOT WORK CORRECTLY!)")
                            {
                                // The loop also stops at end of file. A file without a gateway
                                // section leaves header null, and nothing more is parsed.
                                while ((header != null) && (header != "PPS33 Gateway Configuration File(DO NOT MODIFY THIS FILE OR DasView WILL NOT WORK CORRECTLY!)"))
                                {
                                    configfilePPS33Router = configfilePPS33Router + header + "\r\n";
                                    header = sr.ReadLine();
                                }


                            }

                            if (header == "PPS33 Gateway Configuration File(DO NOT MODIFY THIS FILE OR DasView WILL NOT WORK CORRECTLY!)")
                            {

                                header = sr.ReadLine();
                                string[] words = header.Split(new char[] { ',' });
                                // Only the sensor count is used from this line. If it differs from
                                // the caller's array length, all sensors are reset to defaults and
                                // the read reports false.
                                uint sensorconfigLen = uint.Parse(words[1]);
                                if (sensorconfig.Length != sensorconfigLen)
                                {
                                    for (int i = 0; i < sensorconfig.Length; i++)
                                    {
                                        sensorconfig[i].channelID = (UInt16)(i + 1);
                                        sensorconfig[i].groupNumber = 1;
                                        sensorconfig[i].groupName = "GROUP01";
                                        sensorconfig[i].lowAlarm = Configuration.MIN_ALARM;
                                        sensorconfig[i].lowerHighAlarm = Configuration.MAX_ALARM;
                                        sensorconfig[i].highAlarm = Configuration.MAX_ALARM;
                                    }
                                    okay = false;
                                }
                                else
                                {
                                    for (int i = 0; i < sensorconfig.Length && i < sensorconfigLen; i++)
                                    {
                                        // Each sensor takes one line, in order. A line with too
                                        // few fields throws on the field index, and the catch
                                        // reports false.
                                        header = sr.ReadLine();
                                        words = header.Split(new char[] { ',' });
                                        sensorconfig[i].channelID = UInt16.Parse(words[0]);
                                        sensorconfig[i].sensorSN = UInt16.Parse(words[1]);
                                        // Field 2, the sensor type, is skipped, so sensorType
                                        // keeps the caller's value.
                                        sensorconfig[i].groupNumber = uint.Parse(words[3]);
                                        if (sensorconfig[i].groupNumber == 0)
                                        {
                                            sensorconfig[i].groupNumber = 1;
                                        }
                                        sensorconfig[i].groupName = words[4];
                                        sensorconfig[i].highAlarm = float.Parse(words[5]);
                                        sensorconfig[i].lowerHighAlarm = float.Parse(words[6]);
                                        sensorconfig[i].channelName = words[7];
                                        sensorconfig[i].lowAlarm = Configuration.MIN_ALARM;
                                    }

                                    //systemsettings
                                    header = sr.ReadLine();
                                    words = header.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                    // Only RecordingRate, the second field, is restored from the
                                    // gateway system line.
                                    systemsettings.RecordingRate = UInt16.Parse(words[1]);
                                }

                                //equation
                                header = sr.ReadLine();
                                // Gateway equations are taken as stored. Unlike on the router
                                // path, their units are not copied from the sensors and
                                // TotalChannels is not increased.
                                if ((header != null) && (header.Length > 3) && (header[0] == '*') && (header[1] == '*') && (header[2] == '*'))
                                {
                                    header = sr.ReadLine();
                                    string[] equationwords = header.Split(new char[] { ',' });
                                    UInt32 equationNum = UInt32.Parse(equationwords[0]);
                                    equationConfig = new Configuration.EquationConfiguration[equationNum];
                                    for (int i = 0; i < equationNum; i++)
                                    {
                                        header = sr.ReadLine();
                                        equationwords = header.Split(new char[] { ',' });
                                        equationConfig[i].sensorNumber = UInt16.Parse(equationwords[0]);
                                        equationConfig[i].channelName = equationwords[1];
                                        equationConfig[i].equationType = UInt16.Parse(equationwords[2]);
                                        equationConfig[i].windowLength = UInt16.Parse(equationwords[3]);
                                        equationConfig[i].groupNumber = UInt16.Parse(equationwords[4]);
                                        if (equationConfig[i].groupNumber == 0)
                                        {
                                            equationConfig[i].groupNumber = 1;
                                        }
                                        equationConfig[i].groupName = equationwords[5];
                                        equationConfig[i].unitID = UInt16.Parse(equationwords[6]);
                                        equationConfig[i].unitName = equationwords[7];
                                        equationConfig[i].highAlarm = float.Parse(equationwords[8]);
                                        equationConfig[i].lowAlarm = float.Parse(equationwords[9]);
                                    }
                                }
                            }

                        }
                        catch (Exception)
                        {
                            okay = false;
                        }
                        finally
                        {

                            //Add File Opened bug fix
                            if(sr!=null)
                            {
                                // Releases the file handle whether parsing finished, failed or
                                // returned early.
                                sr.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    // With no file, every sensor gets the same defaults as on a count mismatch,
                    // and the read reports false.
                    for (int i = 0; i < sensorconfig.Length; i++)
                    {
                        sensorconfig[i].channelID = (UInt16)(i + 1);
                        sensorconfig[i].groupNumber = 1;
                        sensorconfig[i].groupName = "GROUP01";
                        sensorconfig[i].lowAlarm = Configuration.MIN_ALARM;
                        sensorconfig[i].lowerHighAlarm = Configuration.MAX_ALARM;
                        sensorconfig[i].highAlarm = Configuration.MAX_ALARM;

                    }
                    okay = false;
                }

            }
            else // error: No such tool type
            {
                // Any tool type other than router or system is rejected.
                okay = false;
            }
            return okay;
        }


        /// <summary>
        /// Writes a tagged text export between [BEGIN] and [END]. Each line is a 7-character key
        /// '[NNNNN]' followed directly by its value. System fields use keys 00001 to 00033 in a
        /// fixed order, then come three counts at 10000, 20000 and 30000, then the per-item lines.
        /// ReadConfigurationFileImport depends on both the key text and this order. Any exception
        /// returns false without a message.
        /// </summary>
        public bool WriteConfigurationFileExport(string fileName, Configuration.SensorConfiguration[] sensorconfig, Configuration.SystemSettings systemconfig,
                                                Configuration.EquationConfiguration[] equationconfig, string[] nameondisplay, int toolType)
        {
            try
            {
                using (TextWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("[BEGIN]");
                    // The tool type comes first so the importer can refuse a file made for a
                    // different type.
                    sw.WriteLine("[00001]" + toolType);

                    sw.WriteLine("[00002]" + systemconfig.UnitSet[0]);
                    sw.WriteLine("[00003]" + systemconfig.UnitSet[1]);
                    sw.WriteLine("[00004]" + systemconfig.UnitSet[2]);
                    sw.WriteLine("[00005]" + systemconfig.SamplingRate);
                    sw.WriteLine("[00006]" + systemconfig.RecordingRate);
                    sw.WriteLine("[00007]" + systemconfig.ModbusSlaveAddress);
                    sw.WriteLine("[00008]" + systemconfig.CommunicationType);
                    sw.WriteLine("[00009]" + systemconfig.DataFormatType);
                    sw.WriteLine("[00010]" + systemconfig.ParityModeType);
                    sw.WriteLine("[00011]" + systemconfig.ParityEnabledType);
                    sw.WriteLine("[00012]" + systemconfig.StopBitsType);
                    sw.WriteLine("[00013]" + systemconfig.BaudRateType);
                    sw.WriteLine("[00014]" + systemconfig.PushDataRate);
                    sw.WriteLine("[00015]" + systemconfig.GSMID);
                    sw.WriteLine("[00016]" + systemconfig.PressureUnit);
                    sw.WriteLine("[00017]" + systemconfig.AtmosphericPressure);
                    sw.WriteLine("[00018]" + systemconfig.PressureOffset);
                    sw.WriteLine("[00019]" + systemconfig.TemperatureUnit);
                    sw.WriteLine("[00020]" + systemconfig.FlowUnit);
                    // An empty LSDID is written as a single space. The importer rejects any system
                    // line of seven characters or fewer, and a bare key would be exactly seven.
                    sw.WriteLine("[00021]" + (systemconfig.LSDID == "" ? " " : systemconfig.LSDID));
                    sw.WriteLine("[00022]" + systemconfig.XBEEPreambleID);
                    sw.WriteLine("[00023]" + systemconfig.RadioChannel);
                    
                    sw.WriteLine("[00024]" + systemconfig.ConfigurationID);
                    sw.WriteLine("[00025]" + systemconfig.RouterID);

                    sw.WriteLine("[00026]" + systemconfig.SamplingRate2);
                    sw.WriteLine("[00027]" + systemconfig.SamplingDuration);
                    sw.WriteLine("[00028]" + systemconfig.SamplingDuration2);
                    sw.WriteLine("[00029]" + systemconfig.SerialPortDisabled);
                    //LoRa
                    sw.WriteLine("[00030]" + systemconfig.LoraRadioChannel);
                    sw.WriteLine("[00031]" + systemconfig.LoraMode);
                    sw.WriteLine("[00032]" + systemconfig.LoraSyncword);
                    sw.WriteLine("[00033]" + systemconfig.LoraPowerLevel);



                    // The counts come before the item lines so the importer allocates each array
                    // before filling it.
                    sw.WriteLine("[10000]" + sensorconfig.Length);
                    sw.WriteLine("[20000]" + nameondisplay.Length);
                    sw.WriteLine("[30000]" + equationconfig.Length);



                    for (int i = 0; i < sensorconfig.Length; i++)
                    {
                        // Sensor keys are '[1', a two-digit index, a two-digit field number and
                        // ']'; sensor 3's kFactor is '[10304]'. The two-digit index field holds 0
                        // to 99.
                        sw.WriteLine("[1" + i.ToString("D2") + "01]" + sensorconfig[i].channelID);
                        sw.WriteLine("[1" + i.ToString("D2") + "02]" + sensorconfig[i].sensorSN);
                        sw.WriteLine("[1" + i.ToString("D2") + "03]" + sensorconfig[i].sensorType);
                        sw.WriteLine("[1" + i.ToString("D2") + "04]" + sensorconfig[i].kFactor);
                        sw.WriteLine("[1" + i.ToString("D2") + "05]" + sensorconfig[i].channelName);
                        sw.WriteLine("[1" + i.ToString("D2") + "06]" + sensorconfig[i].groupNumber);
                        sw.WriteLine("[1" + i.ToString("D2") + "07]" + sensorconfig[i].lowerHighAlarm);
                        sw.WriteLine("[1" + i.ToString("D2") + "08]" + sensorconfig[i].highAlarm);
                    }

                    for (int i = 0; i < nameondisplay.Length; i++)
                    {
                        // Display names use '[2', the index and field 01; index 5 gives '[20501]'.
                        sw.WriteLine("[2" + i.ToString("D2") + "01]" + nameondisplay[i]);
                    }

                    for (int i = 0; i < equationconfig.Length; i++)
                    {
                        // Equation keys follow the same pattern with '[3' and fields 01 to 10;
                        // field 10 of equation 0 is '[30010]'.
                        sw.WriteLine("[3" + i.ToString("D2") + "01]" + equationconfig[i].channelID);
                        sw.WriteLine("[3" + i.ToString("D2") + "02]" + equationconfig[i].sensorNumber);
                        sw.WriteLine("[3" + i.ToString("D2") + "03]" + equationconfig[i].channelName);
                        sw.WriteLine("[3" + i.ToString("D2") + "04]" + equationconfig[i].equationType);
                        sw.WriteLine("[3" + i.ToString("D2") + "05]" + equationconfig[i].windowLength);
                        sw.WriteLine("[3" + i.ToString("D2") + "06]" + equationconfig[i].groupName);
                        sw.WriteLine("[3" + i.ToString("D2") + "07]" + equationconfig[i].channelName);
                        sw.WriteLine("[3" + i.ToString("D2") + "08]" + equationconfig[i].groupNumber);
                        sw.WriteLine("[3" + i.ToString("D2") + "09]" + equationconfig[i].lowAlarm);
                        sw.WriteLine("[3" + i.ToString("D2") + "10]" + equationconfig[i].highAlarm);
                    }
                    sw.WriteLine("[END]");
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Reads a file made by WriteConfigurationFileExport back into the caller's structures. The
        /// first line must be [BEGIN] and the second must carry the current tool type. System
        /// fields are then taken by position, and item lines are dispatched by key until [END] or
        /// end of file. Format problems return false with a message; parse or index errors return
        /// false without one.
        /// </summary>
        public bool ReadConfigurationFileImport(String filename, ref Configuration.SensorConfiguration[] sensorconfig,
                                              ref Configuration.SystemSettings systemconfig,
                                              ref Configuration.EquationConfiguration[] equationconfig,
                                              ref string[] nameondisplay,
                                              int tooltype)
        {

            FormMain.saveConfigFileRequired = false;
            if (File.Exists(filename))
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    try
                    {
                        String header;
                        if ((header = sr.ReadLine()) != null)
                        {
                            if (header != "[BEGIN]")
                            {
                                MessageBox.Show("Wrong file format. Please check");
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Wrong file format. Please check");
                            return false;
                        }

                        if ((header = sr.ReadLine()) == null)
                        {
                            MessageBox.Show("The file is not complete. Please check");
                            return false;
                        }
                        // Values start after the seven-character key, so a line holding only the
                        // key, or less, is rejected.
                        if (header.Length <= 7)
                        {
                            MessageBox.Show("Wrong file format. Please check");
                            return false;
                        }
                        // The value is compared as text: with tooltype 1, the line must read
                        // '[00001]1' exactly, with no trailing spaces.
                        if (header.Substring(7) != tooltype.ToString())
                        {
                            MessageBox.Show("The tool type in the file is different from the current one. Please check");
                            return false;
                        }


                        if ((header = sr.ReadLine()) == null)
                        {
                            MessageBox.Show("The file is not complete. Please check");
                            return false;
                        }
                        if (header.Length <= 7)
                        {
                            MessageBox.Show("Wrong file format. Please check");
                            return false;
                        }




                        // The switch uses the loop counter, not the key, so system lines must
                        // appear in exactly the exporter's order: the third line fills UnitSet[0],
                        // the fourth UnitSet[1], and so on. The loop runs while keys start with
                        // '[0'. Keys 34 to 99 are read and ignored, and the first line without
                        // that prefix is left in header for the item loop.
                        for (int i = 2; i < 100 && header.Length > 7 && header[1] == '0'; i++)
                        {
                            switch (i)
                            {
                                case 2:
                                    {
                                        systemconfig.UnitSet[0] = header.Substring(7);
                                        break;
                                    }
                                case 3:
                                    {
                                        systemconfig.UnitSet[1] = header.Substring(7);
                                        break;
                                    }
                                case 4:
                                    {
                                        systemconfig.UnitSet[2] = header.Substring(7);
                                        break;
                                    }
                                case 5:
                                    {
                                        // Numeric system fields use Parse. A malformed value
                                        // throws, and the import returns false with no message
                                        // while the fields assigned before it keep their new
                                        // values.
                                        systemconfig.SamplingRate = UInt16.Parse(header.Substring(7));
                                        break;
                                    }
                                case 6:
                                    {
                                        systemconfig.RecordingRate = UInt32.Parse(header.Substring(7));
                                        break;
                                    }
                                case 7:
                                    {
                                        systemconfig.ModbusSlaveAddress = UInt16.Parse(header.Substring(7));
                                        break;
                                    }
                                case 8:
                                    {
                                        systemconfig.CommunicationType = int.Parse(header.Substring(7));
                                        break;
                                    }
                                case 9:
                                    {
                                        systemconfig.DataFormatType = int.Parse(header.Substring(7));
                                        break;
                                    }
                                case 10:
                                    {
                                        systemconfig.ParityModeType = int.Parse(header.Substring(7));
                                        break;
                                    }
                                case 11:
                                    {
                                        systemconfig.ParityEnabledType = int.Parse(header.Substring(7));
                                        break;
                                    }
                                case 12:
                                    {
                                        systemconfig.StopBitsType = int.Parse(header.Substring(7));
                                        break;
                                    }
                                case 13:
                                    {
                                        systemconfig.BaudRateType = int.Parse(header.Substring(7));
                                        break;
                                    }
                                case 14:
                                    {
                                        systemconfig.PushDataRate = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 15:
                                    {
                                        systemconfig.GSMID = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 16:
                                    {
                                        systemconfig.PressureUnit = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 17:
                                    {
                                        systemconfig.AtmosphericPressure = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 18:
                                    {
                                        systemconfig.PressureOffset = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 19:
                                    {
                                        systemconfig.TemperatureUnit = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 20:
                                    {
                                        systemconfig.FlowUnit = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 21:
                                    {
                                        // Stored as read, so an exported empty LSDID comes back as
                                        // a single space.
                                        systemconfig.LSDID = header.Substring(7);
                                        break;
                                    }

                                case 22:
                                    {
                                        systemconfig.XBEEPreambleID = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 23:
                                    {
                                        systemconfig.RadioChannel =UInt32.Parse(header.Substring(7));
                                        break;
                                    }

                                case 24:
                                    {
                                        systemconfig.ConfigurationID = UInt16.Parse(header.Substring(7));
                                        break;
                                    }
                                case 25:
                                    {
                                        systemconfig.RouterID = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 26:
                                    {
                                        systemconfig.SamplingRate2 = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 27:
                                    {
                                        systemconfig.SamplingDuration = UInt16.Parse(header.Substring(7));
                                        break;
                                    }
                                case 28:
                                    {
                                        systemconfig.SamplingDuration2 = UInt16.Parse(header.Substring(7));
                                        break;
                                    }

                                case 29:
                                    {
                                        // Byte.Parse limits these fields to 0 through 255; a
                                        // larger value throws and ends the import.
                                        systemconfig.SerialPortDisabled = Byte.Parse(header.Substring(7));
                                        break;
                                    }

                                case 30:
                                    {
                                        systemconfig.LoraRadioChannel = Byte.Parse(header.Substring(7));
                                        break;
                                    }

                                case 31:
                                    {
                                        systemconfig.LoraMode = Byte.Parse(header.Substring(7));
                                        break;
                                    }

                                case 32:
                                    {
                                        systemconfig.LoraSyncword = Byte.Parse(header.Substring(7));
                                        break;
                                    }
                                case 33:
                                    {
                                        systemconfig.LoraPowerLevel = Byte.Parse(header.Substring(7));
                                        break;
                                    }

                            }


                            // Each pass reads the next line and rejects end of file, or a line
                            // with nothing after its key, before the next field is assigned.
                            if ((header = sr.ReadLine()) == null)
                            {
                                MessageBox.Show("The file is not complete. Please check");
                                return false;
                            }
                            if (header.Length <= 7)
                            {
                                MessageBox.Show("Wrong file format. Please check");
                                return false;
                            }
                        }

                        // Item loop: dispatches on the key's second character, and lines with any
                        // other prefix are skipped.
                        while (true)
                        {
                            if (header == "[END]") break;
                            // This check allows exactly seven characters, unlike the earlier ones.
                            // A key with an empty value is accepted here: it stores an empty
                            // string, or fails when parsed as a number.
                            if (header.Length < 7)
                            {
                                MessageBox.Show("Wrong file format. Please check");
                                return false;
                            }

                            if (header.Substring(0, 2) == "[1")
                            {
                                // '[10000]' has index 00 and field 00 and allocates a new array of
                                // the given size. Field numbers start at 01, so no sensor line
                                // collides with it. Without this line, sensor lines write into the
                                // caller's existing array.
                                if (header.Substring(4, 2) == "00")
                                {
                                    sensorconfig = new Configuration.SensorConfiguration[Int32.Parse(header.Substring(7))];
                                }
                                else
                                {
                                    if (header.Substring(4, 2) == "01")
                                    {
                                        // Characters 2-3 are the item index and 4-5 the field, so
                                        // '[10304]' sets field 04 of sensor 03. An index past the
                                        // array's end throws, and the import returns false.
                                        sensorconfig[Int32.Parse(header.Substring(2, 2))].channelID = UInt16.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "02")
                                    {
                                        sensorconfig[Int32.Parse(header.Substring(2, 2))].sensorSN = UInt16.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "03")
                                    {
                                        sensorconfig[Int32.Parse(header.Substring(2, 2))].sensorType = UInt16.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "04")
                                    {
                                        sensorconfig[Int32.Parse(header.Substring(2, 2))].kFactor = float.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "05")
                                    {
                                        sensorconfig[Int32.Parse(header.Substring(2, 2))].channelName = header.Substring(7);
                                    }

                                    if (header.Substring(4, 2) == "06")
                                    {
                                        sensorconfig[Int32.Parse(header.Substring(2, 2))].groupNumber = UInt16.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "07")
                                    {
                                        sensorconfig[Int32.Parse(header.Substring(2, 2))].lowerHighAlarm = float.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "08")
                                    {
                                        sensorconfig[Int32.Parse(header.Substring(2, 2))].highAlarm = float.Parse(header.Substring(7));
                                    }

                                    // Every sensor line resets that sensor's low alarm to the
                                    // configured minimum, because the export does not carry a low
                                    // alarm.
                                    sensorconfig[Int32.Parse(header.Substring(2, 2))].lowAlarm = Configuration.MIN_ALARM;
                                }
                            }

                            if (header.Substring(0, 2) == "[2")
                            {
                                if (header.Substring(4, 2) == "00")
                                {
                                    // Allocated only from the '[20000]' count line. Display-name
                                    // lines that come without it fill the caller's existing array.
                                    nameondisplay = new string[Int32.Parse(header.Substring(7))];
                                }
                                else
                                {
                                    nameondisplay[Int32.Parse(header.Substring(2, 2))] = header.Substring(7);
                                }
                            }

                            if (header.Substring(0, 2) == "[3")
                            {
                                if (header.Substring(4, 2) == "00")
                                {
                                    // Equation lines work the same way: fields 03 and 07 both
                                    // write channelName, and the later line in the file wins.
                                    equationconfig = new Configuration.EquationConfiguration[Int32.Parse(header.Substring(7))];
                                }
                                else
                                {
                                    if (header.Substring(4, 2) == "01")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].channelID = UInt16.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "02")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].sensorNumber = UInt16.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "03")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].channelName = header.Substring(7);
                                    }


                                    if (header.Substring(4, 2) == "04")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].equationType = Int32.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "05")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].windowLength = UInt32.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "06")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].groupName = header.Substring(7);
                                    }

                                    if (header.Substring(4, 2) == "07")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].channelName = header.Substring(7);
                                    }

                                    if (header.Substring(4, 2) == "08")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].groupNumber = UInt32.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "09")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].lowAlarm = float.Parse(header.Substring(7));
                                    }

                                    if (header.Substring(4, 2) == "10")
                                    {
                                        equationconfig[Int32.Parse(header.Substring(2, 2))].highAlarm = float.Parse(header.Substring(7));
                                    }
                                }
                            }
                            // Reaching end of file without [END] also ends the loop, and the
                            // import still counts as successful.
                            String temp;
                            if ((temp = sr.ReadLine()) == null) break; else header = temp;
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Appends one row (elapsed time, then the channel values) in the text layout that
        /// WriteFile and ReadFile use.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="elapsedtime"></param>
        /// <param name="channelData"></param>
        public void AppendDataToFile(string fileName, float elapsedtime, float[] channelData)
        {
            try
            {
                // Example: time 1.5 with values 2.25 and 20.1 gives the line '1.50000 2.250
                // 20.100'.
                string line = string.Format("{0:0.00000}", elapsedtime);
                for (int i = 0; i < channelData.Length; i++)
                {
                    line = line + " " + string.Format("{0:0.000}", channelData[i]);
                }

                // Append mode creates the file when needed and adds the row at its end, leaving
                // any header from WriteLogHeader in place. The file is opened and closed again for
                // every row.
                using (StreamWriter w = new StreamWriter(fileName, true))
                {
                    w.WriteLine(line);
                }
            }

            catch (Exception)
            {
                MessageBox.Show("Failed to save data to the file " + fileName);
            }

        }

        /// <summary>
        /// Returns count spaces, so Indent(4) gives four spaces. A negative count makes PadLeft
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public string Indent(int count)
        {
            return "".PadLeft(count);
        }

        /// <summary>
        /// Counts lines, treating the first ten as counted even when blank and ignoring blank lines
        /// after that. Example: ten blank lines followed by 'a', an empty line and 'b' count as 12.
        /// </summary>
        private int GetNumberOfLineInTextFile(string textFileName)
        {
            int lineCount = 0;

            using (StreamReader sr = new StreamReader(textFileName))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    if ((line.Trim() != "") || (lineCount <= 9))
                    {
                        lineCount++;
                    }
                    // Pumps the message queue after every line so the form stays responsive while
                    // a large file is counted.
                    Application.DoEvents();
                }
            }
            return lineCount;
        }

        /// <summary>
        /// Overwrites the file with one line per header entry, ready for AppendDataToFile rows.
        /// ReadFile later accepts the file only if the first entry starts with 'Time Stamp:' or
        /// 'Time stamp:'.
        /// </summary>
        public void WriteLogHeader(string filename, string[] headerInfo)
        {
            TextWriter tw = null;
            try
            {
                tw = new StreamWriter(filename);
                for(int i=0;i<headerInfo.Length;i++)
                {
                    tw.WriteLine(headerInfo[i]);
                }
                tw.Close();
            }
            catch(Exception)
            {
                // Closes a writer that was opened before the failure so the file handle is not
                // left held.
                if (tw != null)
                    tw.Close();
                MessageBox.Show("Failed to save data to the file " + filename + ". Please try again");
            }
        }

        public void WriteArray(string fileName, float[] dataLine)
        {




            // FileMode.Append creates the file when it is absent, positions writes at its end, and
            // allows writing only.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Append))
            {
                using (BinaryWriter binWriter = new BinaryWriter(fileStream))
                {
                    binWriter.Write("hello");
                    binWriter.Write(5);

                    binWriter.Close();
                }
            }

        }


        public string GetSysDirectory()
        {
            // Returns the process's current working directory, which can differ from the folder
            // that holds the executable.
            return Directory.GetCurrentDirectory();
        }


        #endregion Methods
    }
}
