using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FillColorSelector
{
    /// <summary>
    /// A container of FillColorSelect
    /// </summary>
    public partial class FillColorSelectorArray : UserControl
    {
        /// <summary>
        /// List order is display order. Add and Remove keep this collection and
        /// pnlSelectorArray.Controls in step, and Count relies on that.
        /// </summary>
        private Collection<FillColorSelect> m_FillColorSelects = new Collection<FillColorSelect>();

        /// <summary>
        /// Occurs when any of the FillColorSelect controls has changed
        /// </summary>
        public event FillColorSelectChangedEventHandler FillColorSelectChanged;

        /// <summary>
        /// Gets the FillColorSelect controls in an array
        /// </summary>
        [Browsable(false)]
        public FillColorSelect[] FillColorSelectControls
        {
            get
            {
                // Returns a copy, so reordering or clearing the returned array does not change the
                // control.
                FillColorSelect[] selects = new FillColorSelect[m_FillColorSelects.Count];
                m_FillColorSelects.CopyTo(selects, 0);
                return selects;
            }
        }
        /// <summary>
        /// Gets an array of brushes, one for each color
        /// </summary>
        [Browsable(false)]
        public Brush[] Brushes
        {
            get
            {
                // Creates a new brush per element on every call; the caller owns them and should
                // dispose them.
                Brush[] brushes = new Brush[m_FillColorSelects.Count];
                for (int i = 0; i < m_FillColorSelects.Count; i++)
                {
                    brushes[i] = new SolidBrush(m_FillColorSelects[i].Color);
                }
                return brushes;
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
                    // Shrinking removes from the end, and the list count check stops the loop once
                    // the list is empty.
                    while (value < pnlSelectorArray.Controls.Count && m_FillColorSelects.Count > 0)
                    {
                        this.Remove(null);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selected brush of colors
        /// </summary>
        [Browsable(false)]
        public Brush Brush
        {
            get
            {
                // With nothing selected the result is a black brush.
                Brush brush = new SolidBrush(Color.Black);
                FillColorSelect select = GetSelectedElement();
                if (select != null)
                {
                    brush = new SolidBrush(select.Color);
                }
                return brush;
            }
        }

        /// <summary>
        /// Default Control Constructor of the FillColorSelectorArray control
        /// </summary>
        public FillColorSelectorArray()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removes a FillColorSelect element
        /// </summary>
        /// <param name="fillColorSelect">FillColorSelect element to remove, if null, removes the last one.</param>
        /// <returns>Returns the count of contained fill color selects.</returns>
        public int Remove(FillColorSelect fillColorSelect)
        {
            // Null picks the last element, so the remove button with nothing selected removes the
            // last one.
            if (fillColorSelect == null && m_FillColorSelects.Count > 0)
            {
                fillColorSelect = m_FillColorSelects[m_FillColorSelects.Count - 1];
            }
            pnlSelectorArray.Controls.Remove(fillColorSelect);
            m_FillColorSelects.Remove(fillColorSelect);
            // Re-stack the remaining elements so the removed one leaves no gap.
            this.ReArrangeListSelects();
            return m_FillColorSelects.Count;
        }

        /// <summary>
        /// Adds a new element to the array of contained color selects, and its default color is black.
        /// </summary>
        /// <returns>Returns the count of contained fill color selects.</returns>
        public int Add()
        {
            return this.Add(Color.Black);
        }

        /// <summary>
        /// Adds a new element to the array of contained color selects
        /// </summary>
        /// <param name="color">Color object to add</param>
        /// <returns>Returns the count of contained fill color selects.</returns>
        public int Add(Color color)
        {
            FillColorSelect fillColorSelect = new FillColorSelect();
            fillColorSelect.Color = color;
            return this.Add(fillColorSelect);
        }

        /// <summary>
        /// Adds a FillColorSelect element instance to the array of contained color selects
        /// </summary>
        /// <param name="fillColorSelect">Element to be added</param>
        /// <returns>Returns the count of contained fill color selects.</returns>
        public int Add(FillColorSelect fillColorSelect)
        {
            // Click lets the array keep a single selection, and ColorChanged is relayed as
            // FillColorSelectChanged.
            fillColorSelect.Click += new EventHandler(this.fillColorSelect_Click);
            fillColorSelect.ColorChanged += new EventHandler(this.fillColorSelect_ColorChanged);
            int index = -1;
            // With a selection, the new element goes at the selected index and pushes the selected
            // one down. Example: with index 2 of 4 selected, the new one takes 2 and the old one
            // moves to 3. With no selection it is appended.
            if ((index = this.GetSelectedIndex()) != -1)
            {
                m_FillColorSelects.Insert(index, fillColorSelect);
            }
            else
            {
                m_FillColorSelects.Add(fillColorSelect);
                index = m_FillColorSelects.Count - 1;
            }
            pnlSelectorArray.Controls.Add(fillColorSelect);
            // Keeps the child index equal to the list index so both orders match.
            pnlSelectorArray.Controls.SetChildIndex(fillColorSelect, index);
            pnlSelectorArray.ScrollControlIntoView(fillColorSelect);

            this.ReArrangeListSelects();
            return pnlSelectorArray.Controls.Count;
        }
        
        private void fillColorSelect_ColorChanged(object sender, EventArgs e)
        {
            if (FillColorSelectChanged != null)
            {
                FillColorSelectChangedEventArgs args = new FillColorSelectChangedEventArgs();
                // The index is the element's position when the change happens. After Up or Down it
                // names the slot, since colours move and controls do not.
                args.Index = m_FillColorSelects.IndexOf((FillColorSelect)sender);
                args.FillColorSelectObject = (FillColorSelect)sender;
                FillColorSelectChanged(this, args);
            }
        }

        private void fillColorSelect_Click(object sender, EventArgs e)
        {
            // At most one element is selected at a time, so stopping after the first other one is
            // enough. Up and Down pass the array itself as sender, which clears whichever element
            // is selected.
            foreach (FillColorSelect fcs in m_FillColorSelects)
            {
                if (fcs.IsSelected && (object)fcs != sender)
                {
                    fcs.IsSelected = false;
                    break;
                }
            }
        }
                
        private FillColorSelect GetSelectedElement()
        {
            foreach (FillColorSelect select in m_FillColorSelects)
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
            for (int i = 0; i < m_FillColorSelects.Count; i++)
            {
                if (m_FillColorSelects[i].IsSelected)
                {
                    return i;
                }
            }
            return -1;
        }

        private void FillColorSelectorArray_Load(object sender, EventArgs e)
        {

        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Add();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            Remove(GetSelectedElement());
        }
        
        /// <summary>
        /// Elements are stacked from 0 downward with no gaps, each at its own height. Example:
        /// three elements of height 27 sit at 0, 27 and 54.
        /// </summary>
        private void ReArrangeListSelects()
        {
            int top = 0;
            foreach (FillColorSelect select in m_FillColorSelects)
            {
                select.Location = new Point(0, top);
                top += select.Height;
            }
        }

        private void FillColorSelectorArray_Paint(object sender, PaintEventArgs e)
        {
            // In the designer only, this gives the empty panel a visible border. The border check
            // makes it run once.
            if (this.DesignMode && pnlSelectorArray.BorderStyle == BorderStyle.None)
            {
                pnlSelectorArray.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// Delegate function that describes the FillColorSelectChanged triggered event
        /// </summary>
        /// <param name="sender">The sender object of the event</param>
        /// <param name="e">The arguments of the event: contains the index and the color of the element that changed.</param>
        public delegate void FillColorSelectChangedEventHandler(object sender, FillColorSelectChangedEventArgs e);

        /// <summary>
        /// Event arguments for the FillColorSelectChangedEventHandler
        /// </summary>
        public class FillColorSelectChangedEventArgs : EventArgs
        {
            private int m_Index;
            private FillColorSelect m_FillColorSelectObject;
            /// <summary>
            /// Gets the index of the container where the modified FillColorSelect control is
            /// </summary>
            public int Index
            {
                get
                {
                    return m_Index;
                }
                internal set
                {
                    m_Index = value;
                }
            }
            /// <summary>
            /// Gets the FillColorSelect object that has been modified
            /// </summary>
            public FillColorSelect FillColorSelectObject
            {
                get
                {
                    return m_FillColorSelectObject;
                }
                internal set
                {
                    m_FillColorSelectObject = value;
                }
            }            
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Moving swaps colours between neighbours instead of moving the controls, so each
            // element keeps its place and the selection follows the colour. Each colour assignment
            // can raise FillColorSelectChanged, so one move reports up to two changes.
            FillColorSelect current = GetSelectedElement();
            int currentIndex = GetSelectedIndex();
            if (current != null && currentIndex > 0)
            {
                Color currentColor = current.Color;
                Color newColor = m_FillColorSelects[currentIndex - 1].Color;
                current.Color = newColor;
                m_FillColorSelects[currentIndex - 1].Color = currentColor;

                // Clears the current selection before selecting the neighbour, which keeps a
                // single element selected.
                this.fillColorSelect_Click(this, e);
                m_FillColorSelects[currentIndex - 1].IsSelected = true;
                pnlSelectorArray.ScrollControlIntoView(m_FillColorSelects[currentIndex-1]);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            FillColorSelect current = GetSelectedElement();
            int currentIndex = GetSelectedIndex();
            if (current != null && currentIndex < m_FillColorSelects.Count - 1)
            {
                Color currentColor = current.Color;
                Color newColor = m_FillColorSelects[currentIndex + 1].Color;
                current.Color = newColor;
                m_FillColorSelects[currentIndex + 1].Color = currentColor;

                this.fillColorSelect_Click(this, e);
                m_FillColorSelects[currentIndex + 1].IsSelected = true;
                pnlSelectorArray.ScrollControlIntoView(m_FillColorSelects[currentIndex + 1]);
            }
        }
    }
}
