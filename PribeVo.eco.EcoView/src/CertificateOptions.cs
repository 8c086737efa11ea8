/*
 * An options panel that moves certificate print settings between its controls and the Certificate
 * held by a CertificateForm, and stores the use-default-printer flag in the registry through
 * AlbeVioBase. On Load the printer combo is filled with the installed printers, and LoadSettings
 * then pushes the stored values into the controls; SaveSettings writes them back. Edits to the
 * image path text update the certPgSettings preview. The PrinterSettings property points either at
 * a fresh system-default PrinterSettings or at the certificate's own, and the printer combo writes
 * its selection into whichever one is current.
 */
using System;
using System.Windows.Forms;
using PribeVo.TaldaNo;
using System.Threading;
using System.Drawing.Printing;
using System.IO;
using Microsoft.Win32;

namespace PribeVo.eco.EcoView
{
    public partial class CertificateOptions : UserControl, IEcoOption
    {
        #region Constructors

        // Creates a default <see cref="CertificateOptions"/> object.
        public CertificateOptions()
        {
            InitializeComponent();
            // The resource culture is set before the localized title is read, so the title follows
            // the current UI culture.
            Properties.Resources.Culture = Thread.CurrentThread.CurrentUICulture;
            this.Text = Properties.Resources.Certificate;
            // This constructor builds its own form and Certificate, so the panel can run on its
            // own; LoadSettings and SaveSettings dereference m_CertificateForm.Certificate.
            m_CertificateForm = new CertificateForm();
            m_CertificateForm.Certificate = new Certificate();
            m_PrinterSettings = new PrinterSettings();
        }

        /// <summary>
        /// No Certificate is created here, so the form passed in must already have one before Load
        /// runs LoadSettings.
        /// </summary>
        public CertificateOptions(CertificateForm CertificateForm)
        {
            InitializeComponent();
            m_CertificateForm = CertificateForm;
            m_PrinterSettings = new PrinterSettings();
        }

        #endregion

        #region Private variables

        /// <summary>
        /// Starts as None so that in txtCustomImagePath_TextChanged_1 only the first existing file
        /// sets the TopRight default.
        /// </summary>
        Certificate.LogoImageLayout m_CustomLogoPosition = Certificate.LogoImageLayout.None;  
        private PrinterSettings m_PrinterSettings;

        #endregion
        #region Private Methods and Functions
        private CertificateForm m_CertificateForm;
        
        public CertificateForm CertificateForm
        {
            get { return m_CertificateForm; }
            set { m_CertificateForm = value; }
        }
      

        #endregion
        #region IEcoOption Members

        /// <summary>
        /// Returns a reference to the current <see cref="PrinterSettings"/> object.
        /// Implements <see cref="IEcoOption"/>
        /// </summary>
        public PrinterSettings PrinterSettings
        {
            get { return m_PrinterSettings; }
            set { m_PrinterSettings = value; }
        }


