/*
 * Main MDI window of the program. The constructor and frmMain_Load apply the stored UI language,
 * restore the window layout and printer settings, build the save-path menu and load plug-ins,
 * merging their menu and toolbar items into this form. At startup the user may restore a project
 * backup, or else the last project is reopened. Activating an MDI child updates CurrentProject and
 * the print commands. ReplaceDefaultPrinter and RestoreDefaultPrinter swap the system default
 * printer through winspool and are meant to be called in pairs, since DP_Replaced guards both.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using PribeVo.PlugInSystem;
using PribeVo.eco.EcoPlayer;
using PribeVo.TaldaNo;
using PribeVo.DravoTix;
using PribeVo.Resources;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoView;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoVehicle;
using PribeVo.eco.EcoGraph;
using PribeVo.EcoFileLib;

namespace PribeVo.eco.AlbeVio
{
	public partial class frmMain : Form
	{
		private ProjectExplorer m_ProjectExplorer;
		/// <summary>
		/// Backing field of CurrentProject; assign it through the property so that
		/// CurrentProjectChanged is raised.
		/// </summary>
		private Project m_CurrentProject = null;
		private CarTypes m_CarTypes;

		private System.ComponentModel.IContainer components;
		private StatusStrip ssMain;
		private MenuStrip mnuMain;
		private ToolStripMenuItem tsmiFile;
		private ToolStripMenuItem tsmiOpen;
		private ToolStripSeparator tsmiSep1;
		private ToolStripMenuItem tsmiQuit;
		private ToolStripMenuItem tsmiView;
		private ToolStripMenuItem tsmiDiagram;
		private ToolStripMenuItem tsmiReplay;
		private ToolStripMenuItem tsmiResult;
		private ToolStripMenuItem tsmiInfo;
		private ToolStripMenuItem tsmiProgram;
		private ToolStripSeparator tsmiSep2;
		private ImageList imlMain;
		private ToolTip ttMain;
		private ToolStripMenuItem tsmiChipcard;
		private ToolStripMenuItem tsmiRead;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem tsmiAutoRead;
		private ToolStripMenuItem tsmiOptions;
		private ToolStripMenuItem tsmiSettings;
		private ToolStripMenuItem tsmiToolStrips;
		private ToolStripMenuItem tsmiFileToolbar;
		private ToolStripMenuItem tsmiPlugIns;
		private ToolStripMenuItem tsmiWindowArrangement;
		private ToolStripMenuItem tsmiArrangeWindowCascade;
		private ToolStripMenuItem tsmiArrangeWindowTileHorizontal;
		private ToolStripMenuItem tsmiArrangeWindowTileVertikal;
		private ToolStripMenuItem tsmiArrangeWindowIcon;
		private ToolStrip tsMainExplorer;
		private ToolStripDropDownButton tsbExplorerView;
		private ToolStripMenuItem tsmiBigSymbols;
		private ToolStripMenuItem tsmiSmallIcons;
		private ToolStripMenuItem tsmiViewList;
		private ToolStripMenuItem tsmiViewDetails;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator tssSep1;
		private ToolStripMenuItem tsmiViewPlugIns;
		private ToolStripPanel tsPanel;
		private System.Windows.Forms.Timer timerScan;
		private ToolStripMenuItem tsmiProject;
		private ToolStripButton tsbtnNewProject;
		private ToolStripButton tsbtnSaveProject;
		private ToolStripButton tsbtnOpenProject;
		private ToolStripButton tsbtnPrint;
		private ToolStripButton tsbtnEditProject;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton tsbtnProjectsExplorer;
		private ToolStripButton tsbtnTrips;
		private ToolStripButton tsbtnReplay;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton tsbtnReadChipCard;
		private ToolStripButton tsbtnPersonal;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton tsbtnOptions;
		private ToolStripProgressBar tspgFileProgress;
		private ToolStripStatusLabel tsslblSDCard;
		private ToolStripStatusLabel tsslblDateTime;
		private ToolStripMenuItem tsmiProjectNew;
		private ToolStripMenuItem tsmiProjectOpen;
		private ToolStripMenuItem tsmiProjectSave;
		private ToolStripMenuItem tsmiProjectEdit;
		private ToolStripMenuItem tsmiProjectPrint;
		private ToolStripMenuItem tsmiProjectClose;
		private ToolStripMenuItem tsmiPrint;
		private ToolStripMenuItem tsmiPageSetup;
		private ToolStripMenuItem tsmiStatusBar;
		private ToolStripMenuItem tsmiManagement;
		private ToolStripMenuItem tsmiChipcardManagement;
		private ToolStripMenuItem tsmiConfigChipcard;
		private ToolStripMenuItem tsmiReadChipcard;
		private ToolStripMenuItem tsmiTruncateChipcard;
		private ToolStripMenuItem tsmiDriver;
		private ToolStripMenuItem tsmiDriverNew;
		private ToolStripMenuItem tsmiTrainer;
		private ToolStripMenuItem tsmiVehicle;
		private ToolStripMenuItem tsmiVehicleNew;
		private ToolStripMenuItem tsmiTrainerNew;
		private ToolStripMenuItem tsmiDevice;
		private ToolStripMenuItem tsmiDeviceNew;
		private ToolStripMenuItem tsmiDeviceManagement;
		private ToolStripMenuItem tsmiTrips;
		private ToolStripMenuItem tsmiTripsManagement;
		private ToolStripMenuItem tsmiCurrentSavePath;
		private System.Windows.Forms.Timer timerClock;
		private PageSetupDialog psDialog;
		private ToolStripMenuItem tsmiPrinterSettings;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem tsmiPrintPreview;
		private ToolStripMenuItem tsmiInfoSystem;
		private ToolStripMenuItem tsmiProjectView;
		private ToolStripButton tsbtnProjectView;
		private ToolStripSeparator toolStripSeparator7;
		private FolderBrowserDialog fbDialog;
		private ToolStripMenuItem tsmiProjectsExplorer;
		private ToolStripStatusLabel tspgInfo;
		private ToolStripButton tsbtnDiagram;
		private ToolStripButton tsbOpenFile;
		private ToolStripMenuItem tsmiUpdate;
		private ToolStripMenuItem tsmiArrangementLineUp;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripMenuItem tsmiRecentFiles;
		private ToolStripMenuItem tsmiCertificatePrint;
		private ToolStripButton tsbPrintCertificates;

		/// <summary>
		/// The registry is read on every get, defaulting to true when no value is stored, so a
		/// change made elsewhere is seen; m_HideHeader only mirrors the last read or write.
		/// </summary>
		public bool HideHeader
		{
			get
			{
				AlbeVioBase secobase = AlbeVioBase.GetInstance();
				m_HideHeader = (bool)secobase.GetRegistryValue("Certificate\\PageSettings", "HideHeader", true);
				return m_HideHeader;
			}

			set
			{
				m_HideHeader = value;
				AlbeVioBase.GetInstance().SetRegistryValue("Certificate\\PageSettings", "HideHeader", value,  RegistryValueKind.DWord);
			}
		}
		
		/// <summary>
		/// Same pattern as HideHeader: read from the registry on every get (default true), written
		/// as a DWord on set.
		/// </summary>
		public bool HideFooter
		{
			get
			{
				AlbeVioBase secobase = AlbeVioBase.GetInstance();
				m_HideFooter = (bool)secobase.GetRegistryValue("Certificate\\PageSettings", "HideFooter", true);
				return m_HideFooter;
			}

			set
			{
				m_HideFooter = value;
				AlbeVioBase.GetInstance().SetRegistryValue("Certificate\\PageSettings", "HideFooter", value, RegistryValueKind.DWord);
			}
		}

		/// <summary>
		/// Replaced at the end of frmMain_Load by the list stored under Settings\RecentFiles.
		/// </summary>
		System.Collections.Generic.List<string> m_RecentFiles = new System.Collections.Generic.List<string>();
		int m_RecentFilesMax = 8;
		/// <summary>
		/// Computed once when the form is created; MakeSavePathMenu builds one menu entry per path,
		/// so drives that appear later are not listed.
		/// </summary>
		string[] scanPaths = PribeVo.DravoTix.Chipcard.GetPossiblePaths();
		/// <summary>
		/// Set in frmMain_Load by searching Controls for the MdiClient, and stays null if the form
		/// has none.
		/// </summary>
		MdiClient m_MdiClientArea;
		/// <summary>
		/// These initial instances are replaced in the constructor by the settings stored in
		/// AlbeVioBase.
		/// </summary>
		private System.Drawing.Printing.PrinterSettings m_PrinterSettings = new System.Drawing.Printing.PrinterSettings();
		private System.Drawing.Printing.PageSettings m_PageSettings = new System.Drawing.Printing.PageSettings();
		private Collection<Form> m_ChildFormCollection = new Collection<Form>();
		/// <summary>
		/// Win32 error codes tested in GetDefaultPrintername after a failed GetDefaultPrinter call.
		/// </summary>
		const int ERROR_FILE_NOT_FOUND = 2;
		const int ERROR_INSUFFICIENT_BUFFER = 122;
		/// <summary>
		/// SetLastError = true makes Marshal.GetLastWin32Error valid after these winspool calls.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern bool SetDefaultPrinter(String Name);
		[System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern bool GetDefaultPrinter(StringBuilder pszBuffer, ref int pcchBuffer);

		/// <summary>
		/// Start values match the registry default used by the HideHeader and HideFooter getters.
		/// </summary>
		private bool m_HideHeader = true;
		private bool m_HideFooter = true;
		// Identity of the chip card read last (Chipcard.GetUniqueID); a card is imported once.
		private string ChipCardID = "";
		// The default printer saved by ReplaceDefaultPrinter, and whether it is swapped out.
		private string DefPrinter = null;
		private bool DP_Replaced = false;
		// At most this many child windows are listed in the window menu.
		private int m_MaxWindowsInMenu = 10;

		/// <summary>
		/// Raised only when CurrentProject is set to a different reference, never when the same
		/// project is assigned again.
		/// </summary>
		public event EventHandler CurrentProjectChanged;

		private frmLoadProgress frmProgress;

		/// <summary>
		/// Works on the UI culture of the calling thread, so it only affects the thread that sets
		/// it.
		/// </summary>
		public CultureInfo CurrentCulture
		{
			get { return System.Threading.Thread.CurrentThread.CurrentUICulture; }
			set { System.Threading.Thread.CurrentThread.CurrentUICulture = value; }
		}

		/// <summary>
		/// Changes are compared by reference; reassigning the current project raises no event.
		/// </summary>
		public Project CurrentProject
		{
			get
			{
				return m_CurrentProject;
			}
			set
			{
				if (m_CurrentProject != value)
				{
					m_CurrentProject = value;
					if (CurrentProjectChanged != null) { CurrentProjectChanged(this, new EventArgs()); }
				}
			}
		}


		/// <summary>
		/// The arguments are ignored; all setup happens in the parameterless constructor.
		/// </summary>
		public frmMain(string[] args)
			:
			this()
		{

		}

		/// <summary>
		/// The culture is set before InitializeComponent so that localized resources load in the
		/// chosen language. An invalid language name shows an error and leaves the previous culture
		/// in place.
		/// </summary>
		public frmMain()
		{
			AlbeVioBase secobase = AlbeVioBase.GetInstance();			
			if (secobase.Language != "")
			{
				try
				{
					CurrentCulture = new CultureInfo(secobase.Language);
				}
				catch (Exception exc)
				{
					MessageBox.Show(this, "Fehler beim setzen der Sprache '" + secobase.Language + "'!\n" + exc.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			// Fenster zeichnen lassen
			InitializeComponent();

			// Anfangswerte setzen
			this.SuspendLayout();
			// The saved size and position are applied while layout is suspended, so the form lays
			// out once with the final bounds.
			secobase.LoadWindowState("MainWindow", this);
			this.ResumeLayout();
			MdiChildActivate += new EventHandler(frmMain_MdiChildActivate);

			// The page settings are tied to the restored printer settings, so page setup and
			// printing use the configured printer.
			m_PrinterSettings = secobase.Printer;
			m_PageSettings = secobase.Page;
			m_PageSettings.PrinterSettings = m_PrinterSettings;

			// The clock handler runs once here so the status bar shows the time before the timer
			// first fires.
			timerClock_Tick(this, new EventArgs());
		}

		/// <summary>
		/// Uses the two-call pattern of GetDefaultPrinter. The first call, with no buffer, fails
		/// with ERROR_INSUFFICIENT_BUFFER and puts the needed character count into dwNeeded; a
		/// buffer of that size is then passed to a second call. ERROR_FILE_NOT_FOUND, meaning no
		/// default printer, and all other errors end in null.
		/// </summary>
		private string GetDefaultPrintername()
		{
			try
			{
				System.Int32 dwNeeded = 0;
				// Get the default printer setting
				if (GetDefaultPrinter(null, ref dwNeeded))
				{
					// If the first call, with a zero-length buffer, succeeds, no name can be
					// returned, so null is returned.
					return null;
				}
				System.Int32 dwRet = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
				if (dwRet == ERROR_INSUFFICIENT_BUFFER)
				{
					// dwNeeded now holds the size reported by the first call, so the second call
					// receives a buffer that fits.
					System.Text.StringBuilder pszBuffer = new System.Text.StringBuilder(dwNeeded);
					if (GetDefaultPrinter(pszBuffer, ref dwNeeded))
					{
						return pszBuffer.ToString();
					}
					dwRet = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
				}
				if (dwRet == ERROR_FILE_NOT_FOUND)
				{
					return null;
				}
			}
			catch (Exception)
			{
				AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
				MessageBox.Show(this, AlbeVio_Strings.ErrorGetPrinter, AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return null;
		}

		/// <summary>
		/// The current default printer is saved before the configured one is made default.
		/// DP_Replaced stops a second call from overwriting DefPrinter with the printer that has
		/// already been substituted.
		/// </summary>
		private void ReplaceDefaultPrinter()
		{
			try
			{
				if (m_PrinterSettings != null && !DP_Replaced)
				{
					DefPrinter = GetDefaultPrintername();
					SetDefaultPrinter(m_PrinterSettings.PrinterName);
					DP_Replaced = true;
				}
			}
			catch (Exception exc)
			{
				AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
				MessageBox.Show(this, string.Format(AlbeVio_Strings.ErrorSetPrinter, "\n" + exc.Message), AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Acts only after ReplaceDefaultPrinter has run; clearing DP_Replaced lets the next
		/// replace save the default printer again.
		/// </summary>
		private void RestoreDefaultPrinter()
		{
			try
			{
				if (m_PrinterSettings != null && DP_Replaced)
				{
					SetDefaultPrinter(DefPrinter);
					DP_Replaced = false;
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show("Fehler beim setzen des Druckers!\n" + exc.Message);
			}
		}

		/// <summary>
		/// Fires when the active child changes. A ProjectForm also becomes the CurrentProject
		/// (raising CurrentProjectChanged) and puts the project name in the title. Graph and
		/// certificate forms only enable printing and leave CurrentProject unchanged. When no child
		/// is active, nothing is changed here.
		/// </summary>
		private void frmMain_MdiChildActivate(object sender, EventArgs e)
		{
			if (ActiveMdiChild != null)
			{
				if (ActiveMdiChild is ProjectForm)
				{
					CurrentProject = ((ProjectForm)ActiveMdiChild).Project;
					this.Text = Application.ProductName + ": " + CurrentProject.Name;
					this.tsbtnPrint.Enabled = this.tsmiPrint.Enabled = true;
					this.tsmiPrintPreview.Enabled = true;
				}

				else if (ActiveMdiChild is GraphForm )
				{
					this.tsbtnPrint.Enabled = this.tsmiPrint.Enabled = true;
					tsmiPrintPreview.Enabled = true;
				}
				else if (ActiveMdiChild is CertificateForm)
				{
					this.tsbtnPrint.Enabled = this.tsmiPrint.Enabled = true;
					this.tsmiPrintPreview.Enabled = true;
				}
				else
				{
					this.tsbtnPrint.Enabled = this.tsmiPrint.Enabled = false;
					tsmiPrintPreview.Enabled = false;
				}
			}
		}

		private void tsmiWindows_Click(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Child window menu entries carry their Form in Tag; clicking one brings that window to
		/// the front.
		/// </summary>
		private void ChildWindows_Click(object sender, EventArgs e)
		{
			if (sender is ToolStripItem && ((ToolStripItem)sender).Tag is Form)
			{
				((Form)((ToolStripItem)sender).Tag).BringToFront();
			}
		}

		/// <summary>
		/// Makes the save-path drop-down act like a radio group. Unchecking the other entries
		/// raises this handler again for each of them, but those calls exit at once because their
		/// sender is unchecked, so no loop occurs.
		/// </summary>
		private void tsmiCurrentSavePath_CheckedChanged(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Checked)
			{
				foreach (ToolStripMenuItem mi in tsmiCurrentSavePath.DropDownItems)
				{
					if (mi != sender)
					{
						mi.Checked = false;
					}
				}
			}
		}

		private void InitializeUI()
		{
		}

		private void tsmiNewPlugIn_Click(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// The sender's Tag holds the plug-in that frmMain_Load attached. As created there, the
        /// item does not toggle on click and its Click handler is empty, so this runs only when
        /// Checked is set from code. The checked state is applied to the plug-in's menu items,
        /// toolbar entries and control.
        /// </summary>
        private void tsmiNewPlugIn_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            if (tsmi.Tag is IPlugIn)
            {
                if (tsmi.Tag is IPlugInIntegration)
                {
                    IPlugInIntegration piTag = (IPlugInIntegration)tsmi.Tag;
                    if (piTag.MenuItems.Length > 0)
                    {
                        // włączane/wyłączane pozycje odnosą się do głównego, statycznego menu
                        foreach (ToolStripItem tsi in piTag.MenuItems)
                        {
                            // Menu items are matched by Name among the top-level items of mnuMain;
                            // items the plug-in placed under a submenu are not found here.
                            if (mnuMain.Items.ContainsKey(tsi.Name)) { mnuMain.Items[tsi.Name].Visible = ((ToolStripMenuItem)sender).Checked; }
                        }
                    }
                    // Toolbar items are looked up by Name in the tsmiPlugIns drop-down, and the
                    // plug-in menu is shown whenever the item is checked.
                    if (piTag.ToolStripItems.Length > 0)
                    {
                        if (((ToolStripMenuItem)sender).Checked) { tsmiPlugIns.Visible = true; }
                        foreach (ToolStripItem tsi in piTag.ToolStripItems)
                        {
                            if (tsmiPlugIns.DropDownItems.ContainsKey(tsi.Name)) { tsmiPlugIns.DropDownItems[tsi.Name].Visible = ((ToolStripMenuItem)sender).Checked; }
                        }
                        // After hiding items, IsVisible stays true only if no drop-down entry is
                        // still visible, and tsmiPlugIns is then hidden.
                        if (!((ToolStripMenuItem)sender).Checked)
                        {
                            bool IsVisible = true;
                            foreach (ToolStripItem tsi in tsmiPlugIns.DropDownItems)
                            {
                                if (tsi.Visible) { IsVisible = false; break; }
                            }
                            tsmiPlugIns.Visible = !IsVisible;
                        }
                    }
                }
                // If the plug-in control sits inside another container, that container is toggled;
                // if it is a direct child of the form, the control itself is toggled.
                if (tsmi.Tag is IPlugInControl && ((IPlugInControl)tsmi.Tag).Control != null)
                {
                    if (((IPlugInControl)tsmi.Tag).Control.Parent != this)
                    {
                        ((IPlugInControl)tsmi.Tag).Control.Parent.Visible = ((ToolStripMenuItem)sender).Checked;
                    }
                    else
                    {
                        ((IPlugInControl)tsmi.Tag).Control.Visible = ((ToolStripMenuItem)sender).Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the drop-down from scanPaths. Item names are derived from the path: "E:\"
        /// becomes "E__" after replacing '\' and ':' with '_', giving "tsmiE__". Ready removable or
        /// fixed drives get one icon. A fixed drive whose CheckWritable result is
        /// AdministratorAuthorized gets another. Drives that are not ready get a third. Other drive
        /// types get no image.
        /// </summary>
        private void MakeSavePathMenu(ToolStripMenuItem parent)
        {
            parent.DropDownItems.Clear();
            foreach (string fullPath in scanPaths)
            {
                ToolStripMenuItem tsmiPath = new ToolStripMenuItem();
                tsmiPath.Name = "tsmi" + fullPath.Replace('\\', '_').Replace(':', '_');
                tsmiPath.Text = fullPath;
                tsmiPath.CheckOnClick = true;
                tsmiPath.CheckedChanged += new EventHandler(tsmiCurrentSavePath_CheckedChanged);
                DriveInfo di = new DriveInfo(fullPath);
                if (di.DriveType == DriveType.Removable || di.DriveType == DriveType.Fixed)
                {
                    if (di.IsReady)
                    {
                        tsmiPath.Image = PribeVo.Properties.Resources.ico_scarddlg00031;
                        if (di.DriveType == DriveType.Fixed && PribeVo.DravoTix.Chipcard.CheckWritable(fullPath, PribeVo.DravoTix.Chipcard.ChipCardStates.Identified) == PribeVo.DravoTix.Chipcard.ChipCardStates.AdministratorAuthorized)
                        {
                            tsmiPath.Image = PribeVo.Properties.Resources.ico_scarddlg000WP;
                        }
                    }
                    else
                    {
                        tsmiPath.Image = PribeVo.Properties.Resources.ico_scarddlg00021;
                    }
                }
                parent.DropDownItems.Add(tsmiPath);
            }
        }

		private void frmMain_Load(object sender, EventArgs e)
		{
			AlbeVioBase secobase = AlbeVioBase.GetInstance();
			// An empty stored language falls back to "de" here, while the constructor leaves the
			// culture unchanged in that case.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(secobase.Language == "" ? "de" : secobase.Language);

			MakeSavePathMenu(tsmiCurrentSavePath);

			// The MdiClient is the control Windows Forms creates for an MDI container; it is
			// looked up among the form's own controls.
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl is MdiClient)
				{
					m_MdiClientArea = (MdiClient)ctrl;
				}
			}

			PlugInManager.Load(secobase.PlugInPath);

			// With no plug-ins loaded, both plug-in menus stay hidden.
			if (PlugInManager.PlugIns.Count == 0)
			{
				tsmiPlugIns.Visible = false;
				tsmiViewPlugIns.Visible = false;
			}
			else
			{
				foreach (PlugInInformation pluginInfo in PlugInManager.PlugIns)
				{
					// Datenanforderungen in die PlugIns einhängen
					if (pluginInfo.PlugIn is IPlugIn)
					{
						((IPlugIn)pluginInfo.PlugIn).DataRequest += new DataRequestEventHandler(frmMain_DataRequest);
						((IPlugIn)pluginInfo.PlugIn).Culture = Thread.CurrentThread.CurrentUICulture;
					}

					// A menu entry is added only for plug-ins with a non-empty Display and starts
					// checked, since the plug-in starts visible. Its name has spaces removed,
					// while the duplicate check uses the unmodified name.
					ToolStripMenuItem tsmi = null;
					if (((IPlugIn)pluginInfo.PlugIn).Display.Length > 0 && !tsmiPlugIns.DropDownItems.ContainsKey("tsmi" + ((IPlugIn)pluginInfo.PlugIn).PlugInName))
					{
						tsmi = new ToolStripMenuItem(((IPlugIn)pluginInfo.PlugIn).PlugInName + " (" + ((IPlugIn)pluginInfo.PlugIn).Version.ToString() + ")");
						tsmi.CheckOnClick = false;
						tsmi.Checked = true;
						tsmi.Name = "tsmi" + ((IPlugIn)pluginInfo.PlugIn).PlugInName.Replace(" ", "");
						tsmi.Tag = pluginInfo.PlugIn;
						tsmi.Click += new EventHandler(tsmiNewPlugIn_Click);
						tsmi.CheckedChanged += new EventHandler(tsmiNewPlugIn_CheckedChanged);
						tsmiPlugIns.DropDownItems.Add(tsmi);
					}

					// The View plug-ins item appears as soon as at least one plug-in entry exists.
					if (tsmiPlugIns.DropDownItems.Count > 0) { tsmiViewPlugIns.Visible = true; }

                    if (pluginInfo.PlugIn is IPlugInProgress)
                    {
                        ((IPlugInProgress)pluginInfo.PlugIn).ReportProgress += new ProgressChangedEventHandler(frmMain_ReportProgress);
                    }
                    if (pluginInfo.PlugIn is IPlugInIntegration)
                    {
                        ToolStripMenuItem tsmi_new = new ToolStripMenuItem();
                        tsmi_new.Image = ((IPlugInIntegration)pluginInfo.PlugIn).MenuImage;
                        if (((IPlugInIntegration)pluginInfo.PlugIn).MenuItems != null)
                        {
							string parentMenuName = ((IPlugInIntegration)pluginInfo.PlugIn).MenuItemParentName;

							// Without a parent name the items go onto the top-level menu.
							// Otherwise all levels of mnuMain are searched, the first match is
							// used, and if none matches the items also go to the top level.
							ToolStripItem[] foundMenus = (parentMenuName == null || parentMenuName.Trim().Length == 0) ? new ToolStripItem[0] : mnuMain.Items.Find(parentMenuName, true);

							if (foundMenus.Length > 0)
							{
								((ToolStripMenuItem)foundMenus[0]).DropDownItems.AddRange(((IPlugInIntegration)pluginInfo.PlugIn).MenuItems);
							}
							else
							{
								mnuMain.Items.AddRange(((IPlugInIntegration)pluginInfo.PlugIn).MenuItems);
							}
                        }
						// All plug-ins share one toolbar named tsPlugInToolStrip. It is created on
						// first use just right of the explorer toolbar, and items whose Name is
						// already on it are skipped.
						if (((IPlugInIntegration)pluginInfo.PlugIn).ToolStripItems.Length > 0)
						{
							ToolStrip ts = null;
							if (!tsPanel.Controls.ContainsKey("tsPlugInToolStrip"))
							{
								tsPanel.SuspendLayout();
								ts = new ToolStrip();
								ts.Name = "tsPlugInToolStrip";
								ts.Location = new Point(tsMainExplorer.Right, 0);
								tsPanel.Controls.Add(ts);
								tsPanel.ResumeLayout();
							}
							else
							{
								ts = (ToolStrip)tsPanel.Controls["tsPlugInToolStrip"];
							}
							foreach (ToolStripItem tsi in ((IPlugInIntegration)pluginInfo.PlugIn).ToolStripItems)
							{
								if (!ts.Items.ContainsKey(tsi.Name))
								{
									ts.Items.Add(tsi);
								}
							}
						}
					}
				}
			}
			// Shows product name and assembly version; activating a ProjectForm later replaces
			// this with the project name.
			this.Text = Application.ProductName + " " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

			// Any *.bkp file in the backup folder under DataPath causes an offer to restore a
			// backup.
			if (System.IO.Directory.Exists(secobase.DataPath + "\\backup"))
			{
				string[] backupFiles = System.IO.Directory.GetFiles(secobase.DataPath + "\\backup", "*.bkp");
				if (backupFiles.Length > 0)
				{
					DialogResult result = DialogResult.None;
					AlbeVio_Strings.Culture = new CultureInfo(secobase.Language == "" ? "de" : secobase.Language);
					// If showing the message box throws, result stays None and is treated like a
					// No.
					try
					{
						result = MessageBox.Show(this, AlbeVio_Strings.FoundBackup, AlbeVio_Strings.HintCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					}
					catch (Exception)
					{
						//interner .Net Fehler, wird hier geschluckt
					}

					if (result == DialogResult.Yes)
					{
						string backup = backupFiles[0];
						// With one backup it is used directly. With several, a file dialog is
						// shown, and if it is cancelled the first file found is used.
						if (backupFiles.Length > 1)
						{
							OpenFileDialog dlgOpenBackup = new OpenFileDialog();
							dlgOpenBackup.Title = AlbeVio_Strings.SelectBackup;

							dlgOpenBackup.AddExtension = true;
							// AutoUpgradeEnabled is set by reflection so the code still runs where
							// OpenFileDialog lacks that property.
							PropertyInfo pi = typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
							if (pi != null)
							{
								pi.SetValue(dlgOpenBackup, true, null);
							}
							dlgOpenBackup.CheckFileExists = true;
							dlgOpenBackup.CheckPathExists = true;
							dlgOpenBackup.DefaultExt = "bkp";
							dlgOpenBackup.FileName = "";
							dlgOpenBackup.Filter = "AlbeVio Backup   *.bkp|*.bkp";
							dlgOpenBackup.InitialDirectory = secobase.DataPath + "\\backup";
							dlgOpenBackup.RestoreDirectory = true;
							if (dlgOpenBackup.ShowDialog(this) == DialogResult.OK)
							{
								backup = dlgOpenBackup.FileName;
							}
						}

						// RestoringBackup is true only while the backup is read. The project form
						// is shown and BackupFilename set only if Load succeeds. CurrentProject is
						// already set even when loading fails, so the auto-open step below is
						// skipped.
						CurrentProject = new Project();
						CurrentProject.IsClosing += new EventHandler(CurrentProject_IsClosing);
						CurrentProject.RestoringBackup = true;
						FileStream fs = new FileStream(backup, FileMode.Open, FileAccess.Read);
						TextReader stream = new StreamReader(fs, Encoding.UTF8);
						if (((EcoObject)CurrentProject).Load(stream))
						{
							CurrentProject.BackupFilename = backup;
							((EcoObject)CurrentProject).GetForm(this).Show();
						}
						fs.Close();
						CurrentProject.RestoringBackup = false;
					}
				}
			}
			// The last project is reopened only when no backup was restored, auto-open is enabled
			// and a last file name is stored.
			if (CurrentProject == null && secobase.AutoOpenLastProject && secobase.LastOpendProjectFile != "")
			{
				CurrentProject = OpenProject(new string[] { secobase.LastOpendProjectFile });
			}
			// Card scanning starts only after plug-ins and any startup project have been handled.
			timerScan.Enabled = true;
			m_RecentFiles = secobase.LoadRecentFileList("Settings\\RecentFiles");
			// Applies the freshly loaded recent-file list to the menu, passing an empty name.
			OrganizeRecentFiles("");
		}

		/// <summary>
		/// Plug-in progress is shown in the status bar. A value outside the bar's range makes the
		/// Value assignment throw, and that exception is swallowed. Any value of 100 or more hides
		/// the bar: for 100 the value is set and the bar hidden; for 120 the assignment fails and
		/// the bar is still hidden.
		/// </summary>
		private void frmMain_ReportProgress(object sender, ProgressChangedEventArgs e)
		{
			if (!tspgFileProgress.Visible) { tspgFileProgress.Visible = true; }
			try { tspgFileProgress.Value = e.ProgressPercentage; }
			catch { }
			if (e.ProgressPercentage >= 100) { tspgFileProgress.Visible = false; }
		}
    }
}
