/*
 * Provides a dialog for choosing the HTML tag and inline CSS used to show one certificate keyword,
 * with a live preview, and stores the choices in the registry under a per-keyword key. Load reads
 * the certificate HTML file, copies its style blocks, and finds the element whose id belongs to
 * the keyword to take its tag and its parent's attributes. Load then applies any saved registry
 * settings on top. Every control change rebuilds the preview markup through SetHtmlText and
 * refreshes the HtmlPanel. Keyword and CertificateFile must be set before the form loads, because
 * Load reads both.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using TheArtOfDev.HtmlRenderer.WinForms;
using HtmlAgilityPack;
using Microsoft.Win32;

namespace PribeVo.eco.EcoView
{
    public partial class CertificateHtmlSettingsForm : Form
    {
        private const string openHtml = "<html>";
        private const string openBody = "<body>";
        private const string openHead = "<head>";
        /// <summary>
        /// Marker lines placed above and below the formatted element in the preview, so its margins
        /// show against neighbouring text.
        /// </summary>
        const string openHtmlBefore = @"<div>--- Line before ---</div>";
        const string openHtmlAfter = @"<div>--- Line after ---</div>";
        private const string closeHead = "</head>";
        private const string closeBody = "</body>";
        private const string closeHtml = "</html>";

        /// <summary>
        /// Registry subkey prefix; Keyword is appended so each keyword keeps its own settings.
        /// </summary>
        const string regKey = @"Settings\Certificate\CSS\";

        /// <summary>
        /// Attribute text copied from the parent div or span of the keyword element, each attribute
        /// prefixed by a space. It is inserted into the preview's wrapper div.
        /// </summary>
        private string m_DivStyle = "";
        /// <summary>
        /// Text colour as "#RRGGBB", or empty when none is chosen; kept in step with
        /// btnColorSelect's BackColor.
        /// </summary>
        private string m_ColorHex = "";
        /// <summary>
        /// All style elements of the certificate file, rebuilt as markup and placed in the preview
        /// head so the certificate's CSS applies to the sample.
        /// </summary>
        private string m_StyleTag = "";
        HtmlPanel m_HtmlPanel;

        public string Keyword
        {
            get { return m_Keyword; }
            set { m_Keyword = value; }
        }
        private string m_Keyword = "";

        public string OutputText
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
        private string m_Text = "Example";

        public string CertificateFile
        {
            get { return m_CertificateFile; }
            set { m_CertificateFile = value; }
        }
        private string m_CertificateFile = "";

        /// <summary>
        /// Parsed certificate file; assigned in Load only after a non-empty html id is found.
        /// </summary>
        HtmlAgilityPack.HtmlDocument myDoc;

        /// <summary>
        /// The HtmlPanel is created in code and docked into pnlHtmlControl. The margin inputs start
        /// disabled until the margins checkbox is checked.
        /// </summary>
        public CertificateHtmlSettingsForm()
        {
            InitializeComponent();

            m_HtmlPanel = new HtmlPanel();
            m_HtmlPanel.BackColor = Color.White;
            m_HtmlPanel.BorderStyle = BorderStyle.FixedSingle;
            m_HtmlPanel.Dock = DockStyle.Fill;

            pnlHtmlControl.Controls.Add(m_HtmlPanel);

            flpMargins.Enabled = false;
        }

        private void CertificateHtmlSettingsForm_Load(object sender, EventArgs e)
        {
            AlbeVioBase mdBase = AlbeVioBase.GetInstance();

            string tag = "div";

            // Starting tag from the registry; replaced by the element's own tag when the element
            // is found in the file.
            tag = mdBase.GetRegistryValue(regKey + m_Keyword, "Tag", tag).ToString();

            Certificate C = new Certificate();

            string htmlId = C.getHtmlIdOfKeyword(m_Keyword);

            // With no html id, Load returns early: no registry settings are applied, no preview is
            // rendered and the title placeholder is left unformatted.
            if ((htmlId == null) || (htmlId.Trim().Length == 0))
                return;

            myDoc = new HtmlAgilityPack.HtmlDocument();
            myDoc.Load(m_CertificateFile, System.Text.Encoding.ASCII);

            // Get the style section as HTML code
            var htmlStyles = myDoc.DocumentNode.SelectNodes("//style");
            m_StyleTag = "";
            if ((htmlStyles != null) && (htmlStyles.Count > 0))
            {
                foreach (HtmlNode result in htmlStyles)
                {
                    // Each style element is rebuilt by hand, with its attribute values wrapped in
                    // single quotes.
                    m_StyleTag += "<" + result.Name;
                    foreach (HtmlAttribute att in result.Attributes)
                    {
                        m_StyleTag += " " + att.Name + "='" + att.Value + "'";
                    }
                    m_StyleTag += ">";
                    m_StyleTag += result.InnerHtml;
                    m_StyleTag += "</" + result.Name + ">";
                }
            }

            HtmlNode node = myDoc.GetElementbyId(htmlId);

            if (node != null)
            {
                // When the id element has children, its first child supplies the tag, and the id
                // element becomes the parent whose attributes are copied. A leading text node
                // gives the name "#text", which matches no combo item.
                if (node.HasChildNodes)
                {
                    node = node.ChildNodes[0];
                }

                tag = node.Name.ToLower();
                if (tag.Length > 0)
                {
                    // The tag is selected only if it is one of the combo items; otherwise the
                    // selection is left unchanged.
                    if (cbTagName.Items.Contains(tag))
                    {
                        cbTagName.SelectedText = tag;
                        cbTagName.SelectedIndex = cbTagName.Items.IndexOf(tag);
                    }
                }

                m_DivStyle = "";

                if (node.ParentNode != null)
                {
                    // Parent attributes are copied only when the parent is a div or span;
                    // otherwise m_DivStyle stays empty.
                    if ((node.ParentNode.Name.ToLower() == "div") || (node.ParentNode.Name == "span"))
                    {
                        if (node.ParentNode.HasAttributes)
                        {
                            foreach (HtmlAttribute att in node.ParentNode.Attributes)
                            {
                                m_DivStyle += " " + att.Name + "='" + att.Value + "'";
                            }
                        }
                    }
                }
            }


            // Get settings from registry

            cbTagName.SelectedIndex = cbTagName.Items.IndexOf(mdBase.GetRegistryValue(regKey + m_Keyword, "Tag", tag).ToString());
            // Saved values override what the file gave. IndexOf returns -1 when a value is missing
            // or not in the list, which clears that selection.
            cbFontFamily.SelectedIndex = cbFontFamily.Items.IndexOf(mdBase.GetRegistryValue(regKey + m_Keyword, "Font-Family", "").ToString());
            cbFontStyle.SelectedIndex = cbFontStyle.Items.IndexOf(mdBase.GetRegistryValue(regKey + m_Keyword, "Font-Style", "").ToString());
            cbFontWeight.SelectedIndex = cbFontWeight.Items.IndexOf(mdBase.GetRegistryValue(regKey + m_Keyword, "Font-Weight", "").ToString());
            cbTextSize.SelectedIndex = cbTextSize.Items.IndexOf(mdBase.GetRegistryValue(regKey + m_Keyword, "Text-Size", "").ToString());

            // Margins are stored as "top;right;bottom;left". For example, "5;0;10;0" sets top 5
            // and bottom 10.
            string[] margins = mdBase.GetRegistryValue(regKey + m_Keyword, "Margins", "0;0;0;0").ToString().Split(';');
            nudMarginTop.Value = Convert.ToInt32(margins[0]);
            nudMarginRight.Value = Convert.ToInt32(margins[1]);
            nudMarginBottom.Value = Convert.ToInt32(margins[2]);
            nudMarginLeft.Value = Convert.ToInt32(margins[3]);

            // Any nonzero margin checks the box, which enables the margin inputs through
            // cbMargins_CheckStateChanged.
            if ((nudMarginTop.Value != 0) || (nudMarginRight.Value != 0) || (nudMarginBottom.Value != 0) || (nudMarginLeft.Value != 0))
            {
                cbMargins.Checked = true;
            }

            m_ColorHex = mdBase.GetRegistryValue(regKey + m_Keyword, "Text-Color", "").ToString();
            // A saved colour replaces the placeholder image with the colour as the button
            // background.
            if (m_ColorHex.Length > 0)
            {
                btnColorSelect.BackColor = HexString2Color(m_ColorHex);
                btnColorSelect.Image = null;
            }
            // end get settings from registry


            m_HtmlPanel.Text = SetHtmlText(m_Text);
            m_HtmlPanel.Refresh();

            // The title text carries a format placeholder that is filled with the keyword.
            this.Text = string.Format(this.Text, m_Keyword);
        }

        /// <summary>
        /// Builds the whole preview document: the head holds the file's styles, and the body holds
        /// the marker lines around a wrapper div with the parent's attributes. Inside that div sits
        /// the chosen tag with an inline style. For example, tag h2 with margins 5/0/10/0 gives
        /// &lt;h2 style=" margin: 5px 0px 10px 0px;" &gt;content&lt;/h2&gt;.
        /// </summary>
        private string SetHtmlText(string content)
        {
            string htmlInsertBegin = "";
            string htmlInsertEnd = "";
            string tagName = "div";

            htmlInsertBegin += "<div" + m_DivStyle + ">";

            if (cbTagName.SelectedIndex >= 0)
            {
                tagName = cbTagName.SelectedItem.ToString();
            }

            htmlInsertBegin += "<" + tagName;


            // The style attribute is written only when at least one setting is active. Colour
            // counts as set whenever the button background differs from SystemColors.Control, the
            // no-colour state.
            if ((cbFontFamily.SelectedIndex >= 0)
                || (cbFontStyle.SelectedIndex >= 0)
                || (cbFontWeight.SelectedIndex >= 0)
                || (cbTextSize.SelectedIndex >= 0)
                || (cbMargins.Checked)
                || (btnColorSelect.BackColor != SystemColors.Control)
                )
            {
                htmlInsertBegin += " style=\"";

                if (cbFontFamily.SelectedIndex >= 0)
                {
                    htmlInsertBegin += " font-family: " + cbFontFamily.SelectedItem.ToString() + ";";
                }

                if (cbFontStyle.SelectedIndex >= 0)
                {
                    htmlInsertBegin += " font-style: " + cbFontStyle.SelectedItem.ToString() + ";";
                }

                if (cbFontWeight.SelectedIndex >= 0)
                {
                    htmlInsertBegin += " font-weight: " + cbFontWeight.SelectedItem.ToString() + ";";
                }

                if (cbTextSize.SelectedIndex >= 0)
                {
                    htmlInsertBegin += " font-size: " + cbTextSize.SelectedItem.ToString() + ";";
                }

                if (cbMargins.Checked)
                {
                    htmlInsertBegin += " margin: " + nudMarginTop.Value.ToString() + "px " + nudMarginRight.Value.ToString() + "px " + nudMarginBottom.Value.ToString() + "px " + nudMarginLeft.Value.ToString() + "px;";
                }

                if (btnColorSelect.BackColor != SystemColors.Control)
                {
                    // Colour is the last declaration, so it has no trailing semicolon.
                    htmlInsertBegin += " color: " + m_ColorHex;
                }

                htmlInsertBegin += "\" ";
            }

            htmlInsertBegin += ">";
            htmlInsertEnd = "</" + tagName + ">";
            htmlInsertEnd += "</div>";

            Console.WriteLine(htmlInsertBegin);

            return (openHtml + openHead + m_StyleTag + closeHead + openBody + openHtmlBefore + htmlInsertBegin + content + htmlInsertEnd + openHtmlAfter + closeBody + closeHtml);
        }

        /// <summary>
        /// Shared by all five combo boxes, so any selection change re-renders the preview.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_HtmlPanel.Text = SetHtmlText(m_Text);
            m_HtmlPanel.Refresh();
        }

        private void nudMargin_ValueChanged(object sender, EventArgs e)
        {
            m_HtmlPanel.Text = SetHtmlText(m_Text); 
            m_HtmlPanel.Refresh();
        }

        private void cbMargins_CheckStateChanged(object sender, EventArgs e)
        {
            flpMargins.Enabled = cbMargins.Checked;

            m_HtmlPanel.Text = SetHtmlText(m_Text);
            m_HtmlPanel.Refresh();
        }

        /// <summary>
        /// Only settings that are currently set are written. A cleared combo, unchecked margins or
        /// no colour leaves the earlier registry value in place, so Load will restore it next time.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AlbeVioBase mdBase = AlbeVioBase.GetInstance();

            if (cbTagName.SelectedIndex >= 0)
            {
                mdBase.SetRegistryValue(regKey + m_Keyword, "Tag", cbTagName.SelectedItem.ToString(), RegistryValueKind.String);
            }

            if (cbFontFamily.SelectedIndex >= 0)
            {
                mdBase.SetRegistryValue(regKey + m_Keyword, "Font-Family", cbFontFamily.SelectedItem.ToString(), RegistryValueKind.String);
            }

            if (cbFontStyle.SelectedIndex >= 0)
            {
                mdBase.SetRegistryValue(regKey + m_Keyword, "Font-Style", cbFontStyle.SelectedItem.ToString(), RegistryValueKind.String);
            }

            if (cbFontWeight.SelectedIndex >= 0)
            {
                mdBase.SetRegistryValue(regKey + m_Keyword, "Font-Weight", cbFontWeight.SelectedItem.ToString(), RegistryValueKind.String);
            }

            if (cbTextSize.SelectedIndex >= 0)
            {
                mdBase.SetRegistryValue(regKey + m_Keyword, "Text-Size", cbTextSize.SelectedItem.ToString(), RegistryValueKind.String);
            }

            if (cbMargins.Checked)
            {
                mdBase.SetRegistryValue(regKey + m_Keyword, "Margins", nudMarginTop.Value.ToString()
                        + ";" + nudMarginRight.Value.ToString()
                        + ";" + nudMarginBottom.Value.ToString()
                        + ";" + nudMarginLeft.Value.ToString()
                        , RegistryValueKind.String);
            }

            if (btnColorSelect.BackColor != SystemColors.Control)
            {
                mdBase.SetRegistryValue(regKey + m_Keyword, "Text-Color", Color2HexString(btnColorSelect.BackColor), RegistryValueKind.String);
            }

            // The designer gives btnOK DialogResult OK, so closing here still reports OK to the
            // caller.
            Close();
        }

        private void btnColorSelect_Click(object sender, EventArgs e)
        {
            // The colour dialog opens on black when no colour is chosen, otherwise on the current
            // colour.
            dlgColor.Color = (btnColorSelect.BackColor == SystemColors.Control ? Color.Black : btnColorSelect.BackColor);

            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                btnColorSelect.BackColor = dlgColor.Color;
                btnColorSelect.Image = null;
                m_ColorHex = Color2HexString(btnColorSelect.BackColor);

                m_HtmlPanel.Text = SetHtmlText(m_Text);
                m_HtmlPanel.Refresh();
            }
        }

        private void btnColorSelect_MouseUp(object sender, MouseEventArgs e)
        {
            // A right-click resets the colour to the no-colour state, so the preview and
            // btnOK_Click drop the colour.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
            {
                btnColorSelect.BackColor = SystemColors.Control;
                btnColorSelect.Image = Properties.Resources.emptyColor;
                m_ColorHex = "";

                m_HtmlPanel.Text = SetHtmlText(m_Text);
                m_HtmlPanel.Refresh();
            }
        }

        /// <summary>
        /// Formats RGB as two hex digits each and drops alpha; for example, R=255, G=128, B=0 gives
        /// "#FF8000".
        /// </summary>
        private string Color2HexString(Color value)
        {
            return "#" + string.Format("{0:X2}{1:X2}{2:X2}", value.R, value.G, value.B);
        }

        /// <summary>
        /// Accepts an optional leading "#" followed by three two-digit hex pairs. For example,
        /// "#FF8000" gives 255, 128, 0. Fewer than six digits make Substring throw.
        /// </summary>
        private Color HexString2Color(string value)
        {
            if (value.StartsWith("#"))
                value = value.Substring(1);
            return Color.FromArgb(
                    Convert.ToInt32(value.Substring(0, 2), 16),
                    Convert.ToInt32(value.Substring(2, 2), 16),
                    Convert.ToInt32(value.Substring(4, 2), 16)
                );

        }

        /// <summary>
        /// A right-click clears the combo's selection, removing its declaration from the preview.
        /// The designer wires this handler only to cbTextSize.
        /// </summary>
        private void combobox_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
            {
                ((ComboBox)sender).SelectedIndex = -1;
                ((ComboBox)sender).SelectedText = "";
                m_HtmlPanel.Text = SetHtmlText(m_Text);
                m_HtmlPanel.Refresh();
            }
        }
    }
}
