/*
 * Holds one gauge marker's settings: a value, a colour and a length in percent of the available
 * space, exposed as plain get/set properties with designer category, description and default
 * attributes.
 */
using System.ComponentModel;
using System.Drawing;

namespace GaugeControl
{
    public class GaugeMarker
    {
        /// <summary>
        /// The setter does no range check, so any float, negative included, is stored as given.
        /// </summary>
        private float m_Value = 0;
        [Description("Setzt den Wert der Markierung oder liefert diesen zurück")]
        [Category("Behavior")]
        [DefaultValue(0f)]
        public float Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        private Color m_Color = Color.Red;
        [Description("Legt die Markierungsfarbe fest oder liefert diese zurück")]
        [Category("Design")]
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        private float m_MarkerScaleLength = 2.5f;
        [Description("Legt die Länge der Markierung in Prozent des verfügbaren Platzes fest oder liefert ihn zurück")]
        [Category("Design")]
        [DefaultValue(2.5f)]
        public float MarkerScaleLength
        {
            get { return m_MarkerScaleLength; }
            set { m_MarkerScaleLength = value; }
        }
    }
}
