using System;
using System.Globalization;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// A culture with its currency symbol, as shown in a currency selection list.
    /// </summary>
    public class CurrencyHelper
    {
        private CultureInfo m_Culture = CultureInfo.CurrentCulture;
        private string m_Currency = null;

        /// <summary>
        /// The culture; setting it resets the currency to the culture's currency symbol.
        /// </summary>
        public CultureInfo Culture
        {
            get { return m_Culture; }
            set
            {
                m_Culture = value;
                m_Currency = null;
            }
        }

        /// <summary>
        /// The currency symbol; the culture's currency symbol unless set.
        /// </summary>
        public string Currency
        {
            get { return m_Currency ?? (m_Culture != null ? m_Culture.NumberFormat.CurrencySymbol : ""); }
            set { m_Currency = value; }
        }

        public override string ToString()
        {
            return (m_Culture != null ? m_Culture.DisplayName : "") + " " + Currency;
        }

        /// <summary>
        /// Two helpers are equal when they hold the same culture.
        /// </summary>
        public override bool Equals(object obj)
        {
            CurrencyHelper other = obj as CurrencyHelper;
            if (other == null) return false;
            string name = m_Culture != null ? m_Culture.Name : "";
            string otherName = other.m_Culture != null ? other.m_Culture.Name : "";
            return name == otherName;
        }

        public override int GetHashCode()
        {
            return (m_Culture != null ? m_Culture.Name : "").GetHashCode();
        }
    }
}
