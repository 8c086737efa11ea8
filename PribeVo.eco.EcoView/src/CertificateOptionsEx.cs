/*
 * Lets the user pick two certificate template files, list the keywords the selected template
 * offers, and edit per-keyword values that are written back into the assigned Certificate. Load
 * restores both template paths from the registry and opens a file picker for any path whose file
 * is missing. The refresh button, and any change of the radio selection, build a CertificateForm
 * for the chosen template and hand it to StringsList, which rebuilds the keyword grid one row per
 * shown keyword. The OK click reads that grid back into the certificate's keyword collection and
 * stores both paths in the registry. The Certificate property must be set before the form is
 * shown, since the OK click, StringsList and FormClosing all dereference it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PribeVo.eco.EcoView
{
		/// <summary>
		/// Dialog for the extended certificate options.
		/// </summary>
		public partial class CertificateOptionsEx : System.Windows.Forms.Form
		{
			/// <summary>
			/// Certificate being edited; supplied by the caller through the Certificate property
			/// and saved through SaveSettings whenever the form closes.
			/// </summary>
			private Certificate m_Certificate;
			/// <summary>
			/// Set by StringsList once it has built the grid; btnOK_Click only rewrites the keyword
			/// collection when this is true, so confirming without refreshing leaves the stored
			/// keywords untouched.
			/// </summary>
			private bool m_KeywordsListed = false;

			public Certificate Certificate
			{
				set
				{
					m_Certificate = value;
				}

				get
				{
					return m_Certificate;
				}
			}

			public CertificateOptionsEx()
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}

			/// <summary>
			/// An empty stored path also counts as missing, because File.Exists returns false for
			/// an empty string, so a first run opens both file pickers straight away.
			/// </summary>
			private void CertificateOptionsEx_Load(object sender, System.EventArgs e)
			{
				AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
				txtTemplateFile.Text = (string)mdSecoBase.GetRegistryValue("Certificate", "Template", "");
                txtTemplateFileSingle.Text = (string)mdSecoBase.GetRegistryValue("Certificate", "SingleTemplate", "");
				if (!System.IO.File.Exists(txtTemplateFile.Text))
				{
					this.btnTemplateFile_Click(this, new EventArgs());
				}
                if (!System.IO.File.Exists(txtTemplateFileSingle.Text))
                {
                    this.btnTemplateFileSingle_Click(this, new EventArgs());
                }
			}

            // click OK
			private void btnOK_Click(object sender, System.EventArgs e)
			{
				// The main template path goes into the certificate; the single template path is
				// only persisted to the registry below.
				AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
				m_Certificate.TemplateFile = txtTemplateFile.Text;

				// The collection is cleared and rebuilt from the grid, giving each shown keyword
				// one of three encodings: a custom text, null for "use the default", or an empty
				// string for "deleted".
				if (m_KeywordsListed)
				{
					m_Certificate.Keywords.Clear();
                    // Row 0 holds the header labels, so keyword rows start at 1; each row has the
                    // checkbox in column 0, the optional TextBox in column 1 and the default
                    // button in column 2.
                    for (int iChar = 1; iChar < tlpStrings.RowCount; iChar++)
                    {
                        CheckBox chkKeyword = (CheckBox)tlpStrings.GetControlFromPosition(0, iChar);
                        if (chkKeyword.Checked)
                        {
                            Button btnKeyword = (Button)tlpStrings.GetControlFromPosition(2, iChar);
                            TextBox txtValue = (TextBox)tlpStrings.GetControlFromPosition(1, iChar);
                            // The default button exists exactly when the TextBox does, both being
                            // created together in StringsList, so its Tag holds the resource
                            // default. Example: default "abc" left as "abc" or blanked stores
                            // null, while "xyz" stores "xyz".
                            if (txtValue != null && txtValue.Text.Trim().Length > 0 && txtValue.Text != (string)btnKeyword.Tag)
                            {
                                // changed value
                                m_Certificate.Keywords.Add(chkKeyword.Text, txtValue.Text);
                            }
                            else
                            {
                                // default value
                                m_Certificate.Keywords.Add(chkKeyword.Text, null);
                            }
                        }
                        else
                        {
                            // unchecked strings dont have a default value
                            TextBox txtValue = (TextBox)tlpStrings.GetControlFromPosition(1, iChar);
                            // Checkboxes disabled by StringsList (keywords ending in SUFFIX,
                            // PREFIX or _HEADER) cannot be unticked by the user, so their text is
                            // kept even when unchecked; other unchecked rows, and rows without a
                            // TextBox, are stored as an empty string.
                            if (!chkKeyword.Enabled && txtValue != null)
                            {
                                // mandatory, dont care about enabled
                                m_Certificate.Keywords.Add(chkKeyword.Text, txtValue.Text);
                            }
                            else
                            {
                                // deleted
                                m_Certificate.Keywords.Add(chkKeyword.Text, "");
                            }
                        }
                    }
				}
                // Both paths are written on every OK click, whether or not the keyword grid was
                // listed.
                mdSecoBase.SetRegistryValue("Certificate", "Template", txtTemplateFile.Text, Microsoft.Win32.RegistryValueKind.String);
                mdSecoBase.SetRegistryValue("Certificate", "SingleTemplate", txtTemplateFileSingle.Text, Microsoft.Win32.RegistryValueKind.String);
			}

			private void txtTemplateFile_TextChanged(object sender, System.EventArgs e)
			{
			}


			/// <summary>
			/// Keeps each row's TextBox enabled only while its checkbox is ticked; the row is found
			/// from the sender's grid position, and rows without a TextBox are ignored.
			/// </summary>
			private void chkValue_CheckStateChanged(object sender, System.EventArgs e)
			{
                int iRow = this.tlpStrings.GetRow((Control)sender);
                TextBox txtValue = (TextBox)this.tlpStrings.GetControlFromPosition(1, iRow);

                if (txtValue != null)
                {
                    txtValue.Enabled = ((CheckBox)sender).Checked;
                }
			}

			/// <summary>
			/// Restores the row's text to the resource default that StringsList stored in this
			/// button's Tag.
			/// </summary>
			private void btnDefaultValue_Click(object sender, System.EventArgs e)
			{
                int iRow = this.tlpStrings.GetRow((Control)sender);
                TextBox txtValue = (TextBox)this.tlpStrings.GetControlFromPosition(1, iRow);
                txtValue.Text = (string)((Button)sender).Tag;
			}

			//********************************************************************************
			/// <summary> 
			/// Select certificate template html file.
			/// </summary>
			//********************************************************************************
			private void btnTemplateFile_Click(object sender, System.EventArgs e)
			{
				// Fallback start folder is the executable's folder joined with TemplatePath, used
				// only while the text box is blank; otherwise the dialog starts in the folder of
				// the current entry.
				AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
				OpenFileDialog openFileDialog = new OpenFileDialog();
				string initialTemplateCertPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\" + mdSecoBase.TemplatePath;

				openFileDialog.AddExtension = true;
				// The property is looked up by reflection and set only when the running framework
				// defines it, so the dialog still works where it is absent.
				System.Reflection.PropertyInfo pi = 
					typeof(OpenFileDialog).GetProperty( "AutoUpgradeEnabled" );
				if( pi != null )
				{
					pi.SetValue( openFileDialog, true, null );
				}
				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				openFileDialog.DefaultExt = "html";
				openFileDialog.FileName = "certificate.html"; 
				openFileDialog.Filter = Properties.Resources.TemplateFilter;
				openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(txtTemplateFile.Text.Trim().Length > 0 ? txtTemplateFile.Text : initialTemplateCertPath);
				// RestoreDirectory resets the process current directory after the dialog closes,
				// so later relative paths are not affected by where the user browsed.
				openFileDialog.RestoreDirectory = true;
				// On cancel the text box keeps its old value.
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					txtTemplateFile.Text = openFileDialog.FileName;	
				}
			}


			//********************************************************************************
			/// <summary>
			/// Fill strings list.
			/// </summary>
			//********************************************************************************
			private void StringsList(CertificateForm certificateForm)
			{
				// Does nothing, and leaves m_KeywordsListed and the old grid unchanged, when the
				// template file is missing or the template yields no keywords.
				if (System.IO.File.Exists(certificateForm.TemplateFile) && certificateForm.AvailableValues.Length > 0)
				{
					tlpStrings.SuspendLayout();
					System.Resources.ResourceManager resourceManager = Properties.Resources.ResourceManager;
					this.tlpStrings.Visible = true;
					// Clearing the grid also removes the designer-placed controls, and the row
					// styles are cut back to the first one so repeated refreshes do not accumulate
					// rows.
					this.tlpStrings.Controls.Clear();

                    this.tlpStrings.RowCount = 1;
                    RowStyle rowStyle = this.tlpStrings.RowStyles[0];
                    this.tlpStrings.RowStyles.Clear();
                    this.tlpStrings.RowStyles.Add(rowStyle);

                    Label lblCell = new Label();
                    lblCell.Text = Properties.Resources.HeaderKeyword;
                    lblCell.AutoSize = true;
                    lblCell.Dock = DockStyle.Fill;
                    lblCell.TextAlign = ContentAlignment.BottomCenter;
                    this.tlpStrings.SetColumn(lblCell, 0);
                    this.tlpStrings.SetRow(lblCell, 0);
                    this.tlpStrings.Controls.Add(lblCell);

                    lblCell = new Label();
                    lblCell.Text = Properties.Resources.HeaderValue;
                    lblCell.AutoSize = true;
                    lblCell.Dock = DockStyle.Fill;
                    lblCell.TextAlign = ContentAlignment.BottomCenter;
                    this.tlpStrings.SetColumn(lblCell, 1);
                    this.tlpStrings.SetRow(lblCell, 0);
                    this.tlpStrings.Controls.Add(lblCell);

                    lblCell = new Label();
                    lblCell.Text = Properties.Resources.HeaderDefault;
                    lblCell.AutoSize = true;
                    lblCell.Dock = DockStyle.Fill;
                    lblCell.TextAlign = ContentAlignment.BottomCenter;
                    this.tlpStrings.SetColumn(lblCell, 2);
                    this.tlpStrings.SetRow(lblCell, 0);
                    this.tlpStrings.Controls.Add(lblCell);

                    lblCell = new Label();
                    lblCell.Text = Properties.Resources.StyleSettings;
                    lblCell.AutoSize = true;
                    lblCell.Dock = DockStyle.Fill;
                    lblCell.TextAlign = ContentAlignment.BottomCenter;
                    this.tlpStrings.SetColumn(lblCell, 3);
                    this.tlpStrings.SetRow(lblCell, 0);
                    this.tlpStrings.Controls.Add(lblCell);

                    // Tooltip texts are read once here because the loop below reassigns the
                    // btnDefaultValue and btnKeywordSettings fields to each new row's buttons.
                    string rowValueDefaultToolTip = this.ttExtendedCertificateOptions.GetToolTip(this.btnDefaultValue);
                    string styleSettingsToolTip = this.ttExtendedCertificateOptions.GetToolTip(this.btnKeywordSettings);
                    for (int iChar = 0; iChar < certificateForm.AvailableValues.Length; iChar++)
                    {
                        string currentKeyword = certificateForm.AvailableValues[iChar];
                        // The default comes from a resource named "Cert" plus the keyword and is
                        // null when no such resource exists; a stored value replaces it unless it
                        // is missing, null or the literal text "NULL".
                        string defaultValue = resourceManager.GetString("Cert" + currentKeyword);
                        string currentValue = defaultValue;
                        if (m_Certificate.Keywords.ContainsKey(currentKeyword) && m_Certificate.Keywords[currentKeyword] != null && m_Certificate.Keywords[currentKeyword] != "NULL")
                        {
                            currentValue = m_Certificate.Keywords[certificateForm.AvailableValues[iChar]];
                        }
                        // Keywords ending in VALUE1, VALUE2, VALUE, DIFF or PERCENT, or starting
                        // with TOP or BOTTOM, get no row at all, so btnOK_Click neither sees nor
                        // stores them.
                        if (!certificateForm.AvailableValues[iChar].EndsWith("VALUE1")
                            && !certificateForm.AvailableValues[iChar].EndsWith("VALUE2")
                            && !certificateForm.AvailableValues[iChar].EndsWith("VALUE")
                            && !certificateForm.AvailableValues[iChar].EndsWith("DIFF")
                            && !certificateForm.AvailableValues[iChar].EndsWith("PERCENT")
                            && !certificateForm.AvailableValues[iChar].StartsWith("TOP")
                            && !certificateForm.AvailableValues[iChar].StartsWith("BOTTOM")
                            )
                        {
                            // RowCount is raised first, so the new row's index is RowCount - 1 and
                            // its control names carry RowCount; the first keyword row is row 1,
                            // named with suffix 2.
                            this.tlpStrings.RowCount++;
                            this.tlpStrings.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                            CheckBox chkValue = new CheckBox();
                            chkValue.AutoSize = true;
                            chkValue.Dock = DockStyle.Fill;
                            chkValue.TextAlign = ContentAlignment.MiddleLeft;
                            chkValue.Name = "chkValue" + this.tlpStrings.RowCount.ToString();
                            chkValue.Text = certificateForm.AvailableValues[iChar];
                            this.tlpStrings.SetColumn(chkValue, 0);
                            this.tlpStrings.SetRow(chkValue, this.tlpStrings.RowCount - 1);
                            this.tlpStrings.Controls.Add(chkValue);
                            if (certificateForm.AvailableValues[iChar].EndsWith("SUFFIX")
                                || certificateForm.AvailableValues[iChar].EndsWith("PREFIX")
                                || certificateForm.AvailableValues[iChar].EndsWith("_HEADER")
                                )
                            {
                                // A disabled checkbox marks the keyword as mandatory; btnOK_Click
                                // then keeps its text even when unchecked.
                                chkValue.Enabled = false;
                            }
                            chkValue.CheckStateChanged += new System.EventHandler(this.chkValue_CheckStateChanged);

                            // A TextBox and default button are only added when a resource default
                            // exists; other rows carry just a checkbox, whose state alone decides
                            // between null and the empty string on OK.
                            if (defaultValue != null)
                            {
                                this.txtValue = new TextBox();
                                this.txtValue.Dock = DockStyle.Fill;
                                this.txtValue.Name = "txtValue" + this.tlpStrings.RowCount.ToString();
                                // A blank current value, such as a stored empty string for a
                                // deleted keyword, shows the default text but leaves the row
                                // unchecked, so the TextBox still offers the default for
                                // re-enabling.
                                if (currentValue.Trim().Length == 0)
                                {
                                    this.txtValue.Text = defaultValue;
                                }
                                else
                                {
                                    this.txtValue.Text = currentValue;
                                }
                                this.tlpStrings.SetColumn(this.txtValue, 1);
                                this.tlpStrings.SetRow(this.txtValue, this.tlpStrings.RowCount - 1);
                                this.tlpStrings.Controls.Add(this.txtValue);

                                this.btnDefaultValue = new Button();
                                this.btnDefaultValue.Image = Properties.Resources.reload;
                                this.btnDefaultValue.Size = new System.Drawing.Size(24, 24);
                                this.btnDefaultValue.TextImageRelation = TextImageRelation.Overlay;
                                this.ttExtendedCertificateOptions.SetToolTip(this.btnDefaultValue, rowValueDefaultToolTip);
                                this.btnDefaultValue.Name = "btnDefaultValue" + this.tlpStrings.RowCount.ToString();
                                this.btnDefaultValue.Click += new System.EventHandler(this.btnDefaultValue_Click);
                                // The Tag keeps the default for btnDefaultValue_Click and for the
                                // changed-value comparison in btnOK_Click.
                                this.btnDefaultValue.Tag = defaultValue;
                                this.tlpStrings.SetColumn(this.btnDefaultValue, 2);
                                this.tlpStrings.SetRow(this.btnDefaultValue, this.tlpStrings.RowCount - 1);
                                this.tlpStrings.Controls.Add(this.btnDefaultValue);

                                if (currentValue.Trim().Length == 0)
                                {
                                    chkValue.CheckState = CheckState.Unchecked;
                                }
                                else
                                {
                                    chkValue.CheckState = CheckState.Checked;
                                }
                            }
                            else if (currentValue == null || (currentValue != null && currentValue.Length > 0))
                            {
                                chkValue.CheckState = CheckState.Checked;
                            }
                            else
                            {
                                chkValue.CheckState = CheckState.Unchecked;
                            }
                            // By operator precedence this reads (not _LABEL and not _HEADER) or
                            // CONSUMESAVING_ or DATELOCATION_; for example a keyword starting with
                            // CONSUMESAVING_ and ending with _LABEL still gets a settings button.
                            if (!certificateForm.AvailableValues[iChar].EndsWith("_LABEL") && !certificateForm.AvailableValues[iChar].EndsWith("_HEADER")
                                || certificateForm.AvailableValues[iChar].StartsWith("CONSUMESAVING_") || certificateForm.AvailableValues[iChar].StartsWith("DATELOCATION_"))
                            {
                                this.btnKeywordSettings = new Button();
                                this.btnKeywordSettings.Image = Properties.Resources.option2;
                                this.btnKeywordSettings.Size = new System.Drawing.Size(24, 24);
                                this.btnKeywordSettings.TextImageRelation = TextImageRelation.Overlay;
                                this.ttExtendedCertificateOptions.SetToolTip(this.btnKeywordSettings, styleSettingsToolTip);
                                this.btnKeywordSettings.Name = "btnKeywordSettings" + this.tlpStrings.RowCount.ToString();
                                this.btnKeywordSettings.Click += new System.EventHandler(this.btnKeywordSettings_Click);
                                this.btnKeywordSettings.Tag = defaultValue;
                                this.tlpStrings.SetColumn(this.btnKeywordSettings, 3);
                                this.tlpStrings.SetRow(this.btnKeywordSettings, this.tlpStrings.RowCount - 1);
                                this.tlpStrings.Controls.Add(this.btnKeywordSettings);
                            }
                        }
                    }

					// The flag is set only after a successful build, enabling the keyword
					// write-back in btnOK_Click.
					tlpStrings.ResumeLayout();
					m_KeywordsListed = true;
				}
			}

			/// <summary>
			/// Rebuilds the keyword grid from whichever template the radio buttons select.
			/// </summary>
			private void btnRefreshKeywords_Click(object sender, System.EventArgs e)
			{
				CertificateForm certificateForm = new CertificateForm();
                if (this.rbTemplateFile.Checked)
                {
                    certificateForm.TemplateFile = this.txtTemplateFile.Text;
                }
                else
                {
                    // The single template is used whenever the main radio button is not checked.
                    certificateForm.TemplateFile = this.txtTemplateFileSingle.Text;
                }
                this.StringsList(certificateForm);
			}

            //********************************************************************************
            /// <summary> 
            /// Select certificate template html file.
            /// </summary>
            //********************************************************************************
            private void btnTemplateFileSingle_Click(object sender, System.EventArgs e)
            {
                // Mirrors btnTemplateFile_Click for the single template text box, with a different
                // suggested file name.
                AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
                OpenFileDialog openFileDialog = new OpenFileDialog();
                string initialTemplateCertPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\" + mdSecoBase.TemplatePath;

                openFileDialog.AddExtension = true;
                System.Reflection.PropertyInfo pi =
                    typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
                if (pi != null)
                {
                    pi.SetValue(openFileDialog, true, null);
                }
                openFileDialog.CheckFileExists = true;
                openFileDialog.CheckPathExists = true;
                openFileDialog.DefaultExt = "html";
                openFileDialog.FileName = "certificate1.html";
                openFileDialog.Filter = Properties.Resources.TemplateFilter;
                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(txtTemplateFileSingle.Text.Trim().Length > 0 ? txtTemplateFileSingle.Text : initialTemplateCertPath);
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtTemplateFileSingle.Text = openFileDialog.FileName;
                }
            }

            /// <summary>
            /// Both radio buttons share this handler and CheckedChanged fires on the one being
            /// cleared and the one being set, so a switch refreshes the grid twice; the checked
            /// state read by the refresh decides which template is listed.
            /// </summary>
            private void rbTemplateFile_CheckedChanged(object sender, EventArgs e)
            {
                this.btnRefreshKeywords_Click(this, new EventArgs());
            }

            /// <summary>
            /// Runs on every close, including Cancel, so the certificate's current settings are
            /// saved even when OK was not pressed.
            /// </summary>
            private void CertificateOptionsEx_FormClosing(object sender, FormClosingEventArgs e)
            {
                this.m_Certificate.SaveSettings();
            }

            /// <summary>
            /// The keyword is read from the checkbox in the same row as the clicked button; the
            /// preview text is that row's TextBox content, or a resource example text when the row
            /// has no TextBox.
            /// </summary>
            private void btnKeywordSettings_Click(object sender, EventArgs e)
            {
                if (sender is Button)
                {
                    int iRow = this.tlpStrings.GetRow((Control)sender);
                    string keyword = ((CheckBox)this.tlpStrings.GetControlFromPosition(0, iRow)).Text;
                    string caption = Properties.Resources.CertEXAMPLETEXT;
                    TextBox txtValue = (TextBox)this.tlpStrings.GetControlFromPosition(1, iRow);
                    if (txtValue != null)
                    {
                        caption = txtValue.Text;
                    }
                    CertificateHtmlSettingsForm certificateHtmlSettingsForm = new CertificateHtmlSettingsForm();
                    certificateHtmlSettingsForm.OutputText = caption;
                    certificateHtmlSettingsForm.Keyword = keyword;
                    if (this.rbTemplateFile.Checked)
                    {
                        certificateHtmlSettingsForm.CertificateFile = this.txtTemplateFile.Text;
                    }
                    else
                    {
                        certificateHtmlSettingsForm.CertificateFile = this.txtTemplateFileSingle.Text;
                    }
                    // Shown without an owner window; its result is not read here.
                    certificateHtmlSettingsForm.ShowDialog();
                }
            }
		}
}
