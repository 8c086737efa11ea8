/*
 * Builds an error report dialog: the constructor stores the exception and the caller's message,
 * and on Load the form fills a read-only rich text box with the exception details, the executing
 * assembly and its references, and operating system facts from GetSystemInformation. On Windows it
 * also adds the installed .NET Framework versions and the Internet Explorer version, both read
 * from the registry. The text in that box is the single source for the two output buttons. One
 * copies it to the clipboard; the other squeezes it into a mailto link and hands it to the shell,
 * falling back to a short link with a paste instruction if that start fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Diagnostics;

using PribeVo.eco;
using PribeVo.Resources;

namespace PribeVo
{
    #region partial class frmAppError

    /// <summary>
    /// Form showing an application error together with system information
    /// </summary>
    public partial class frmAppError : Form
    {
        #region private members

        /// <summary>
        /// Exception passed to the constructor; Load dereferences it, so it must not be null by the
        /// time the form is shown.
        /// </summary>
        private Exception m_Exception;

        #endregion private members

        #region properties

        #endregion properties

        #region public constructors

        /// <summary>
        /// public constructor
        /// </summary>
        /// <param name="exception">exception to describe on the form</param>
        /// <param name="message">message to show on the form</param>
        public frmAppError(Exception exception, string message)
        {
            // InitializeComponent has to run first so that lblMessage exists before its text is
            // set.
            InitializeComponent();

            m_Exception = exception;
            this.lblMessage.Text = message;
        }

        #endregion public constructors

        #region public methods

        #endregion public methods

        #region private eventhandler

        /// <summary>
        /// handler for sendmail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSendMail_Click(object sender, EventArgs e)
        {
            // remove unknown characters from error messagetext beacause
            // a mailto link is extremly sentitiv
            string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZÜÖÄüöä0123456789 ß´!§$()=?`²{[]}+*~#',.-;:_\\/^°";
            // The report is read from the box at click time, so it contains everything Load wrote
            // into it.
            string errorText = rtcErrorMessage.Text;
            string new_Text = "";

            // replace 'new line' with '%0A'
            for (int i = 0; i < errorText.Length; i++)
            {
                // A character is kept only if it appears in the allowed set; for example "a%b&c"
                // becomes "a_b_c", because '%' and '&' are not in the set and would otherwise
                // start an escape or a new parameter inside the link.
                if (chars.Contains(errorText[i].ToString()))
                {
                    new_Text += errorText[i];
                }
                else if (errorText[i] == '\n')
                {
                    // A line feed becomes the URL escape for a new line, so a Windows break "\r\n"
                    // turns into "_%0A" because the carriage return falls through to the else
                    // branch.
                    new_Text += "%0A";
                }
                else
                {
                    new_Text += "_";
                }
            }

            // loop keeps the start attempts going, and retried records that the short fallback
            // link is already in use, which limits the attempts to two.
            bool loop = true;
            bool retried = false;
            string mailToLink;

            // build headers
            mailToLink = "mailto:support@vendor.example";
            mailToLink += "?subject=AlbeVio V2 Application Error Message";

            // build body
            mailToLink = mailToLink + "&body=" + new_Text;

            while (loop == true)
            {
                try // to fire a mail building process
                {
                    // Process.Start with a mailto string asks the shell to open the registered
                    // mail handler; if the shell cannot start it, an exception lands in the catch
                    // below.
                    Process.Start(mailToLink);
                    loop = false;
                }
                catch (Exception)
                {
                    // give up when the short link failed as well
                    loop = !retried;
                    // Trace: the first failure leaves loop true because retried was still false,
                    // then retried is set and the short link replaces the long one; a second
                    // failure sets loop to false and the method returns without telling the user.
                    retried = true;
                    // The fallback body carries no report text, only an instruction to paste what
                    // the copy button put on the clipboard.
                    mailToLink = "mailto:support@vendor.example";
                    mailToLink += "?subject=AlbeVio V2 Application Error Message";
                    mailToLink += "&body=[Please insert (Right click->Paste) the error message (Copy to clipboard) here!/Fügen Sie bitte den Inhalt (Copy to clipboard) der Fehlermeldung hier ein (Rechtsklick->Einfügen)!]";
                }
            }
        }

        /// <summary>
        /// event handler for onLoad event of form
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void frmAppError_Load(object sender, EventArgs e)
        {
            // The stored language selects the culture for the resource strings, and an empty value
            // falls back to "de"; the culture has to be set before any label is read from the
            // resources.
            string strLanguage = AlbeVioBase.GetInstance().Language;
            AlbeVio_Strings.Culture = new System.Globalization.CultureInfo((strLanguage == "") ? "de" : strLanguage);

            rtcErrorMessage.Text += AlbeVio_Strings.ProductNameLabel;
            rtcErrorMessage.Text += AlbeVio_Strings.VersionLabel;
            rtcErrorMessage.Text += AlbeVio_Strings.CompanyNameLabel;

            // Message, source, stack trace and inner exception each go on their own line; a null
            // InnerException adds nothing, since string concatenation treats null as empty.
            rtcErrorMessage.Text = m_Exception.Message + "\n"
                                 + m_Exception.Source + "\n"
                                 + m_Exception.StackTrace + "\n"
                                 + m_Exception.InnerException;

            // get application version
            Assembly a = Assembly.GetExecutingAssembly();
            rtcErrorMessage.Text += a.GetName().Name.ToString();
            rtcErrorMessage.Text += a.GetName().Version.ToString() + "\n";

            // header for referenced asssemlies
            foreach (AssemblyName aname in a.GetReferencedAssemblies())
            {
                // One line per referenced assembly with its name and version as recorded in the
                // executing assembly's metadata.
                rtcErrorMessage.Text += aname.Name + ": "
                                      + aname.Version.ToString() + "\n";
            }

            // header for operating system info
            Dictionary<string, string> sys_info = GetSystemInformation();
            rtcErrorMessage.Text += "\nSystem:\n";
            foreach (KeyValuePair<string, string> kvp in sys_info)
            {
                rtcErrorMessage.Text += kvp.Key + ": "
                                      + kvp.Value + "\n";
            }

            // framework info are windows only
            if (sys_info.ContainsValue("Windows") ||
            sys_info.ContainsValue("Windows CE"))
            {
                // The framework and browser sections are built only when GetSystemInformation
                // reported "Windows" or "Windows CE", because both helpers read the Windows
                // registry.
                List<string> frameworks = DetermineFrameworks();
                // The header is written only when at least one entry came back; the error entries
                // DetermineFrameworks adds on exceptions count as entries too.
                if (frameworks != null && frameworks.Count > 0)
                {
                    rtcErrorMessage.Text += "\nFramework:\n";
                    foreach (string var in frameworks)
                    {
                        rtcErrorMessage.Text += var + "\n";
                    }
                }

                // print out internet explorer version
                string ieversion = IExplorerVersion();
                // An empty result means the registry key was not found, so the section is left
                // out; a failed open still yields a "not available" line that is shown.
                if (ieversion.Trim().Length > 0)
                {
                    rtcErrorMessage.Text += "\nInternet Explorer:\n";
                    rtcErrorMessage.Text += ieversion + "\n";
                }
            }
        }

        /// <summary>
        /// Handler for copy to clipboard button. Copy all error messages to
        /// system clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCpy2Clpbrd_Click(object sender, EventArgs e)
        {
            // Copies the whole report as plain text; the short mail fallback depends on the user
            // pasting this content.
            Clipboard.SetText(rtcErrorMessage.Text, TextDataFormat.Text);
        }

        /// <summary>
        /// Close form by pressing btnQuit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion private eventhandler

        #region private methods

        /// <summary>
        /// Print operating system and version
        /// </summary>
        /// <returns>Key/Value pair with operating info</returns>
        Dictionary<string, string> GetSystemInformation()
        {
            // Each key is added exactly once, since a second Add with the same key would throw;
            // every switch branch therefore adds a single entry.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            // System
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Unix:
                    dictionary.Add("System", "Unix");
                    break;
                // All three Win32 platform ids map to "Windows", the value Load tests before
                // reading the registry.
                case PlatformID.Win32NT:
                case PlatformID.Win32S:
                case PlatformID.Win32Windows:
                    dictionary.Add("System", "Windows");
                    break;
                case PlatformID.WinCE:
                    dictionary.Add("System", "Windows CE");
                    break;
                default:
                    dictionary.Add("System", "Unknown");
                    break;
            }

            // System version
            switch (Environment.OSVersion.Version.Major)
            {
                // The version name comes only from the major and minor numbers, independent of the
                // platform found above; for example 5.1 yields "XP", 6.1 yields "7", and any major
                // above 6 falls to "????".
                case 4:
                    dictionary.Add("Systemversion", "Windows NT 4.0");
                    break;
                case 5:
                    switch (Environment.OSVersion.Version.Minor)
                    {
                        case 0:
                            dictionary.Add("Systemversion", "2000");
                            break;
                        case 1:
                            dictionary.Add("Systemversion", "XP");
                            break;
                        case 2:
                            dictionary.Add("Systemversion", "Server 2003");
                            break;
                        default:
                            dictionary.Add("Systemversion", "????");
                            break;
                    }
                    break;
                case 6:
                    switch (Environment.OSVersion.Version.Minor)
                    {
                        case 0:
                            dictionary.Add("Systemversion", "Vista/Server 2008");
                            break;
                        case 1:
                            dictionary.Add("Systemversion", "7");
                            break;
                        default:
                            dictionary.Add("Systemversion", "?");
                            break;
                    }
                    break;
                default:
                    dictionary.Add("Systemversion", "????");
                    break;
            }

            // The raw version string and service pack are kept as well, so the report stays useful
            // when the name lookup gives only question marks.
            dictionary.Add("Systemversionnr.", Environment.OSVersion.Version.ToString());
            dictionary.Add("Service Pack", Environment.OSVersion.ServicePack);
            dictionary.Add("CPUs", Environment.ProcessorCount.ToString());
            dictionary.Add("CLR", Environment.Version.ToString());

            return dictionary;
        }

        /// <summary>
        /// Print out version number of internet explorer
        /// </summary>
        /// <returns>Version of internet explorer</returns>
        private string IExplorerVersion()
        {
            // Starts empty and stays empty when the key does not exist, which Load reads as "leave
            // the section out".
            string ffound = "";
            string ieregistry = @"Software\Microsoft\Internet Explorer";
            RegistryKey rk = null;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(ieregistry);
            }
            catch (Exception exc)
            {
                // An exception while opening the key becomes part of the returned text, so it is
                // shown in the report instead of breaking out of Load.
                ffound = "- not available (" + exc.Message + ") -";
            }

            if (rk != null)
                ffound = rk.GetValue("Version").ToString();

            return ffound;
        }

        /// <summary>
        /// Print out available .NET Framework
        /// </summary>
        /// <returns>List of available .NET Frameworks</returns>
        private List<string> DetermineFrameworks()
        {
            // Collects one entry per recognised framework subkey, plus text entries for each
            // exception hit along the way.
            List<string> ffound = new List<string>();
            string dotnetregkey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
            RegistryKey rk = null;
            try
            {
                rk = Registry.LocalMachine.OpenSubKey(dotnetregkey);
            }
            catch (Exception exc)
            {
                ffound.Add("- exception " + exc.Message + " -");
            }

            if (rk != null)
            {
                try
                {
                    foreach (string lskey in rk.GetSubKeyNames())
                    {
                        // Only subkeys whose names begin with "v" are treated as version entries;
                        // other subkeys under the key are skipped.
                        if (lskey.StartsWith("v"))
                        {
                            try
                            {
                                RegistryKey lrk = rk.OpenSubKey(lskey);
                                if (lrk != null)
                                {
                                    string version = "";
                                    // The presence of an Install value marks the version as found,
                                    // and a nonzero SP value turns it into name plus service pack,
                                    // so a subkey "v3.5" with SP 1 gives "v3.5 SP1".
                                    foreach (string keyname in lrk.GetValueNames())
                                    {
                                        if (keyname == "Install")
                                            version = lskey;
                                        if (keyname == "SP")
                                        {
                                            // The cast expects SP to be stored as a DWORD; any
                                            // other type throws and is reported through the inner
                                            // catch together with the subkey name.
                                            int sp = (int)lrk.GetValue("SP");
                                            if (sp != 0)
                                                version = lskey + " SP" + sp.ToString();
                                        }
                                    }
                                    // A subkey with no Install value and no nonzero SP leaves
                                    // version empty and adds nothing to the list.
                                    if (version.Trim().Length > 0)
                                        ffound.Add(version);
                                }
                                lrk.Close();
                            }
                            catch (Exception exc)
                            {
                                // A failure on one subkey is recorded and the loop moves on to the
                                // next subkey.
                                ffound.Add("- " + lskey + " " + exc.Message + " -");
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // A failure while enumerating the subkeys ends the scan but keeps the entries
                    // already collected.
                    ffound.Add("- exception " + exc.Message + " -");
                }
            }

            // The parent key is closed after the scan, whether or not the scan ran into an
            // exception.
            if (rk != null)
                rk.Close();
            return ffound;
        }

        #endregion private methods
    }

    #endregion partial class frmAppError
}
