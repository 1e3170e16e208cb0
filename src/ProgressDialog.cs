namespace SolvaTo
{
    #region Reference
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    #endregion

    #region ProgressDialog
    /// <summary>
    /// Modal progress window for work done on a worker thread. The caller starts the worker and
    /// then calls ShowDialog; the worker reports through lblOperation.Text, UpdateLabel and
    /// UpdateProgress, and ends the dialog with CloseWhenDone. All of these may be called from
    /// the worker thread.
    /// </summary>
    public class ProgressDialog : Form
    {
        #region SafeLabel
        /// <summary>A label whose Text may be set from any thread; off the UI thread the change is posted.</summary>
        public class SafeLabel : Label
        {
            public override string Text
            {
                get { return base.Text; }
                set
                {
                    if (InvokeRequired)
                        BeginInvoke(new Action<string>(delegate (string text) { base.Text = text; }), value);
                    else
                        base.Text = value;
                }
            }
        }
        #endregion

        /// <summary>The line describing the current step.</summary>
        public SafeLabel lblOperation;
        private ProgressBar progressBar;

        // Set by CloseWhenDone; read under the lock so a close asked for before the window
        // exists is still carried out once it is shown.
        private readonly object closeLock = new object();
        private bool workDone;

        public ProgressDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblOperation = new SafeLabel();
            progressBar = new ProgressBar();
            SuspendLayout();

            lblOperation.Location = new Point(12, 12);
            lblOperation.Size = new Size(456, 40);
            lblOperation.Text = "Please wait...";

            progressBar.Location = new Point(12, 60);
            progressBar.Size = new Size(456, 22);
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;

            Text = "Please wait";
            ClientSize = new Size(480, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lblOperation);
            Controls.Add(progressBar);
            ResumeLayout(false);
        }

        /// <summary>Sets the text of the current step.</summary>
        public void UpdateLabel(string text)
        {
            lblOperation.Text = text;
        }

        /// <summary>Moves the bar to the given percentage, 0 to 100.</summary>
        public void UpdateProgress(int percent)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int>(UpdateProgress), percent);
                return;
            }
            progressBar.Value = Math.Max(0, Math.Min(100, percent));
        }

        /// <summary>
        /// Closes the dialog once the work is over; callable from any thread, and also before the
        /// dialog has been shown, in which case it closes as soon as it appears.
        /// </summary>
        public void CloseWhenDone()
        {
            lock (closeLock)
            {
                workDone = true;
                if (!IsHandleCreated)
                    return;
            }
            if (InvokeRequired)
                BeginInvoke(new Action(Close));
            else
                Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            lock (closeLock)
            {
                if (workDone)
                    BeginInvoke(new Action(Close));
            }
        }
    }
    #endregion
}
