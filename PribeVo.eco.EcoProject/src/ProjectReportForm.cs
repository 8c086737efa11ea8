/*
 * Shows a project report as HTML in a window and lets the user refresh, print, save or change page
 * settings for it through a context menu. The HTML always comes from the report object's
 * FillTemplate, which returns a MemoryStream; the no-argument form feeds the screen and the saved
 * file, while the numbered forms feed the printed pages. The report object must be assigned
 * through BaseObject before the form loads. Printing runs as a two-page cycle tracked in
 * projectPage, and window placement is stored and restored under one shared key.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using HtmlAgilityPack;
using TheArtOfDev.HtmlRenderer.WinForms;

using PribeVo.TaldaNo;
using PribeVo.DravoTix;
using PribeVo.eco.EcoProject.Properties;
using PribeVo.eco.EcoProject.Ressources;

namespace PribeVo.eco.EcoProject
{
	/// <summary>
	/// Report window that renders the project report with HtmlRenderer's HtmlPanel and drives
	/// printing page by page.
	/// </summary>
	public class ProjectReportForm : Form, IEcoObjectForm
	{
        private HtmlPanel htmlPanel;

        /// <summary>
        /// Source of all HTML shown, printed or saved here; assigned through BaseObject.
        /// </summary>
        private ProjectReport m_ProjectReport;
        /// <summary>
        /// Taken from AlbeVioBase.Page at construction and edited in place by the page setup
        /// dialog.
        /// </summary>
        private PageSettings m_PageSettings;
        /// <summary>
        /// Next page to print: 0 for the first template, 1 for the second; reset to 0 once the
        /// second page is printed.
        /// </summary>
        private int projectPage;
        #region IEcoObjectForm Member
        public IEcoObject BaseObject
        {
            get
            {
                return m_ProjectReport;
            }
            // The cast throws InvalidCastException for any IEcoObject that is not a ProjectReport.
            set
            {
                m_ProjectReport = (ProjectReport)value;
            }
        }
        #endregion

        #region Konstruktor, Dekonstruktor
        // Konstruktor
        public ProjectReportForm()
        {
            // AlbeVioBase is used as a singleton through GetInstance.
            AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
            // Ressourcen initialisieren
            m_PageSettings = ecoBase.Page;
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
            // HtmlPanel anlegen
            htmlPanel = new HtmlPanel();
            // ContextMenu zuweisen
            htmlPanel.ContextMenuStrip = ctmBrowser;
            // HtmlPanel in die Controls aufnehmen
            this.Controls.Add(htmlPanel);
            // in den Vordergrund bringen
            htmlPanel.BringToFront();
            // Ausfüllen
            htmlPanel.Dock = DockStyle.Fill;
        }
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; htmlPanel sits in Controls and is
            // disposed along with them.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Language
        public void SetLanguage()
        {
            // The language setting must be a culture name CultureInfo accepts, or the constructor
            // throws.
            CultureInfo ci = new CultureInfo(AlbeVioBase.GetInstance().Language);
            // The UI culture must be set before the resource lookup so the localized strings match
            // the chosen language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectReportForm));
            WindowManager.SetNewLanguage(this.Controls, resources, ci);
        }
        #endregion
        #region Events
        private void ProjectReportForm_Load(object sender, EventArgs e)
        {
            // Binds the report resource strings to the current UI culture so the title and file
            // filter come out in that language.
            EcoProjectReport.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            this.Text = EcoProjectReport.OVERVIEW_TITLE;
            // Uses the same key as SaveWindowState in FormClosing, so the window reopens where it
            // was last closed.
            AlbeVioBase.GetInstance().LoadWindowState("Project\\Report", this);
            string htmlFormat = "<h3 style='color: Red; font-weight: bold;'>{0}</h3>";
            htmlFormat = new StreamReader(m_ProjectReport.FillTemplate()).ReadToEnd();
            // Setting Text makes the panel parse and lay out the whole HTML document.
            htmlPanel.Text = htmlFormat;
        }
        /// <summary>
        /// Regenerates the report so the panel reflects changes to the project data.
        /// </summary>
        private void tsmiRefresh_Click(object sender, EventArgs e)
        {
            string htmlFormat = "<h3 style='color: Red; font-weight: bold;'>{0}</h3>";
            htmlFormat = new StreamReader(m_ProjectReport.FillTemplate()).ReadToEnd();
            htmlPanel.Text = htmlFormat;
        }
        // Druckvorgang durchführen
        public void PrintDirect(PageSettings PageSettings)
        {
            PrintDocument pd = new PrintDocument();
            try
            {
                // The printer is taken from the page settings, so the caller's settings pick both
                // the layout and the device.
                pd.DefaultPageSettings = PageSettings;
                pd.PrinterSettings = PageSettings.PrinterSettings;
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // Print raises PrintPage once per page until a handler sets HasMorePages to false.
                pd.Print();
            }
            catch (Exception)
            {
                MessageBox.Show(Ressources.EcoProject.PrintFailed, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // Einzelne Seiten drucken
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            string htmlFormat = "<h3 style='color: Red; font-weight: bold;'>{0}</h3>";
            MemoryStream ms = null;
            // Alternates between the two templates: the first call prints page 0 and asks for
            // another page, the second prints page 1 and ends the job.
            if (projectPage == 0)
            {
                ms = m_ProjectReport.FillTemplate(0);
                e.HasMorePages = true;
                projectPage = 1;
            }
            else if (projectPage == 1)
            {
                ms = m_ProjectReport.FillTemplate(1);
                e.HasMorePages = false;
                projectPage = 0;
            }
            htmlFormat = new StreamReader(ms).ReadToEnd();
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(htmlFormat);

            // Berechne die Größe
            SizeF size = HtmlRender.Measure(e.Graphics, htmlFormat);
            // Casting to int drops the fraction, so the rendered image can be up to one pixel
            // smaller than measured on each side.
            Size sz = new Size((int)size.Width, (int)size.Height);
            // Rendern in Image
            Image image = HtmlRender.RenderToImage(htmlFormat, sz, Color.White);
            // Image in den sichtbaren Bereich skalieren
            Rectangle rect = e.MarginBounds;
            // adjust the size of the image to the page
            if ((double)image.Width / (double)image.Height > (double)rect.Width / (double)rect.Height)
            {
                rect.Height = (int)((double)image.Height / (double)image.Width * (double)rect.Width);
            }
            else
            {
                rect.Width = (int)((double)image.Width / (double)image.Height * (double)rect.Height);
            }
            // Draws at the top-left of the margin area; the shrunk side leaves empty space at the
            // right or bottom.
            e.Graphics.DrawImage(image, rect);
        }
        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            PrintDirect(m_ProjectReport.Project.PageSettings);
        }
        private void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog sd = new SaveFileDialog();
            // prevent a cast exception when the operating system is Vista.
            PropertyInfo pi = typeof(SaveFileDialog).GetProperty("AutoUpgradeEnabled");
            if (pi != null)
            {
                // Turns on the newer dialog style only where the property exists.
                pi.SetValue(sd, true, null);
            }
            sd.AddExtension = true;
            sd.OverwritePrompt = true;
            sd.DefaultExt = "htm";
            sd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            sd.RestoreDirectory = true;
            sd.Filter = EcoProjectReport.FILEFILTER;
            if (sd.ShowDialog(this) == DialogResult.OK)
            {
                // HTML-Datei speichern
                MemoryStream ms = m_ProjectReport.FillTemplate();
                // Rewinds so the following Read copies the whole HTML from the first byte.
                ms.Seek(0, SeekOrigin.Begin);
                // The file is written only when the chosen name ends in .htm, with any letter
                // case.
                if (System.IO.Path.GetExtension(sd.FileName).ToLower() == ".htm")
                {
                    FileStream fs = new FileStream(sd.FileName, FileMode.Create, FileAccess.Write);
                    byte[] bytes = new byte[ms.Length];
                    // The cast to int limits this copy to reports under 2 GB.
                    ms.Read(bytes, 0, (int)ms.Length);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
        }
        private void tsmiPrinterSettings_Click(object sender, EventArgs e)
        {
            AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
            // The dialog edits m_PageSettings directly, so a confirmed change stays in that shared
            // object.
            projectPageSetupDialog.PageSettings = m_PageSettings;
            projectPageSetupDialog.ShowDialog();
        }
        private void ProjectReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            AlbeVioBase.GetInstance().SaveWindowState("Project\\Report", this);
        }
        #endregion
        #region Vom Windows Form-Designer generierter Code
        private StatusStrip ssProjectReport;
        private ContextMenuStrip ctmBrowser;
        private ToolStripMenuItem tsmiRefresh;
        private ToolStripMenuItem tsmiPrint;
        private ToolStripMenuItem tsmiPrinterSettings;
        private ToolStripMenuItem tsmiSaveAs;
        private PageSetupDialog projectPageSetupDialog;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectReportForm));
            this.ssProjectReport = new System.Windows.Forms.StatusStrip();
            this.ctmBrowser = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrinterSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.projectPageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.ctmBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssProjectReport
            // 
            this.ssProjectReport.Location = new System.Drawing.Point(0, 240);
            this.ssProjectReport.Name = "ssProjectReport";
            this.ssProjectReport.Size = new System.Drawing.Size(522, 22);
            this.ssProjectReport.TabIndex = 0;
            this.ssProjectReport.Text = "statusStrip1";
            // 
            // ctmBrowser
            // 
            this.ctmBrowser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRefresh,
            this.tsmiPrint,
            this.tsmiPrinterSettings,
            this.tsmiSaveAs});
            this.ctmBrowser.Name = "ctmBrowser";
            this.ctmBrowser.Size = new System.Drawing.Size(186, 92);
            // 
            // tsmiRefresh
            // 
            this.tsmiRefresh.Image = global::PribeVo.eco.EcoProject.Properties.Resources.reload;
            this.tsmiRefresh.Name = "tsmiRefresh";
            this.tsmiRefresh.Size = new System.Drawing.Size(185, 22);
            this.tsmiRefresh.Text = "Aktualisieren";
            this.tsmiRefresh.Visible = false;
            this.tsmiRefresh.Click += new System.EventHandler(this.tsmiRefresh_Click);
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.Image = global::PribeVo.eco.EcoProject.Properties.Resources.printer;
            this.tsmiPrint.Name = "tsmiPrint";
            this.tsmiPrint.Size = new System.Drawing.Size(185, 22);
            this.tsmiPrint.Text = "Drucken...";
            this.tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // tsmiPrinterSettings
            // 
            this.tsmiPrinterSettings.Image = global::PribeVo.eco.EcoProject.Properties.Resources.filequickprint;
            this.tsmiPrinterSettings.Name = "tsmiPrinterSettings";
            this.tsmiPrinterSettings.Size = new System.Drawing.Size(185, 22);
            this.tsmiPrinterSettings.Text = "Druckeinstellungen...";
            this.tsmiPrinterSettings.Click += new System.EventHandler(this.tsmiPrinterSettings_Click);
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Image = global::PribeVo.eco.EcoProject.Properties.Resources.filesave;
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Size = new System.Drawing.Size(185, 22);
            this.tsmiSaveAs.Text = "Speichern als...";
            this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
            // 
            // projectPageSetupDialog
            // 
            this.projectPageSetupDialog.EnableMetric = true;
            // 
            // ProjectReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 262);
            this.Controls.Add(this.ssProjectReport);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProjectReportForm";
            this.Text = "ProjectReport";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectReportForm_FormClosing);
            this.Load += new System.EventHandler(this.ProjectReportForm_Load);
            this.ctmBrowser.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
