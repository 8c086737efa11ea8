/*
 * Starts the desktop application: it logs the start, builds the main form from the command-line
 * arguments and keeps a copy of the form's current project through its change event. Outside a
 * debugger, an error from the message loop ends Application.Run, and the error is logged and shown
 * in a dialog before the last known project is saved to the data path. Under a debugger the loop
 * runs without this handling, so exceptions reach the debugger.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using PribeVo.eco.EcoProject;
using PribeVo.Resources;
using PribeVo.TaldaNo;
using System.Threading;
using System.Diagnostics;
using System.Runtime.ExceptionServices;

namespace PribeVo.eco.AlbeVio
{
    internal static class Program
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Written only by MainForm_CurrentProjectChanged; it stays null until the form raises that
        /// event, and then nothing is saved after a crash.
        /// </summary>
        private static Project m_Project = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            log.Info(Application.ProductName + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString() +
                " started @ " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());

            AlbeVioBase mdsb = AlbeVioBase.GetInstance();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmMain m_MainForm = new frmMain(args);
            m_MainForm.CurrentProjectChanged += new EventHandler(MainForm_CurrentProjectChanged);

            int tries = 3;

            if (Debugger.IsAttached == false)
            {
                // Mono answers an exception of the message loop with its own dialog and ignores
                // SetUnhandledExceptionMode; passing it on lets it leave Application.Run below.
                Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) { ExceptionDispatchInfo.Capture(e.Exception).Throw(); };
                try
                {
                    Application.Run(m_MainForm);
                }
                catch (Exception exc)
                {
                    log.Error(exc);
                    tries -= 1;

                    // Set before the messages are read so the dialog text matches the thread's UI
                    // culture.
                    AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;

                    string s_msg = AlbeVio_Strings.ApplicationError + "\n" + AlbeVio_Strings.TrySaving + 
                        "\nMessage: " + exc.Message + "\nSource: " + exc.Source;

                    frmAppError frmErr = new frmAppError(exc, s_msg);
                    frmErr.ShowDialog();

                    // The save runs only after the error dialog is closed.
                    if (m_Project != null)
                    {
                        m_Project.Save(mdsb.DataPath);
                    }
                }
            }
            else
            {
                Application.Run(m_MainForm);
            }
        }

        private static void MainForm_CurrentProjectChanged(object sender, EventArgs e)
        {
            // Assumes the event's sender is the frmMain that raised it.
            m_Project = ((frmMain)sender).CurrentProject;
        }
    }
}