        /// <summary>
        /// The getter reloads the localized title on every read, so a value given to the setter is
        /// replaced; for example, after Text = "X", reading Text returns Resources.Certificate.
        /// </summary>
        public new string Text
        {
            get
            {
                Properties.Resources.Culture = Thread.CurrentThread.CurrentUICulture;
                base.Text = Properties.Resources.Certificate;
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        // saves settings to the default location in registry
        public void SaveSettings()
        {
            AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
            // The checkboxes are the inverse of the Hide flags: a checked "print footer" box means
            // HideFooter is false.
            m_CertificateForm.Certificate.HideFooter = ! chkPrintFooter.Checked;
            m_CertificateForm.Certificate.HideHeader = !chkPrintHeader.Checked;
            // The logo path and HideMDLogo are set on the Certificate type itself, not on the
            // form's instance.
            Certificate.CustomLogoImagePath = txtCustomImagePath.Text;
            Certificate.HideMDLogo = chkHideMDLogo.Checked;
            // LoadSettings reads this value back with bool.Parse and uses "false" when it is
            // missing.
            mdSecoBase.SetRegistryValue("Certificate", "UseDefaultPrinter", chkCertifcateDefaultPrinter.Checked, RegistryValueKind.String);
            m_CertificateForm.Certificate.SaveSettings();
        }

        // loads settings from the default location in registry.
        public void LoadSettings()
        {
            AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
            chkPrintFooter.Checked = !m_CertificateForm.Certificate.HideFooter;
            chkPrintHeader.Checked = !m_CertificateForm.Certificate.HideHeader;
            txtCustomImagePath.Text = Certificate.CustomLogoImagePath;  
            certPgSettings.CustomImagePath = txtCustomImagePath.Text;
            chkHideMDLogo.Checked = Certificate.HideMDLogo;
            // bool.Parse throws FormatException if the stored string is not true or false.
            // Changing Checked here can raise CheckedChanged, which replaces PrinterSettings
            // before the next line picks one.
            chkCertifcateDefaultPrinter.Checked = bool.Parse(
                ((string)mdSecoBase.GetRegistryValue("Certificate",
                "UseDefaultPrinter", "false")));
            PrinterSettings = chkCertifcateDefaultPrinter.Checked ? m_PrinterSettings : m_CertificateForm.Certificate.PrinterSettings;
            // A saved printer that is no longer installed is not in Items, so the combo keeps its
            // previous selection.
            if (cmbCertificatePrinter.Items.Contains(PrinterSettings.PrinterName))
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which writes the same name
                // back into PrinterSettings.
                cmbCertificatePrinter.SelectedIndex = cmbCertificatePrinter.Items.IndexOf(PrinterSettings.PrinterName);
            }
            cmbCertificatePrinter.Enabled = ! chkCertifcateDefaultPrinter.Checked;
        }

     

        public void SetLanguage()
        {
        }
        #endregion

        #region Events
        private void CertificateOptions_Load(object sender, EventArgs e)
        {
            // Clearing first keeps a second Load from adding duplicates, and the list has to be
            // filled before LoadSettings looks printer names up in it.
            cmbCertificatePrinter.Items.Clear();
            foreach (string strPrinter in PrinterSettings.InstalledPrinters)
            {
                cmbCertificatePrinter.Items.Add(strPrinter);
            }
            LoadSettings();  
        }

        private void btnOpenImagePath_Click(object sender, EventArgs e)
        {
            // My Documents is used only while no starting folder has been set yet.
            if (ofDlg.InitialDirectory.Length == 0)
            {
                ofDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            ofDlg.FileName = txtCustomImagePath.Text;
            if (ofDlg.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                // Assigning Text raises TextChanged_1, which updates the preview.
                txtCustomImagePath.Text = ofDlg.FileName;   
            }
        }

        private void txtCustomImagePath_TextChanged(object sender, EventArgs e)
        {
            // A non-empty path shows the position hint and, when both layouts are equal, moves the
            // custom logo to TopRight.
            if (txtCustomImagePath.Text.Length > 0)
            {
                if (Certificate.LogoLayout == Certificate.CustomLogoLayout)
                {
                    Certificate.CustomLogoLayout = Certificate.LogoImageLayout.TopRight;                  
                }
                txtImagePositionHint.Visible = true;
            }
            else
            {
                txtImagePositionHint.Visible = false;  
            }
            certPgSettings.CustomImagePath = txtCustomImagePath.Text;   
            certPgSettings.Refresh();
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            // The dialog gets the form's Certificate, and its settings are saved only when it
            // returns OK.
            CertificateOptionsEx optionsEx = new CertificateOptionsEx();
            optionsEx.Certificate = m_CertificateForm.Certificate;

            if (optionsEx.ShowDialog(this) == DialogResult.OK)
            {
                optionsEx.Certificate.SaveSettings();
            }
        }

        private void txtCustomImagePath_TextChanged_1(object sender, EventArgs e)
        {
            // A blank or whitespace-only path clears the preview image.
            if (txtCustomImagePath.Text.Trim().Length == 0)
            {
                certPgSettings.CustomImagePath = "";
                certPgSettings.Refresh();
                return;
            }

            // A path is sent to the preview only if the file exists; text for a missing file
            // clears the preview path.
            if (File.Exists(txtCustomImagePath.Text))
            {
                certPgSettings.CustomImagePath = txtCustomImagePath.Text; ;
                if (m_CustomLogoPosition == Certificate.LogoImageLayout.None)
                {
                    // This chained assignment sets both the static layout and the field, so the
                    // TopRight default is applied once.
                    Certificate.CustomLogoLayout = m_CustomLogoPosition = Certificate.LogoImageLayout.TopRight;

                }
                certPgSettings.Refresh();
                return;
            }
            certPgSettings.CustomImagePath = "";
        }

        private void chkHideMDLogo_CheckedChanged(object sender, EventArgs e)
        {
            certPgSettings.HideQuameRenLogo = chkHideMDLogo.Checked;
        }

        private void btnCertificatePrinterSettings_Click(object sender, EventArgs e)
        {
            m_CertificateForm.Certificate.ShowPrinterSetupDialog(m_CertificateForm.Certificate.PrinterSettings);

            // incase if a new printer is added and kept as default, we need to insert this into
            // the combo.
            if (! cmbCertificatePrinter.Items.Contains(m_CertificateForm.Certificate.PrinterSettings.PrinterName))
            {
                cmbCertificatePrinter.Items.Add(m_CertificateForm.Certificate.PrinterSettings.PrinterName);
            }
            int index = cmbCertificatePrinter.Items.IndexOf(m_CertificateForm.Certificate.PrinterSettings.PrinterName);
            // Selecting the entry raises SelectedIndexChanged, which copies the name into the
            // current PrinterSettings.
            cmbCertificatePrinter.SelectedIndex = index;
        }

        private void chkCertifcateDefaultPrinter_CheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment enables or disables the combo and both setup buttons
            // together.
            btnCertificatePageSettings.Enabled = btnCertificatePrinterSettings.Enabled = cmbCertificatePrinter.Enabled = !chkCertifcateDefaultPrinter.Checked;            
            // A new PrinterSettings starts on the system default printer.
            PrinterSettings = chkCertifcateDefaultPrinter.Checked ? new PrinterSettings() : m_CertificateForm.Certificate.PrinterSettings;
        }

        private void cmbCertificatePrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The name goes into whichever PrinterSettings is current, so with the default printer
            // checked it changes the fresh object, not the certificate's.
            PrinterSettings.PrinterName =  cmbCertificatePrinter.SelectedItem.ToString();
        }

        private void btnCertificatePageSettings_Click(object sender, EventArgs e)
        {
            m_CertificateForm.Certificate.ShowPageSetupDialog(m_CertificateForm.Certificate.PageSettings);
        }
        #endregion
    }
}
