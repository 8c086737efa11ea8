using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LineSelector
{
    /// <summary>
    /// A container of LineSelect, in the pattern of FillColorSelectorArray
    /// </summary>
    public partial class LineSelectorArray : UserControl
    {
        /// <summary>
        /// List order is display order; Add and Remove keep it in step with pnlSelectorArray.Controls.
        /// </summary>
        private Collection<LineSelect> m_LineSelects = new Collection<LineSelect>();

        /// <summary>
        /// Occurs when any of the LineSelect controls has changed
        /// </summary>
        public event LineSelectChangedEventHandler LineSelectChanged;

        /// <summary>
        /// Gets the LineSelect controls in an array
        /// </summary>
        [Browsable(false)]
        public LineSelect[] LineSelectControls
        {
            get
            {
                LineSelect[] selects = new LineSelect[m_LineSelects.Count];
                m_LineSelects.CopyTo(selects, 0);
                return selects;
            }
        }

        /// <summary>
        /// Gets or sets the number of elements in the control
        /// </summary>
        [Browsable(false)]
        public int Count
        {
            get
            {
                return pnlSelectorArray.Controls.Count;
            }
            set
            {
                if (value > pnlSelectorArray.Controls.Count)
                {
                    for (int x = pnlSelectorArray.Controls.Count; x < value; x++)
                    {
                        this.Add();
                    }
                }
                else
                {
                    while (value < pnlSelectorArray.Controls.Count && m_LineSelects.Count > 0)
                    {
                        this.Remove(null);
                    }
                }
            }
        }

        /// <summary>
        /// Default Control Constructor of the LineSelectorArray control
        /// </summary>
        public LineSelectorArray()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removes a LineSelect element
        /// </summary>
        /// <param name="lineSelect">LineSelect element to remove, if null, removes the last one.</param>
        /// <returns>Returns the count of contained line selects.</returns>
        public int Remove(LineSelect lineSelect)
        {
            if (lineSelect == null && m_LineSelects.Count > 0)
            {
                lineSelect = m_LineSelects[m_LineSelects.Count - 1];
            }
            pnlSelectorArray.Controls.Remove(lineSelect);
            m_LineSelects.Remove(lineSelect);
            this.ReArrangeListSelects();
            return m_LineSelects.Count;
        }

        /// <summary>
        /// Adds a new element: a black solid line of width 1.
        /// </summary>
        /// <returns>Returns the count of contained line selects.</returns>
        public int Add()
        {
            return this.Add(new Pen(Color.Black, 1));
        }

        /// <summary>
        /// Adds a new element showing the given pen
        /// </summary>
        /// <returns>Returns the count of contained line selects.</returns>
        public int Add(Pen pen)
        {
            return this.Add(new LineSelect(pen));
        }

        /// <summary>
        /// Adds a LineSelect element instance; with a selection it is inserted at the selected index.
        /// </summary>
        /// <returns>Returns the count of contained line selects.</returns>
        public int Add(LineSelect lineSelect)
        {
            lineSelect.Click += new EventHandler(this.lineSelect_Click);
            lineSelect.ColorChanged += new EventHandler(this.lineSelect_Changed);
            lineSelect.LineStyleChanged += new EventHandler(this.lineSelect_Changed);
            int index = -1;
            if ((index = this.GetSelectedIndex()) != -1)
            {
                m_LineSelects.Insert(index, lineSelect);
            }
            else
            {
                m_LineSelects.Add(lineSelect);
                index = m_LineSelects.Count - 1;
            }
            lineSelect.Width = pnlSelectorArray.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            lineSelect.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            pnlSelectorArray.Controls.Add(lineSelect);
            pnlSelectorArray.Controls.SetChildIndex(lineSelect, index);
            pnlSelectorArray.ScrollControlIntoView(lineSelect);

            this.ReArrangeListSelects();
            return pnlSelectorArray.Controls.Count;
        }

        private void lineSelect_Changed(object sender, EventArgs e)
        {
            if (LineSelectChanged != null)
            {
                LineSelectChangedEventArgs args = new LineSelectChangedEventArgs();
                args.Index = m_LineSelects.IndexOf((LineSelect)sender);
                args.LineSelectObject = (LineSelect)sender;
                LineSelectChanged(this, args);
            }
        }

        private void lineSelect_Click(object sender, EventArgs e)
        {
            // At most one element is selected at a time.
            foreach (LineSelect ls in m_LineSelects)
            {
                if (ls.IsSelected && (object)ls != sender)
                {
                    ls.IsSelected = false;
                    break;
                }
            }
        }

        private LineSelect GetSelectedElement()
        {
            foreach (LineSelect select in m_LineSelects)
            {
                if (select.IsSelected)
                {
                    return select;
                }
            }
            return null;
        }

        private int GetSelectedIndex()
        {
            for (int i = 0; i < m_LineSelects.Count; i++)
            {
                if (m_LineSelects[i].IsSelected)
                {
                    return i;
                }
            }
            return -1;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Add();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            Remove(GetSelectedElement());
        }

        private void ReArrangeListSelects()
        {
            int top = pnlSelectorArray.AutoScrollPosition.Y;
            foreach (LineSelect select in m_LineSelects)
            {
                select.Location = new Point(0, top);
                top += select.Height;
            }
        }

        /// <summary>
        /// Swaps colour, dash style and width of two neighbours; the controls keep their places and
        /// the selection follows the line.
        /// </summary>
        private void Swap(int from, int to)
        {
            LineSelect a = m_LineSelects[from], b = m_LineSelects[to];
            Color color = a.Color;
            DashStyle dashStyle = a.DashStyle;
            float width = a.LineWidth;
            a.Color = b.Color;
            a.DashStyle = b.DashStyle;
            a.LineWidth = b.LineWidth;
            b.Color = color;
            b.DashStyle = dashStyle;
            b.LineWidth = width;

            this.lineSelect_Click(this, EventArgs.Empty);
            b.IsSelected = true;
            pnlSelectorArray.ScrollControlIntoView(b);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            int currentIndex = GetSelectedIndex();
            if (currentIndex > 0)
            {
                Swap(currentIndex, currentIndex - 1);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            int currentIndex = GetSelectedIndex();
            if (currentIndex != -1 && currentIndex < m_LineSelects.Count - 1)
            {
                Swap(currentIndex, currentIndex + 1);
            }
        }

        /// <summary>
        /// Delegate function that describes the LineSelectChanged triggered event
        /// </summary>
        public delegate void LineSelectChangedEventHandler(object sender, LineSelectChangedEventArgs e);

        /// <summary>
        /// Event arguments for the LineSelectChangedEventHandler
        /// </summary>
        public class LineSelectChangedEventArgs : EventArgs
        {
            private int m_Index;
            private LineSelect m_LineSelectObject;
            /// <summary>
            /// Gets the index of the container where the modified LineSelect control is
            /// </summary>
            public int Index
            {
                get { return m_Index; }
                internal set { m_Index = value; }
            }
            /// <summary>
            /// Gets the LineSelect object that has been modified
            /// </summary>
            public LineSelect LineSelectObject
            {
                get { return m_LineSelectObject; }
                internal set { m_LineSelectObject = value; }
            }
        }
    }
}
