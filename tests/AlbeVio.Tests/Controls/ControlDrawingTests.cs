/*
 * Paints each custom control off screen with DrawToBitmap and probes single pixels whose colour
 * the control's value decides. Each probe is compared either with an exact colour or with
 * near-black. Gauges get a black face without gloss, so any probed point away from a needle or
 * range arc stays dark.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ColorBarsLib;
using ColorMeterLib;
using GaugeControl;
using GfxElements;
using Xunit;

namespace AlbeVio.Tests.Controls
{
    /// <summary>
    /// Each control draws what its value says. Every test paints the control into a
    /// bitmap and reads a pixel whose colour the value decides.
    /// </summary>
    public class ControlDrawingTests
    {
        private static Bitmap Paint(Control control)
        {
            // The bitmap matches the control's size, so pixel coordinates are control coordinates;
            // the caller disposes it.
            Bitmap bmp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
            return bmp;
        }

        private static bool IsBlack(Color c)
        {
            // Allowing up to 39 per channel lets dark anti-aliased pixels on the black face still
            // count as black.
            return c.R < 40 && c.G < 40 && c.B < 40;
        }

        // A 200x200 gauge: centre (100,100), face radius 91, scale 0..100 from 45 to 315 degrees.
        private static Gauge NewGauge(params float[] values)
        {
            // Glossiness 0 keeps a highlight from lightening the face at the probed pixels.
            Gauge gauge = new Gauge { Size = new Size(200, 200), Glossiness = 0, GaugeColor = Color.Black };
            gauge.Values = new Collection<float>(values);
            return gauge;
        }

        [Fact]
        public void Gauge_DrawsOneNeedlePerValue()
        {
            // 50 points straight up, 80 points right and slightly up; 35 px from the centre each.
            using (Bitmap both = Paint(NewGauge(50f, 80f)))
            {
                // (99,65) lies 35 px above the centre, on the needle for 50; (135,95) lies 35 px
                // right and 5 px up, on the needle for 80.
                Assert.False(IsBlack(both.GetPixel(99, 65)));
                Assert.False(IsBlack(both.GetPixel(135, 95)));
            }
            using (Bitmap other = Paint(NewGauge(25f)))
            {
                // On the stated layout, 25 sits halfway between 45 and 180 degrees, away from both
                // probed points, so they stay black.
                Assert.True(IsBlack(other.GetPixel(99, 65)));
                Assert.True(IsBlack(other.GetPixel(135, 95)));
            }
        }

        [Fact]
        public void Gauge_DrawsRangesOnlyWhileDrawRangesIsOn()
        {
            // The arc for 0..50 at 95 % passes (22,68) at value 25.
            Gauge gauge = NewGauge(100f);
            // Value 100 puts the needle at the far end of the scale, clear of the 0..50 arc being
            // probed.
            gauge.Ranges = new GaugeRange[] { new GaugeRange(0, 50, Color.Red, 95, 5) };
            // The probe expects exact red, so (22,68) must lie inside the arc's stroke, not on its
            // anti-aliased edge.
            using (Bitmap shown = Paint(gauge))
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), shown.GetPixel(22, 68).ToArgb());
            gauge.DrawRanges = false;
            using (Bitmap hidden = Paint(gauge))
                Assert.True(IsBlack(hidden.GetPixel(22, 68)));
        }

        [Fact]
        public void Gauge_WithEmptyScalePaintsWithoutNeedle()
        {
            // A trip whose maximum is 0 gives EndValue 0, the same as StartValue.
            Gauge gauge = NewGauge(0f);
            // StartValue and EndValue are both 0, so the scale spans nothing. Painting must still
            // finish, with no needle where 50 would point.
            gauge.EndValue = 0f;
            using (Bitmap bmp = Paint(gauge))
                Assert.True(IsBlack(bmp.GetPixel(99, 65)));
        }

        [Fact]
        public void ColorBar_FillsUpToTheValue()
        {
            // Set up as the player's retarder bar: 0..1, filled from the left, rest covered.
            ColorBar bar = new ColorBar
            {
                Size = new Size(200, 60), BackColor = Color.Black, FillColor = Color.Blue, FillStyle = ColorBar.FillStyles.Fill,
                MinValue = 0, MaxValue = 1, GradientMode = LinearGradientMode.Horizontal,
                ScaleAlignment = ColorBar.ScaleAlignments.BottomLeft, ScaleDirection = ColorBar.ValueDirections.LowToHigh,
                ValuePointer = ColorBar.ValuePointers.GrowHighToLow, ShowTextValue = false, ShowPeek = false,
                ScaleStep = 4, ScaleSmallStep = 0.1f, ScaleLength = 10, ScaleSmallLength = 5
            };
            // x 140 lies inside the fill for 0.9 but beyond it for 0.25, while x 45 is filled at
            // 0.25; every probe uses row 45.
            bar.Value = 0.9f;
            using (Bitmap full = Paint(bar))
                Assert.Equal(Color.Blue.ToArgb(), full.GetPixel(140, 45).ToArgb());
            bar.Value = 0.25f;
            using (Bitmap low = Paint(bar))
            {
                Assert.Equal(Color.Blue.ToArgb(), low.GetPixel(45, 45).ToArgb());
                Assert.True(IsBlack(low.GetPixel(140, 45)));
            }
        }

        [Fact]
        public void ColorBars_BarLengthFollowsTheShare()
        {
            ColorBars bars = new ColorBars { Size = new Size(200, 120), BackColor = Color.Black, ForeColor = Color.White };
            // Bar 0 is drawn red and bar 1 green. A share of 1 reaches x 150 on the first row,
            // while 0.2 covers x 40 but not x 150 on the second.
            bars.SetValue(0, 1f);
            bars.SetValue(1, 0.2f);
            using (Bitmap bmp = Paint(bars))
            {
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(150, 9).ToArgb());
                Assert.Equal(Color.Green.ToArgb(), bmp.GetPixel(40, 26).ToArgb());
                Assert.True(IsBlack(bmp.GetPixel(150, 26)));
            }
        }

        [Fact]
        public void LED_ShowsItsColour()
        {
            // The player switches the brake LED between Red and Maroon.
            LEDControl led = new LEDControl { Size = new Size(40, 40), LEDColor = Color.Red };
            // The centre pixel of the 40x40 LED is compared exactly with the set colour.
            using (Bitmap on = Paint(led))
                Assert.Equal(Color.Red.ToArgb(), on.GetPixel(20, 20).ToArgb());
            led.LEDColor = Color.Maroon;
            using (Bitmap off = Paint(led))
                Assert.Equal(Color.Maroon.ToArgb(), off.GetPixel(20, 20).ToArgb());
        }
    }
}
