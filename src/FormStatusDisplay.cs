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
            // The configuration carries each channel's unit name, an equation's that of its sensor.
            foreach (Configuration.SensorConfiguration sensor in sensorConfig)
            {
                listViewValues.Items.Add(new ListViewItem(new string[] { sensor.channelName, sensor.sensorSN.ToString(), "", sensor.unitName, "" }));
            }
            foreach (Configuration.EquationConfiguration equation in equationConfig)
            {
                listViewValues.Items.Add(new ListViewItem(new string[] { equation.channelName, "", "", equation.unitName, "" }));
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
    }
    #endregion
}
