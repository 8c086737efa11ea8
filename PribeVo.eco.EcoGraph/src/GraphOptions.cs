/*
 * A settings panel for drawing graphs: it edits the pens for main-axis and sub-axis lines, a list
 * of fill colors, and a peak-cutting option with a limit. On Load, LoadSettings fills the controls
 * from the application's registry store under Graph\Output and Graph\Colors, adding default pens
 * and colors for any group that has no stored entry. Accept writes the current values back. Any
 * change in the three selector arrays raises InputChanged so the host can react.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using Microsoft.Win32;
using PribeVo.eco.EcoGraph;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;
using ZedGraph;
using LineSelector;
using FillColorSelector;

namespace PribeVo.eco.EcoGraph
{
    public partial class GraphOptions : UserControl, IEcoOption, IEcoUserControl
    {
        private Graph m_MyGraph;
        /// <summary>
        /// Raised with empty EventArgs whenever a main-line, sub-line or fill-color selection
        /// changes; nothing is raised if no handler is attached.
        /// </summary>
        public event EventHandler InputChanged;
        public GraphOptions()
        {
            InitializeComponent();
        }

        private void fcsFillColors_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Settings are read only when the control first loads, so the selectors are empty until
        /// then.
        /// </summary>
        private void GraphOptions_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void lsaMainAxis_LineSelectChanged(object sender, LineSelectorArray.LineSelectChangedEventArgs e)
        {
            if( InputChanged != null ) InputChanged(this, new EventArgs() );
        }

        private void lsaSubAxis_LineSelectChanged(object sender, LineSelectorArray.LineSelectChangedEventArgs e)
        {
            if( InputChanged != null ) InputChanged(this, new EventArgs() );
        }

        private void fcsFillColors_FillColorSelectChanged(object sender, FillColorSelectorArray.FillColorSelectChangedEventArgs e)
        {
            if( InputChanged != null ) InputChanged(this, new EventArgs() );
        }

        #region IEcoOption Members

        /// <summary>
        /// Accepting the dialog is the only path here that persists the edited values.
        /// </summary>
        public void Accept()
        {
            SaveSettings();
        }
        #endregion

        #region IEcoObject Members

        public IEcoObject BaseObject
        {
            get
            {
                return m_MyGraph;
            }
            set
            {
                // A value that is not a Graph makes this cast throw InvalidCastException.
                m_MyGraph = (Graph)value;
            }
        }

        #endregion

        #region IEcoUserControl Members

        /// <summary>
        /// Sets the UI culture of the whole current thread, not just this control, before
        /// reapplying the localized resources to the child controls.
        /// </summary>
        public void SetLanguage()
        {
            CultureInfo ci = new CultureInfo(AlbeVioBase.GetInstance().Language);
            Thread.CurrentThread.CurrentUICulture = ci;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphOptions));
            WindowManager.SetNewLanguage(this.Controls, resources, ci);
        }
        #endregion

        private void chkCutPeeks_CheckedChanged(object sender, EventArgs e)
        {
            // The limit box and its label are enabled while peaks are cut, the only time the limit applies.
            nudMaxConsumePeek.Enabled = lblMaxConsumePeek.Enabled = chkCutPeeks.Checked;
        }

        public override string Text
        {
            get
            {
                // Reading Text syncs the resource culture to the thread's UI culture, so the
                // caption follows the last SetLanguage call and replaces any value assigned
                // through the setter.
                EcoGraph.Culture = Thread.CurrentThread.CurrentUICulture;
                base.Text = EcoGraph.Graph;
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public void SaveSettings()
        {
            AlbeVioBase myApp = AlbeVioBase.GetInstance();
            // bool.ToString stores "True" or "False", which bool.Parse in LoadSettings reads back
            // regardless of case.
            myApp.SetRegistryValue(@"Graph\Output", @"HideConsumePeek", chkCutPeeks.Checked.ToString(),Microsoft.Win32.RegistryValueKind.String);
            // The cast drops any fractional part of the box value before it is stored as a DWORD.
            myApp.SetRegistryValue(@"Graph\Output", @"MaxConsumePeek", (int)nudMaxConsumePeek.Value, Microsoft.Win32.RegistryValueKind.DWord);

            // Keys are numbered from 1, for example MainLine1 to MainLine4 for four pens. Each
            // value is the control's ToString form, which the matching FromString parses on load.
            int i = 1;
            foreach (LineSelect ls in this.lsaMainAxis.LineSelectControls)
            {
                myApp.SetRegistryValue(@"Graph\Colors", @"MainLine" + i.ToString(), ls.ToString(), Microsoft.Win32.RegistryValueKind.String);
                i++;
            }
            i = 1;
            foreach (LineSelect ls in this.lsaSubAxis.LineSelectControls)
            {
                myApp.SetRegistryValue(@"Graph\Colors", @"SubLine" + i.ToString(), ls.ToString(), Microsoft.Win32.RegistryValueKind.String);
                i++;
            }
            i = 1;
            foreach (FillColorSelect fcc in this.fcsFillColors.FillColorSelectControls)
            {
                myApp.SetRegistryValue(@"Graph\Colors", @"Color" + i.ToString(), fcc.ToString(), Microsoft.Win32.RegistryValueKind.String);
                i++;
            }
        }

        public void LoadSettings()
        {
            AlbeVioBase myApp = AlbeVioBase.GetInstance();
            // bool.Parse throws FormatException if the stored text is not a boolean. The default
            // "true" keeps peak cutting on for a first run.
            this.chkCutPeeks.Checked = bool.Parse((string)myApp.GetRegistryValue(@"Graph\Output", @"HideConsumePeek", "true"));
            // The stored value must unbox as an int, and it must lie within the box's Minimum and
            // Maximum, or the Value setter throws.
            this.nudMaxConsumePeek.Value = (int)myApp.GetRegistryValue(@"Graph\Output", @"MaxConsumePeek", 50);
            string[] names = myApp.GetRegistryNames(@"Graph\Colors");
            int iColors = 0;
            int iMainLines = 0;
            int iSubLines = 0;
            // A first counting pass records how many entries each group has, so the defaults below
            // are applied per group only where that group has none stored.
            if (names.Length != 0)
            {
                foreach (string s in names)
                {
                    // Names are sorted by prefix, and any name that matches none of the three
                    // prefixes is ignored.
                    if (s.StartsWith("Color")) iColors++;
                    else if (s.StartsWith("MainLine")) iMainLines++;
                    else if (s.StartsWith("SubLine")) iSubLines++;
                }
                // Load all the Colores, MainLine and SubLines
                foreach (string s in names)
                {
                    if (s.StartsWith("Color"))
                    {
                        // The fallback black is used only if the value cannot be read under a name
                        // that was just listed.
                        string validated = (string)myApp.GetRegistryValue(@"Graph\Colors", s, "{R=0;G=0;B=0}");
                        fcsFillColors.Add(FillColorSelect.FromString(validated));
                    }
                    else if (s.StartsWith("MainLine"))
                    {
                        string validated = (string)myApp.GetRegistryValue(@"Graph\Colors", s, "{R=0;G=0;B=0;Solid;1}");
                        lsaMainAxis.Add(LineSelect.FromString(validated));
                    }
                    else if (s.StartsWith("SubLine"))
                    {
                        string validated = (string)myApp.GetRegistryValue(@"Graph\Colors", s, "{R=0;G=0;B=0;Solid;1}");
                        lsaSubAxis.Add(LineSelect.FromString(validated));
                    }
                }
            }

            // With no stored main line, for example on a first run, four solid 1-pixel pens in
            // dark blue, dark green, dark red and dark gray are added.
            if (iMainLines == 0 )
            {
                this.lsaMainAxis.Add(new Pen(Color.DarkBlue, 1));
                this.lsaMainAxis.Add(new Pen(Color.DarkGreen, 1));
                this.lsaMainAxis.Add(new Pen(Color.DarkRed, 1));
                this.lsaMainAxis.Add(new Pen(Color.DarkGray, 1));
            }

            // Sub-axis defaults use the same four hues in lighter shades, drawn dotted so they
            // stand apart from the main-axis lines.
            if (iSubLines == 0)
            {
                Pen p = new Pen(Color.Blue, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                lsaSubAxis.Add(p);
                p = new Pen(Color.Green, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                lsaSubAxis.Add(p);
                p = new Pen(Color.Red, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                lsaSubAxis.Add(p);
                p = new Pen(Color.Gray, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                lsaSubAxis.Add(p);
            }

            // Without stored fill colors, ten defaults are added in a fixed order.
            if( iColors == 0 )
            {
                this.fcsFillColors.Add(Color.Red);
                this.fcsFillColors.Add(Color.LightBlue);
                this.fcsFillColors.Add(Color.Green);
                this.fcsFillColors.Add(Color.LightCoral);
                this.fcsFillColors.Add(Color.Yellow);
                this.fcsFillColors.Add(Color.LightGreen);
                this.fcsFillColors.Add(Color.Bisque);
                this.fcsFillColors.Add(Color.DarkRed);
                this.fcsFillColors.Add(Color.DarkGreen);
                this.fcsFillColors.Add(Color.Blue);
                
            }
        }
    }
}
