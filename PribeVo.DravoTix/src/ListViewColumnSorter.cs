/*
 * An IComparer that a ListView calls pair by pair while it sorts. The caller sets SortColumn and
 * Order before sorting, and Compare reads both on every call, so changing either only takes effect
 * when the list is sorted again.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// Sorts list view items by the text of one column, ignoring case. Texts that both read as
    /// dates (the date column) are compared as dates.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int m_SortColumn = 0;
        private SortOrder m_Order = SortOrder.None;
        private CaseInsensitiveComparer m_Comparer = new CaseInsensitiveComparer();

        public int SortColumn
        {
            get { return m_SortColumn; }
            set { m_SortColumn = value; }
        }

        public SortOrder Order
        {
            get { return m_Order; }
            set { m_Order = value; }
        }

        public int Compare(object x, object y)
        {
            ListViewItem itemX = x as ListViewItem;
            ListViewItem itemY = y as ListViewItem;
            // If either argument is not a ListViewItem, or Order is None, every pair compares
            // equal.
            if (itemX == null || itemY == null || m_Order == SortOrder.None) return 0;
            // An item with fewer subitems than the column index is treated as having empty text in
            // that column.
            string textX = m_SortColumn < itemX.SubItems.Count ? itemX.SubItems[m_SortColumn].Text : "";
            string textY = m_SortColumn < itemY.SubItems.Count ? itemY.SubItems[m_SortColumn].Text : "";

            int result;
            DateTime dateX, dateY;
            // Date order applies only when both texts parse in the current culture; a date
            // compared with a plain word falls back to the case-insensitive text comparison.
            if (DateTime.TryParse(textX, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateX)
                && DateTime.TryParse(textY, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateY))
                result = DateTime.Compare(dateX, dateY);
            else
                result = m_Comparer.Compare(textX, textY);

            // Descending just negates the ascending result.
            return m_Order == SortOrder.Descending ? -result : result;
        }
    }
}
