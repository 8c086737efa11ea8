/*
 * Describes a coloured band of a gauge between a start and an end value, with its outer edge and
 * width in percent of the available space. Each constructor chains to the previous one and adds
 * one field, and the properties carry designer attributes. FromString builds an instance from
 * braced, semicolon-separated text of keyed colour components followed by positional numbers.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace GaugeControl
{
    public class GaugeRange
    {
        private float m_StartValue;
        [Description("Legt den Startwert des Bereichs fest oder liefert diesen zurück")]
        [Category("Design")]
        [DefaultValue(0f)]
        public float StartValue
        {
            get { return m_StartValue; }
            set { m_StartValue = value; }
        }

        private float m_EndValue;
        [Description("Legt den Endwert des Bereichs fest oder liefert diesen zurück")]
        [Category("Design")]
        [DefaultValue(0f)]
        public float EndValue
        {
            get { return m_EndValue; }
            set { m_EndValue = value; }
        }

        private Color m_Color = Color.Green;
        [Description("Legt die Zeichenfarbe des Bereichs fest oder liefert ihn zurück")]
        [Category("Design")]
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// Radiant and Width default to 90 and 2.5 here, whereas FromString falls back to 0 and 1
        /// when the text leaves them out.
        /// </summary>
        private float m_Radiant = 90;
        [Description("Legt den äußeren Rand des Bereichs in Prozent des verfügbaren Platzes fest oder liefert ihn zurück")]
        [Category("Design")]
        [DefaultValue(90f)]
        public float Radiant
        {
            get { return m_Radiant; }
            set { m_Radiant = value; }
        }

        private float m_Width = 2.5f;
        [Description("Legt die Breite des Bereichs in Prozent des verfügbaren Platzes fest oder liefert ihn zurück")]
        [Category("Design")]
        [DefaultValue(2.5f)]
        public float Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves StartValue and EndValue at 0 and keeps the field
        /// defaults for colour, Radiant and Width.
        /// </summary>
        public GaugeRange() : base() { }
        public GaugeRange(float StartValue, float EndValue)
            : this()
        {
            m_StartValue = StartValue;
            m_EndValue = EndValue;
        }

        public GaugeRange(float StartValue, float EndValue, Color color)
            : this(StartValue, EndValue)
        {
            m_Color = color;
        }

        public GaugeRange(float StartValue, float EndValue, Color color, float Radiant)
            : this(StartValue, EndValue, color)
        {
            m_Radiant = Radiant;
        }

        public GaugeRange(float StartValue, float EndValue, Color color, float Radiant, float Width)
            : this(StartValue, EndValue, color, Radiant)
        {
            m_Width = Width;
        }

        /// <summary>
        /// Example: {R=255;G=0;B=0;10;20;3;80;True} gives a red range from 10 to 20 with Width 3
        /// and Radiant 80; a final entry of False makes the method return null.
        /// </summary>
        public static GaugeRange FromString(string text)
        {
            int r = 0, g = 0, b = 0;
            float Width = 1f;
            float Radiant = 0f;
            float StartValue = 0f, EndValue = 0f;

            int seqIndex = 0;
            bool success = true;
            // Text without both braces skips parsing and yields a black range from 0 to 0 with
            // Width 1 and Radiant 0.
            if (text.StartsWith("{") && text.EndsWith("}"))
            {
                foreach (string val in text.Substring(1, text.Length - 2).Split(new char[] { ';' }))
                {
                    if (val.Contains("="))
                    {
                        string[] sp = val.Split(new char[] { '=' }, 2);
                        if (sp.Length > 1)
                        {
                            // Keys are matched case-insensitively through ToUpper but are not
                            // trimmed; any other key is ignored and does not advance seqIndex.
                            switch (sp[0].ToUpper())
                            {
                                case "R":
                                    // seqIndex counts keyed colour entries, and positional numbers
                                    // are read only once it reaches 3, so a repeated key also
                                    // counts toward that threshold.
                                    seqIndex++;
                                    // Convert.ToInt32 throws on non-numeric text, and
                                    // Color.FromArgb later rejects components outside 0 to 255.
                                    r = Convert.ToInt32(sp[1]);
                                    break;

                                case "G":
                                    seqIndex++;
                                    g = Convert.ToInt32(sp[1]);
                                    break;

                                case "B":
                                    seqIndex++;
                                    b = Convert.ToInt32(sp[1]);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Positional entries that come before three colour keys, or after the
                        // fifth positional value, match no case and have no effect.
                        switch (seqIndex)
                        {
                            case 3:
                                seqIndex++;
                                // Start and end are parsed as floats, so fractional values are kept.
                                StartValue = float.Parse(val);
                                break;
                            case 4:
                                seqIndex++;
                                // float.Parse uses the current culture, so whether a decimal point
                                // or comma is expected depends on the machine settings.
                                EndValue = float.Parse(val);
                                break;
                            case 5:
                                seqIndex++;
                                // Width comes before Radiant here, the reverse of the
                                // constructor's parameter order.
                                Width = float.Parse(val);
                                break;
                            case 6:
                                seqIndex++;
                                Radiant = float.Parse(val);
                                break;
                            case 7:
                                seqIndex++;
                                // bool.Parse accepts True or False in any case and throws on any
                                // other text.
                                success = bool.Parse(val);
                                break;
                        }
                    }
                }
            }

            if (success)
            {
                return new GaugeRange(StartValue, EndValue, Color.FromArgb(r, g, b), Radiant, Width);
            }
            else
            {
                return null;
            }
        }
    }
}
