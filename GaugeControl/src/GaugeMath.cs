/*
 * Converts gauge values to angles and rotates points for drawing: Value2Degree maps a value
 * linearly through calcDegreeStep, and RotatePoint turns an origin-relative point, then shifts it
 * to a centre.
 */
using System;
using System.Drawing;

namespace GaugeControl
{
    class GaugeMath
    {

        public static PointF RotatePoint(PointF point, PointF center, float degrees)
        {
            PointF p = RotatePoint(point, degrees);
            return new PointF(p.X + center.X, p.Y + center.Y);
        }

        public static PointF RotatePoint(PointF point, float degrees)
        {
            // This is the standard rotation matrix in radians; with screen Y growing downward, a
            // positive angle appears clockwise.
            float r = (degrees) * (float)Math.PI/180.0f;
            float newX = point.X * (float)Math.Cos(r) - point.Y * (float)Math.Sin(r);
            float newY = point.X * (float)Math.Sin(r) + point.Y * (float)Math.Cos(r);
            return new PointF(newX, newY);
        }

        public static float Value2Degree(float value, float startDegree, float endDegree, float startValue, float endValue, int direction)
        {
            // Example: degrees 0 to 270 over values 0 to 100 give a step of 2.7, so value 25
            // yields 157.5, or 292.5 when direction is -1.
            float degreeStep = calcDegreeStep(startDegree, endDegree, startValue, endValue);
            float retVal = (value - startValue) * degreeStep + startDegree + 90;

            if (direction == -1)
            {
                // Counter-direction runs back from endDegree with the same +90 offset used above.
                retVal = endDegree - (value - startValue) * degreeStep + 90;
            }

            return retVal;
        }

        public static float calcDegreeStep(float startDegree, float endDegree, float startValue, float endValue)
        {
            return (endDegree - startDegree) / (endValue - startValue);
        }


    }
}
