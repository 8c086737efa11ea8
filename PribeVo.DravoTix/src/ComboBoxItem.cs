namespace PribeVo.DravoTix
{
    /// <summary>
    /// An entry of a combo box: a key and the text shown for it.
    /// </summary>
    public class ComboBoxItem
    {
        private object m_Key;
        private string m_Text;

        public ComboBoxItem(object key, string text)
        {
            m_Key = key;
            m_Text = text;
        }

        public object Key
        {
            get { return m_Key; }
        }

        public override string ToString()
        {
            return m_Text;
        }
    }
}
