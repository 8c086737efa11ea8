/*
 * Connects the main window's menu commands to the settings dialog, page setup, printer selection,
 * printing and print preview, and keeps a status bar clock running. Opening the settings dialog
 * pre-fills it with the open project's values where they differ from the global defaults in
 * AlbeVioBase. It adds one tab per built-in module and per option-capable plug-in. On OK,
 * options_AcceptSettings writes the choices back to the project, switches the UI language if it
 * changed, and redraws graph and player windows. The print commands send the job to the active
 * certificate, graph or project window, and use generic dialogs when no such window handles it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using PribeVo;
using PribeVo.TaldaNo;
using PribeVo.DravoTix;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoView;
using PribeVo.eco.EcoVehicle;
using PribeVo.eco.EcoGraph;
using PribeVo.eco.EcoPlayer;
using PribeVo.eco.EcoProject;
using PribeVo.PlugInSystem;
using Microsoft.Win32;


namespace PribeVo.eco.AlbeVio
{
    public partial class frmMain : Form
    {
        #region " -------------------------------------------------------------- Settings "

        /// <summary>
        /// Builds a fresh frmOptions on every call, fills it from the current project and the
        /// global settings, adds the option tabs and shows it modally. With a project open, an OK
        /// result also runs options_AcceptSettings directly. That handler is additionally
        /// subscribed to the dialog's AcceptSettings event.
        /// </summary>
        private void tsmiSettings_Click(object sender, EventArgs e)
        {
            // Global defaults singleton; each project setting below is compared against it to
            // decide whether the dialog needs a project-specific value.
            AlbeVioBase PropertyObject = AlbeVioBase.GetInstance();

            frmOptions Options = new frmOptions();
            Options.AcceptSettings += new EventHandler(this.options_AcceptSettings);

            Control c;

            if (CurrentProject != null)
            {
                // Project values are copied into the dialog only when the project has a non-empty
                // file name; otherwise the dialog keeps its own defaults while still offering the
                // project-only option.
                if (CurrentProject.Filename != "")
                {
                    bool IsChanged = false;

                    // This block runs only when project and global values differ, so a project
                    // value of true always meets a global false and ends as Indeterminate, while a
                    // project value of false ends as Unchecked. Example: project OutputMiles true,
                    // global false gives Indeterminate, which options_AcceptSettings treats as
                    // "leave the project value alone".
                    if (CurrentProject.OutputMiles != PropertyObject.OutputMiles)
                    {
                        CheckState c1 = CurrentProject.OutputMiles ? CheckState.Checked : CheckState.Unchecked;

                        if (CurrentProject.OutputMiles && !PropertyObject.OutputMiles)
                        {
                            c1 = CheckState.Indeterminate;
                        }

                        Options.CheckStateOutputMiles = c1;
                        IsChanged = true;
                    }

                    if (CurrentProject.OutputGallons != PropertyObject.OutputGallons)
                    {
                        CheckState c1 = CurrentProject.OutputGallons ? CheckState.Checked : CheckState.Unchecked;

                        if (CurrentProject.OutputGallons && !PropertyObject.OutputGallons)
                        {
                            c1 = CheckState.Indeterminate;
                        }

                        Options.CheckStateOutputGallons = c1;
                        IsChanged = true;
                    }

                    // The average consumption type maps onto two check boxes. DistancePerVolume
                    // checks the first box only, VolumePerHour checks the second only, and any
                    // other type leaves both unchecked. No Indeterminate state is used here.
                    if (CurrentProject.OutputAverageConsume != PropertyObject.OutputAverageConsume)
                    {
                        Options.CheckStateOutputDistanceToVolume = CurrentProject.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume ? CheckState.Checked : CheckState.Unchecked;
                        Options.CheckStateOutputVolumePerHour = CurrentProject.OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour ? CheckState.Checked : CheckState.Unchecked;
                        IsChanged = true;
                    }

                    if (CurrentProject.OutputAbsoluteEmission != PropertyObject.OutputAbsoluteEmission)
                    {
                        CheckState c1 = CurrentProject.OutputAbsoluteEmission ? CheckState.Checked : CheckState.Unchecked;

                        if (CurrentProject.OutputAbsoluteEmission && !PropertyObject.OutputAbsoluteEmission)
                        {
                            c1 = CheckState.Indeterminate;
                        }

                        Options.CheckStateOutputAbsoluteEmission = c1;
                        IsChanged = true;
                    }

                    if (CurrentProject.Beautify != PropertyObject.Beautify)
                    {
                        CheckState c1 = CurrentProject.Beautify ? CheckState.Checked : CheckState.Unchecked;

                        if (CurrentProject.Beautify && !PropertyObject.Beautify)
                        {
                            c1 = CheckState.Indeterminate;
                        }

                        Options.CheckStateBeautify = c1;
                        IsChanged = true;
                    }

                    // When the project has Beautify off, the first-trip option is shown unchecked
                    // whatever its stored value, because it only has meaning together with
                    // Beautify.
                    if (CurrentProject.BeautifyFirstTrip != PropertyObject.BeautifyFirstTrip)
                    {
                        if (CurrentProject.Beautify)
                        {
                            CheckState c1 = CurrentProject.BeautifyFirstTrip ? CheckState.Checked : CheckState.Unchecked;

                            if (CurrentProject.BeautifyFirstTrip && !PropertyObject.BeautifyFirstTrip)
                            {
                                c1 = CheckState.Indeterminate;
                            }

                            Options.CheckStateBeautifyFirstTrip = c1;
                        }
                        else
                        {
                            Options.CheckStateBeautifyFirstTrip = CheckState.Unchecked;
                        }
                        IsChanged = true;
                    }

                    if (CurrentProject.OutputSaving != PropertyObject.OutputSaving)
                    {
                        CheckState c1 = CurrentProject.OutputSaving ? CheckState.Checked : CheckState.Unchecked;

                        if (CurrentProject.OutputSaving && !PropertyObject.OutputSaving)
                        {
                            c1 = CheckState.Indeterminate;
                        }

                        Options.CheckStateSaving = c1;
                        IsChanged = true;
                    }

                    // A difference in either the currency or its culture name sends both to the
                    // dialog as one CurrencyHelper. new CultureInfo throws if the project's
                    // culture name is not a valid culture.
                    if (CurrentProject.Currency != PropertyObject.Currency || CurrentProject.CurrencyCulture != PropertyObject.CurrencyCulture)
                    {
                        CurrencyHelper Currency = new CurrencyHelper();
                        Currency.Culture = new CultureInfo(CurrentProject.CurrencyCulture);
                        Currency.Currency = CurrentProject.Currency;
                        Options.Currency = Currency;
                        IsChanged = true;
                    }

                    if (CurrentProject.DieselPrice != PropertyObject.DieselPrice)
                    {
                        Options.DieselPrice = CurrentProject.DieselPrice;
                        IsChanged = true;
                    }

                    if (CurrentProject.PetrolPrice != PropertyObject.PetrolPrice)
                    {
                        Options.PetrolPrice = CurrentProject.PetrolPrice;
                        IsChanged = true;
                    }

                    // The global yearly distance and hours are stored as strings and parsed here;
                    // int.Parse throws FormatException if the stored text is not an integer, which
                    // would abort opening the dialog.
                    if (CurrentProject.DistancePerYear != int.Parse(PropertyObject.DistancePerYear))
                    {
                        Options.DistancePerYear = CurrentProject.DistancePerYear;
                        IsChanged = true;
                    }

                    if (CurrentProject.HourPerYear != int.Parse(PropertyObject.HourPerYear))
                    {
                        Options.HourPerYear = CurrentProject.HourPerYear;
                        IsChanged = true;
                    }

                    // Any project value that differs from the global one pre-selects the "only
                    // current project" choice, so accepting the dialog as shown keeps the
                    // project's own settings.
                    if (IsChanged)
                    {
                        Options.CheckStateOnlyCurrentProject = CheckState.Checked;
                    }
                }

                // The project-only choice is offered whenever a project is open, including one
                // with no file name.
                Options.ShowOnlyCurrentProject = true;
            }
            else
            {
                Options.ShowOnlyCurrentProject = false;
            }

            // Tab captions are read from the resource strings below, so their culture must match
            // the current UI culture first.
            PribeVo.Resources.AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;

            // Each module returns its own option control; Fill docking makes it occupy the whole
            // tab page.
            c = Project.GetOptionControl();
            c.Dock = DockStyle.Fill;
            Options.AddTab("tabProject", PribeVo.Resources.AlbeVio_Strings.ProjectOptions, c);
            c = Certificate.GetOptionControl();
            c.Dock = DockStyle.Fill;
            Options.AddTab("tabCertificate", PribeVo.Resources.AlbeVio_Strings.Certificate, c);
            c = Graph.GetOptionControl();
            c.Dock = DockStyle.Fill;
            Options.AddTab("tabGraph", PribeVo.Resources.AlbeVio_Strings.Graph, c);
            c = EcoPlayer.EcoPlayer.GetOptionControl();
            c.Dock = DockStyle.Fill;
            Options.AddTab("tabPlayer", PribeVo.Resources.AlbeVio_Strings.Player, c);

            // Only plug-ins that implement IPlugInOption and supply a non-null options control get
            // a tab. The tab key is the plug-in's PlugInName, and its caption is OptionName when
            // that is non-empty, otherwise Display.
            foreach (PlugInInformation pi in PlugInManager.PlugIns)
            {
                if (pi.PlugIn is IPlugInOption && ((IPlugInOption)pi.PlugIn).OptionsControl != null)
                {
                    string s = ((IPlugIn)pi.PlugIn).Display;
                    if (((IPlugInOption)pi.PlugIn).OptionName != "")
                    {
                        s = ((IPlugInOption)pi.PlugIn).OptionName;
                    }

                    Options.AddTab(((IPlugIn)pi.PlugIn).PlugInName, s, ((IPlugInOption)pi.PlugIn).OptionsControl);
                }
            }

            // The clock timer is stopped while the modal dialog is open, so the status bar time
            // does not update during that period; it is re-enabled whatever the dialog result.
            timerClock.Enabled = false;

            if (Options.ShowDialog(this) == DialogResult.OK)
            {
                if (CurrentProject != null)
                {
                    // Applies the accepted values to the open project; without an open project an
                    // OK changes only what the dialog itself stores.
                    options_AcceptSettings(Options, new EventArgs());
                }
            }

            timerClock.Enabled = true;
        }

        /// <summary>
        /// Copies dialog values into the current project and sets IsChanged for each one it
        /// applies. It then switches the UI language when the global language setting no longer
        /// matches the thread's UI culture, and finally redraws graph and player windows. sender
        /// must be a frmOptions, or the casts throw InvalidCastException.
        /// </summary>
        private void options_AcceptSettings(object sender, EventArgs e)
        {
            AlbeVioBase PropertyObject = AlbeVioBase.GetInstance();

            if (CurrentProject != null)
            {
                // Indeterminate means "no decision for this project", so the project value is left
                // as it was; Checked and Unchecked overwrite it with true and false.
                if (((frmOptions)sender).CheckStateOutputMiles != CheckState.Indeterminate)
                {
                    CurrentProject.OutputMiles = ((frmOptions)sender).CheckStateOutputMiles == CheckState.Checked ? true : false;
                    CurrentProject.IsChanged = true;
                }

                if (((frmOptions)sender).CheckStateOutputGallons != CheckState.Indeterminate)
                {
                    CurrentProject.OutputGallons = ((frmOptions)sender).CheckStateOutputGallons == CheckState.Checked ? true : false;
                    CurrentProject.IsChanged = true;
                }

                // The first box alone decides whether the consumption type is applied. Example:
                // first box Unchecked and second Checked gives VolumePerHour; both Unchecked gives
                // Standard; first box Indeterminate leaves the type untouched whatever the second
                // box shows.
                if (((frmOptions)sender).CheckStateOutputDistanceToVolume != CheckState.Indeterminate)
                {
                    if (((frmOptions)sender).CheckStateOutputDistanceToVolume == CheckState.Checked)
                    {
                        CurrentProject.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume;
                    }
                    else if (((frmOptions)sender).CheckStateOutputVolumePerHour == CheckState.Checked)
                    {
                        CurrentProject.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour;
                    }
                    else
                    {
                        CurrentProject.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.Standard;
                    }
                    CurrentProject.IsChanged = true;
                }

                if (((frmOptions)sender).CheckStateOutputAbsoluteEmission != CheckState.Indeterminate)
                {
                    CurrentProject.OutputAbsoluteEmission = ((frmOptions)sender).CheckStateOutputAbsoluteEmission == CheckState.Checked ? true : false;
                    CurrentProject.IsChanged = true;
                }

                // Time format, precision, prices and yearly values have no Indeterminate state;
                // they are compared directly and copied when they differ.
                if (CurrentProject.TimeFormat != ((frmOptions)sender).TimeFormat)
                {
                    CurrentProject.TimeFormat = ((frmOptions)sender).TimeFormat;
                    CurrentProject.IsChanged = true;
                }

                if (CurrentProject.Precision != ((frmOptions)sender).Precision)
                {
                    CurrentProject.Precision = ((frmOptions)sender).Precision;
                    CurrentProject.IsChanged = true;
                }
                
                if (((frmOptions)sender).CheckStateBeautify != CheckState.Indeterminate)
                {
                    CurrentProject.Beautify = ((frmOptions)sender).CheckStateBeautify == CheckState.Checked ? true : false;
                    CurrentProject.IsChanged = true;
                }

                // Beautify is applied before this check, so the first-trip flag follows the
                // Beautify value just set from the dialog.
                if (CurrentProject.Beautify)
                {
                    if (((frmOptions)sender).CheckStateBeautifyFirstTrip != CheckState.Indeterminate)
                    {
                        CurrentProject.BeautifyFirstTrip = ((frmOptions)sender).CheckStateBeautifyFirstTrip == CheckState.Checked ? true : false;
                        CurrentProject.IsChanged = true;
                    }
                }
                else
                {
                    // With Beautify off, the first-trip flag is forced to false without setting
                    // IsChanged, matching how the settings dialog shows it unchecked in that case.
                    CurrentProject.BeautifyFirstTrip = false;
                }

                if (((frmOptions)sender).CheckStateSaving != CheckState.Indeterminate)
                {
                    CurrentProject.OutputSaving = ((frmOptions)sender).CheckStateSaving == CheckState.Checked ? true : false;
                    CurrentProject.IsChanged = true;
                }

                // Currency is null-checked before use; when present, currency and culture name are
                // written together so they stay a matching pair.
                if (((frmOptions)sender).Currency != null)
                {
                    if (CurrentProject.Currency != ((frmOptions)sender).Currency.Currency || CurrentProject.CurrencyCulture != ((frmOptions)sender).Currency.Culture.Name)
                    {
                        CurrentProject.Currency = ((frmOptions)sender).Currency.Currency;
                        CurrentProject.CurrencyCulture = ((frmOptions)sender).Currency.Culture.Name;
                        CurrentProject.IsChanged = true;
                    }
                }

                if (CurrentProject.DieselPrice != ((frmOptions)sender).DieselPrice)
                {
                    CurrentProject.DieselPrice = ((frmOptions)sender).DieselPrice;
                    CurrentProject.IsChanged = true;
                }

                if (CurrentProject.PetrolPrice != ((frmOptions)sender).PetrolPrice)
                {
                    CurrentProject.PetrolPrice = ((frmOptions)sender).PetrolPrice;
                    CurrentProject.IsChanged = true;
                }

                if (CurrentProject.DistancePerYear != ((frmOptions)sender).DistancePerYear)
                {
                    CurrentProject.DistancePerYear = ((frmOptions)sender).DistancePerYear;
                    CurrentProject.IsChanged = true;
                }
                
                if (CurrentProject.HourPerYear != ((frmOptions)sender).HourPerYear)
                {
                    CurrentProject.HourPerYear = ((frmOptions)sender).HourPerYear;
                    CurrentProject.IsChanged = true;
                }                      
            }

            // This comparison runs whether or not a project is open. It builds a CultureInfo from
            // the global language setting, which throws if that setting is not a valid culture
            // name.
            if (!Thread.CurrentThread.CurrentUICulture.Equals(new CultureInfo(PropertyObject.Language)))
            {
                CultureInfo c = new CultureInfo(PropertyObject.Language);
                Thread.CurrentThread.CurrentUICulture = c;

                // Resources of frmMain are reapplied to every control and tooltip of the main
                // window in the new culture.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));

                WindowManager.SetNewLanguage(this.Controls, resources, c);
                WindowManager.SetToolTipLanguage(ttMain, this.Controls, resources, c);

                // foreach reads the MdiChildren array once, so a player window created inside this
                // loop is not visited again.
                foreach (Form f in MdiChildren)
                {
                    if (f is IEcoObjectForm)
                    {
                        // A player window is rebuilt instead of relabelled: its trip, title,
                        // position and size are saved, the old window is closed, and a new one is
                        // opened with them. The new window takes its BaseObject and its miles and
                        // gallons flags from CurrentProject and gets the drag-and-drop handler
                        // hooked up again.
                        if (((IEcoObjectForm)f) is EcoPlayerForm)
                        {
                            Trip t = ((EcoPlayerForm)f).Trip;
                            string s = ((EcoPlayerForm)f).Title;
                            Point p = f.Location;
                            Size si = f.Size;

                            ((EcoPlayerForm)f).Close();
                            EcoPlayerForm bf = new EcoPlayerForm();
                            bf.MdiParent = this;
                            bf.BaseObject = CurrentProject;
                            bf.Trip = t;
                            bf.Title = s;
                            bf.ShowGallons = CurrentProject.OutputGallons;
                            bf.ShowMiles = CurrentProject.OutputMiles;
                            bf.DragDropOperation += new DragEventHandler(this.ecoPlayerForm_DragDropOperation);
                            bf.Location = p;
                            bf.Size = si;
                            bf.Show();
                        }
                        else
                        {
                            ((IEcoObjectForm)f).SetLanguage();
                            f.Refresh();
                        }
                    }
                }

                foreach (PlugInInformation pi in PlugInManager.PlugIns)
                {
                    if (tsmiPlugIns.DropDownItems.ContainsKey("tsmi" + ((IPlugIn)pi.PlugIn).PlugInName))
                    {
                        ((IPlugIn)pi.PlugIn).Culture = Thread.CurrentThread.CurrentUICulture;
                        tsmiPlugIns.DropDownItems["tsmi" + ((IPlugIn)pi.PlugIn).PlugInName].Text = ((IPlugIn)pi.PlugIn).Display + " (" + ((IPlugIn)pi.PlugIn).Version.ToString() + ")";
                    }
                }

                // The current project's window is repainted so its text picks up the new language.
                if (m_CurrentProject != null)
                {
                    ((EcoObject)m_CurrentProject).GetForm(this).Refresh();
                }
            }

            // Runs on every accept, language change or not, so graph and player windows redraw
            // with the new units and formats.
            foreach (Form f in MdiChildren)
            {
                if (f is GraphForm)
                {
                    ((GraphForm)f).ReDraw();
                }
                else if (f is EcoPlayerForm)
                {
                    ((EcoPlayerForm)f).ReDraw();
                }
            }
        }

        #endregion

        #region " --------------------------------------------------------------------- OwnEvents "

        /// <summary>
        /// Shows the current date and time in short local format in the status bar on each timer
        /// tick.
        /// </summary>
        private void timerClock_Tick(object sender, EventArgs e)
        {
            tsslblDateTime.Text = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
        }

        #endregion

        #region "--------------------------------------------------------------------Print "

        /// <summary>
        /// Opens page setup either for the active certificate, graph or project window or, when
        /// none applies, as a generic dialog seeded from the global printer and page settings. A
        /// NotImplementedException from a window's own page setup falls back to the generic dialog.
        /// </summary>
        private void tsmiPageSetup_Click(object sender, EventArgs e)
        {
            AlbeVioBase p = AlbeVioBase.GetInstance();

            // Metric display, network button and a new PrintDocument are configured before the
            // global printer and page settings are assigned.
            PageSetupDialog pd = new PageSetupDialog();
            pd.EnableMetric = true;
            pd.ShowNetwork = true;
            pd.Document = new System.Drawing.Printing.PrintDocument();
            pd.PrinterSettings = p.Printer;
            pd.PageSettings = p.Page;

            try
            {
                // For a certificate, graph or project window, its printable BaseObject shows its
                // own page setup with its own page settings, and the generic dialog built above is
                // not shown. If such a window's BaseObject is not IEcoPrintable, nothing is shown.
                if (this.ActiveMdiChild != null && this.ActiveMdiChild is CertificateForm)
                {
                    CertificateForm f = (CertificateForm)this.ActiveMdiChild;
                    if (f.BaseObject != null && f.BaseObject is IEcoPrintable)
                    {
                        ((IEcoPrintable)f.BaseObject).ShowPageSetupDialog(((IEcoPrintable)f.BaseObject).PageSettings);
                    }
                }
                else if (this.ActiveMdiChild != null && this.ActiveMdiChild is GraphForm)
                {
                    GraphForm f = (GraphForm)this.ActiveMdiChild;
                    if (f.BaseObject != null && f.BaseObject is IEcoPrintable)
                    {
                        ((IEcoPrintable)f.BaseObject).ShowPageSetupDialog(((IEcoPrintable)f.BaseObject).PageSettings);
                    }
                }
                else if (this.ActiveMdiChild != null && this.ActiveMdiChild is EcoProject.ProjectForm)
                {
                    EcoProject.ProjectForm f = (EcoProject.ProjectForm)this.ActiveMdiChild;
                    if (f.BaseObject != null && f.BaseObject is IEcoPrintable)
                    {
                        ((IEcoPrintable)f.BaseObject).ShowPageSetupDialog(((IEcoPrintable)f.BaseObject).PageSettings);
                    }
                }
                else
                {
                    // In a metric region the margins are converted from display units (hundredths
                    // of an inch) to tenths of a millimetre before the dialog opens. Example: a
                    // margin of 100 (one inch) becomes 254.
                    if (RegionInfo.CurrentRegion.IsMetric)
                    {
                        pd.PageSettings.Margins = System.Drawing.Printing.PrinterUnitConvert.Convert(pd.PageSettings.Margins, System.Drawing.Printing.PrinterUnit.Display, System.Drawing.Printing.PrinterUnit.TenthsOfAMillimeter);
                    }

                    // On OK the chosen settings are stored both in this form's fields and in the
                    // global settings object, so later dialogs and print jobs start from them.
                    if (pd.ShowDialog(this) == DialogResult.OK)
                    {
                        m_PrinterSettings = pd.PrinterSettings;
                        m_PageSettings = pd.PageSettings;
                        p.Printer = pd.PrinterSettings;
                        p.Page = pd.PageSettings;
                    }
                }
            }
            catch (NotImplementedException)
            {
                // Same generic path as above, used when the active window's printable object
                // throws NotImplementedException for its own page setup.
                if (RegionInfo.CurrentRegion.IsMetric)
                {
                    pd.PageSettings.Margins = System.Drawing.Printing.PrinterUnitConvert.Convert(pd.PageSettings.Margins, System.Drawing.Printing.PrinterUnit.Display, System.Drawing.Printing.PrinterUnit.TenthsOfAMillimeter);
                }

                if (pd.ShowDialog(this) == DialogResult.OK)
                {
                    m_PrinterSettings = pd.PrinterSettings;
                    m_PageSettings = pd.PageSettings;
                    p.Printer = pd.PrinterSettings;
                    p.Page = pd.PageSettings;
                }
            }
        }

        /// <summary>
        /// Prints the active certificate or graph window, or else the current project. It needs at
        /// least one installed printer, and any exception is reported in a message box instead of
        /// propagating.
        /// </summary>
        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0)
                {
                    if (m_CurrentProject != null)
                    {
                        // With a project open, printing is refused while it has no trainees (list
                        // null or empty); this check also applies when a certificate or graph
                        // window is active.
                        if (m_CurrentProject.Personal.Trainees == null || m_CurrentProject.Personal.Trainees.Count == 0)
                        {
                            MessageBox.Show(this, PribeVo.Resources.AlbeVio_Strings.NoTrainees, PribeVo.Resources.AlbeVio_Strings.HintCaption);
                            return;
                        }
                    }

                    // Priority order: active certificate window, then active graph window, then
                    // the current project; each prints with its own page settings.
                    if (this.ActiveMdiChild != null && this.ActiveMdiChild is CertificateForm)
                    {
                        ((CertificateForm)this.ActiveMdiChild).Certificate.Print(((CertificateForm)this.ActiveMdiChild).Certificate.PageSettings);
                    }
                    else if (this.ActiveMdiChild != null && this.ActiveMdiChild is GraphForm)
                    {
                        ((GraphForm)this.ActiveMdiChild).Print(((GraphForm)this.ActiveMdiChild).PageSettings);
                    }
                    else if (CurrentProject != null)
                    {
                        CurrentProject.Print(CurrentProject.PageSettings);
                    }
                    else
                    {
                        // Shown when no certificate or graph window is active and no project is
                        // open.
                        MessageBox.Show(this, PribeVo.Resources.AlbeVio_Strings.NoProject, PribeVo.Resources.AlbeVio_Strings.HintCaption);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(this, PribeVo.Resources.AlbeVio_Strings.NoPrinterInstalled, PribeVo.Resources.AlbeVio_Strings.ErrorCaption);
                }
            }
            catch (Exception exc)
            {
                // Any failure during the checks or the print call ends here with the exception
                // message; nothing is retried.
                MessageBox.Show(this, exc.Message, PribeVo.Resources.AlbeVio_Strings.ErrorCaption);
            }
        }

        /// <summary>
        /// Same target selection and trainee check as printing, but opens a preview. It has no
        /// installed-printer check and no exception handling, so errors from Preview propagate to
        /// the caller.
        /// </summary>
        private void tsmiPrintPreview_Click(object sender, EventArgs e)
        {
            AlbeVioBase p = AlbeVioBase.GetInstance();

            if (m_CurrentProject != null)
            {
                if (m_CurrentProject.Personal.Trainees == null || m_CurrentProject.Personal.Trainees.Count == 0)
                {
                    MessageBox.Show(this, PribeVo.Resources.AlbeVio_Strings.NoTrainees, PribeVo.Resources.AlbeVio_Strings.HintCaption);
                    return;
                }
            }

            if (this.ActiveMdiChild != null && this.ActiveMdiChild is CertificateForm)
            {
                CertificateForm f = (CertificateForm)this.ActiveMdiChild;
                f.Certificate.Preview(f.Certificate.PageSettings);
            }
            else if (this.ActiveMdiChild != null && this.ActiveMdiChild is GraphForm)
            {
                GraphForm f = (GraphForm)this.ActiveMdiChild;
                f.Preview(f.PageSettings);
            }
            else if (CurrentProject != null)
            {
                CurrentProject.Preview(CurrentProject.PageSettings);
            }
            else
            {
                MessageBox.Show(this, PribeVo.Resources.AlbeVio_Strings.NoProject, PribeVo.Resources.AlbeVio_Strings.HintCaption);
                return;
            }
        }

        /// <summary>
        /// Shows printer setup for the printable object behind the active window, or else a generic
        /// PrintDialog whose choice becomes the application-wide printer. A NotImplementedException
        /// from the window's own setup dialog leads to the generic dialog.
        /// </summary>
        private void tsmiPrinterSettings_Click(object sender, EventArgs e)
        {
            AlbeVioBase p = AlbeVioBase.GetInstance();

            IEcoPrintable p2 = null;

            try
            {
                System.Drawing.Printing.PrinterSettings s = (System.Drawing.Printing.PrinterSettings)this.m_PrinterSettings.Clone();

                // Je nach aktivem Fenster und Drucker evtl. aktivieren
                if (this.ActiveMdiChild != null)
                {
                    // The printable target depends on the window type: a certificate window uses
                    // its Certificate, a graph window uses the window itself, and a project window
                    // uses its BaseObject. Each requires a non-null IEcoPrintable BaseObject.
                    if (this.ActiveMdiChild is CertificateForm)
                    {
                        CertificateForm f = (CertificateForm)this.ActiveMdiChild;
                        if (f.BaseObject != null && f.BaseObject is IEcoPrintable)
                        {
                            p2 = f.Certificate;
                        }
                    }
                    else if (this.ActiveMdiChild is GraphForm)
                    {
                        GraphForm f = (GraphForm)this.ActiveMdiChild;
                        if (f.BaseObject != null && f.BaseObject is IEcoPrintable)
                        {
                            p2 = f;
                        }
                    }
                    else if (this.ActiveMdiChild is EcoProject.ProjectForm)
                    {
                        EcoProject.ProjectForm f = (EcoProject.ProjectForm)this.ActiveMdiChild;
                        if (f.BaseObject != null && f.BaseObject is IEcoPrintable)
                        {
                            p2 = (IEcoPrintable)f.BaseObject;
                        }
                    }

                    // The chosen object shows its own printer setup with its own printer settings;
                    // the generic dialog below is then skipped.
                    if (p2 != null)
                    {
                        p2.ShowPrinterSetupDialog(p2.PrinterSettings);
                    }
                }

                // Reached with no active window or when the active window has no printable target.
                if (this.ActiveMdiChild == null || p2 == null)
                {
                    // Allgemeine Druckereinstellungen einstellen
                    PrintDialog prd = new PrintDialog();
                    prd.PrinterSettings = p.Printer;

                    if (prd.ShowDialog(this) == DialogResult.OK)
                    {
                        m_PrinterSettings = prd.PrinterSettings;
                        // The page settings are bound to the newly chosen printer so later page
                        // setup and printing refer to the same device.
                        m_PageSettings.PrinterSettings = m_PrinterSettings;
                        p.Printer = m_PrinterSettings;
                        // The printer name is also saved under the Graph and Certificate sections,
                        // so both modules store the same printer.
                        p.SetRegistryValue("Graph", "Printer", m_PrinterSettings.PrinterName, RegistryValueKind.String);
                        p.SetRegistryValue("Certificate", "Printer", m_PrinterSettings.PrinterName, RegistryValueKind.String);
                    }
                }
            }
            catch (NotImplementedException)
            {
                // Allgemeine Druckereinstellungen einstellen
                PrintDialog prd = new PrintDialog();
                // Same generic printer dialog and storage steps as above, used when the window's
                // own printer setup throws NotImplementedException.
                prd.PrinterSettings = p.Printer;

                if (prd.ShowDialog(this) == DialogResult.OK)
                {
                    m_PrinterSettings = prd.PrinterSettings;
                    m_PageSettings.PrinterSettings = m_PrinterSettings;
                    p.Printer = m_PrinterSettings;
                    p.SetRegistryValue("Graph", "Printer", m_PrinterSettings.PrinterName, RegistryValueKind.String);
                    p.SetRegistryValue("Certificate", "Printer", m_PrinterSettings.PrinterName, RegistryValueKind.String);
                }
            }
        }

        #endregion

        #region " ------------------------------------------------------------PlugInStuff "

        /// <summary>
        /// Forwards this event to the Result menu item's click handler, passing sender and
        /// arguments unchanged.
        /// </summary>
        private void frmMain_ShowResult(object sender, EventArgs e)
        {
            this.tsmiResult_Click(sender, e);
        }

        /// <summary>
        /// Forwards this event to the Replay menu item's click handler, passing sender and
        /// arguments unchanged.
        /// </summary>
        private void frmMain_ShowReplay(object sender, EventArgs e)
        {
            this.tsmiReplay_Click(sender, e);
        }

        #endregion
    }
}
