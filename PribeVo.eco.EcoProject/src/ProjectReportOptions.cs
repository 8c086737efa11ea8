/*
 * Backs a Windows Forms options page for the printed project report, laid out on five tabs, and
 * stores its choices as string values under the Project\Print key through the AlbeVioBase
 * singleton. On Load, LoadSettings reads each value with a default and sets the matching controls.
 * Accept raises InputChanged and then SaveSettings writes the values back. Booleans are stored as
 * bool.ToString() text and read back with bool.Parse, and the date/time choice is stored as one of
 * four words. CheckedChanged handlers enable dependent groups, and SaveSettings clears a parent
 * checkbox before storing it when all of its child options are off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoProject
{
    /// <summary>
    /// Options page for the printed project report. It reads and writes the keys under
    /// Project\Print through AlbeVioBase.
    /// </summary>
    public class ProjectReportOptions: UserControl, IEcoOption, IEcoUserControl
    {
        /// <summary>
        /// Set only through BaseObject; the other members shown here never read it.
        /// </summary>
        Project m_MyProject;

        public ProjectReportOptions()
        {
            InitializeComponent();
        }

        #region properties

        /// <summary>
        /// The getter rebuilds the title on every read: it points the generated resource class at
        /// the thread's current UI culture and copies the localized title into base.Text, so the
        /// title follows whatever culture SetLanguage last applied.
        /// </summary>
        public string Text
        {
            get
            {
                Ressources.EcoProjectReport.Culture = Thread.CurrentThread.CurrentUICulture;
                base.Text = Ressources.EcoProjectReport.ProjectReportTitle;
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

       /// <summary>
        /// Liefert/Setzt das Projekt-Objekt
       /// </summary>
        public IEcoObject BaseObject
        {
            get
            {
                return m_MyProject;
            }
            // The cast throws InvalidCastException for any non-null object that is not a Project,
            // and null is stored as null.
            set
            {
                m_MyProject = (Project)value;
            }
        }

        #endregion

        #region IEcoOption Members

        public event System.EventHandler InputChanged;

        /// <summary>
        /// Listeners are notified before SaveSettings runs, so a handler that reads Project\Print
        /// still sees the previously stored values.
        /// </summary>
        public void Accept()
        {
            if (InputChanged != null)
                InputChanged(this, new EventArgs());

            this.SaveSettings();
        }

        /// <summary>
        /// Builds a culture from the Language string held by AlbeVioBase and makes it the thread's
        /// UI culture, then passes this control tree, a resource manager for this type and that
        /// culture to WindowManager. The Text getter picks up the same culture on its next read.
        /// </summary>
        public void SetLanguage()
        {
            CultureInfo newCulture = new CultureInfo(AlbeVioBase.GetInstance().Language);
            Thread.CurrentThread.CurrentUICulture = newCulture;
            ComponentResourceManager rm = new ComponentResourceManager(typeof(ProjectReportOptions));
            WindowManager.SetNewLanguage(this.Controls, rm, newCulture);
        }

        /// <summary>
        /// Writes the values in a fixed order because three parent checkboxes may be forced off
        /// here before they are stored. Unchecking one of them also changes the UI, and its
        /// CheckedChanged handler then disables the related group box.
        /// </summary>
        public void SaveSettings()
        {
            AlbeVioBase eb = AlbeVioBase.GetInstance();

            eb.SetRegistryValue(@"Project\Print", "HeaderInfo", chkHeader.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "CertImage", chkImageLikeCertificate.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "HeaderImage", txtHeaderImagePath.Text);

            // The four radio buttons share flpDateTime, so at most one is checked. If none is
            // checked, DateTimeOption is not written and keeps its previous stored value.
            if (rbFullDateTime.Checked)
                eb.SetRegistryValue(@"Project\Print", "DateTimeOption", "Full");

            if (rbOnlyDate.Checked)
                eb.SetRegistryValue(@"Project\Print", "DateTimeOption", "Date");

            if (rbOnlyStart.Checked)
                eb.SetRegistryValue(@"Project\Print", "DateTimeOption", "Start");

            if (rbOnlyEnd.Checked)
                eb.SetRegistryValue(@"Project\Print", "DateTimeOption", "End");

            eb.SetRegistryValue(@"Project\Print", "DriverList", chkDriverList.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "TrainerList", chkTrainerList.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "VehicleList", chkVehicleList.Checked.ToString());

            // The overview flag is cleared only when all three list options are off, and this must
            // happen before ProjectOverview is written so that the stored flag matches the box.
            if (!chkDriverList.Checked && !chkTrainerList.Checked && !chkVehicleList.Checked)
                this.chkShowOverview.Checked = false;

            eb.SetRegistryValue(@"Project\Print", "ProjectOverview", chkShowOverview.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "AvgConsume", chkAvgConsume.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "AvgAvgConsume", chkAvgAvgConsume.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "AvgDistance", chkAvgDistance.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "AvgDuration", chkAvgDuration.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "AvgEmission", chkAvgEmission.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "AvgSavedEmission", chkAvgSavedEmission.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "AvgSavedFuel", chkAvgSavedFuel.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "ReductionConsume", chkReductionPotentialConsume.Checked.ToString());
            eb.SetRegistryValue(@"Project\Print", "ReductionEmission", chkReductionPotentialEmission.Checked.ToString());
            // The masked text is stored exactly as shown, with no conversion between the km and
            // mile units displayed next to it.
            eb.SetRegistryValue(@"Project\Print", "DistancePerYear", mtbIntValueReduction.Text);


            // Only eight analysis options are tested; chkAvgAvgConsume is not among them. For
            // example, with only AvgAvgConsume checked, Analyse is still forced to False.
            if (!this.chkAvgConsume.Checked && !this.chkAvgDistance.Checked && !this.chkAvgDuration.Checked
                && !this.chkAvgEmission.Checked && !this.chkAvgSavedEmission.Checked && !this.chkAvgSavedFuel.Checked
                && !this.chkReductionPotentialConsume.Checked && !this.chkReductionPotentialEmission.Checked)
                this.chkAnalyse.Checked = false;

            eb.SetRegistryValue(@"Project\Print", "Analyse", chkAnalyse.Checked.ToString());

            eb.SetRegistryValue(@"Project\Print", "SumLine", chkSumLine.Checked.ToString());

            // SumLine has already been written at this point, and Ranking is written afterwards,
            // so an unchecked sum line always stores Ranking as False.
            if (!chkSumLine.Checked)
                chkRanking.Checked = false;

            eb.SetRegistryValue(@"Project\Print", "Ranking", chkRanking.Checked.ToString());

            eb.SetRegistryValue(@"Project\Print", "TemplateFile", txtTemplatePath.Text);

            eb.SetRegistryValue(@"Project\Print", "SignLine", chkSignLine.Checked.ToString());
        }

        /// <summary>
        /// Each boolean read falls back to "true" when the key is missing. bool.Parse ignores case,
        /// so stored "True"/"False" and the "true" default all parse, but any other text throws
        /// FormatException.
        /// </summary>
        public void LoadSettings()
        {
            AlbeVioBase eb = AlbeVioBase.GetInstance();

            chkHeader.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "HeaderInfo", "true"));
            chkImageLikeCertificate.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "CertImage", "true"));
            txtHeaderImagePath.Text = (string)eb.GetRegistryValue(@"Project\Print", "HeaderImage", "");

            // A stored value other than the four known words checks no radio button, so the
            // designer's initial state remains.
            string dateTimeLoad = (string)eb.GetRegistryValue(@"Project\Print", "DateTimeOption", "Full");
            if (dateTimeLoad == "Full")
                rbFullDateTime.Checked = true;

            if (dateTimeLoad == "Date")
                rbOnlyDate.Checked = true;

            if (dateTimeLoad == "Start")
                rbOnlyStart.Checked = true;

            if (dateTimeLoad == "End")
                rbOnlyEnd.Checked = true;

            chkShowOverview.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "ProjectOverview", "true"));
            chkDriverList.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "DriverList", "true"));
            chkTrainerList.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "TrainerList", "true"));
            chkVehicleList.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "VehicleList", "true"));
            // The group is enabled explicitly because CheckedChanged fires only when the value
            // actually changes. If the loaded value equals the current one, the handler would not
            // run.
            this.gbProjectOverview.Enabled = this.chkShowOverview.Checked;

            chkAnalyse.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "Analyse", "true"));
            chkAvgConsume.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "AvgConsume", "true"));
            chkAvgAvgConsume.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "AvgAvgConsume", "true"));
            chkAvgDistance.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "AvgDistance", "true"));
            chkAvgDuration.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "AvgDuration", "true"));
            chkAvgEmission.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "AvgEmission", "true"));
            chkAvgSavedEmission.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "AvgSavedEmission", "true"));
            chkAvgSavedFuel.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "AvgSavedFuel", "true"));
            this.gbAnalayseOptions.Enabled = this.chkAnalyse.Checked;

            chkReductionPotentialConsume.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "ReductionConsume", "true"));
            chkReductionPotentialEmission.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "ReductionEmission", "true"));

            // Defaults to 15000 when no distance is stored. The panel holding it is enabled by the
            // same rule as chkReductionPotential_CheckedChanged.
            mtbIntValueReduction.Text = (string)eb.GetRegistryValue(@"Project\Print", "DistancePerYear", "15000");
            if (!chkReductionPotentialConsume.Checked && !chkReductionPotentialEmission.Checked)
                tlpReductionDistanceValue.Enabled = false;
            else
                tlpReductionDistanceValue.Enabled = true;

            // Ranking is read before SumLine, and the ranking group's Enabled state depends only
            // on chkRanking.
            chkRanking.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "Ranking", "true"));
            chkSumLine.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "SumLine", "true"));
            this.gbRankingOptions.Enabled = this.chkRanking.Checked;

            // The default template is Templates\project.htm beneath the application's startup
            // folder.
            txtTemplatePath.Text = (string)eb.GetRegistryValue(@"Project\Print", "TemplateFile", Path.Combine(Application.StartupPath, "Templates", "project.htm"));

            chkSignLine.Checked = bool.Parse((string)eb.GetRegistryValue(@"Project\Print", "SignLine", "true"));

            // Only the unit label changes; the stored DistancePerYear number is shown unchanged in
            // either unit.
            if (eb.OutputMiles)
                this.lblReductionDistanceUnit.Text = "mil.";
            else
                this.lblReductionDistanceUnit.Text = "km";
        }
        #endregion

        #region Event Handler

        private void chkHeader_CheckedChanged(object sender, EventArgs e)
        {
            // The date/time choices can be edited only while the header option is checked.
            this.gbDateTime.Enabled = this.chkHeader.Checked;
        }

        private void chkShowOverview_CheckedChanged(object sender, EventArgs e)
        {
            this.gbProjectOverview.Enabled = this.chkShowOverview.Checked;
        }

        private void chkAnalyse_CheckedChanged(object sender, EventArgs e)
        {
            this.gbAnalayseOptions.Enabled = this.chkAnalyse.Checked;
        }

        private void chkRanking_CheckedChanged(object sender, EventArgs e)
        {
            this.gbRankingOptions.Enabled = this.chkRanking.Checked;
        }

        private void ProjectReportOptions_Load(object sender, EventArgs e)
        {
            // Loading on the Load event fills the controls before the page is first shown. Any
            // value that differs from the designer state fires the matching CheckedChanged
            // handler.
            this.LoadSettings();
        }

        private void btnOpenTemplatePath_Click(object sender, EventArgs e)
        {
            AlbeVioBase eb = AlbeVioBase.GetInstance();

            OpenFileDialog ofdlg = new OpenFileDialog();
            ofdlg.AddExtension = true;
            // AutoUpgradeEnabled is looked up by reflection and set only if the running
            // framework's OpenFileDialog has it; GetProperty returns null otherwise, and the
            // dialog keeps its default style.
            System.Reflection.PropertyInfo p = typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
            if (p != null)
            {
                p.SetValue(ofdlg, true, null);
            }

            ofdlg.CheckFileExists = true;
            ofdlg.CheckPathExists = true;
            ofdlg.DefaultExt = "htm";
            ofdlg.FileName = "project.htm";
            ofdlg.Filter = Ressources.EcoProject.TemplateFilter;
            // The start folder is the folder of the current template path. When the box is blank,
            // the folder of the certificate template stored under Certificate\Template is used
            // instead. If that key falls back to the Personal folder path itself, GetDirectoryName
            // yields the Personal folder's parent.
            if (txtTemplatePath.Text.Trim().Length > 0)
            {
                ofdlg.InitialDirectory = System.IO.Path.GetDirectoryName(txtTemplatePath.Text);
            }
            else
            {
                ofdlg.InitialDirectory = System.IO.Path.GetDirectoryName((string)eb.GetRegistryValue(@"Certificate", "Template", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            }
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so relative paths elsewhere are not affected by browsing.
            ofdlg.RestoreDirectory = true;

            // Cancelling leaves the template path unchanged. Only a confirmed, existing file
            // replaces it.
            if (ofdlg.ShowDialog(this) == DialogResult.OK)
            {
                txtTemplatePath.Text = ofdlg.FileName;
            }
        }

        private void chkImageLikeCertificate_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives the label, text box and browse button the same state:
            // they are usable only when the header image is not taken from the certificate.
            lblHeaderImagePath.Enabled = txtHeaderImagePath.Enabled = btnOpenHeaderImage.Enabled = !chkImageLikeCertificate.Checked;
        }

        private void btnOpenHeaderImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdlg = new OpenFileDialog();
            ofdlg.AddExtension = true;
            System.Reflection.PropertyInfo p = typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
            if (p != null)
            {
                p.SetValue(ofdlg, true, null);
            }

            ofdlg.CheckFileExists = true;
            ofdlg.CheckPathExists = true;
            ofdlg.Filter = Ressources.EcoProject.ImageFilter;
            // Unlike the template dialog, this one always starts in the user's pictures folder,
            // whatever path is already entered.
            ofdlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            ofdlg.RestoreDirectory = true;

            if (ofdlg.ShowDialog(this) == DialogResult.OK)
            {
                txtHeaderImagePath.Text = ofdlg.FileName;
            }
        }

        private void chkOverviewOption_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkReductionPotential_CheckedChanged(object sender, EventArgs e)
        {
            // Repeats the rule in LoadSettings: the distance row stays usable while at least one
            // of the two reduction options is checked. Both checkboxes are wired to this handler.
            if (!chkReductionPotentialConsume.Checked && !chkReductionPotentialEmission.Checked)
                tlpReductionDistanceValue.Enabled = false;
            else
                tlpReductionDistanceValue.Enabled = true;
        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }
        #endregion

        #region Wird in Windows-Komponenten-Designer-Code benötigt

        /// <summary> 
        /// Die einzelnen verwendeten Ressourcen freigeben.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization, and the
            // base class then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private System.Windows.Forms.CheckBox chkShowOverview;
        private System.Windows.Forms.GroupBox gbProjectOverview;
        private System.Windows.Forms.FlowLayoutPanel flpOverviewOptions;
        private System.Windows.Forms.CheckBox chkDriverList;
        private System.Windows.Forms.CheckBox chkTrainerList;
        private System.Windows.Forms.CheckBox chkVehicleList;
        private System.Windows.Forms.CheckBox chkAnalyse;
        private System.Windows.Forms.GroupBox gbAnalayseOptions;
        private System.Windows.Forms.FlowLayoutPanel flpAnalyseOptions;
        private System.Windows.Forms.CheckBox chkAvgDistance;
        private System.Windows.Forms.CheckBox chkAvgDuration;
        private System.Windows.Forms.CheckBox chkAvgConsume;
        private System.Windows.Forms.CheckBox chkAvgEmission;
        private System.Windows.Forms.CheckBox chkAvgSavedFuel;
        private System.Windows.Forms.CheckBox chkAvgSavedEmission;
        private System.Windows.Forms.CheckBox chkRanking;
        private System.Windows.Forms.GroupBox gbRankingOptions;
        private System.Windows.Forms.FlowLayoutPanel flpRankingOptions;
        private System.Windows.Forms.CheckBox chkSumLine;
        /// <summary>
        /// The only control added directly to this UserControl. It holds the header, overview,
        /// analysis, ranking and extended tabs in that order.
        /// </summary>
        private System.Windows.Forms.TabControl tbCtrlProjectPrinting;
        private System.Windows.Forms.TabPage tbProjectOverview;
        private System.Windows.Forms.TabPage tbAnalyse;
        private System.Windows.Forms.TabPage tbRanking;
        private System.Windows.Forms.TabPage tbExtended;
        private System.Windows.Forms.TableLayoutPanel tlpTemplatePath;
        private System.Windows.Forms.Button btnOpenTemplatePath;
        private System.Windows.Forms.TextBox txtTemplatePath;
        private System.Windows.Forms.Label lblTemplatePath;
        private System.Windows.Forms.CheckBox chkSignLine;
        private System.Windows.Forms.TabPage tbHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox chkHeader;
        private System.Windows.Forms.GroupBox gbDateTime;
        private System.Windows.Forms.FlowLayoutPanel flpDateTime;
        /// <summary>
        /// Maps to the stored word "Full"; rbOnlyDate, rbOnlyStart and rbOnlyEnd map to "Date",
        /// "Start" and "End".
        /// </summary>
        private System.Windows.Forms.RadioButton rbFullDateTime;
        private System.Windows.Forms.RadioButton rbOnlyDate;
        private System.Windows.Forms.RadioButton rbOnlyStart;
        private System.Windows.Forms.RadioButton rbOnlyEnd;
        private System.Windows.Forms.Label lblHeaderImagePath;
        private System.Windows.Forms.CheckBox chkImageLikeCertificate;
        private System.Windows.Forms.TextBox txtHeaderImagePath;
        private System.Windows.Forms.Button btnOpenHeaderImage;
        private System.Windows.Forms.CheckBox chkReductionPotentialConsume;
        private System.Windows.Forms.CheckBox chkReductionPotentialEmission;
        /// <summary>
        /// Holds the distance label, the masked input and the unit label in three columns inside
        /// the analysis options flow.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpReductionDistanceValue;
        private System.Windows.Forms.Label blReductionDistance;
        private System.Windows.Forms.MaskedTextBox mtbIntValueReduction;
        private System.Windows.Forms.Label lblReductionDistanceUnit;
        private System.Windows.Forms.CheckBox chkAvgAvgConsume;

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectReportOptions));
            this.chkShowOverview = new System.Windows.Forms.CheckBox();
            this.gbProjectOverview = new System.Windows.Forms.GroupBox();
            this.flpOverviewOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.chkDriverList = new System.Windows.Forms.CheckBox();
            this.chkTrainerList = new System.Windows.Forms.CheckBox();
            this.chkVehicleList = new System.Windows.Forms.CheckBox();
            this.chkAnalyse = new System.Windows.Forms.CheckBox();
            this.gbAnalayseOptions = new System.Windows.Forms.GroupBox();
            this.flpAnalyseOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.chkAvgDistance = new System.Windows.Forms.CheckBox();
            this.chkAvgDuration = new System.Windows.Forms.CheckBox();
            this.chkAvgConsume = new System.Windows.Forms.CheckBox();
            this.chkAvgAvgConsume = new System.Windows.Forms.CheckBox();
            this.chkAvgEmission = new System.Windows.Forms.CheckBox();
            this.chkAvgSavedFuel = new System.Windows.Forms.CheckBox();
            this.chkAvgSavedEmission = new System.Windows.Forms.CheckBox();
            this.chkReductionPotentialConsume = new System.Windows.Forms.CheckBox();
            this.chkReductionPotentialEmission = new System.Windows.Forms.CheckBox();
            this.tlpReductionDistanceValue = new System.Windows.Forms.TableLayoutPanel();
            this.blReductionDistance = new System.Windows.Forms.Label();
            this.mtbIntValueReduction = new System.Windows.Forms.MaskedTextBox();
            this.lblReductionDistanceUnit = new System.Windows.Forms.Label();
            this.chkRanking = new System.Windows.Forms.CheckBox();
            this.gbRankingOptions = new System.Windows.Forms.GroupBox();
            this.flpRankingOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.chkSumLine = new System.Windows.Forms.CheckBox();
            this.tbCtrlProjectPrinting = new System.Windows.Forms.TabControl();
            this.tbHeader = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkHeader = new System.Windows.Forms.CheckBox();
            this.gbDateTime = new System.Windows.Forms.GroupBox();
            this.flpDateTime = new System.Windows.Forms.FlowLayoutPanel();
            this.rbFullDateTime = new System.Windows.Forms.RadioButton();
            this.rbOnlyDate = new System.Windows.Forms.RadioButton();
            this.rbOnlyStart = new System.Windows.Forms.RadioButton();
            this.rbOnlyEnd = new System.Windows.Forms.RadioButton();
            this.lblHeaderImagePath = new System.Windows.Forms.Label();
            this.chkImageLikeCertificate = new System.Windows.Forms.CheckBox();
            this.txtHeaderImagePath = new System.Windows.Forms.TextBox();
            this.btnOpenHeaderImage = new System.Windows.Forms.Button();
            this.tbProjectOverview = new System.Windows.Forms.TabPage();
            this.tbAnalyse = new System.Windows.Forms.TabPage();
            this.tbRanking = new System.Windows.Forms.TabPage();
            this.tbExtended = new System.Windows.Forms.TabPage();
            this.tlpTemplatePath = new System.Windows.Forms.TableLayoutPanel();
            this.chkSignLine = new System.Windows.Forms.CheckBox();
            this.btnOpenTemplatePath = new System.Windows.Forms.Button();
            this.txtTemplatePath = new System.Windows.Forms.TextBox();
            this.lblTemplatePath = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.gbProjectOverview.SuspendLayout();
            this.flpOverviewOptions.SuspendLayout();
            this.gbAnalayseOptions.SuspendLayout();
            this.flpAnalyseOptions.SuspendLayout();
            this.tlpReductionDistanceValue.SuspendLayout();
            this.gbRankingOptions.SuspendLayout();
            this.flpRankingOptions.SuspendLayout();
            this.tbCtrlProjectPrinting.SuspendLayout();
            this.tbHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbDateTime.SuspendLayout();
            this.flpDateTime.SuspendLayout();
            this.tbProjectOverview.SuspendLayout();
            this.tbAnalyse.SuspendLayout();
            this.tbRanking.SuspendLayout();
            this.tbExtended.SuspendLayout();
            this.tlpTemplatePath.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // chkShowOverview
            // 
            resources.ApplyResources(this.chkShowOverview, "chkShowOverview");
            this.chkShowOverview.Name = "chkShowOverview";
            this.chkShowOverview.UseVisualStyleBackColor = true;
            this.chkShowOverview.CheckedChanged += new System.EventHandler(this.chkShowOverview_CheckedChanged);
            // 
            // gbProjectOverview
            // 
            resources.ApplyResources(this.gbProjectOverview, "gbProjectOverview");
            this.gbProjectOverview.Controls.Add(this.flpOverviewOptions);
            this.gbProjectOverview.Name = "gbProjectOverview";
            this.gbProjectOverview.TabStop = false;
            // 
            // flpOverviewOptions
            // 
            resources.ApplyResources(this.flpOverviewOptions, "flpOverviewOptions");
            this.flpOverviewOptions.Controls.Add(this.chkDriverList);
            this.flpOverviewOptions.Controls.Add(this.chkTrainerList);
            this.flpOverviewOptions.Controls.Add(this.chkVehicleList);
            this.flpOverviewOptions.Name = "flpOverviewOptions";
            // 
            // chkDriverList
            // 
            resources.ApplyResources(this.chkDriverList, "chkDriverList");
            this.chkDriverList.Name = "chkDriverList";
            this.chkDriverList.UseVisualStyleBackColor = true;
            this.chkDriverList.CheckedChanged += new System.EventHandler(this.chkOverviewOption_CheckedChanged);
            // 
            // chkTrainerList
            // 
            resources.ApplyResources(this.chkTrainerList, "chkTrainerList");
            this.chkTrainerList.Name = "chkTrainerList";
            this.chkTrainerList.UseVisualStyleBackColor = true;
            // 
            // chkVehicleList
            // 
            resources.ApplyResources(this.chkVehicleList, "chkVehicleList");
            this.chkVehicleList.Name = "chkVehicleList";
            this.chkVehicleList.UseVisualStyleBackColor = true;
            // 
            // chkAnalyse
            // 
            resources.ApplyResources(this.chkAnalyse, "chkAnalyse");
            this.chkAnalyse.Name = "chkAnalyse";
            this.chkAnalyse.UseVisualStyleBackColor = true;
            this.chkAnalyse.CheckedChanged += new System.EventHandler(this.chkAnalyse_CheckedChanged);
            // 
            // gbAnalayseOptions
            // 
            resources.ApplyResources(this.gbAnalayseOptions, "gbAnalayseOptions");
            this.gbAnalayseOptions.Controls.Add(this.flpAnalyseOptions);
            this.gbAnalayseOptions.Name = "gbAnalayseOptions";
            this.gbAnalayseOptions.TabStop = false;
            // 
            // flpAnalyseOptions
            // 
            resources.ApplyResources(this.flpAnalyseOptions, "flpAnalyseOptions");
            this.flpAnalyseOptions.Controls.Add(this.chkAvgDistance);
            this.flpAnalyseOptions.Controls.Add(this.chkAvgDuration);
            this.flpAnalyseOptions.Controls.Add(this.chkAvgConsume);
            this.flpAnalyseOptions.Controls.Add(this.chkAvgAvgConsume);
            this.flpAnalyseOptions.Controls.Add(this.chkAvgEmission);
            this.flpAnalyseOptions.Controls.Add(this.chkAvgSavedFuel);
            this.flpAnalyseOptions.Controls.Add(this.chkAvgSavedEmission);
            this.flpAnalyseOptions.Controls.Add(this.chkReductionPotentialConsume);
            this.flpAnalyseOptions.Controls.Add(this.chkReductionPotentialEmission);
            this.flpAnalyseOptions.Controls.Add(this.tlpReductionDistanceValue);
            this.flpAnalyseOptions.Name = "flpAnalyseOptions";
            // 
            // chkAvgDistance
            // 
            resources.ApplyResources(this.chkAvgDistance, "chkAvgDistance");
            this.chkAvgDistance.Name = "chkAvgDistance";
            this.chkAvgDistance.UseVisualStyleBackColor = true;
            // 
            // chkAvgDuration
            // 
            resources.ApplyResources(this.chkAvgDuration, "chkAvgDuration");
            this.chkAvgDuration.Name = "chkAvgDuration";
            this.chkAvgDuration.UseVisualStyleBackColor = true;
            // 
            // chkAvgConsume
            // 
            resources.ApplyResources(this.chkAvgConsume, "chkAvgConsume");
            this.chkAvgConsume.Name = "chkAvgConsume";
            this.chkAvgConsume.UseVisualStyleBackColor = true;
            // 
            // chkAvgAvgConsume
            // 
            resources.ApplyResources(this.chkAvgAvgConsume, "chkAvgAvgConsume");
            this.chkAvgAvgConsume.Name = "chkAvgAvgConsume";
            this.chkAvgAvgConsume.UseVisualStyleBackColor = true;
            // 
            // chkAvgEmission
            // 
            resources.ApplyResources(this.chkAvgEmission, "chkAvgEmission");
            this.chkAvgEmission.Name = "chkAvgEmission";
            this.chkAvgEmission.UseVisualStyleBackColor = true;
            // 
            // chkAvgSavedFuel
            // 
            resources.ApplyResources(this.chkAvgSavedFuel, "chkAvgSavedFuel");
            this.chkAvgSavedFuel.Name = "chkAvgSavedFuel";
            this.chkAvgSavedFuel.UseVisualStyleBackColor = true;
            // 
            // chkAvgSavedEmission
            // 
            resources.ApplyResources(this.chkAvgSavedEmission, "chkAvgSavedEmission");
            this.chkAvgSavedEmission.Name = "chkAvgSavedEmission";
            this.chkAvgSavedEmission.UseVisualStyleBackColor = true;
            // 
            // chkReductionPotentialConsume
            // 
            resources.ApplyResources(this.chkReductionPotentialConsume, "chkReductionPotentialConsume");
            this.chkReductionPotentialConsume.Name = "chkReductionPotentialConsume";
            this.chkReductionPotentialConsume.UseVisualStyleBackColor = true;
            this.chkReductionPotentialConsume.CheckedChanged += new System.EventHandler(this.chkReductionPotential_CheckedChanged);
            // 
            // chkReductionPotentialEmission
            // 
            resources.ApplyResources(this.chkReductionPotentialEmission, "chkReductionPotentialEmission");
            this.chkReductionPotentialEmission.Name = "chkReductionPotentialEmission";
            this.chkReductionPotentialEmission.UseVisualStyleBackColor = true;
            this.chkReductionPotentialEmission.CheckedChanged += new System.EventHandler(this.chkReductionPotential_CheckedChanged);
            // 
            // tlpReductionDistanceValue
            // 
            resources.ApplyResources(this.tlpReductionDistanceValue, "tlpReductionDistanceValue");
            this.tlpReductionDistanceValue.Controls.Add(this.blReductionDistance, 0, 0);
            this.tlpReductionDistanceValue.Controls.Add(this.mtbIntValueReduction, 1, 0);
            this.tlpReductionDistanceValue.Controls.Add(this.lblReductionDistanceUnit, 2, 0);
            this.tlpReductionDistanceValue.Name = "tlpReductionDistanceValue";
            // 
            // blReductionDistance
            // 
            resources.ApplyResources(this.blReductionDistance, "blReductionDistance");
            this.blReductionDistance.Name = "blReductionDistance";
            // 
            // mtbIntValueReduction
            // 
            resources.ApplyResources(this.mtbIntValueReduction, "mtbIntValueReduction");
            this.mtbIntValueReduction.Name = "mtbIntValueReduction";
            // 
            // lblReductionDistanceUnit
            // 
            resources.ApplyResources(this.lblReductionDistanceUnit, "lblReductionDistanceUnit");
            this.lblReductionDistanceUnit.Name = "lblReductionDistanceUnit";
            // 
            // chkRanking
            // 
            resources.ApplyResources(this.chkRanking, "chkRanking");
            this.chkRanking.Name = "chkRanking";
            this.chkRanking.UseVisualStyleBackColor = true;
            this.chkRanking.CheckedChanged += new System.EventHandler(this.chkRanking_CheckedChanged);
            // 
            // gbRankingOptions
            // 
            this.gbRankingOptions.Controls.Add(this.flpRankingOptions);
            resources.ApplyResources(this.gbRankingOptions, "gbRankingOptions");
            this.gbRankingOptions.Name = "gbRankingOptions";
            this.gbRankingOptions.TabStop = false;
            // 
            // flpRankingOptions
            // 
            this.flpRankingOptions.Controls.Add(this.chkSumLine);
            resources.ApplyResources(this.flpRankingOptions, "flpRankingOptions");
            this.flpRankingOptions.Name = "flpRankingOptions";
            // 
            // chkSumLine
            // 
            resources.ApplyResources(this.chkSumLine, "chkSumLine");
            this.chkSumLine.Name = "chkSumLine";
            this.chkSumLine.UseVisualStyleBackColor = true;
            // 
            // tbCtrlProjectPrinting
            // 
            this.tbCtrlProjectPrinting.Controls.Add(this.tbHeader);
            this.tbCtrlProjectPrinting.Controls.Add(this.tbProjectOverview);
            this.tbCtrlProjectPrinting.Controls.Add(this.tbAnalyse);
            this.tbCtrlProjectPrinting.Controls.Add(this.tbRanking);
            this.tbCtrlProjectPrinting.Controls.Add(this.tbExtended);
            resources.ApplyResources(this.tbCtrlProjectPrinting, "tbCtrlProjectPrinting");
            this.tbCtrlProjectPrinting.Name = "tbCtrlProjectPrinting";
            this.tbCtrlProjectPrinting.SelectedIndex = 0;
            // 
            // tbHeader
            // 
            this.tbHeader.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tbHeader, "tbHeader");
            this.tbHeader.Name = "tbHeader";
            this.tbHeader.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbDateTime, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHeaderImagePath, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkImageLikeCertificate, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtHeaderImagePath, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnOpenHeaderImage, 3, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkHeader
            // 
            resources.ApplyResources(this.chkHeader, "chkHeader");
            this.tableLayoutPanel1.SetColumnSpan(this.chkHeader, 4);
            this.chkHeader.Name = "chkHeader";
            this.chkHeader.UseVisualStyleBackColor = true;
            this.chkHeader.CheckedChanged += new System.EventHandler(this.chkHeader_CheckedChanged);
            // 
            // gbDateTime
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.gbDateTime, 3);
            this.gbDateTime.Controls.Add(this.flpDateTime);
            resources.ApplyResources(this.gbDateTime, "gbDateTime");
            this.gbDateTime.Name = "gbDateTime";
            this.gbDateTime.TabStop = false;
            // 
            // flpDateTime
            // 
            this.flpDateTime.Controls.Add(this.rbFullDateTime);
            this.flpDateTime.Controls.Add(this.rbOnlyDate);
            this.flpDateTime.Controls.Add(this.rbOnlyStart);
            this.flpDateTime.Controls.Add(this.rbOnlyEnd);
            resources.ApplyResources(this.flpDateTime, "flpDateTime");
            this.flpDateTime.Name = "flpDateTime";
            // 
            // rbFullDateTime
            // 
            resources.ApplyResources(this.rbFullDateTime, "rbFullDateTime");
            this.rbFullDateTime.Name = "rbFullDateTime";
            this.rbFullDateTime.TabStop = true;
            this.rbFullDateTime.UseVisualStyleBackColor = true;
            // 
            // rbOnlyDate
            // 
            resources.ApplyResources(this.rbOnlyDate, "rbOnlyDate");
            this.rbOnlyDate.Name = "rbOnlyDate";
            this.rbOnlyDate.TabStop = true;
            this.rbOnlyDate.UseVisualStyleBackColor = true;
            // 
            // rbOnlyStart
            // 
            resources.ApplyResources(this.rbOnlyStart, "rbOnlyStart");
            this.rbOnlyStart.Name = "rbOnlyStart";
            this.rbOnlyStart.TabStop = true;
            this.rbOnlyStart.UseVisualStyleBackColor = true;
            // 
            // rbOnlyEnd
            // 
            resources.ApplyResources(this.rbOnlyEnd, "rbOnlyEnd");
            this.rbOnlyEnd.Name = "rbOnlyEnd";
            this.rbOnlyEnd.TabStop = true;
            this.rbOnlyEnd.UseVisualStyleBackColor = true;
            // 
            // lblHeaderImagePath
            // 
            resources.ApplyResources(this.lblHeaderImagePath, "lblHeaderImagePath");
            this.lblHeaderImagePath.Name = "lblHeaderImagePath";
            // 
            // chkImageLikeCertificate
            // 
            resources.ApplyResources(this.chkImageLikeCertificate, "chkImageLikeCertificate");
            this.tableLayoutPanel1.SetColumnSpan(this.chkImageLikeCertificate, 3);
            this.chkImageLikeCertificate.Name = "chkImageLikeCertificate";
            this.chkImageLikeCertificate.UseVisualStyleBackColor = true;
            this.chkImageLikeCertificate.CheckedChanged += new System.EventHandler(this.chkImageLikeCertificate_CheckedChanged);
            // 
            // txtHeaderImagePath
            // 
            resources.ApplyResources(this.txtHeaderImagePath, "txtHeaderImagePath");
            this.txtHeaderImagePath.Name = "txtHeaderImagePath";
            // 
            // btnOpenHeaderImage
            // 
            resources.ApplyResources(this.btnOpenHeaderImage, "btnOpenHeaderImage");
            this.btnOpenHeaderImage.Image = global::PribeVo.eco.EcoProject.Properties.Resources.fileopen;
            this.btnOpenHeaderImage.Name = "btnOpenHeaderImage";
            this.btnOpenHeaderImage.UseVisualStyleBackColor = true;
            this.btnOpenHeaderImage.Click += new System.EventHandler(this.btnOpenHeaderImage_Click);
            // 
            // tbProjectOverview
            // 
            this.tbProjectOverview.Controls.Add(this.gbProjectOverview);
            this.tbProjectOverview.Controls.Add(this.chkShowOverview);
            resources.ApplyResources(this.tbProjectOverview, "tbProjectOverview");
            this.tbProjectOverview.Name = "tbProjectOverview";
            this.tbProjectOverview.UseVisualStyleBackColor = true;
            // 
            // tbAnalyse
            // 
            this.tbAnalyse.Controls.Add(this.gbAnalayseOptions);
            this.tbAnalyse.Controls.Add(this.chkAnalyse);
            resources.ApplyResources(this.tbAnalyse, "tbAnalyse");
            this.tbAnalyse.Name = "tbAnalyse";
            this.tbAnalyse.UseVisualStyleBackColor = true;
            // 
            // tbRanking
            // 
            this.tbRanking.Controls.Add(this.gbRankingOptions);
            this.tbRanking.Controls.Add(this.chkRanking);
            resources.ApplyResources(this.tbRanking, "tbRanking");
            this.tbRanking.Name = "tbRanking";
            this.tbRanking.UseVisualStyleBackColor = true;
            // 
            // tbExtended
            // 
            this.tbExtended.Controls.Add(this.tlpTemplatePath);
            resources.ApplyResources(this.tbExtended, "tbExtended");
            this.tbExtended.Name = "tbExtended";
            this.tbExtended.UseVisualStyleBackColor = true;
            // 
            // tlpTemplatePath
            // 
            resources.ApplyResources(this.tlpTemplatePath, "tlpTemplatePath");
            this.tlpTemplatePath.Controls.Add(this.chkSignLine, 0, 0);
            this.tlpTemplatePath.Controls.Add(this.btnOpenTemplatePath, 2, 2);
            this.tlpTemplatePath.Controls.Add(this.txtTemplatePath, 1, 2);
            this.tlpTemplatePath.Controls.Add(this.lblTemplatePath, 0, 2);
            this.tlpTemplatePath.Name = "tlpTemplatePath";
            // 
            // chkSignLine
            // 
            resources.ApplyResources(this.chkSignLine, "chkSignLine");
            this.tlpTemplatePath.SetColumnSpan(this.chkSignLine, 2);
            this.chkSignLine.Name = "chkSignLine";
            this.chkSignLine.UseVisualStyleBackColor = true;
            // 
            // btnOpenTemplatePath
            // 
            resources.ApplyResources(this.btnOpenTemplatePath, "btnOpenTemplatePath");
            this.btnOpenTemplatePath.Image = global::PribeVo.eco.EcoProject.Properties.Resources.fileopen;
            this.btnOpenTemplatePath.Name = "btnOpenTemplatePath";
            this.btnOpenTemplatePath.UseVisualStyleBackColor = true;
            this.btnOpenTemplatePath.Click += new System.EventHandler(this.btnOpenTemplatePath_Click);
            // 
            // txtTemplatePath
            // 
            resources.ApplyResources(this.txtTemplatePath, "txtTemplatePath");
            this.txtTemplatePath.Name = "txtTemplatePath";
            // 
            // lblTemplatePath
            // 
            resources.ApplyResources(this.lblTemplatePath, "lblTemplatePath");
            this.lblTemplatePath.Name = "lblTemplatePath";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 3;
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Name = "numericUpDown1";
            // 
            // ProjectReportOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbCtrlProjectPrinting);
            this.Name = "ProjectReportOptions";
            this.Load += new System.EventHandler(this.ProjectReportOptions_Load);
            this.gbProjectOverview.ResumeLayout(false);
            this.gbProjectOverview.PerformLayout();
            this.flpOverviewOptions.ResumeLayout(false);
            this.flpOverviewOptions.PerformLayout();
            this.gbAnalayseOptions.ResumeLayout(false);
            this.gbAnalayseOptions.PerformLayout();
            this.flpAnalyseOptions.ResumeLayout(false);
            this.flpAnalyseOptions.PerformLayout();
            this.tlpReductionDistanceValue.ResumeLayout(false);
            this.tlpReductionDistanceValue.PerformLayout();
            this.gbRankingOptions.ResumeLayout(false);
            this.flpRankingOptions.ResumeLayout(false);
            this.flpRankingOptions.PerformLayout();
            this.tbCtrlProjectPrinting.ResumeLayout(false);
            this.tbHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbDateTime.ResumeLayout(false);
            this.flpDateTime.ResumeLayout(false);
            this.flpDateTime.PerformLayout();
            this.tbProjectOverview.ResumeLayout(false);
            this.tbProjectOverview.PerformLayout();
            this.tbAnalyse.ResumeLayout(false);
            this.tbAnalyse.PerformLayout();
            this.tbRanking.ResumeLayout(false);
            this.tbRanking.PerformLayout();
            this.tbExtended.ResumeLayout(false);
            this.tlpTemplatePath.ResumeLayout(false);
            this.tlpTemplatePath.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;


        // IEcoUserControl explicit implementation
        #region IEcoUserControl members
        bool IEcoUserControl.Validate()
        {
            // The explicit interface member cannot be reached through this without a cast, so the
            // call resolves to the public ContainerControl.Validate inherited by UserControl. That
            // method returns whether validation of this control's children succeeded.
            return this.Validate();
        }
        #endregion



    }
}
