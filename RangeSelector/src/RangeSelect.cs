/*
 * A WinForms user control that edits one range entry: a color, a from/to integer range, a line
 * width, a radiant value and an active switch. None of these values is kept in a field; each lives
 * in a child control, and the public properties read and write those controls directly. Some
 * property setters raise the matching public event, and some events are raised by child control
 * change handlers. ToString writes the entry as a braced, semicolon-separated text, and FromString
 * parses that text into a new instance. Clicks toggle a selected highlight, and mouse hover shows
 * a hot-track color while the entry is not selected.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace RangeSelector
{
    /// <summary>
    /// Kontrol um Bereiche aus Verwendbaren Zahlen zu wÃ¤hlen, mit derren Hilfe man Farblisten darstellen kann.
    /// </summary>
   
    [Serializable]
    public partial class RangeSelect : UserControl
         
    {
     
        /// <summary>
        /// Selection flag. The mouse enter and leave handlers read it so that hover coloring never
        /// overwrites the selected highlight.
        /// </summary>
        private bool m_IsSelected;

        /// <summary>
        /// Setting this repaints at once. True gives a Highlight background, false gives a Control
        /// background, and the label's text color switches with it so the text stays readable on
        /// either background.
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }

            set
            {
                m_IsSelected = value;

                if(m_IsSelected)
                {
                    this.BackColor = SystemColors.Highlight;
                    lbRangeWidth.ForeColor = SystemColors.HighlightText;
                }
                else
                {
                    this.BackColor = SystemColors.Control;
                    lbRangeWidth.ForeColor = SystemColors.ControlText;
                }
            }
        }

        public bool IsActive
        {
            get { return chkActivate.Checked; } 
            set 
            {
                chkActivate.Checked = value;
                // The handler is called directly so the child controls' Enabled state is applied
                // even when Checked already had this value and CheckedChanged would not fire.
                chkActivate_CheckedChanged(this,new System.EventArgs());
            }
        }

        public event EventHandler ValueRangeChanged;
        public event EventHandler RangeWidthChanged;
        public event EventHandler ColorChanged;
        public event EventHandler RadiantChanged;

        /// <summary>
        /// Backed by nudRadiant, which has a minimum of 1 and the default maximum of 100. Assigning
        /// a value outside that range makes NumericUpDown throw ArgumentOutOfRangeException before
        /// RadiantChanged is raised.
        /// </summary>
        public float Radiant
        {
            set
            {
                nudRadiant.Value = (decimal)value;

                if(RadiantChanged != null)
                {
                    RadiantChanged(this, new System.EventArgs());
                }
            }

            get
            {
                return (float)nudRadiant.Value;
            }
        }

        /// <summary>
        /// Backed by nudFromValue, with a range of 0 to 50000. The int cast is exact because the
        /// control has no decimal places.
        /// </summary>
        public int FromValue
        {
            set
            {
                nudFromValue.Value = (decimal) value;
                if (ValueRangeChanged != null)
                {
                    ValueRangeChanged(this, new System.EventArgs());
                }
            }

            get
            {
                return (int) nudFromValue.Value;
            }
        }

        public int ToValue
        {
            set
            {
                nudToValue.Value = (decimal)value;
                if (ValueRangeChanged != null)
                {
                    ValueRangeChanged(this, new System.EventArgs());
                }
            }

            get
            {
                return (int) nudToValue.Value;
            }
        }

        /// <summary>
        /// The setter raises nothing itself. RangeWidthChanged comes from
        /// nudLineWidth_ValueChanged, which fires only when the value actually changes. The allowed
        /// range is 1 to 20, with two decimal places.
        /// </summary>
        public float LineWidth
        {
            set
            {
             nudLineWidth.Value = (decimal) value;
            }

            get
            {
                return (float)nudLineWidth.Value;
            }
        }

        public Color Color
        {
            set
            {
                btnColor.BackColor = value;
                if (ColorChanged != null)
                {
                    ColorChanged(this, new System.EventArgs());
                }
            }

            get
            {
                return btnColor.BackColor;
            }
        }

        /// <summary>
        /// Konstruktor 
        /// </summary>
        public RangeSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="color"> Anzuzuigende Farbe</param>
        /// <param name="fromValue"> Startwert fÃ¼r Werderberich</param>
        /// <param name="toValue"> Endwert fÃ¼r Wertebereich</param>
        public RangeSelect(Color color, int fromValue, int toValue,float width,float radiant)
            :this()
        {
            // Values go straight into the child controls, so the property events are not raised
            // here. Out-of-range numbers throw.
            btnColor.BackColor = color;

            nudFromValue.Value = (decimal) fromValue;
            nudToValue.Value = (decimal) toValue;
            nudLineWidth.Value = (decimal) width;
            nudRadiant.Value = (decimal) radiant;
        }

        private void btnColor_Click(object sender, System.EventArgs e)
        {
            //Farbdialog anzeigen
            dlgColorSelect.Color = btnColor.BackColor;
            // The dialog opens on the current color. On OK, the new BackColor triggers
            // btnColor_BackColorChanged, which raises ColorChanged. After a cancel nothing
            // changes, but the selection is still toggled below.
            if (dlgColorSelect.ShowDialog(this) == DialogResult.OK)
            {
                btnColor.BackColor = dlgColorSelect.Color;      
            }

            RangeSelect_Click(sender, e);
        }

        private void RangeSelect_Load(object sender, System.EventArgs e)
        {
        }

        private void nudLineWidth_ValueChanged(object sender, System.EventArgs e)
        {
            if (RangeWidthChanged != null)
            {
                RangeWidthChanged(this, new System.EventArgs());
            }
        }

        private void btnColor_BackColorChanged(object sender, System.EventArgs e)
        {
            if (ColorChanged != null)
            {
                ColorChanged(this, new System.EventArgs());
            }
        }

        private void RangeSelect_Resize(object sender, System.EventArgs e)
        {
            // nicht Ã¤ndern
            this.Size = new System.Drawing.Size(340,50);            
        }

        private void RangeSelect_MouseEnter(object sender, System.EventArgs e)
        {
            if (!m_IsSelected)
            {
                this.BackColor = SystemColors.HotTrack;
            }
        }

        private void RangeSelect_MouseLeave(object sender, System.EventArgs e)
        {
            if(!m_IsSelected)
            {
                this.BackColor = SystemColors.Control;
            }
        }

        private void RangeSelect_Click(object sender, System.EventArgs e)
        {
            // Clicks on the label, the layout panel, the line-width box and the color button are
            // routed here. Each toggles the selection, then is re-raised as this control's own
            // Click event so subscribers see them all.
            IsSelected = !IsSelected;     
            base.OnClick(e);
        }

        /// <summary>
        /// Instance des RangeSelect aus String lesen
        /// </summary>
        /// <param name="text"></param>
        /// <returns>RangeSelect-Instance</returns>
        public static RangeSelect FromString(string text)
        {
            // These are the defaults for missing fields: black, a range of 0 to 0, width 1,
            // radiant 1, active. Text not wrapped in braces yields exactly these defaults.
            int red = 0;
            int green = 0;
            int blue = 0;
            float width = 1;
            float radiant = 1;
            int fromValue = 0;
            int toValue = 0;
            bool isActive = true;

            if(text.StartsWith("{") &&
                text.EndsWith("}") )
            {
                string[] elements = text.Substring(1,text.Length-2).Split(';');
                // i counts the R/G/B keys read. Unkeyed elements are taken by position only once i
                // is 3, and each one advances i. For example, "{R=255;G=0;B=0;10;20;5;95;True}"
                // gives red, a range of 10 to 20, width 5, radiant 95 and active. If fewer than
                // three color keys come first, every unkeyed element is ignored.
                int i =0;
                foreach (string element in elements)
                {
                    if(element.Contains("="))
                    {
                        // The split is limited to two parts, so a value that contains '=' stays
                        // whole. Keys are upper-cased, so "r=5" also sets red.
                        string[] keyValue = element.Split(new char[] { '=' }, 2);
                        
                        if (keyValue.Length > 1)
                        {
                            switch(keyValue[0].ToUpper())
                            {
                                    case "R":
                                    i++;                                    
                                    // A non-numeric value makes Convert.ToInt32 throw
                                    // FormatException. Components outside 0 to 255 make
                                    // Color.FromArgb throw further down.
                                    red = Convert.ToInt32(keyValue[1]);
                                    break;
                                case "G":
                                    i++;                        
                                    green = Convert.ToInt32(keyValue[1]);
                                    break;
                                case "B":
                                    i++ ;
                                    blue = Convert.ToInt32(keyValue[1]);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        switch(i)
                        {
                            case 3:     //FromValue
                                i++;
                                fromValue = Convert.ToInt32(element);
                                break;
                            case 4: // toValue
                                i++;
                                toValue = Convert.ToInt32(element);
                                break;
                            case 5: // width
                                i++;
                                // float.Parse uses the current culture, as does ToString when it
                                // writes the decimals. The text therefore reads back correctly
                                // only under the culture that wrote it.
                                width = float.Parse(element);
                                break;
                            case 6: 
                                i++;
                                radiant = float.Parse(element);
                                break;
                            case 7:
                                i++;
                                isActive = Boolean.Parse(element);
                                break;
                        }
                    }                  
                }
            }

            // IsActive is set through the initializer, so its setter runs the CheckedChanged
            // handler and an inactive entry starts with its inputs disabled.
            return new RangeSelect(
                Color.FromArgb(red,green,blue),
                fromValue,
                toValue,
                width,
                radiant)
                {IsActive = isActive};
        }

        public override string ToString()
        {
            string result ="{";
            // The fields come out in the exact order FromString expects: three keyed color parts,
            // then from, to, width, radiant and active by position. The alpha channel is not
            // written, so it reads back as opaque.
            result += string.Format("R={0};G={1};B={2};{3};{4};{5};{6};{7}",
                Color.R,
                Color.G,
                Color.B,
                nudFromValue.Value,
                nudToValue.Value,
                nudLineWidth.Value,
                nudRadiant.Value,
                chkActivate.Checked.ToString());
            result += "}";
           return result;
        }

        private void chkActivate_CheckedChanged(object sender, System.EventArgs e)
        {
            // The label and the checkbox stay enabled, so an inactive entry can still be selected
            // and reactivated.
            btnColor.Enabled = chkActivate.Checked;
            nudFromValue.Enabled = chkActivate.Checked;
            nudToValue.Enabled = chkActivate.Checked;
            nudLineWidth.Enabled = chkActivate.Checked;
            nudRadiant.Enabled = chkActivate.Checked;
            pbLineRadiant.Enabled = chkActivate.Checked;
            pbLineWidth.Enabled = chkActivate.Checked;
        }
    }
}
