/*
 * Starts the Windows Forms program under a fixed en-US culture and routes unhandled UI-thread
 * exceptions to a dialog that lets the user abort or carry on.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace SolvaTo
{
    static class Program
    {
        /// <summary>
        /// Shows the message, type and stack trace in ExceptionDlg and exits only on Abort. If that
        /// fails, a plain message box appears, and the finally block exits even if the box throws
        /// too.
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                string title = Application.ProductName + " " + Application.ProductVersion;
                string message = title + "\r\nUnhandled Exception:\r\n\r\n" +
                    e.Exception.Message + "\r\n\r\n" +
                    e.Exception.GetType().ToString() + "\r\n\r\nStack Trace:\r\n" + e.Exception.StackTrace;
                ExceptionDlg ExceptionDialog = new ExceptionDlg(message);
                if (DialogResult.Abort == ExceptionDialog.ShowDialog())
                    Application.Exit();
            }
            catch
            {
                try
                {
                    MessageBox.Show("Fatal Error", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Subscribed before the form runs so that exceptions on the UI thread reach the
            // handler above.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            try
            {
                SingleInstance.SingleApplication.Run(new FormMain());
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
