/*
 * Shows a scrollable, vertically stacked list of RangeSelect controls beside buttons that add,
 * remove, move and deduplicate them. The same objects live in m_RangeSelects, which holds their
 * logical order, and as children of pnlSelectorArray; Add, Remove and the clean-up update both,
 * then ReArrangeListSelects restacks the children by list order. Every added child has its four
 * change events routed into the single RangeSelectChanged event, which carries the kind of change,
 * the child and its list index. Selection is each child's own IsSelected flag, and the helpers
 * here always act on the first selected child in list order. Moving up or down swaps property
 * values between neighbours instead of moving the objects.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Drawing;

namespace RangeSelector
{
    public partial class RangeSelectorArray : UserControl
    {
        /// <summary>
        /// Payload of RangeSelectChanged; the setters are internal, so only the handlers in this
        /// assembly fill it in.
        /// </summary>
        public class RangeSelectChangedEventArgs : EventArgs
        {
            private int m_Index;            
            private RangeSelect m_RangeSelectObject;
            private ChangableProperties m_ChangedProperty;

            /// <summary>
            /// Position of the changed child in m_RangeSelects at the moment the event is raised,
            /// taken by IndexOf, so -1 if the child is no longer in the list.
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

            public RangeSelect RangeSelectObject
            {
                get
                {
                    return m_RangeSelectObject;
                }

                internal set
                {
                    m_RangeSelectObject = value;
                }
            }

            public ChangableProperties ChangedProperty
            {
                get
                {
                    return m_ChangedProperty;
                }

                internal set
                {
                    m_ChangedProperty = value;
                }
            }

            /// <summary>
            /// The handlers set one of the four Changed values; NothingChanged is the default (0)
            /// value, so a fresh args object reports it until ChangedProperty is assigned.
            /// </summary>
            public enum ChangableProperties
            {
                NothingChanged,
                ChangedColor,
                ChangedValue,
                ChangedWidth,
                ChangedRadiant
            }
        }

        public delegate void RangeSelectChangedEventHandler(Object sender, RangeSelectChangedEventArgs e);
        /// <summary>
        /// Raised with this array control as sender, not the child whose property changed.
        /// </summary>
        public event RangeSelectChangedEventHandler RangeSelectChanged;
        
        /// <summary>
        /// Add refuses a new child once the list count equals this limit.
        /// </summary>
        private int _maxRangeSelectorCount = 50; // max count

        /// <summary>
        /// The setter stores the value as is and does not remove children already in the list.
        /// </summary>
        public int maxRangeSelectorCount
        {
            get 
            { 
                return _maxRangeSelectorCount; 
            }
            set 
            {
                _maxRangeSelectorCount = value;
            }
        }

        /// <summary>
        /// Logical order of the selectors; index 0 is stacked at the top of the panel.
        /// </summary>
        private Collection<RangeSelect> m_RangeSelects = new Collection<RangeSelect>();
        /// <summary>
        /// Builds a new array on every read, so reordering the array leaves the control untouched,
        /// but its elements are the live child controls.
        /// </summary>
        public RangeSelect[] RangeSelectControls
        {
            get
            {
                RangeSelect[] s = new RangeSelect[m_RangeSelects.Count];
                m_RangeSelects.CopyTo(s, 0);

                return s;
            }
        }


        public RangeSelectorArray()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read from the panel's child count, which Add and Remove keep equal to the list count.
        /// </summary>
        public int Count
        {
            get
            {
                return pnlSelectorArray.Controls.Count;
            }
            set
            {
                if (value  > pnlSelectorArray.Controls.Count)
                {
                    // The bound is fixed from the starting count, so exactly value minus count Add
                    // calls run (3 to 5 gives two), even if some are refused at the limit.
                    for (int i = pnlSelectorArray.Controls.Count; 
                        i < value; 
                        i++)
                    {
                        Add();
                    }
                    return;
                }

                if (value < pnlSelectorArray.Controls.Count)
                {
                    // Each Remove(null) drops the last item in list order, so going from 5 to 2
                    // removes indices 4, 3 and 2.
                    while (value < pnlSelectorArray.Controls.Count)
                    {
                        Remove(null);
                    }
                    return;
                }
            }
        }
        
        /// <summary>
        /// A null argument means the last item in the list; returns the number of items left.
        /// </summary>
        public int Remove(RangeSelect rangeSelect)
        {
            if (rangeSelect == null && m_RangeSelects.Count > 0)
            {
                rangeSelect = m_RangeSelects[m_RangeSelects.Count - 1];
            }
            pnlSelectorArray.Controls.Remove(rangeSelect);
            m_RangeSelects.Remove(rangeSelect);
            // Restacks the remaining children so the gap left by the removed one closes.
            ReArrangeListSelects();

            return m_RangeSelects.Count;
        }

        public int Add()
        {
            // Defaults: black, range 0 to 0, width 2.5, radiant 95.
            return Add(Color.Black, 0, 0, 2.5F, 95);
        }

        public int Add(Color color, int fromValue, int toValue, float width, float radiant)
        {
            RangeSelect rangeSelect = new RangeSelect();

            rangeSelect.Color = color;
            rangeSelect.FromValue = fromValue;
            rangeSelect.ToValue = toValue;
            rangeSelect.LineWidth = width;
            rangeSelect.Radiant = radiant;

            return Add(rangeSelect);
        }

        /// <summary>
        /// At the limit, returns the current count without subscribing to or inserting the new
        /// child; otherwise returns the panel's new child count.
        /// </summary>
        public int Add(RangeSelect rangeSelect)
        {
            if (m_RangeSelects.Count == _maxRangeSelectorCount) return pnlSelectorArray.Controls.Count;

            rangeSelect.Click += new EventHandler(rangeSelect_Click);
            rangeSelect.RadiantChanged += new EventHandler(rangeSelect_RadiantChanged);
            rangeSelect.RangeWidthChanged += new EventHandler(rangeSelect_RangeWidthChanged);
            rangeSelect.ColorChanged += new EventHandler(rangeSelect_ColorChanged);
            rangeSelect.ValueRangeChanged += new EventHandler(rangeSelect_ValueRangeChanged);
            
            // if an item is selected add the new item at the selected index
            int position = -1;
            // With A, B, C and B selected (index 1), the new item is inserted at 1 and B moves to
            // 2, staying selected; with nothing selected the item is appended.
            if ((position = GetSelectedIndex()) != -1)
            {
                m_RangeSelects.Insert(position, rangeSelect);
            }
            else
            {
                m_RangeSelects.Add(rangeSelect);
                position = m_RangeSelects.Count - 1;
            }

            pnlSelectorArray.Controls.Add(rangeSelect);
            // Gives the panel child the same position as in the list, keeping the two collections
            // in the same order.
            pnlSelectorArray.Controls.SetChildIndex(rangeSelect, position);
            pnlSelectorArray.ScrollControlIntoView(rangeSelect);
            // Positions all children, including the new one, from list order.
            ReArrangeListSelects();

            return pnlSelectorArray.Controls.Count;
        }

        void rangeSelect_ValueRangeChanged(object sender, EventArgs e)
        {
            // Builds the args only when a subscriber exists; the other three handlers follow the
            // same pattern with a different ChangedProperty value.
            if (RangeSelectChanged != null)
            {
                RangeSelectChangedEventArgs eventargs = new RangeSelectChangedEventArgs();
                eventargs.ChangedProperty = RangeSelectChangedEventArgs.ChangableProperties.ChangedValue;
                eventargs.RangeSelectObject = ((RangeSelect)sender);
                eventargs.Index = m_RangeSelects.IndexOf(((RangeSelect)sender));
                RangeSelectChanged(this, eventargs);
            }
        }

        void rangeSelect_RadiantChanged(object sender, EventArgs e)
        {
            if (RangeSelectChanged != null)
            {
                RangeSelectChangedEventArgs eventargs = new RangeSelectChangedEventArgs();
                eventargs.ChangedProperty = RangeSelectChangedEventArgs.ChangableProperties.ChangedRadiant;
                eventargs.RangeSelectObject = ((RangeSelect)sender);
                eventargs.Index = m_RangeSelects.IndexOf(((RangeSelect)sender));
                RangeSelectChanged(this, eventargs);
            }
        }

        void rangeSelect_ColorChanged(object sender, EventArgs e)
        {
            if (RangeSelectChanged != null)
            {
                RangeSelectChangedEventArgs eventargs = new RangeSelectChangedEventArgs();
                eventargs.ChangedProperty = RangeSelectChangedEventArgs.ChangableProperties.ChangedColor;
                eventargs.RangeSelectObject = ((RangeSelect)sender);
                eventargs.Index = m_RangeSelects.IndexOf(((RangeSelect)sender));
                RangeSelectChanged(this, eventargs);
            }
        }

        void rangeSelect_RangeWidthChanged(object sender, EventArgs e)
        {
            if (RangeSelectChanged != null)
            {
                RangeSelectChangedEventArgs eventargs = new RangeSelectChangedEventArgs();
                eventargs.ChangedProperty = RangeSelectChangedEventArgs.ChangableProperties.ChangedWidth;
                eventargs.RangeSelectObject = ((RangeSelect)sender);
                eventargs.Index = m_RangeSelects.IndexOf(((RangeSelect)sender));
                RangeSelectChanged(this, eventargs);
            }
        }

        /// <summary>
        /// Clears the first selected child other than the sender and stops, so at most one flag is
        /// cleared per call; the sender's own flag is left to RangeSelect. btnUp and btnDown pass
        /// this control as sender, which matches no child, so there it clears the first selected
        /// child.
        /// </summary>
        void rangeSelect_Click(object sender, EventArgs e)
        {
            foreach (RangeSelect rangeSelect in m_RangeSelects)
            {
                if (rangeSelect.IsSelected && rangeSelect != sender)
                {
                    rangeSelect.IsSelected = false;
                    return;
                }
            }
        }

        /// <summary>
        /// First selected child in list order, or null when none is selected.
        /// </summary>
        private RangeSelect GetSelectedElement()
        {
            foreach (RangeSelect range in m_RangeSelects)
            {
                if (range.IsSelected)
                {
                    return range;
                }
            }
            return null;
        }

        /// <summary>
        /// Index of the first selected child, or -1 when none is selected; agrees with
        /// GetSelectedElement.
        /// </summary>
        private int GetSelectedIndex()
        {
            for (int i = 0; i < m_RangeSelects.Count; i++)
            {
                if (m_RangeSelects[i].IsSelected)
                {
                    return i;
                }
            }
            return -1;
        }

        private void RangeSelectorArray_Load(object sender, EventArgs e)
        {
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {            
            this.Add();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // With nothing selected GetSelectedElement returns null, and Remove(null) then removes
            // the last item.
            Remove(GetSelectedElement());
        }

        /// <summary>
        /// all items in the scroll panel layout to a top position
        /// </summary>
        private void ReArrangeListSelects()
        {
            // Tops are running sums of heights in list order: heights 30, 30 and 40 give tops 0,
            // 30 and 60.
            int myTop = 0;
            foreach (RangeSelect aRange in m_RangeSelects)
            {
                aRange.Location = new System.Drawing.Point(0, myTop);
                myTop += aRange.Height;
            }
        }

        private void RangeSelectorArray_Paint(object sender, PaintEventArgs e)
        {
            // Only in the designer, the panel gets a single border when it has none.
            if (this.DesignMode)
            {
                if (pnlSelectorArray.BorderStyle == BorderStyle.None)
                {
                    pnlSelectorArray.BorderStyle = BorderStyle.FixedSingle;
                }
            }
        }

        /// <summary>
        /// Swaps the selected item's values with the one above; the objects stay in place and only
        /// the selection flag moves up one.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            RangeSelect selectedRangeSelect = GetSelectedElement();
            int selectedIndex = GetSelectedIndex();
            // Also guards the top item, which has nothing above it.
            if (selectedRangeSelect != null && selectedIndex > 0)
            {
                // selectedRangeSelect and this element are the same object, since both come from
                // the first selected child.
                RangeSelect rangeSelectSelected = RangeSelectControls[selectedIndex];
                RangeSelect rangeSelectBefore = RangeSelectControls[selectedIndex - 1];

                // move up
                // set the last selected so the new situation
                // getsSelect the last selected values
                Color _tmpColor = rangeSelectSelected.Color;
                // All six values are saved before any are overwritten, since the selected item is
                // written to first.
                int _tmpFromValue = rangeSelectSelected.FromValue;
                int _tmpToValue = rangeSelectSelected.ToValue;
                float _tmpLineWidth = rangeSelectSelected.LineWidth;
                float _tmpRadiant = rangeSelectSelected.Radiant;
                bool _tmpIsActive = rangeSelectSelected.IsActive;

                selectedRangeSelect.Color = rangeSelectBefore.Color;
                selectedRangeSelect.IsActive = rangeSelectBefore.IsActive;
                selectedRangeSelect.LineWidth = rangeSelectBefore.LineWidth;
                selectedRangeSelect.Radiant = rangeSelectBefore.Radiant;
                selectedRangeSelect.FromValue = rangeSelectBefore.FromValue;
                selectedRangeSelect.ToValue = rangeSelectBefore.ToValue;
                
                // set the top one
                m_RangeSelects[selectedIndex - 1].Color = _tmpColor;
                m_RangeSelects[selectedIndex - 1].FromValue = _tmpFromValue;
                m_RangeSelects[selectedIndex - 1].ToValue = _tmpToValue;
                m_RangeSelects[selectedIndex - 1].LineWidth = _tmpLineWidth;
                m_RangeSelects[selectedIndex - 1].Radiant = _tmpRadiant;
                m_RangeSelects[selectedIndex - 1].IsActive = _tmpIsActive;

                // make sure the highlighting is removed
                rangeSelect_Click(this, e);

                // new one is selected
                m_RangeSelects[selectedIndex - 1].IsSelected = true;
                // Example: with index 2 selected, items 1 and 2 exchange color, range, width,
                // radiant and active state, and index 1 becomes selected.
                pnlSelectorArray.ScrollControlIntoView(m_RangeSelects[selectedIndex - 1]);


            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            RangeSelect selectedRangeSelect = GetSelectedElement();
            int selectedIndex = GetSelectedIndex();
            // With nothing selected the index is -1 and the null test stops the swap; the bound
            // excludes the last item.
            if (selectedRangeSelect != null && selectedIndex < m_RangeSelects.Count - 1)
            {
                // move down, so swap the selected following on
                RangeSelect rangeSelectSelected = RangeSelectControls[selectedIndex];
                // Same swap as btnUp_Click, with the item below instead of the one above.
                RangeSelect rangeSelectFollowingOn = RangeSelectControls[selectedIndex + 1];

                // set the last selected so the new situation
                Color _tmpColor = rangeSelectSelected.Color;
                int _tmpFromValue = rangeSelectSelected.FromValue;
                int _tmpToValue = rangeSelectSelected.ToValue;
                float _tmpLineWidth = rangeSelectSelected.LineWidth;
                float _tmpRadiant = rangeSelectSelected.Radiant;
                bool _tmpIsActive = rangeSelectSelected.IsActive;

                selectedRangeSelect.Color = rangeSelectFollowingOn.Color;
                selectedRangeSelect.IsActive = rangeSelectFollowingOn.IsActive;
                selectedRangeSelect.LineWidth = rangeSelectFollowingOn.LineWidth;
                selectedRangeSelect.Radiant = rangeSelectFollowingOn.Radiant;
                selectedRangeSelect.FromValue = rangeSelectFollowingOn.FromValue;
                selectedRangeSelect.ToValue = rangeSelectFollowingOn.ToValue;

                // set the following on
                m_RangeSelects[selectedIndex + 1].Color = _tmpColor;
                m_RangeSelects[selectedIndex + 1].FromValue = _tmpFromValue;
                m_RangeSelects[selectedIndex + 1].ToValue = _tmpToValue;
                m_RangeSelects[selectedIndex + 1].LineWidth = _tmpLineWidth;
                m_RangeSelects[selectedIndex + 1].Radiant = _tmpRadiant;
                m_RangeSelects[selectedIndex + 1].IsActive = _tmpIsActive;

                // make sure the highlighting is removed
                rangeSelect_Click(this, e);

                // new one is selected
                m_RangeSelects[selectedIndex + 1].IsSelected = true;
                // The item below, now holding the moved values, is selected and scrolled into
                // view.
                pnlSelectorArray.ScrollControlIntoView(m_RangeSelects[selectedIndex + 1]);
            }
        }

        /// <summary>
        /// Removes inactive items that match an inactive item in radiant, range and color; line
        /// width is not compared. Each child of the panel is cast to RangeSelect, so the panel must
        /// hold nothing else.
        /// </summary>
        private void btnCleanUp_Click(object sender, EventArgs e)
        {
            // The early return is needed because the do-while indexes item 0 before testing the
            // count.
            if (m_RangeSelects.Count == 0) return;

            // Sized to the list count, which is enough since at most all other items can match.
            RangeSelect[] tempList = new RangeSelect[m_RangeSelects.Count];
            int foundIdenticalRanges = 0;
            int searchIndex = 0;

            // since the existing ranges are not overlapping so with every increment we should
            // find no more than one probably identical range
            this.SuspendLayout();
            do 
            {
                // Duplicates found for an item are always after it, since an earlier inactive item
                // would already have removed them; so removals never shift the item at
                // searchIndex.
                foundIdenticalRanges = 0;
                // An active item is only reported and is not used as a reference, so its
                // duplicates are left unless an inactive match removes them.
                if (!m_RangeSelects[searchIndex].IsActive)
                {
                    foreach (Control ctr in pnlSelectorArray.Controls)
                    {
                        RangeSelect rs = (RangeSelect)ctr;
                        if (rs != m_RangeSelects[searchIndex])
                        {
                            // Example: A inactive, B active, C inactive, all 1 to 5 red; at A, B
                            // matches but is kept as active and C is removed.
                            if (rs.Radiant == m_RangeSelects[searchIndex].Radiant &&
                                rs.FromValue == m_RangeSelects[searchIndex].FromValue &&
                                rs.ToValue == m_RangeSelects[searchIndex].ToValue &&
                                rs.Color == m_RangeSelects[searchIndex].Color)
                            {
                                // an active range cannot be removed
                                if (!rs.IsActive)
                                {
                                    tempList[foundIdenticalRanges] = rs;
                                    foundIdenticalRanges++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // inform the developer about an unable to remove object
                    System.Console.WriteLine(String.Format("'{0}' ist aktiv!", m_RangeSelects[searchIndex]));
                }

                for (int countDown = foundIdenticalRanges ; countDown > 0; countDown--)
                {
                    // Each duplicate leaves both the panel and the list, keeping the two
                    // collections equal.
                    pnlSelectorArray.Controls.Remove(tempList[countDown-1]);
                    m_RangeSelects.Remove(tempList[countDown - 1]);
                }

                // only in case nothing was found should the next item to start with the duplication clean up
                if (foundIdenticalRanges == 0)
                    searchIndex++;
           } while (searchIndex != m_RangeSelects.Count);
            
            // Restacks the survivors once after all removals, before layout resumes.
            ReArrangeListSelects();
            this.ResumeLayout();
        }
    }
}
