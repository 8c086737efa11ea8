/*
 * Shows a certificate as HTML built from a template file whose placeholders are written as
 * bracketed keywords. The template is parsed into a keyword table (m_Values), the Certificate
 * fills that table through SetValues, and FillTemplate merges the values, logos, footer text and
 * registry-stored styles into the template before the HTML goes to an HtmlPanel. The same
 * FillTemplate output drives the on-screen view (load, refresh, trip switching) and printing,
 * where it is rendered to an image and scaled into the page margins. TemplateFile has to be set
 * before AvailableValues or FillTemplate is used, because the keyword table is seeded from that
 * file.
 */
namespace PribeVo.eco.EcoView
{
    using PribeVo.DravoTix;
    using PribeVo.TaldaNo;
    using PribeVo.eco.EcoView.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using TheArtOfDev.HtmlRenderer.WinForms;

    public class CertificateForm : Form, IEcoObjectForm
    {
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent; it shares the form's
        /// context menu and takes the area that the docked status strip leaves free.
        /// </summary>
        private HtmlPanel htmlPanel;
        /// <summary>
        /// Certificate whose SetValues call pushes keyword values into this form; it also supplies
        /// logo settings, the keyword-to-element-id mapping, trips and print settings.
        /// </summary>
        private Certificate m_Certificate;
        private IEcoObject m_BaseProject;
        private IContainer components;
        private ContextMenuStrip cmsCertificate;
        private ToolStripMenuItem tsmiRefresh;
        private ToolStripMenuItem tsmiSwitchTrips;
        private StatusStrip ssCertificate;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiPrint;
        private ToolStripMenuItem tsmiPrinterSettings;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiExport;
        /// <summary>
        /// Keyword table keyed by the text found between '[' and ']' in the template; entries start
        /// empty and are filled by SetValue or the indexer, with case-sensitive keys under the
        /// default comparer.
        /// </summary>
        private Dictionary<string, string> m_Values = new Dictionary<string, string>();
        /// <summary>
        /// Path of the HTML template; while it is empty, File.Exists returns false, so
        /// AvailableValues throws if the table is also empty.
        /// </summary>
        private string m_TemplateFile = "";

        /// <summary>
        /// The parameterless form works on a new Certificate instance.
        /// </summary>
        public CertificateForm() : this(new Certificate())
        {
        }

        /// <summary>
        /// The panel is added after InitializeComponent, and BringToFront makes it dock last, so
        /// with DockStyle.Fill it fills whatever space the status strip does not take.
        /// </summary>
        public CertificateForm(Certificate Certificate)
        {
            this.InitializeComponent();
            this.htmlPanel = new HtmlPanel();
            this.htmlPanel.ContextMenuStrip = this.cmsCertificate;
            this.Controls.Add(this.htmlPanel);
            this.htmlPanel.BringToFront();
            this.htmlPanel.Dock = DockStyle.Fill;
            this.m_Certificate = Certificate;
        }

        /// <summary>
        /// Checks only keys already in the table, so it returns false for template placeholders
        /// until AvailableValues has parsed the template or a value has been set.
        /// </summary>
        public bool ContainsKeyword(string keyword)
        {
            return this.m_Values.ContainsKey(keyword);
        }

