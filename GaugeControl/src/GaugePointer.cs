/*
 * Draws a gauge needle for a value: a fixed six-point outline, in percent of a radius, is scaled,
 * rotated to the angle from GaugeMath.Value2Degree and moved to the centre, then filled as two
 * halves in two colours.
 */
using System;
using System.Drawing;

namespace GaugeControl
{
    [Serializable()]
    public class GaugePointer
    {
        Color m_HighColor = Color.LightBlue;
        public Color HighColor
        {
            get { return m_HighColor; }
            set { m_HighColor = value; }
        }

        Color m_LowColor = Color.White;
        public Color LowColor
        {
            get { return m_LowColor; }
            set { m_LowColor = value; }
        }

        /// <summary>
        /// These outline points are relative to the pivot, with the tip at x = 90; Draw takes them
        /// by fixed index, so reordering or resizing this array changes the filled shapes.
        /// </summary>
        PointF[] m_Points = new PointF[] {
            new PointF(0f,0f),
            new PointF(0f, -5f),
            new PointF(85f, -2f),
            new PointF(90f, 0f),
            new PointF(85f, 2f),
            new PointF(0f, 5f)
        };

        public virtual void Draw(Graphics graphics, float Radiant, float StartDegree, float EndDegree, float StartValue, float EndValue, Gauge.CounterDirections CounterDirection, PointF center, float Value)
        {
            PointF[] Points = new PointF[m_Points.Length];
            for (int i = 0; i < m_Points.Length; i++)
            {
                Points[i] = m_Points[i];
                // Coordinates are percentages of Radiant: with Radiant 200 the tip lands 180 units
                // from the centre.
                Points[i].X = m_Points[i].X*Radiant / 100;
                Points[i].Y = m_Points[i].Y * Radiant / 100;

                // The enum's integer value is passed as direction; only -1 makes Value2Degree
                // count back from EndDegree.
                Points[i] = GaugeMath.RotatePoint(Points[i], center, GaugeMath.Value2Degree(Value, StartDegree, EndDegree, StartValue, EndValue, (int)CounterDirection));
            }

            // Points 0 to 3 form the negative-Y half of the outline, filled in HighColor; points
            // 0, 3, 4 and 5 form the other half in LowColor.
            graphics.FillPolygon(new SolidBrush(m_HighColor), new PointF[] {
                Points[0],
                Points[1],
                Points[2],
                Points[3],
                Points[0]
            });


            graphics.FillPolygon(new SolidBrush(m_LowColor), new PointF[] {
                Points[0],
                Points[3],
                Points[4],
                Points[5],
                Points[0]
            });
        }
    }
}
