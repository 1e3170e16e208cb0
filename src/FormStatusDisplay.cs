namespace SolvaTo
{
    #region Reference
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    #endregion

    #region FormStatusDisplay
    /// <summary>
    /// Live table of the logged channels: name, serial, latest value, units and the time since
    /// the channel's last alarm. Sensors come first and equations after them, the same order as
    /// the value arrays passed to UpdateValues.
    /// </summary>
    public class FormStatusDisplay : Form
    {
        private Label labelTime;
        private FlickerFreeListView listViewValues;

        // Only the unit name tables are used from this instance.
        private readonly Configuration unitTables = new Configuration();

        public FormStatusDisplay()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            labelTime = new Label();
            listViewValues = new FlickerFreeListView();
            SuspendLayout();

            labelTime.Dock = DockStyle.Top;
            labelTime.Height = 24;
            labelTime.TextAlign = ContentAlignment.MiddleLeft;
            labelTime.Text = "Logging not started";

            listViewValues.Dock = DockStyle.Fill;
            listViewValues.View = View.Details;
            listViewValues.FullRowSelect = true;
            listViewValues.GridLines = true;
            listViewValues.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewValues.Columns.Add("Name", 120);
            listViewValues.Columns.Add("Serial", 70);
            listViewValues.Columns.Add("Value", 90, HorizontalAlignment.Right);
            listViewValues.Columns.Add("Units", 60);
            listViewValues.Columns.Add("No alarm for (h)", 110, HorizontalAlignment.Right);

            Text = "Logging Status";
            ClientSize = new Size(470, 300);
            ShowInTaskbar = false;
            Controls.Add(listViewValues);
            Controls.Add(labelTime);
            ResumeLayout(false);
        }

        /// <summary>Fills the table with one row per sensor and then one per equation.</summary>
        public void SetupSensorConfig(Configuration.SensorConfiguration[] sensorConfig, Configuration.SystemSettings sysSettings, Configuration.EquationConfiguration[] equationConfig)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(delegate () { SetupSensorConfig(sensorConfig, sysSettings, equationConfig); }));
                return;
            }
            listViewValues.BeginUpdate();
            listViewValues.Items.Clear();
            string[] sensorUnits = new string[sensorConfig.Length];
            for (int i = 0; i < sensorConfig.Length; i++)
            {
                sensorUnits[i] = GetUnitName(sensorConfig[i].sensorType, sysSettings);
                listViewValues.Items.Add(new ListViewItem(new string[] { sensorConfig[i].channelName, sensorConfig[i].sensorSN.ToString(), "", sensorUnits[i], "" }));
            }
            for (int i = 0; i < equationConfig.Length; i++)
            {
                // An equation is in the units of the sensor it is computed from (sensorNumber is 1-based).
                int source = (int)equationConfig[i].sensorNumber - 1;
                string units = (source >= 0 && source < sensorUnits.Length) ? sensorUnits[source] : equationConfig[i].unitName;
                listViewValues.Items.Add(new ListViewItem(new string[] { equationConfig[i].channelName, "", "", units, "" }));
            }
            listViewValues.EndUpdate();
            labelTime.Text = "Logging not started";
        }

        /// <summary>
        /// Shows the latest values. timeValue and duration are in hours since startTime; a
        /// duration of 0 means the channel is in alarm now and its row turns red.
        /// </summary>
        public void UpdateValues(DateTime startTime, float timeValue, float[] dataValues, float[] duration)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(delegate () { UpdateValues(startTime, timeValue, dataValues, duration); }));
                return;
            }
            labelTime.Text = "Logging since " + startTime.ToString("yyyy-MM-dd HH:mm:ss") + "   Elapsed: " + timeValue.ToString("0.000") + " h";
            listViewValues.BeginUpdate();
            for (int i = 0; i < listViewValues.Items.Count && i < dataValues.Length; i++)
            {
                ListViewItem item = listViewValues.Items[i];
                item.SubItems[2].Text = dataValues[i].ToString("0.###");
                if (i < duration.Length)
                {
                    item.SubItems[4].Text = duration[i].ToString("0.000");
                    item.ForeColor = (duration[i] == 0) ? Color.Red : SystemColors.WindowText;
                }
            }
            listViewValues.EndUpdate();
        }

        /// <summary>Unit of a sensor type in the units chosen in the system settings.</summary>
        private string GetUnitName(uint sensorType, Configuration.SystemSettings sysSettings)
        {
            switch (sensorType)
            {
                case Sensor.SENSOR_TYPE_PRESSURE:
                case Sensor.SENSOR_TYPE_PRESSURE_TEMPERATURE:
                case Sensor.SENSOR_TYPE_PRESSURE_QUARTZ:
                    return unitTables.PressureUnits[sysSettings.PressureUnit] + (sysSettings.PressureOffset == 1 ? "g" : "a");
                case Sensor.SENSOR_TYPE_TEMPERATURE:
                    return unitTables.TemperatureUnits[sysSettings.TemperatureUnit];
                case Sensor.SENSOR_TYPE_FLOW:
                    return unitTables.FlowrateUnits[sysSettings.FlowUnit];
                default:
                    return "";
            }
        }
    }
    #endregion
}