        /// <summary>
        /// Builds the keyword table from the template on first access and returns a copy of its
        /// keys; later calls return the stored keys without reading the file again.
        /// </summary>
        public string[] AvailableValues
        {
            get
            {
                // With no keywords yet and no template on disk there is nothing to parse; a table
                // that already holds entries, for example from SetValue, is returned as is without
                // reading the file.
                if ((this.m_Values.Count == 0) && !File.Exists(this.m_TemplateFile))
                {
                    throw new ArgumentException("TemplateFile must set before retrieve available values!");
                }
                if ((this.m_Values.Count == 0) && File.Exists(this.m_TemplateFile))
                {
                    string content = File.ReadAllText(this.m_TemplateFile);
                    string key = "";
                    bool inPlaceholder = false;
                    // Single-pass scan: '[' starts collecting and skips its own append, and ']'
                    // stores the collected text as a key and resets. "<td>[Date] [Date]</td>"
                    // yields the single key "Date"; a stray ']' outside any placeholder adds an
                    // empty key, and "[a[b]" yields "ab".
                    foreach (char ch in content.ToCharArray())
                    {
                        switch (ch)
                        {
                            case '[':
                                inPlaceholder = true;
                                continue;

                            case ']':
                                inPlaceholder = false;
                                if (!this.m_Values.ContainsKey(key))
                                {
                                    // Duplicate keys are skipped, and each new key starts with an
                                    // empty value.
                                    this.m_Values.Add(key, "");
                                }
                                key = "";
                                break;
                        }
                        if (inPlaceholder)
                        {
                            key = key + ch;
                        }
                    }
                }
                string[] destinationArray = new string[this.m_Values.Count];
                this.m_Values.Keys.CopyTo(destinationArray, 0);
                return destinationArray;
            }
        }

        public IEcoObject BaseObject
        {
            get
            {
                return this.m_BaseProject;
            }
            set
            {
                this.m_BaseProject = value;
            }
        }

        public Certificate Certificate
        {
            get
            {
                return this.m_Certificate;
            }
            internal set
            {
                this.m_Certificate = value;
            }
        }

        /// <summary>
        /// Indexer over the keyword table: reading an unknown name throws KeyNotFoundException,
        /// while writing adds or replaces an entry without the "NaN" to "-" mapping that SetValue
        /// applies.
        /// </summary>
        public string this[string ValueName]
        {
            get
            {
                return this.m_Values[ValueName];
            }
            set
            {
                this.m_Values[ValueName] = value;
            }
        }

        public string TemplateFile
        {
            get
            {
                return this.m_TemplateFile;
            }
            set
            {
                this.m_TemplateFile = value;
                if (File.Exists(this.m_TemplateFile).Equals(true))
                {
                    // Setting an existing file immediately runs the AvailableValues parser so the
                    // keyword table is seeded. Keys from an earlier template remain, because
                    // parsing happens only while the table is empty.
                    string[] availableValues = this.AvailableValues;
                }
            }
        }

        /// <summary>
        /// The window state is stored under the same "Certificate" key that the Load handler reads
        /// back.
        /// </summary>
        private void CertificateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            AlbeVioBase.GetInstance().SaveWindowState("Certificate", this);
        }

        private void CertificateForm_Load(object sender, EventArgs e)
        {
            AlbeVioBase.GetInstance().LoadWindowState("Certificate", this);
            // FillTemplate returns a stream rewound to its start, so ReadToEnd yields the whole
            // HTML.
            StreamReader reader = new StreamReader(this.FillTemplate());
            this.htmlPanel.Text = reader.ReadToEnd();
            reader.Close();
        }

