/*
 * Round-trips the fill colour, line and range selectors through their ToString text and
 * FromString. It also checks that GaugeRange.FromString reads the same range text, and moves a row
 * in the range array to see all its values move together. Colours are compared with ToArgb,
 * because Color equality also compares whether a colour is named.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using FillColorSelector;
using GaugeControl;
using LineSelector;
using RangeSelector;
using Xunit;

namespace AlbeVio.Tests.Controls
{
    /// <summary>
    /// The option pages store each selector by its ToString text and rebuild it
    /// with FromString; the player reads the stored ranges with GaugeRange.FromString.
    /// </summary>
    public class SelectorTextTests
    {
        [Fact]
        public void FillColorSelect_RoundTripsItsText()
        {
            // The colour rebuilt from text must match by ARGB value.
            FillColorSelect back = FillColorSelect.FromString(new FillColorSelect(Color.FromArgb(12, 34, 56)).ToString());
            Assert.Equal(Color.FromArgb(12, 34, 56).ToArgb(), back.Color.ToArgb());
        }

        [Fact]
        public void LineSelect_RoundTripsItsText()
        {
            Pen pen = new Pen(Color.FromArgb(200, 10, 20), 2.5f) { DashStyle = DashStyle.DashDot };
            string text = new LineSelect(pen).ToString();
            Pen back = LineSelect.FromString(text).Pen;
            Assert.Equal(pen.Color.ToArgb(), back.Color.ToArgb());
            Assert.Equal(DashStyle.DashDot, back.DashStyle);
            Assert.Equal(2.5f, back.Width);
            // Parsing and printing again gives identical text, so the stored form is stable.
            Assert.Equal(text, LineSelect.FromString(text).ToString());
        }

        [Fact]
        public void RangeSelect_RoundTripsItsText()
        {
            // The constructor arguments are colour, from, to, line width and radiant, as the
            // assertions below read them back.
            RangeSelect range = new RangeSelect(Color.FromArgb(0, 128, 0), 1100, 1900, 5.5f, 95) { IsActive = true };
            RangeSelect back = RangeSelect.FromString(range.ToString());
            Assert.Equal(range.Color.ToArgb(), back.Color.ToArgb());
            Assert.Equal(1100, back.FromValue);
            Assert.Equal(1900, back.ToValue);
            Assert.Equal(5.5f, back.LineWidth);
            Assert.Equal(95f, back.Radiant);
            Assert.True(back.IsActive);
            Assert.Equal(range.ToString(), back.ToString());
        }

        [Fact]
        public void GaugeRange_ReadsTheRangeSelectText()
        {
            string text = new RangeSelect(Color.Red, 2400, 3200, 5, 95) { IsActive = true }.ToString();
            // GaugeRange takes start, end, width, radiant and colour from the RangeSelect text, so
            // stored option text feeds the gauge directly.
            GaugeRange range = GaugeRange.FromString(text);
            Assert.Equal(2400f, range.StartValue);
            Assert.Equal(3200f, range.EndValue);
            Assert.Equal(5f, range.Width);
            Assert.Equal(95f, range.Radiant);
            Assert.Equal(Color.Red.ToArgb(), range.Color.ToArgb());
        }

        [Fact]
        public void GaugeRange_SkipsAnInactiveRange()
        {
            string text = new RangeSelect(Color.Red, 2400, 3200, 5, 95) { IsActive = false }.ToString();
            // An inactive range gives null instead of a range, so any reader of stored ranges has
            // to handle null.
            Assert.Null(GaugeRange.FromString(text));
        }
   
        [Fact]
        public void RangeSelectorArray_MovingARangeUpTakesItsActiveStateAlong()
        {
            // The ranges page stores the rows in order; a moved row must keep all of its values.
            RangeSelectorArray array = new RangeSelectorArray();
            // The text holds colour, from, to, width, radiant and the active flag, in that order;
            // the first row is 100..200 inactive, the second 300..400 active.
            array.Add(RangeSelect.FromString("{R=255;G=0;B=0;100;200;5;95;False}"));
            array.Add(RangeSelect.FromString("{R=0;G=255;B=0;300;400;5;95;True}"));
            // With row 1 selected, btnUp moves it to index 0.
            array.RangeSelectControls[1].IsSelected = true;
            Control up = array.Controls.Find("btnUp", true)[0];
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(up, new object[] { EventArgs.Empty });

            RangeSelect[] rows = array.RangeSelectControls;
            // The former second row now sits first with its True flag, and the first row moved
            // down with its False flag.
            Assert.Equal(300, rows[0].FromValue);
            Assert.True(rows[0].IsActive);
            Assert.Equal(100, rows[1].FromValue);
            Assert.False(rows[1].IsActive);
        }
    }
}
