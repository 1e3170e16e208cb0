/*
 * Shows an exception report in a read-only, unwrapped text box and closes modally when a button
 * sets DialogResult. Continue is both AcceptButton and CancelButton, so Enter or Escape never
 * aborts.
 */
namespace SolvaTo
{
    #region Reference
    using System.Drawing;
    using System.Windows.Forms;
    #endregion

    #region ExceptionDlg
    /// <summary>
    /// Shows the report of an unhandled exception. Abort returns DialogResult.Abort so the caller
    /// quits; Continue returns DialogResult.Ignore and the program goes on.
    /// </summary>
    public class ExceptionDlg : Form
    {
        private TextBox textBoxMessage;
        private Button buttonAbort;
        private Button buttonContinue;

        /// <summary>Builds the dialog around the given message text.</summary>
        public ExceptionDlg(string message)
        {
            InitializeComponent();
            textBoxMessage.Text = message;
            // Clears the selection and puts the caret at the start, so the report opens at its
            // top.
            textBoxMessage.Select(0, 0);
        }

        private void InitializeComponent()
        {
            textBoxMessage = new TextBox();
            buttonAbort = new Button();
            buttonContinue = new Button();
            SuspendLayout();

            textBoxMessage.Multiline = true;
            textBoxMessage.ReadOnly = true;
            textBoxMessage.ScrollBars = ScrollBars.Both;
            textBoxMessage.WordWrap = false;
            textBoxMessage.Location = new Point(12, 12);
            textBoxMessage.Size = new Size(496, 260);
            textBoxMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBoxMessage.TabIndex = 2;

            buttonAbort.Text = "Abort";
            buttonAbort.DialogResult = DialogResult.Abort;
            buttonAbort.Location = new Point(340, 284);
            buttonAbort.Size = new Size(80, 26);
            buttonAbort.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonAbort.TabIndex = 1;

            buttonContinue.Text = "Continue";
            buttonContinue.DialogResult = DialogResult.Ignore;
            buttonContinue.Location = new Point(428, 284);
            buttonContinue.Size = new Size(80, 26);
            buttonContinue.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonContinue.TabIndex = 0;

            Text = "Unhandled Exception";
            ClientSize = new Size(520, 322);
            MinimumSize = new Size(360, 200);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = buttonContinue;
            CancelButton = buttonContinue;
            Controls.Add(textBoxMessage);
            Controls.Add(buttonAbort);
            Controls.Add(buttonContinue);
            ResumeLayout(false);
        }
    }
    #endregion
}