        private void CertificateForm_Paint(object sender, PaintEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the final HTML in memory in a fixed order: culture and footer, SetValues,
        /// template load, logo placement, clearing unused logo cells, keyword substitution, then
        /// removal of blank rows under DataLines. The stream is returned rewound to position 0.
        /// </summary>
        private MemoryStream FillTemplate()
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            AlbeVioBase instance = AlbeVioBase.GetInstance();
            CultureInfo culture = new CultureInfo(instance.Language);
            // The UI culture is set before Resources.CertFOOTER is read, so the footer text comes
            // in the configured language.
            Thread.CurrentThread.CurrentUICulture = culture;
            string footerStr = Resources.CertFOOTER;
            // The certificate writes its values into m_Values through this form before any
            // placeholder is replaced.
            this.m_Certificate.SetValues(this);
            // This is only a warning; processing continues with the same file.
            if (!instance.IsHtmlFile(this.m_TemplateFile))
            {
                MessageBox.Show(this, Resources.WarningHtmlFile, Resources.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            try
            {
                document.Load(this.m_TemplateFile, Encoding.ASCII);
            }
            catch (FileNotFoundException exception)
            {
                MessageBox.Show(this, exception.Message, Resources.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The error message itself becomes the stream content, so the panel shows the
                // message instead of staying blank.
                writer.Write(exception.Message);
                writer.Flush();
                stream.Seek(0L, SeekOrigin.Begin);
                return stream;
            }
            catch (DirectoryNotFoundException exception2)
            {
                MessageBox.Show(this, exception2.Message, Resources.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                writer.Write(exception2.Message);
                writer.Flush();
                stream.Seek(0L, SeekOrigin.Begin);
                return stream;
            }
            // This variable is reused for every element lookup below.
            HtmlAgilityPack.HtmlNode elementbyId = null;
            // The custom logo replaces the content of the cell chosen by CustomLogoLayout; if the
            // template lacks that id, nothing changes.
            if (Certificate.CustomLogoImagePath.Length > 0)
            {
                string innerHtml = "<img src='" + Certificate.CustomLogoImagePath + "' border='0'>\n";
                switch (Certificate.CustomLogoLayout)
                {
                    case Certificate.LogoImageLayout.TopLeft:
                        elementbyId = document.GetElementbyId("topImgLeft");
                        break;

                    case Certificate.LogoImageLayout.TopCenter:
                        elementbyId = document.GetElementbyId("topImgCenter");
                        break;

                    case Certificate.LogoImageLayout.TopRight:
                        elementbyId = document.GetElementbyId("topImgRight");
                        break;

                    case Certificate.LogoImageLayout.BottomLeft:
                        elementbyId = document.GetElementbyId("bottomImgLeft");
                        break;

                    case Certificate.LogoImageLayout.BottomCenter:
                        elementbyId = document.GetElementbyId("bottomImgCenter");
                        break;

                    case Certificate.LogoImageLayout.BottomRight:
                        elementbyId = document.GetElementbyId("bottomImgRight");
                        break;
                }
                if (elementbyId != null)
                {
                    elementbyId.InnerHtml = innerHtml;
                }
            }
            if (!((Certificate.HideMDLogo || (Certificate.LogoImage == null)) || (Certificate.LogoImage == null)))
            {
                // The built-in logo is written as a PNG to the temp folder, and the img tag points
                // to that file. If saving fails, the stream is returned with nothing written to
                // it.
                string filename = Path.GetTempPath() + "signum.png";
                try
                {
                    Certificate.LogoImage.Save(filename, ImageFormat.Png);
                }
                catch (Exception exception3)
                {
                    MessageBox.Show(this, exception3.Message, Resources.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return stream;
                }
                if (File.Exists(filename))
                {
                    string logoHtml = "<img src='" + filename + "' border='0'>\n";
                    // When both logos would share a cell, the built-in logo moves to the mirror
                    // position: left and right swap within a row, and the centre cells swap
                    // between top and bottom. For example, custom TopLeft with LogoLayout TopLeft
                    // sends the built-in logo to TopRight. The new LogoLayout stays in effect
                    // after this call.
                    if ((Certificate.CustomLogoImagePath.Length > 0) && (Certificate.CustomLogoLayout == Certificate.LogoLayout))
                    {
                        switch (Certificate.CustomLogoLayout)
                        {
                            case Certificate.LogoImageLayout.TopLeft:
                                Certificate.LogoLayout = Certificate.LogoImageLayout.TopRight;
                                break;

                            case Certificate.LogoImageLayout.TopRight:
                                Certificate.LogoLayout = Certificate.LogoImageLayout.TopLeft;
                                break;

                            case Certificate.LogoImageLayout.BottomLeft:
                                Certificate.LogoLayout = Certificate.LogoImageLayout.BottomRight;
                                break;

                            case Certificate.LogoImageLayout.BottomRight:
                                Certificate.LogoLayout = Certificate.LogoImageLayout.BottomLeft;
                                break;

                            case Certificate.LogoImageLayout.TopCenter:
                                Certificate.LogoLayout = Certificate.LogoImageLayout.BottomCenter;
                                break;

                            case Certificate.LogoImageLayout.BottomCenter:
                                Certificate.LogoLayout = Certificate.LogoImageLayout.TopCenter;
                                break;
                        }
                    }
                    switch (Certificate.LogoLayout)
                    {
                        case Certificate.LogoImageLayout.TopLeft:
                            elementbyId = document.GetElementbyId("topImgLeft");
                            break;

                        case Certificate.LogoImageLayout.TopCenter:
                            elementbyId = document.GetElementbyId("topImgCenter");
                            break;

                        case Certificate.LogoImageLayout.TopRight:
                            elementbyId = document.GetElementbyId("topImgRight");
                            break;

                        case Certificate.LogoImageLayout.BottomLeft:
                            elementbyId = document.GetElementbyId("bottomImgLeft");
                            break;

                        case Certificate.LogoImageLayout.BottomCenter:
                            elementbyId = document.GetElementbyId("bottomImgCenter");
                            break;

                        case Certificate.LogoImageLayout.BottomRight:
                            elementbyId = document.GetElementbyId("bottomImgRight");
                            break;
                    }
                    if (elementbyId != null)
                    {
                        elementbyId.InnerHtml = logoHtml;
                    }
                }
            }
            // Any of the six logo cells that still holds only a bracketed placeholder is cleared.
            // The first such bottom cell in this array order receives the footer once, and every
            // other one gets a non-breaking space. Because bottomImgCenter comes before
            // bottomImgLeft and bottomImgRight, the footer goes to the centre when that cell is
            // free.
            string[] logoCellIds = new string[] { "topImgLeft", "topImgRight", "topImgCenter", "bottomImgCenter", "bottomImgLeft", "bottomImgRight" };
            foreach (string cellId in logoCellIds)
            {
                elementbyId = document.GetElementbyId(cellId);
                if (((elementbyId != null) && elementbyId.InnerHtml.StartsWith("[")) && elementbyId.InnerHtml.EndsWith("]"))
                {
                    if (cellId.StartsWith("bottom") && (footerStr.Length > 0))
                    {
                        elementbyId.InnerHtml = footerStr;
                        footerStr = "";
                    }
                    else
                    {
                        elementbyId.InnerHtml = "&nbsp;";
                    }
                }
            }
            // The certificate maps each keyword to an element id; keywords with no id, or whose
            // element is missing from the document, are skipped.
            foreach (string keyword in this.m_Values.Keys)
            {
                string htmlIdOfKeyword = this.m_Certificate.getHtmlIdOfKeyword(keyword);
                if (htmlIdOfKeyword != null)
                {
                    elementbyId = document.GetElementbyId(htmlIdOfKeyword);
                    if (elementbyId != null)
                    {
                        // A keyword whose certificate value is blank, but not the literal "NULL",
                        // only has its placeholder erased, and the element stays. Otherwise
                        // setNodeContent fills the element, and if it reports no stored value the
                        // whole element is removed.
                        if (this.m_Certificate.Keywords.ContainsKey(keyword) && (!(this.m_Certificate.Keywords[keyword] == "NULL") && (this.m_Certificate.Keywords[keyword].Trim().Length == 0)))
                        {
                            elementbyId.InnerHtml = elementbyId.InnerHtml.Replace("[" + keyword + "]", "");
                        }
                        else if (!this.setNodeContent(elementbyId, keyword))
                        {
                            elementbyId.Remove();
                        }
                    }
                }
            }
            // Rows are collected first and removed afterwards, so the ChildNodes collection is not
            // changed while it is being enumerated.
            List<HtmlAgilityPack.HtmlNode> blankRows = new List<HtmlAgilityPack.HtmlNode>();
            elementbyId = document.GetElementbyId("DataLines");
            if (elementbyId != null)
            {
                foreach (HtmlAgilityPack.HtmlNode row in elementbyId.ChildNodes)
                {
                    // Only direct tr children of DataLines are checked. A row counts as blank when
                    // none of its td or th cells has non-whitespace content, so a row with no
                    // cells also counts as blank.
                    if (row.OriginalName == "tr")
                    {
                        bool rowIsBlank = true;
                        foreach (HtmlAgilityPack.HtmlNode cell in row.ChildNodes)
                        {
                            if (((cell.OriginalName == "td") || (cell.OriginalName == "th")) && (cell.InnerHtml.Trim().Length != 0))
                            {
                                rowIsBlank = false;
                            }
                        }
                        if (rowIsBlank)
                        {
                            blankRows.Add(row);
                        }
                    }
                }
            }
            if (blankRows.Count > 0)
            {
                foreach (HtmlAgilityPack.HtmlNode blankRow in blankRows)
                {
                    blankRow.Remove();
                }
            }
            document.Save(writer);
            // The stream is rewound so callers read the HTML from its start.
            stream.Seek(0L, SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// Builds an inline CSS string for a keyword from the values under
        /// Settings\Certificate\CSS\&lt;keyword&gt;, skipping absent values. A non-empty Tag value
        /// replaces tagName through the ref parameter, which lets setNodeContent rename the
        /// element.
        /// </summary>
        private string LoadStyleSettings(string keyword, ref string tagName)
        {
            AlbeVioBase instance = AlbeVioBase.GetInstance();
            string sKey = @"Settings\Certificate\CSS\";
            string tag = instance.GetRegistryValue(sKey + keyword, "Tag", "").ToString();
            tagName = ((tag.Length > 0) && !tag.Equals(tagName)) ? tag : tagName;
            string fontFamily = instance.GetRegistryValue(sKey + keyword, "Font-Family", "").ToString();
            string fontStyle = instance.GetRegistryValue(sKey + keyword, "Font-Style", "").ToString();
            string fontWeight = instance.GetRegistryValue(sKey + keyword, "Font-Weight", "").ToString();
            string textSize = instance.GetRegistryValue(sKey + keyword, "Text-Size", "").ToString();
            // Margins are stored as four semicolon-separated numbers, so "5;0;10;0" becomes "5px
            // 0px 10px 0px". The all-zero default turns into an empty string, so no margin entry
            // is written.
            string margins = instance.GetRegistryValue(sKey + keyword, "Margins", "0;0;0;0").ToString().Replace(";", "px ") + "px";
            if (margins.Equals("0px 0px 0px 0px"))
            {
                margins = "";
            }
            string textColor = instance.GetRegistryValue(sKey + keyword, "Text-Color", "").ToString();
            string style = "";
            style = style + ((fontFamily.Length > 0) ? (" font-family: " + fontFamily + "; ") : "");
            style = style + ((fontStyle.Length > 0) ? (" font-style: " + fontStyle + "; ") : "");
            style = style + ((fontWeight.Length > 0) ? (" font-weight: " + fontWeight + "; ") : "");
            style = style + ((textSize.Length > 0) ? (" font-size: " + textSize + "; ") : "");
            style = style + ((margins.Length > 0) ? (" margins: " + margins + "; ") : "");
            // Each part ends in "; ", and the final Trim removes the outer spaces: " font-weight:
            // bold; " becomes "font-weight: bold;".
            return ((style + ((textColor.Length > 0) ? (" color: " + textColor + "; ") : "")) ?? "").Trim();
        }

        public void Print(PageSettings PageSettings)
        {
            // Sends the job straight to the printer, with no dialog.
            this.PrintDirect(PageSettings);
        }

        /// <summary>
        /// Each page is produced by pd_PrintPage, which renders the template again; that handler
        /// never sets HasMorePages, so one page is printed.
        /// </summary>
        public void PrintDirect(PageSettings PageSettings)
        {
            PrintDocument document = new PrintDocument();
            document.DefaultPageSettings = PageSettings;
            document.PrinterSettings = PageSettings.PrinterSettings;
            document.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
            document.Print();
        }

        /// <summary>
        /// Sets the culture and lets the certificate push its values as FillTemplate does, then
        /// returns the raw template text with no substitution.
        /// </summary>
        public string ReadCertificateTemplateFile()
        {
            AlbeVioBase albeVioBase = AlbeVioBase.GetInstance();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(albeVioBase.Language);
            string str = Resources.CertFOOTER;
            this.m_Certificate.SetValues(this);
            string template = "";
            try
            {
                template = File.ReadAllText(this.m_TemplateFile, Encoding.ASCII);
            }
            catch (FileNotFoundException exception)
            {
                MessageBox.Show(this, exception.Message, Resources.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return string.Format(template, exception.Message);
            }
            catch (DirectoryNotFoundException exception2)
            {
                MessageBox.Show(this, exception2.Message, Resources.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return string.Format(template, exception2.Message);
            }
            new HtmlAgilityPack.HtmlDocument().LoadHtml(template);
            return template;
        }

        /// <summary>
        /// Renders the filled HTML to a bitmap at its measured natural size, then fits it into the
        /// page margins while keeping its aspect ratio.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            PrintDocument document = (PrintDocument) sender;
            try
            {
                StreamReader reader = new StreamReader(this.FillTemplate());
                string source = reader.ReadToEnd();
                reader.Close();
                SizeF documentSize = HtmlRender.Measure(e.Graphics, source);
                Size size = new Size((int) documentSize.Width, (int) documentSize.Height);
                Image img = HtmlRender.RenderToImage(source, size, Color.White);
                var bounds = e.MarginBounds;
                // If the image is wider for its height than the margin box, the width is kept and
                // the height is reduced; otherwise the height is kept and the width is reduced.
                // For an 800x400 image and 600x800 margins, 2.0 > 0.75, so the drawn box is
                // 600x300.
                if (((double)img.Width / (double)img.Height) > ((double)bounds.Width / (double)bounds.Height))
                    bounds.Height = (int)((double)img.Height / (double)img.Width * bounds.Width);
                else
                    bounds.Width = (int)((double)img.Width / (double)img.Height * bounds.Height);

                e.Graphics.DrawImage(img, bounds);
            }
            catch (Exception exception)
            {
                // Any failure during rendering is shown in a message box in the configured
                // language, and the page keeps whatever was drawn so far.
                CultureInfo culture = new CultureInfo(AlbeVioBase.GetInstance().Language);
                Thread.CurrentThread.CurrentUICulture = culture;
                MessageBox.Show(exception.Message, "Error drawing HTML on Image!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public override void Refresh()
        {
            // Rebuilds the HTML before the base repaint, so the panel shows the current values.
            StreamReader reader = new StreamReader(this.FillTemplate());
            this.htmlPanel.Text = reader.ReadToEnd();
            base.Refresh();
        }

        public void SetLanguage()
        {
            // Reapplies the localized resources to the form's controls for the configured
            // language.
            CultureInfo culture = new CultureInfo(AlbeVioBase.GetInstance().Language);
            Thread.CurrentThread.CurrentUICulture = culture;
            ComponentResourceManager resourceManager = new ComponentResourceManager(typeof(CertificateForm));
            WindowManager.SetNewLanguage(Controls, resourceManager, culture);
        }

        public void SetValue(string key, string Value)
        {
            // A "NaN" value is shown as "-", and keys missing from the template are added rather
            // than rejected.
            if (Value == "NaN")
            {
                Value = "-";
            }
            if (this.m_Values.ContainsKey(key))
            {
                this.m_Values[key] = Value;
            }
            else
            {
                this.m_Values.Add(key, Value);
            }
        }

        public PrintDocument Preview(PageSettings PageSettings)
        {
            // As GraphForm.Preview: the certificate's own print document and page handler are shown
            // in a modal preview dialog, and null is returned.
            PrintDocument document = new PrintDocument();
            // A null PageSettings keeps the document's default printer and page settings.
            if (PageSettings != null)
            {
                document.DefaultPageSettings = PageSettings;
                document.PrinterSettings = PageSettings.PrinterSettings;
            }
            document.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            dialog.Document = document;
            dialog.ShowDialog(this);
            return null;
        }

        public void ShowPrintPreviewDialog()
        {
            this.Preview(this.m_Certificate.PageSettings);
        }

        /// <summary>
        /// Walks a node and its descendants recursively for one keyword, styling each node whose
        /// content holds the placeholder and then substituting the value. Every level repeats the
        /// same m_Values lookup, so the result is true exactly when the key has a non-null value.
        /// </summary>
        private bool setNodeContent(HtmlAgilityPack.HtmlNode subNode, string key)
        {
            bool hasValue = true;
            // An ancestor's InnerHtml also contains the placeholder, so every element on the path
            // down to the text is styled and possibly renamed.
            if (subNode.InnerHtml.Equals("[" + key + "]") || subNode.InnerHtml.Contains("[" + key + "]"))
            {
                string name = subNode.Name;
                string newValue = this.LoadStyleSettings(key, ref name);
                // The element is renamed only when the configured tag differs, ignoring case.
                if (!name.ToLower().Equals(subNode.Name.ToLower()))
                {
                    subNode.Name = name;
                }
                if (newValue.Length > 0)
                {
                    try
                    {
                        if (!subNode.Attributes.Contains("style"))
                        {
                            subNode.Attributes.Add("style", newValue);
                        }
                        else
                        {
                            // New style text is appended with no separator: an existing
                            // "color:red;" plus "font-size: 12px;" gives "color:red;font-size:
                            // 12px;".
                            subNode.Attributes["style"].Value += newValue;
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(string.Format(Resources.HtmlStyleError, newValue, subNode.Name), Resources.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            if (this.m_Values.ContainsKey(key) && (this.m_Values[key] != null))
            {
                // An exact match replaces the whole content, and the Contains branch handles
                // placeholders mixed with other text.
                if (subNode.InnerHtml.Equals("[" + key + "]"))
                {
                    subNode.InnerHtml = this.m_Values[key];
                }
                if (subNode.InnerHtml.Contains("[" + key + "]"))
                {
                    subNode.InnerHtml = subNode.InnerHtml.Replace("[" + key + "]", this.m_Values[key]);
                }
            }
            else
            {
                hasValue = false;
            }
            if (subNode.HasChildNodes)
            {
                foreach (HtmlAgilityPack.HtmlNode node in subNode.ChildNodes)
                {
                    hasValue = this.setNodeContent(node, key);
                }
            }
            return hasValue;
        }

        /// <summary>
        /// Exports the certificate's trips to a file chosen by the user; a Certificate1 exports
        /// only its own single trip.
        /// </summary>
        private void tsmiExport_Click(object sender, EventArgs e)
        {
            Resources.Culture = Thread.CurrentThread.CurrentUICulture;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.AddExtension = true;
            // AutoUpgradeEnabled is set through reflection, so the code still runs where that
            // property does not exist.
            PropertyInfo property = dialog.GetType().GetProperty("AutoUpgradeEnabled");
            if (property != null)
            {
                property.SetValue(dialog, true, null);
            }
            dialog.CheckFileExists = false;
            dialog.CheckPathExists = true;
            dialog.CreatePrompt = false;
            dialog.DefaultExt = "csv";
            dialog.Filter = Resources.DialogFilter;
            dialog.FilterIndex = 0;
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dialog.RestoreDirectory = true;
            dialog.ShowHelp = false;
            dialog.Title = Resources.ExportCaption;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                bool exported = false;
                var trips = (this.m_Certificate is Certificate1) ? new[] { ((Certificate1)this.m_Certificate).Trip } : this.m_Certificate.Trips;
                // FilterIndex is 1-based; the first filter selects semicolon separators, and any
                // other choice uses commas.
                if (dialog.FilterIndex == 1)
                {
                    exported = this.m_Certificate.Export(dialog.FileName, trips, ";");
                }
                else
                {
                    exported = this.m_Certificate.Export(dialog.FileName, trips, ",");
                }
                // Only success is reported here.
                if (exported)
                {
                    MessageBox.Show(this, Resources.ExportSuccess, Resources.HintCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            // Printing and printer setup are delegated to the certificate, using its stored
            // settings.
            this.m_Certificate.Print(this.m_Certificate.PageSettings);
        }

        private void tsmiPrinterSettings_Click(object sender, EventArgs e)
        {
            this.m_Certificate.ShowPrinterSetupDialog(this.m_Certificate.PrinterSettings);
        }

        private void tsmiRefresh_Click(object sender, EventArgs e)
        {
            // Performs the same rendering as Load, followed by a repaint of the panel.
            StreamReader reader = new StreamReader(this.FillTemplate());
            this.htmlPanel.Text = reader.ReadToEnd();
            reader.Close();
            this.htmlPanel.Refresh();
        }

        private void tsmiSwitchTrips_Click(object sender, EventArgs e)
        {
            // SwitchTrips runs before the re-render, so the panel reflects whatever it changed.
            this.m_Certificate.SwitchTrips();
            StreamReader reader = new StreamReader(this.FillTemplate());
            this.htmlPanel.Text = reader.ReadToEnd();
            reader.Close();
            this.htmlPanel.Refresh();
        }

        /// <summary>
        /// Builds the context menu, the status strip and the event wiring; texts and layout come
        /// from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CertificateForm));
            this.cmsCertificate = new ContextMenuStrip(this.components);
            this.tsmiRefresh = new ToolStripMenuItem();
            this.tsmiSwitchTrips = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsmiPrint = new ToolStripMenuItem();
            this.tsmiPrinterSettings = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsmiExport = new ToolStripMenuItem();
            this.ssCertificate = new StatusStrip();
            this.cmsCertificate.SuspendLayout();
            this.SuspendLayout();
            this.cmsCertificate.Items.AddRange(new ToolStripItem[] { this.tsmiRefresh, this.tsmiSwitchTrips, this.toolStripSeparator1, this.tsmiPrint, this.tsmiPrinterSettings, this.toolStripSeparator2, this.tsmiExport });
            this.cmsCertificate.Name = "cmsCertificate";
            resources.ApplyResources(this.cmsCertificate, "cmsCertificate");
            this.tsmiRefresh.Image = Resources.reload;
            this.tsmiRefresh.Name = "tsmiRefresh";
            resources.ApplyResources(this.tsmiRefresh, "tsmiRefresh");
            this.tsmiRefresh.Click += new EventHandler(this.tsmiRefresh_Click);
            this.tsmiSwitchTrips.Image = Resources.Switch;
            this.tsmiSwitchTrips.Name = "tsmiSwitchTrips";
            resources.ApplyResources(this.tsmiSwitchTrips, "tsmiSwitchTrips");
            this.tsmiSwitchTrips.Click += new EventHandler(this.tsmiSwitchTrips_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.tsmiPrint.Image = Resources.fileprint;
            this.tsmiPrint.Name = "tsmiPrint";
            resources.ApplyResources(this.tsmiPrint, "tsmiPrint");
            this.tsmiPrint.Click += new EventHandler(this.tsmiPrint_Click);
            this.tsmiPrinterSettings.Image = Resources.filequickprint;
            this.tsmiPrinterSettings.Name = "tsmiPrinterSettings";
            resources.ApplyResources(this.tsmiPrinterSettings, "tsmiPrinterSettings");
            this.tsmiPrinterSettings.Click += new EventHandler(this.tsmiPrinterSettings_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.tsmiExport.Image = Resources.csv;
            this.tsmiExport.Name = "tsmiExport";
            resources.ApplyResources(this.tsmiExport, "tsmiExport");
            this.tsmiExport.Click += new EventHandler(this.tsmiExport_Click);
            resources.ApplyResources(this.ssCertificate, "ssCertificate");
            this.ssCertificate.Name = "ssCertificate";
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ssCertificate);
            this.Name = "CertificateForm";
            this.FormClosing += new FormClosingEventHandler(this.CertificateForm_FormClosing);
            this.Load += new EventHandler(this.CertificateForm_Load);
            this.Paint += new PaintEventHandler(this.CertificateForm_Paint);
            this.cmsCertificate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
