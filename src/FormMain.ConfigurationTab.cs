/*
 * Moves configuration both ways between the configuration tab's controls and the shared config
 * object. The Setup methods read the sensor grid, the equation grid and the system controls into
 * config. They replace the sensor and equation arrays with new ones sized to the grids and report
 * success as a bool. The sensor pass ends by running the equation pass, so equation units are
 * copied from the sensor units it has just computed. The Initialize methods go the other way,
 * writing config or passed-in copies into the grids and controls while
 * isInitialDataGridViewSensorSettings is held true. Sentinels keep the two directions in step: an
 * alarm at or beyond MAX_ALARM or MIN_ALARM, and a duration of 65535, show as blank text, and
 * blank text is read back as those same values.
 */
using System;
using System.Windows.Forms;

namespace SolvaTo
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Reads every sensor grid row into a fresh CurrentSensorConfig array of the same length,
        /// then rebuilds the equations and returns their result. Cells are read by column position:
        /// 0 channel ID, 1 serial, 2 type, 3 K-factor, 4 name, 5 display name, 6 group, 7 lower
        /// high alarm and 8 high alarm. Units come from the sensor type and from
        /// CurrentSysSettings.PressureOffset, so that offset must already hold the wanted value
        /// before this runs.
        /// </summary>
        private bool SetupSensorConfig()
        {
            // The array is sized from the grid's current row count, and each grid row fills the
            // entry with the same index.
            this.config.CurrentSensorConfig = new Configuration.SensorConfiguration[dataGridViewSensorSettings.Rows.Count];
            try
            {
                this.dataGridViewSensorSettings.RowCount = this.config.CurrentSensorConfig.Length;
                for (int i = 0; i < this.dataGridViewSensorSettings.Rows.Count; ++i)
                {
                    uint temp;
                    // Any unparsable text falls back to 0, but a null cell Value throws on
                    // ToString and the catch below ends the whole pass with false.
                    this.config.CurrentSensorConfig[i].channelID = uint.TryParse(this.dataGridViewSensorSettings.Rows[i].Cells[0].Value.ToString(), out temp) ? temp : 0;
                    this.config.CurrentSensorConfig[i].sensorSN = uint.TryParse(this.dataGridViewSensorSettings.Rows[i].Cells[1].Value.ToString(), out temp) ? temp : 0;
                    // The type cell text is mapped through config.TypeList by GetSensorType; the
                    // unit name and unit ID further down are both derived from this result.
                    this.config.CurrentSensorConfig[i].sensorType = GetSensorType(this.dataGridViewSensorSettings.Rows[i].Cells[2].Value.ToString(), this.config.TypeList);
                    float temp_f = 1.00f;
                    // A K-factor cell that does not parse as a float keeps the 1.00 default: "abc"
                    // gives 1.00, while "7.5" gives 7.5.
                    this.config.CurrentSensorConfig[i].kFactor = float.TryParse(this.dataGridViewSensorSettings.Rows[i].Cells[3].Value.ToString(), out temp_f) ? temp_f : 1.00f;
                    // Spaces become hyphens, so "Tank A" is stored as "Tank-A"; the display name
                    // below gets the same treatment.
                    this.config.CurrentSensorConfig[i].channelName = this.dataGridViewSensorSettings.Rows[i].Cells[4].Value.ToString().Replace(' ', '-');
                    // Only the SYSTEM tool reads the display-name column, and it writes the same
                    // hyphenated text into both config.nameondisplay and the channel entry.
                    if (this.toolType == TOOL_TYPE.SYSTEM)
                    {
                        // config.nameondisplay needs at least as many entries as the grid has
                        // rows; otherwise this index throws and the whole pass returns false.
                        this.config.nameondisplay[i] = this.dataGridViewSensorSettings.Rows[i].Cells[5].Value.ToString().Replace(' ', '-');
                        this.config.CurrentSensorConfig[i].channelNameDisplay = this.config.nameondisplay[i];
                    }

                    uint defaultGroup = 1;
                    // A blank or non-numeric group cell falls back to group 1.
                    this.config.CurrentSensorConfig[i].groupNumber = uint.TryParse(this.dataGridViewSensorSettings.Rows[i].Cells[6].Value.ToString(), out temp) ? temp : defaultGroup;
                    // The number is padded to at least two digits: group 3 gives "GROUP03", group
                    // 12 gives "GROUP12" and group 123 gives "GROUP123".
                    this.config.CurrentSensorConfig[i].groupName = "GROUP" + this.config.CurrentSensorConfig[i].groupNumber.ToString("00");

                    // Cells 7 and 8 are checked for null first because an empty alarm is allowed
                    // here. Null and unparsable text both become MAX_ALARM, which
                    // InitializeConfigurationTab shows again as a blank cell.
                    if (this.dataGridViewSensorSettings.Rows[i].Cells[7].Value == null)
                    {
                        this.config.CurrentSensorConfig[i].lowerHighAlarm = Configuration.MAX_ALARM;
                    }
                    else
                    {
                        this.config.CurrentSensorConfig[i].lowerHighAlarm = float.TryParse(this.dataGridViewSensorSettings.Rows[i].Cells[7].Value.ToString(), out temp_f) ? temp_f : Configuration.MAX_ALARM;
                    }
                    if (this.dataGridViewSensorSettings.Rows[i].Cells[8].Value == null)
                    {
                        this.config.CurrentSensorConfig[i].highAlarm = Configuration.MAX_ALARM;
                    }
                    else
                    {
                        this.config.CurrentSensorConfig[i].highAlarm = float.TryParse(this.dataGridViewSensorSettings.Rows[i].Cells[8].Value.ToString(), out temp_f) ? temp_f : Configuration.MAX_ALARM;
                    }
                    // The sensor low alarm is not read from the grid; it is always set to
                    // MIN_ALARM.
                    this.config.CurrentSensorConfig[i].lowAlarm = Configuration.MIN_ALARM;
                    // The unit name depends on both the sensor type and the pressure offset
                    // selection, while the unit ID depends on the type alone.
                    this.config.CurrentSensorConfig[i].unitName = GetUnitNamePressure(this.config.CurrentSensorConfig[i].sensorType, this.config.CurrentSysSettings.PressureOffset);
                    this.config.CurrentSensorConfig[i].unitID = GetUnitId(this.config.CurrentSensorConfig[i].sensorType);
                }
                // Equations are rebuilt after every sensor pass, so their units follow the sensor
                // units just computed; their result is this method's result.
                return SetupEquationConfig();
            }
            catch (Exception ex)
            {
                // Any failure ends the pass; the configuration keeps whatever was filled before
                // the fault, and false tells the caller.
                string temp = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Copies the system-setting controls into config.CurrentSysSettings. The communication,
        /// serial, push-rate, GSM and user-ID fields are read only for the SYSTEM tool. The rate,
        /// unit, atmospheric-pressure and offset fields are read for every tool. Any parse failure
        /// or empty selection shows one message and returns false, and any fields assigned before
        /// the failure keep their new values.
        /// </summary>
        private bool SetupSystemConfig()
        {
            try
            {
                if (this.toolType == TOOL_TYPE.SYSTEM)
                {
                    // UInt16.Parse throws on blank, non-numeric or out-of-range text such as
                    // "70000", which sends control to the catch below.
                    this.config.CurrentSysSettings.ModbusSlaveAddress = UInt16.Parse(this.textBoxModbusSlaveAddress.Text);
                    // The checkbox maps to SERIAL_PORT_DISABLED or 0, and
                    // InitializeConfigurationTab restores it by testing for equality with
                    // SERIAL_PORT_DISABLED.
                    if (this.checkBoxSerialPortDisabled.Checked)
                        this.config.CurrentSysSettings.SerialPortDisabled = Configuration.SERIAL_PORT_DISABLED;
                    else
                        this.config.CurrentSysSettings.SerialPortDisabled = 0;
                    // These choices are stored as combo indexes, so they stay meaningful only
                    // while each combo keeps its item order; an empty selection stores -1.
                    this.config.CurrentSysSettings.CommunicationType = this.comboBoxCommunication.SelectedIndex;
                    this.config.CurrentSysSettings.DataFormatType = this.comboBoxDataFormat.SelectedIndex;
                    this.config.CurrentSysSettings.ParityModeType = this.comboBoxParityMode.SelectedIndex;
                    this.config.CurrentSysSettings.ParityEnabledType = this.comboBoxParityEnabled.SelectedIndex;
                    this.config.CurrentSysSettings.StopBitsType = this.comboBoxStopBits.SelectedIndex;
                    this.config.CurrentSysSettings.BaudRateType = this.comboBoxBaudRate.SelectedIndex;

                    // The second sampling rate and both durations are written only for firmware at
                    // or above FIRMWARE_DUAL_RATES; for older firmware these fields keep their
                    // previous values.
                    if (this.config.CurrentSysSettings.FirmwareVersion >= Configuration.FIRMWARE_DUAL_RATES)
                    {
                        this.config.CurrentSysSettings.SamplingRate2 = UInt16.Parse(this.comboBoxSamplingRate2.Text);
                        // 65535 marks a duration as unused. The first duration is parsed only when
                        // the secondary-rate box is checked and its text is not blank.
                        if (this.checkBoxSampleSecondaryRate.Checked == true && this.textBoxSampleDuration.Text != "")
                        {
                            this.config.CurrentSysSettings.SamplingDuration = UInt16.Parse(this.textBoxSampleDuration.Text);
                        }
                        else
                        {
                            this.config.CurrentSysSettings.SamplingDuration = 65535;
                        }
                        // The second duration depends on the first. With the checkbox cleared, the
                        // first becomes 65535, which forces the second to 65535 as well, even if
                        // its box holds "30".
                        if (this.textBoxSampleDuration2.Text != "" && this.config.CurrentSysSettings.SamplingDuration != 65535)
                        {
                            this.config.CurrentSysSettings.SamplingDuration2 = UInt16.Parse(this.textBoxSampleDuration2.Text);
                        }
                        else
                        {
                            this.config.CurrentSysSettings.SamplingDuration2 = 65535;
                        }
                    }

                    this.config.CurrentSysSettings.PushDataRate = UInt16.Parse(this.comboBoxPushDataRate.Text);
                    // GSMID is read only when AdminSettingsAdjustable is true; otherwise the
                    // stored value is kept.
                    if (this.AdminSettingsAdjustable == true)
                    {
                        // The float parse checks the range before the UInt16 parse, so an
                        // out-of-range ID shows a message, leaves GSMID unchanged and returns
                        // false; a fractional value passes the check and then throws in
                        // UInt16.Parse.
                        if (float.Parse(this.textBoxGSMID.Text) >= 0f && float.Parse(this.textBoxGSMID.Text) <= 65535f)
                        {
                            this.config.CurrentSysSettings.GSMID = UInt16.Parse(this.textBoxGSMID.Text);
                        }
                        else
                        {
                            MessageBox.Show("GSMID must between 0 and 65535.");
                            return false;
                        }
                    }
                    // The user-defined ID text is stored exactly as typed, with no parsing.
                    this.config.CurrentSysSettings.LSDID = this.textBoxUserdefinedID.Text;
                }
                // The recording rate is parsed as a 32-bit value but the sampling rate as 16-bit,
                // so a sampling rate above 65535 throws and the method returns false.
                this.config.CurrentSysSettings.RecordingRate = UInt32.Parse(this.comboBoxRecordingRate.Text);
                this.config.CurrentSysSettings.SamplingRate = UInt16.Parse(this.comboBoxSamplingRate.Text);
                this.config.CurrentSysSettings.PressureUnit = (UInt16)this.comboBoxPressureUnit.SelectedIndex;
                // The value is stored in tenths with rounding: "14.7" becomes 147 and "14.66"
                // becomes 147. The load code divides by 10 to show 14.7 again.
                this.config.CurrentSysSettings.AtmosphericPressure = (UInt16)Math.Round(Double.Parse(this.textBoxAtmosphericPressure.Text) * 10.0);
                this.config.CurrentSysSettings.PressureOffset = (UInt16)this.comboBoxPressureOffset.SelectedIndex;
                this.config.CurrentSysSettings.TemperatureUnit = (UInt16)this.comboBoxTemperatureUnit.SelectedIndex;
                this.config.CurrentSysSettings.FlowUnit = (UInt16)this.comboBoxFlowrateUnit.SelectedIndex;
                // Counts both arrays as they stand now; for example, 8 sensors and 2 equations
                // give 10. The sensor and equation passes therefore need to have run first for
                // this total to match the grids.
                this.config.CurrentSysSettings.TotalChannels = (uint)(this.config.CurrentSensorConfig.Length + this.config.CurrentEquationConfig.Length);
                this.config.CurrentSysSettings.TotalGroups = GetTotalGroupNumber();
                // UnitSet holds the unit strings in the order pressure, temperature, flow, and the
                // load code selects combo items by these strings. A combo with nothing selected
                // has a null SelectedItem, which sends control to the catch.
                this.config.CurrentSysSettings.UnitSet = new string[3];
                this.config.CurrentSysSettings.UnitSet[0] = this.comboBoxPressureUnit.SelectedItem.ToString();
                this.config.CurrentSysSettings.UnitSet[1] = this.comboBoxTemperatureUnit.SelectedItem.ToString();
                this.config.CurrentSysSettings.UnitSet[2] = this.comboBoxFlowrateUnit.SelectedItem.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("There is invalid input value");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads every equation grid row into a fresh CurrentEquationConfig array, by column: 1
        /// source sensor number, 2 equation type, 3 window length, 4 name, 5 group, 6 low alarm and
        /// 7 high alarm. Column 0 holds a row number that is only written on load. Returns false if
        /// any row throws, such as on a null cell in column 1, 3, 4 or 5.
        /// </summary>
        private bool SetupEquationConfig()
        {
            this.config.CurrentEquationConfig = new Configuration.EquationConfiguration[dataGridViewEquationSettings.Rows.Count];
            try
            {
                this.dataGridViewEquationSettings.RowCount = this.config.CurrentEquationConfig.Length;
                for (int i = 0; i < this.dataGridViewEquationSettings.Rows.Count; ++i)
                {
                    uint temp;
                    // An unparsable sensor number becomes 0, which the range check further down
                    // treats as having no source sensor.
                    this.config.CurrentEquationConfig[i].sensorNumber = uint.TryParse(this.dataGridViewEquationSettings.Rows[i].Cells[1].Value.ToString(), out temp) ? temp : 0;
                    // The type starts at 0, so cell text that matches no combo item is stored as
                    // the first type.
                    this.config.CurrentEquationConfig[i].equationType = 0;
                    // The type is the position of the first combo item whose text equals the cell
                    // text; a cell showing the third item stores 2. The load code reverses this by
                    // indexing Items.
                    for (int j = 0; j < ((DataGridViewComboBoxCell)this.dataGridViewEquationSettings.Rows[i].Cells[2]).Items.Count; ++j)
                    {
                        if (this.dataGridViewEquationSettings.Rows[i].Cells[2].Value.ToString() == ((DataGridViewComboBoxCell)this.dataGridViewEquationSettings.Rows[i].Cells[2]).Items[j].ToString())
                        {
                            this.config.CurrentEquationConfig[i].equationType = j;
                            break;
                        }
                    }
                    // An unparsable window length is stored as 0.
                    this.config.CurrentEquationConfig[i].windowLength = uint.TryParse(this.dataGridViewEquationSettings.Rows[i].Cells[3].Value.ToString(), out temp) ? temp : 0;
                    this.config.CurrentEquationConfig[i].channelName = this.dataGridViewEquationSettings.Rows[i].Cells[4].Value.ToString().Replace(' ', '-');

                    uint defaultGroup = 1;
                    // Groups follow the sensor pass: a blank cell falls back to group 1, and the
                    // name is padded, as in "GROUP01".
                    this.config.CurrentEquationConfig[i].groupNumber = uint.TryParse(this.dataGridViewEquationSettings.Rows[i].Cells[5].Value.ToString(), out temp) ? temp : defaultGroup;
                    this.config.CurrentEquationConfig[i].groupName = "GROUP" + this.config.CurrentEquationConfig[i].groupNumber.ToString("00");

                    float temp_o;
                    // Unlike sensors, equations take their low alarm from the grid. A null or
                    // unparsable cell gives MIN_ALARM here and MAX_ALARM for the high alarm below,
                    // and both show back as blank.
                    if (this.dataGridViewEquationSettings.Rows[i].Cells[6].Value != null && float.TryParse(this.dataGridViewEquationSettings.Rows[i].Cells[6].Value.ToString(), out temp_o))
                    {
                        this.config.CurrentEquationConfig[i].lowAlarm = temp_o;
                    }
                    else
                    {
                        this.config.CurrentEquationConfig[i].lowAlarm = Configuration.MIN_ALARM;
                    }
                    if (this.dataGridViewEquationSettings.Rows[i].Cells[7].Value != null && float.TryParse(this.dataGridViewEquationSettings.Rows[i].Cells[7].Value.ToString(), out temp_o))
                    {
                        this.config.CurrentEquationConfig[i].highAlarm = temp_o;
                    }
                    else
                    {
                        this.config.CurrentEquationConfig[i].highAlarm = Configuration.MAX_ALARM;
                    }

                    // The upper bound also skips numbers past the sensor count; sensor 5 with only
                    // 3 sensors leaves the unit name and ID unassigned.
                    if (this.config.CurrentEquationConfig[i].sensorNumber > 0 && this.config.CurrentEquationConfig[i].sensorNumber <= this.config.CurrentSensorConfig.Length)
                    {
                        // sensorNumber is 1-based, so entry sensorNumber - 1 supplies the unit; a
                        // row with 0 keeps no unit.
                        this.config.CurrentEquationConfig[i].unitName = this.config.CurrentSensorConfig[this.config.CurrentEquationConfig[i].sensorNumber - 1].unitName;
                        this.config.CurrentEquationConfig[i].unitID = this.config.CurrentSensorConfig[this.config.CurrentEquationConfig[i].sensorNumber - 1].unitID;
                    }
                }
            }
            catch (Exception ex)
            {
                string temp = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the configuration tab from config. When readRouterOK is false, the sensor grid and
        /// system controls are left untouched. The equation grid is filled only when readFileOK is
        /// true. The pane, clock, serial-port and apply-button steps at the end run in every case.
        /// </summary>
        private bool InitializeConfigurationTab(bool readRouterOK, bool readFileOK)
        {
            // Held true while the grids and controls are written and set back to false just before
            // returning.
            this.isInitialDataGridViewSensorSettings = true;
            // Density comes from the application's saved settings rather than from config, and
            // shows three decimals: 1 shows as "1.000".
            this.textBoxDensity.Text = (SolvaTo.Properties.Settings.Default.Density).ToString("F3");
            if (readRouterOK == true)
            {
                this.dataGridViewSensorSettings.RowCount = this.config.CurrentSensorConfig.Length;
                for (int i = 0; i < this.dataGridViewSensorSettings.RowCount; ++i)
                {
                    DataGridViewComboBoxCell sensorTypeCell = (DataGridViewComboBoxCell)this.dataGridViewSensorSettings.Rows[i].Cells[2];
                    // For the ROUTER tool, a four-item type combo loses its fourth item. Once
                    // three items remain the test fails, so repeated loads remove nothing more.
                    if (this.toolType == TOOL_TYPE.ROUTER && sensorTypeCell.Items.Count == 4)
                    {
                        //the number of the items should decrease by one
                        sensorTypeCell.ValueMember = "Type";
                        sensorTypeCell.Items.RemoveAt(3);
                        sensorTypeCell.MaxDropDownItems = 2;

                    }
                    // Rows whose serial is 65535 get no values written here, so they keep whatever
                    // the grid already showed.
                    if (this.config.CurrentSensorConfig[i].sensorSN != 65535u)
                    {
                        this.dataGridViewSensorSettings.Rows[i].Cells[0].Value = this.config.CurrentSensorConfig[i].channelID.ToString();
                        this.dataGridViewSensorSettings.Rows[i].Cells[1].Value = this.config.CurrentSensorConfig[i].sensorSN;
                        // With file data read, every column is filled from config. Without it,
                        // only the channel ID and serial come from config and the other columns
                        // get defaults.
                        if (readFileOK == true)
                        {
                            this.dataGridViewSensorSettings.Rows[i].Cells[2].Value = GetSensorTypeName(this.config.CurrentSensorConfig[i].sensorType);
                            this.dataGridViewSensorSettings.Rows[i].Cells[3].Value = this.config.CurrentSensorConfig[i].kFactor;
                            this.dataGridViewSensorSettings.Rows[i].Cells[3].ToolTipText = "K-Factor is in pulse per US gallon";
                            this.dataGridViewSensorSettings.Rows[i].Cells[4].Value = this.config.CurrentSensorConfig[i].channelName;
                            // A serial equal to the previous row's marks a further channel of the
                            // same sensor. If rows 3 and 4 both have serial 1234, row 4's serial
                            // and type cells are locked. In this method, cells are made editable
                            // again only in the defaults branch below.
                            if (i > 0 && this.config.CurrentSensorConfig[i - 1].sensorSN == this.config.CurrentSensorConfig[i].sensorSN)
                            {
                                this.dataGridViewSensorSettings.Rows[i].Cells[1].ReadOnly = true;
                                this.dataGridViewSensorSettings.Rows[i].Cells[2].ReadOnly = true;
                            }
                            if (this.toolType == TOOL_TYPE.SYSTEM)
                                this.dataGridViewSensorSettings.Rows[i].Cells[5].Value = this.config.nameondisplay[i];
                            else
                                this.dataGridViewSensorSettings.Rows[i].Cells[5].Value = "";
                            this.dataGridViewSensorSettings.Rows[i].Cells[6].Value = this.config.CurrentSensorConfig[i].groupNumber.ToString();
                            // Alarms at or above MAX_ALARM show blank, matching how
                            // SetupSensorConfig reads a blank alarm back as MAX_ALARM.
                            if (this.config.CurrentSensorConfig[i].lowerHighAlarm >= Configuration.MAX_ALARM)
                                this.dataGridViewSensorSettings.Rows[i].Cells[7].Value = "";
                            else
                                this.dataGridViewSensorSettings.Rows[i].Cells[7].Value = this.config.CurrentSensorConfig[i].lowerHighAlarm;
                            if (this.config.CurrentSensorConfig[i].highAlarm >= Configuration.MAX_ALARM)
                                this.dataGridViewSensorSettings.Rows[i].Cells[8].Value = "";
                            else
                                this.dataGridViewSensorSettings.Rows[i].Cells[8].Value = this.config.CurrentSensorConfig[i].highAlarm;
                        }
                        else
                        {
                            this.dataGridViewSensorSettings.Rows[i].Cells[2].Value = "";
                            this.dataGridViewSensorSettings.Rows[i].Cells[3].Value = "";
                            // Default names number from 1 with two digits: row 0 gets "CH01" and
                            // row 9 gets "CH10".
                            this.dataGridViewSensorSettings.Rows[i].Cells[4].Value = "CH" + (i + 1).ToString("00");
                            this.dataGridViewSensorSettings.Rows[i].Cells[5].Value = "CH" + (i + 1).ToString("00");
                            // Group "1" matches the fallback group that SetupSensorConfig uses
                            // when reading.
                            this.dataGridViewSensorSettings.Rows[i].Cells[6].Value = "1";
                            this.dataGridViewSensorSettings.Rows[i].Cells[7].Value = "";
                            this.dataGridViewSensorSettings.Rows[i].Cells[8].Value = "";
                            this.dataGridViewSensorSettings.Rows[i].Cells[1].ReadOnly = false;
                            this.dataGridViewSensorSettings.Rows[i].Cells[2].ReadOnly = false;
                        }
                    }
                }
                if (readFileOK == false)
                {
                    // Without file data, the unit strings fall back to psi, degC and GPM, so the
                    // combo selections below have text to match.
                    this.config.CurrentSysSettings.UnitSet = new string[3] { "psi", "degC", "GPM" };
                }

                this.comboBoxSamplingRate.Text = this.config.CurrentSysSettings.SamplingRate.ToString();
                this.comboBoxRecordingRate.Text = this.config.CurrentSysSettings.RecordingRate.ToString();
                this.comboBoxPressureUnit.SelectedItem = this.config.CurrentSysSettings.UnitSet[0];
                this.comboBoxTemperatureUnit.SelectedItem = this.config.CurrentSysSettings.UnitSet[1];
                this.comboBoxFlowrateUnit.SelectedItem = this.config.CurrentSysSettings.UnitSet[2];
                // Converts tenths back for display: a stored 147 shows as "14.7".
                this.textBoxAtmosphericPressure.Text = (this.config.CurrentSysSettings.AtmosphericPressure / 10.0).ToString();
                this.comboBoxPressureOffset.SelectedIndex = this.config.CurrentSysSettings.PressureOffset;
                // For SYSTEM, the unit combos are set again by index further down, so the stored
                // index wins over the UnitSet text chosen above.
                if (this.toolType == TOOL_TYPE.SYSTEM)
                {
                    try
                    {
                        // An exception here shows its message and skips the rest of this block,
                        // but the method still goes on to the equation grid and the final steps.
                        this.comboBoxSamplingRate2.Text = this.config.CurrentSysSettings.SamplingRate2.ToString();
                        // 65535 shows as an empty box, and the secondary-rate controls are enabled
                        // only when the first duration holds a real value.
                        this.textBoxSampleDuration.Text = this.config.CurrentSysSettings.SamplingDuration == 65535 ? "" : this.config.CurrentSysSettings.SamplingDuration.ToString();
                        this.textBoxSampleDuration2.Text = this.config.CurrentSysSettings.SamplingDuration2 == 65535 ? "" : this.config.CurrentSysSettings.SamplingDuration2.ToString();
                        EnableSampleSecondaryRate(!(this.config.CurrentSysSettings.SamplingDuration == 65535));
                        this.textBoxModbusSlaveAddress.Text = this.config.CurrentSysSettings.ModbusSlaveAddress.ToString();
                        this.checkBoxSerialPortDisabled.Checked = (this.config.CurrentSysSettings.SerialPortDisabled == Configuration.SERIAL_PORT_DISABLED);
                        this.comboBoxCommunication.SelectedIndex = this.config.CurrentSysSettings.CommunicationType;
                        this.comboBoxDataFormat.SelectedIndex = this.config.CurrentSysSettings.DataFormatType;
                        this.comboBoxParityMode.SelectedIndex = this.config.CurrentSysSettings.ParityModeType;
                        this.comboBoxParityEnabled.SelectedIndex = this.config.CurrentSysSettings.ParityEnabledType;
                        this.comboBoxStopBits.SelectedIndex = this.config.CurrentSysSettings.StopBitsType;
                        this.comboBoxBaudRate.SelectedIndex = this.config.CurrentSysSettings.BaudRateType;
                        this.comboBoxPushDataRate.Text = this.config.CurrentSysSettings.PushDataRate.ToString();
                        // D5 pads to five digits, so GSMID 42 shows as "00042".
                        this.textBoxGSMID.Text = this.config.CurrentSysSettings.GSMID.ToString("D5");
                        this.comboBoxPressureUnit.SelectedIndex = this.config.CurrentSysSettings.PressureUnit;
                        this.comboBoxTemperatureUnit.SelectedIndex = this.config.CurrentSysSettings.TemperatureUnit;
                        this.comboBoxFlowrateUnit.SelectedIndex = this.config.CurrentSysSettings.FlowUnit;
                        this.textBoxUserdefinedID.Text = this.config.CurrentSysSettings.LSDID;

                        // A LoRa gateway sets the channel combo from LoraRadioChannel and the mode
                        // combo through LoraMode_ValueToComboBoxSelection. Other devices use
                        // XBEEPreambleID as the channel index. Each previous-value combo gets the
                        // same selection as its current combo.
                        if (this.config.CurrentSysSettings.DeviceID == Configuration.DEVICEID_GATEWAYLORA)
                        {
                            this.comboBoxRadioChannel.SelectedIndex = this.config.CurrentSysSettings.LoraRadioChannel;
                            this.comboBoxPreviousRadioChannel.SelectedIndex = this.config.CurrentSysSettings.LoraRadioChannel;

                            this.comboBoxLoraMode.SelectedIndex = LoraMode_ValueToComboBoxSelection(this.config.CurrentSysSettings.LoraMode);
                            this.comboBoxPreviousLoraMode.SelectedIndex = this.comboBoxLoraMode.SelectedIndex;
                        }
                        else
                        {
                            this.comboBoxRadioChannel.SelectedIndex = this.config.CurrentSysSettings.XBEEPreambleID;
                            this.comboBoxPreviousRadioChannel.SelectedIndex = this.config.CurrentSysSettings.XBEEPreambleID;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    // Outside SYSTEM, the radio-channel list is rebuilt as the eleven pairs
                    // "12&13" through "22&23".
                    this.ColumnSensorType.MaxDropDownItems = 2;
                    this.comboBoxRadioChannel.Items.Clear();
                    for (int i = 12; i < 23; ++i)
                    {
                        this.comboBoxRadioChannel.Items.Add(i.ToString() + "&" + (i + 1).ToString());
                    }
                    // FindString returns the first item that starts with the channel number
                    // followed by "&". Channel 15 finds "15&16" at index 3, while a channel
                    // outside 12 to 22 gives -1, which leaves nothing selected.
                    int j = this.comboBoxRadioChannel.FindString(this.config.CurrentSysSettings.RadioChannel.ToString() + "&");
                    this.comboBoxRadioChannel.SelectedIndex = j;

                    this.comboBoxPreviousRadioChannel.Items.Clear();
                    for (int i = 12; i < 23; ++i)
                    {
                        this.comboBoxPreviousRadioChannel.Items.Add(i.ToString() + "&" + (i + 1).ToString());
                    }
                    j = this.comboBoxPreviousRadioChannel.FindString(this.config.CurrentSysSettings.RadioChannel.ToString() + "&");
                    this.comboBoxPreviousRadioChannel.SelectedIndex = j;
                }
            }
            if (readFileOK == true)
            {
                this.dataGridViewEquationSettings.RowCount = this.config.CurrentEquationConfig.Length;
                for (int i = 0; i < this.dataGridViewEquationSettings.RowCount; ++i)
                {
                    // Column 0 is only the one-based row number; SetupEquationConfig does not read
                    // it.
                    this.dataGridViewEquationSettings.Rows[i].Cells[0].Value = (i + 1).ToString();
                    this.dataGridViewEquationSettings.Rows[i].Cells[1].Value = this.config.CurrentEquationConfig[i].sensorNumber.ToString();
                    // A stored type past the end of the combo list falls back to the first item,
                    // so the cell always shows a listed value.
                    if (this.config.CurrentEquationConfig[i].equationType < ((DataGridViewComboBoxCell)this.dataGridViewEquationSettings.Rows[i].Cells[2]).Items.Count)
                    {
                        this.dataGridViewEquationSettings.Rows[i].Cells[2].Value = ((DataGridViewComboBoxCell)this.dataGridViewEquationSettings.Rows[i].Cells[2]).Items[this.config.CurrentEquationConfig[i].equationType];
                    }
                    else
                    {
                        this.dataGridViewEquationSettings.Rows[i].Cells[2].Value = ((DataGridViewComboBoxCell)this.dataGridViewEquationSettings.Rows[i].Cells[2]).Items[0];
                    }
                    this.dataGridViewEquationSettings.Rows[i].Cells[3].Value = this.config.CurrentEquationConfig[i].windowLength;
                    this.dataGridViewEquationSettings.Rows[i].Cells[4].Value = this.config.CurrentEquationConfig[i].channelName;
                    this.dataGridViewEquationSettings.Rows[i].Cells[5].Value = this.config.CurrentEquationConfig[i].groupNumber.ToString();
                    // Low alarms at or below MIN_ALARM and high alarms at or above MAX_ALARM show
                    // blank, the reverse of how SetupEquationConfig reads blanks.
                    if (this.config.CurrentEquationConfig[i].lowAlarm <= Configuration.MIN_ALARM)
                        this.dataGridViewEquationSettings.Rows[i].Cells[6].Value = "";
                    else
                        this.dataGridViewEquationSettings.Rows[i].Cells[6].Value = this.config.CurrentEquationConfig[i].lowAlarm;
                    if (this.config.CurrentEquationConfig[i].highAlarm >= Configuration.MAX_ALARM)
                        this.dataGridViewEquationSettings.Rows[i].Cells[7].Value = "";
                    else
                        this.dataGridViewEquationSettings.Rows[i].Cells[7].Value = this.config.CurrentEquationConfig[i].highAlarm;
                }
            }
            // The equation pane is opened only when equations exist; nothing here collapses it
            // when there are none.
            if (this.config.CurrentEquationConfig.Length > 0)
            {
                this.minimizeEquationSettings(false);
            }

            if (this.toolType == TOOL_TYPE.SYSTEM)
            {
                ReadRTC();
            }

            // The serial-port controls are enabled unless the stored setting equals
            // SERIAL_PORT_DISABLED.
            this.EnableSerialPortSettings(!(this.config.CurrentSysSettings.SerialPortDisabled == Configuration.SERIAL_PORT_DISABLED));
            // After a load from config, the apply button starts disabled with a regular font;
            // InitializeConfigurationTabTmp leaves it in the opposite state.
            this.buttonApplyConfigurationChange.Enabled = false;
            this.buttonApplyConfigurationChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.isInitialDataGridViewSensorSettings = false;
            // True only when both reads succeeded; a failed router read gives false whatever
            // readFileOK holds.
            return readRouterOK == true ? readFileOK : false;
        }

        /// <summary>
        /// Fills the same grids and controls from the passed copies instead of from config, and
        /// writes nothing into this.config itself. Unlike InitializeConfigurationTab, it writes
        /// full sensor rows without read-only locks or defaults. It also neither reads the clock
        /// nor changes serial-port enabling.
        /// </summary>
        private void InitializeConfigurationTabTmp(Configuration.SensorConfiguration[] sensorconfigtmp, Configuration.SystemSettings sysconfigtmp, Configuration.EquationConfiguration[] equationconfigtmp, string[] nameondisplay)
        {
            this.isInitialDataGridViewSensorSettings = true;
            // Row counts come from the passed arrays. For the SYSTEM tool, nameondisplay is
            // indexed by the same row index, so it must be at least as long.
            this.dataGridViewSensorSettings.RowCount = sensorconfigtmp.Length;
            for (int i = 0; i < this.dataGridViewSensorSettings.RowCount; ++i)
            {
                DataGridViewComboBoxCell sensorTypeCell = (DataGridViewComboBoxCell)this.dataGridViewSensorSettings.Rows[i].Cells[2];
                if (this.toolType == TOOL_TYPE.ROUTER && sensorTypeCell.Items.Count == 4)
                {
                    //the number of the items should decrease by one
                    sensorTypeCell.ValueMember = "Type";
                    sensorTypeCell.Items.RemoveAt(3);
                    sensorTypeCell.MaxDropDownItems = 2;

                }
                // Rows with serial 65535 are left as they were.
                if (sensorconfigtmp[i].sensorSN != 65535u)
                {
                    this.dataGridViewSensorSettings.Rows[i].Cells[0].Value = sensorconfigtmp[i].channelID.ToString();
                    this.dataGridViewSensorSettings.Rows[i].Cells[1].Value = sensorconfigtmp[i].sensorSN;
                    this.dataGridViewSensorSettings.Rows[i].Cells[2].Value = GetSensorTypeName(sensorconfigtmp[i].sensorType);
                    this.dataGridViewSensorSettings.Rows[i].Cells[3].Value = sensorconfigtmp[i].kFactor;
                    this.dataGridViewSensorSettings.Rows[i].Cells[3].ToolTipText = "K-Factor is in pulse per US gallon";
                    this.dataGridViewSensorSettings.Rows[i].Cells[4].Value = sensorconfigtmp[i].channelName;
                    if (this.toolType == TOOL_TYPE.SYSTEM)
                        this.dataGridViewSensorSettings.Rows[i].Cells[5].Value = nameondisplay[i];
                    else
                        this.dataGridViewSensorSettings.Rows[i].Cells[5].Value = "";
                    this.dataGridViewSensorSettings.Rows[i].Cells[6].Value = sensorconfigtmp[i].groupNumber.ToString();
                    if (sensorconfigtmp[i].lowerHighAlarm >= Configuration.MAX_ALARM)
                        this.dataGridViewSensorSettings.Rows[i].Cells[7].Value = "";
                    else
                        this.dataGridViewSensorSettings.Rows[i].Cells[7].Value = sensorconfigtmp[i].lowerHighAlarm;
                    if (sensorconfigtmp[i].highAlarm >= Configuration.MAX_ALARM)
                        this.dataGridViewSensorSettings.Rows[i].Cells[8].Value = "";
                    else
                        this.dataGridViewSensorSettings.Rows[i].Cells[8].Value = sensorconfigtmp[i].highAlarm;
                }
            }

            // Equation rows use the same column layout, type fallback and blank-alarm rules as the
            // live load.
            this.dataGridViewEquationSettings.RowCount = equationconfigtmp.Length;
            for (int i = 0; i < this.dataGridViewEquationSettings.RowCount; ++i)
            {
                this.dataGridViewEquationSettings.Rows[i].Cells[0].Value = (i + 1).ToString();
                this.dataGridViewEquationSettings.Rows[i].Cells[1].Value = equationconfigtmp[i].sensorNumber.ToString();
                if (equationconfigtmp[i].equationType < ((DataGridViewComboBoxCell)this.dataGridViewEquationSettings.Rows[i].Cells[2]).Items.Count)
                {
                    this.dataGridViewEquationSettings.Rows[i].Cells[2].Value = ((DataGridViewComboBoxCell)this.dataGridViewEquationSettings.Rows[i].Cells[2]).Items[equationconfigtmp[i].equationType];
                }
                else
                {
                    this.dataGridViewEquationSettings.Rows[i].Cells[2].Value = ((DataGridViewComboBoxCell)this.dataGridViewEquationSettings.Rows[i].Cells[2]).Items[0];
                }
                this.dataGridViewEquationSettings.Rows[i].Cells[3].Value = equationconfigtmp[i].windowLength;
                this.dataGridViewEquationSettings.Rows[i].Cells[4].Value = equationconfigtmp[i].channelName;
                this.dataGridViewEquationSettings.Rows[i].Cells[5].Value = equationconfigtmp[i].groupNumber.ToString();
                if (equationconfigtmp[i].lowAlarm <= Configuration.MIN_ALARM)
                    this.dataGridViewEquationSettings.Rows[i].Cells[6].Value = "";
                else
                    this.dataGridViewEquationSettings.Rows[i].Cells[6].Value = equationconfigtmp[i].lowAlarm;
                if (equationconfigtmp[i].highAlarm >= Configuration.MAX_ALARM)
                    this.dataGridViewEquationSettings.Rows[i].Cells[7].Value = "";
                else
                    this.dataGridViewEquationSettings.Rows[i].Cells[7].Value = equationconfigtmp[i].highAlarm;
            }
            // The pane opens when the copy being shown has equations.
            if (equationconfigtmp.Length > 0)
            {
                this.minimizeEquationSettings(false);
            }

            // For SYSTEM, the unit combos are selected by text first and then by stored index
            // inside the try, so the index wins. A failure partway shows the message and leaves
            // the later controls unchanged.
            if (this.toolType == TOOL_TYPE.SYSTEM)
            {
                this.comboBoxPressureUnit.SelectedItem = sysconfigtmp.UnitSet[0];
                this.comboBoxTemperatureUnit.SelectedItem = sysconfigtmp.UnitSet[1];
                this.comboBoxFlowrateUnit.SelectedItem = sysconfigtmp.UnitSet[2];

                try
                {
                    this.comboBoxSamplingRate.Text = sysconfigtmp.SamplingRate.ToString();
                    this.comboBoxSamplingRate2.Text = sysconfigtmp.SamplingRate2.ToString();
                    this.textBoxSampleDuration.Text = sysconfigtmp.SamplingDuration == 65535 ? "" : sysconfigtmp.SamplingDuration.ToString();
                    this.textBoxSampleDuration2.Text = sysconfigtmp.SamplingDuration2 == 65535 ? "" : sysconfigtmp.SamplingDuration2.ToString();
                    this.comboBoxRecordingRate.Text = sysconfigtmp.RecordingRate.ToString();
                    this.textBoxModbusSlaveAddress.Text = sysconfigtmp.ModbusSlaveAddress.ToString();
                    this.checkBoxSerialPortDisabled.Checked = (sysconfigtmp.SerialPortDisabled == Configuration.SERIAL_PORT_DISABLED);
                    this.comboBoxCommunication.SelectedIndex = sysconfigtmp.CommunicationType;
                    this.comboBoxDataFormat.SelectedIndex = sysconfigtmp.DataFormatType;
                    this.comboBoxParityMode.SelectedIndex = sysconfigtmp.ParityModeType;
                    this.comboBoxParityEnabled.SelectedIndex = sysconfigtmp.ParityEnabledType;
                    this.comboBoxStopBits.SelectedIndex = sysconfigtmp.StopBitsType;
                    this.comboBoxBaudRate.SelectedIndex = sysconfigtmp.BaudRateType;
                    this.comboBoxPushDataRate.Text = sysconfigtmp.PushDataRate.ToString();
                    this.comboBoxPressureUnit.SelectedIndex = sysconfigtmp.PressureUnit;
                    this.textBoxAtmosphericPressure.Text = (sysconfigtmp.AtmosphericPressure / 10.0).ToString();
                    this.comboBoxPressureOffset.SelectedIndex = sysconfigtmp.PressureOffset;
                    this.comboBoxTemperatureUnit.SelectedIndex = sysconfigtmp.TemperatureUnit;
                    this.comboBoxFlowrateUnit.SelectedIndex = sysconfigtmp.FlowUnit;
                    this.textBoxUserdefinedID.Text = sysconfigtmp.LSDID;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // Other tools restore only the rates, units, atmospheric pressure and offset, and
                // limit the sensor type column's drop-down to two visible items.
                this.ColumnSensorType.MaxDropDownItems = 2;
                this.comboBoxSamplingRate.Text = sysconfigtmp.SamplingRate.ToString();
                this.comboBoxRecordingRate.Text = sysconfigtmp.RecordingRate.ToString();
                this.comboBoxPressureUnit.SelectedItem = sysconfigtmp.UnitSet[0];
                this.comboBoxTemperatureUnit.SelectedItem = sysconfigtmp.UnitSet[1];
                this.comboBoxFlowrateUnit.SelectedItem = sysconfigtmp.UnitSet[2];
                this.textBoxAtmosphericPressure.Text = (sysconfigtmp.AtmosphericPressure / 10.0).ToString();
                this.comboBoxPressureOffset.SelectedIndex = sysconfigtmp.PressureOffset;
            }

            // The apply button ends enabled with a bold font, the reverse of the state
            // InitializeConfigurationTab leaves it in.
            this.buttonApplyConfigurationChange.Enabled = true;
            this.buttonApplyConfigurationChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.isInitialDataGridViewSensorSettings = false;
        }
    }
}
