/*
 * Edits and persists player options through the registry helpers of the AlbeVioBase singleton:
 * whether consumption is shown as average or current, and a list of range selectors held in
 * rsaRanges. LoadSettings copies the stored values into the radio buttons and rsaRanges,
 * SaveSettings writes them back, and Accept raises InputChanged before saving. Because Add appends
 * to rsaRanges, loading twice would duplicate ranges, so the SettingsLoaded flag lets the
 * rsaRanges Load handler load only when the constructor has not already done so.
 */
using System;
using PribeVo.TaldaNo;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Globalization;

namespace PribeVo.eco.EcoPlayer
{
    public partial class PlayerOptions : UserControl, IEcoOption, IEcoUserControl
    {
        /// <summary>
        /// Set right after the constructor's LoadSettings and checked in rsaRanges_Load.
        /// </summary>
        private bool SettingsLoaded = false;

        private EcoPlayer m_MyEcoPlayer;

        public PlayerOptions()
        {
            InitializeComponent();
            LoadSettings();
            SettingsLoaded = true;
        }

        private void rsaRanges_Load(object sender, EventArgs e)
        {
            if (!SettingsLoaded)
            {
                LoadSettings();
                SettingsLoaded = true;
            }
        }

        #region IEcoOption Members

        public event EventHandler InputChanged;

        public void Accept()
        {
            if (InputChanged != null)
            {
                // Handlers run before SaveSettings, so at that moment the registry still holds the
                // previous values.
                InputChanged(this, new EventArgs());
            }
            SaveSettings();
        }

        public IEcoObject BaseObject
        {
            get
            {
                return m_MyEcoPlayer;
            }
            set
            {
                // A value that is not an EcoPlayer makes the cast throw InvalidCastException.
                m_MyEcoPlayer = ((EcoPlayer)value);
            }
        }

        public new string Text
        {
            get
            {
                // Any assigned text is replaced on each read by the localized player name for the
                // current UI culture.
                EcoPlayerRes.Culture = Thread.CurrentThread.CurrentUICulture;
                base.Text = EcoPlayerRes.Player;
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        #endregion

        public void SaveSettings()
        {
            AlbeVioBase myEcoBase = AlbeVioBase.GetInstance();

            if (rbAverageConsume.Checked)
            {
                myEcoBase.SetRegistryValue("EcoPlayer", "ConsumeOutput", "Average", Microsoft.Win32.RegistryValueKind.String);
            }
            else
            {
                myEcoBase.SetRegistryValue("EcoPlayer", "ConsumeOutput", "Current", Microsoft.Win32.RegistryValueKind.String);
            }
            // Every existing "Range" entry is removed first so that no stale entries remain; with
            // five saved and three now, Range1 to Range3 are rewritten and Range4 and Range5 are
            // gone.
            string[] regnames = myEcoBase.GetRegistryNames("EcoPlayer\\Ranges");
            if (regnames.Length > 0)
            {
                foreach (string s in regnames)
                {
                    if (s.StartsWith("Range"))
                    {
                        myEcoBase.DeleteRegistryKey("EcoPlayer\\Ranges", s);
                    }
                }
            }
            // Numbering starts at 1 and follows the order of RangeSelectControls.
            int c = 1;
            foreach (RangeSelector.RangeSelect RS in rsaRanges.RangeSelectControls)
            {
                myEcoBase.SetRegistryValue("EcoPlayer\\Ranges","Range"+(c).ToString(), RS.ToString(),Microsoft.Win32.RegistryValueKind.String);
                c++;
            }
        }
        
        public void LoadSettings()
        {
            AlbeVioBase myEcoBase = AlbeVioBase.GetInstance();


            // A missing value falls back to "Average"; any stored text other than "Average"
            // selects current consumption.
            if ((string)myEcoBase.GetRegistryValue("EcoPlayer", "ConsumeOutput", "Average") == "Average")
            {
                rbAverageConsume.Checked = true;
            }
            else
            {
                rbCurrentConsume.Checked = true;
            }
            int c = 0;
            string[] regnames = myEcoBase.GetRegistryNames("EcoPlayer\\Ranges");
            if (regnames.Length>0)
            {
                foreach (string s in regnames)
                {
                    if (s.StartsWith("Range"))
                    {
                        // A fallback string is passed for the case that the named value cannot be
                        // read.
                        string val = (string)myEcoBase.GetRegistryValue("EcoPlayer\\Ranges",s,"{R=0;G=0;B=0;0;0;0;0;True}");

                        try
                        {
                            rsaRanges.Add(RangeSelector.RangeSelect.FromString(val));
                            // The counter only rises after a successful parse and Add.
                            c++;

                            // Registry entries past maxRangeSelectorCount are deleted, so the
                            // stored list shrinks to the limit on the next save.
                            if (c>rsaRanges.maxRangeSelectorCount)
                            {
                                myEcoBase.DeleteRegistryKey("EcoPlayer\\Ranges", s);
                            }
                        }

                        catch (Exception Exc)
                        {
                            Console.WriteLine("Exception while reading EcoPlayer-Ranges!\n" + Exc.Message);
                            // One unreadable entry stops reading all later ones; ranges already
                            // added stay in rsaRanges.
                            break;
                        }
                    }
                }                
            }
            // No range read, either because none were stored or because the first one failed,
            // gives two inactive defaults, green from 1100 to 1900 and red from 2400 to 3200.
            if (c == 0)
            {
                RangeSelector.RangeSelect RS1 = new RangeSelector.RangeSelect(Color.Green, 1100, 1900, 5, 95);
                RS1.IsActive = false;
                RangeSelector.RangeSelect RS2 = new RangeSelector.RangeSelect(Color.Red, 2400, 3200, 5, 95);
                RS2.IsActive = false;
                rsaRanges.Add(RS1);
                rsaRanges.Add(RS2);
            }

        }

        public void SetLanguage()
        {
            // The thread's UI culture is switched to the configured language first, and then the
            // resource texts are applied again to the child controls in that culture.
            CultureInfo myCultureInfo = new CultureInfo(AlbeVioBase.GetInstance().Language);
            Thread.CurrentThread.CurrentUICulture = myCultureInfo;
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(PlayerOptions));
            PribeVo.DravoTix.WindowManager.SetNewLanguage(Controls, resources, myCultureInfo);
        }

        #region IEcoUserControl Members

        bool IEcoUserControl.Validate()
        {
            // Forwards to the inherited ContainerControl.Validate, which returns false when
            // validation of the focused control fails.
            return Validate();
        }

        #endregion
    }
}
