// STAND-IN: a small working replacement for the round gauge control (namespace AGaugeApp), which
// no registry serves. It has the members that IGC Flight Replay sets and paints a dial with its
// scale, the enabled coloured ranges and a needle at Value.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AGaugeApp
{
    /// <summary>
    /// Paints a round dial over a 270-degree sweep that starts at 135 degrees. The dial has a black
    /// face, an arc in a fixed colour for each enabled range, white major ticks labelled from
    /// MinValue to MaxValue every ScaleLinesMajorStepValue, and an orange-red needle at Value.
    /// Range_Idx, clamped to 0 to 4, picks the range that the three Range properties read and
    /// write, and every setter repaints except Range_Idx.
    /// </summary>
    public class AGauge : UserControl
    {
        private const int RANGES = 5;
        private const float SWEEP = 270f;
        private readonly bool[] rangeEnabled = new bool[RANGES];
        private readonly float[] rangeStart = new float[RANGES];
        private readonly float[] rangeEnd = new float[RANGES];
        private readonly Color[] rangeColor = { Color.LightGreen, Color.LightGreen, Color.Yellow, Color.Red, Color.Blue };
        private float value, minValue, maxValue = 100f, majorStep = 10f;
        private int rangeIdx;

        public AGauge()
        {
            DoubleBuffered = true;
        }

        public float Value { get { return value; } set { this.value = value; Invalidate(); } }
        public float MinValue { get { return minValue; } set { minValue = value; Invalidate(); } }
        public float MaxValue { get { return maxValue; } set { maxValue = value; Invalidate(); } }
        public float ScaleLinesMajorStepValue { get { return majorStep; } set { majorStep = value; Invalidate(); } }

        /// <summary>Chooses the range that RangeEnabled, RangeStartValue and RangeEndValue address.</summary>
        public int Range_Idx { get { return rangeIdx; } set { rangeIdx = Math.Max(0, Math.Min(RANGES - 1, value)); } }
        public bool RangeEnabled { get { return rangeEnabled[rangeIdx]; } set { rangeEnabled[rangeIdx] = value; Invalidate(); } }
        public float RangeStartValue { get { return rangeStart[rangeIdx]; } set { rangeStart[rangeIdx] = value; Invalidate(); } }
        public float RangeEndValue { get { return rangeEnd[rangeIdx]; } set { rangeEnd[rangeIdx] = value; Invalidate(); } }

        /// <summary>Angle in degrees (clockwise from the x axis) of a value on the dial.</summary>
        private float angle(float v)
        {
            float span = maxValue - minValue;
            float f = span == 0 ? 0 : (Math.Max(minValue, Math.Min(maxValue, v)) - minValue) / span;
            return 135f + f * SWEEP;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int size = Math.Min(Width, Height) - 2;
            if (size <= 4) return;
            Rectangle dial = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
            PointF center = new PointF(dial.X + size / 2f, dial.Y + size / 2f);
            float radius = size / 2f;
            g.FillEllipse(Brushes.Black, dial);
            Rectangle arc = Rectangle.Inflate(dial, -size / 10, -size / 10);
            for (int i = 0; i < RANGES; i++)
            {
                if (!rangeEnabled[i]) continue;
                using (Pen pen = new Pen(rangeColor[i], Math.Max(2, size / 16)))
                {
                    g.DrawArc(pen, arc, angle(rangeStart[i]), angle(rangeEnd[i]) - angle(rangeStart[i]));
                }
            }
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(5f, size / 14f)))
            {
                if (majorStep > 0 && maxValue > minValue)
                {
                    for (float v = minValue; v <= maxValue + majorStep / 1000; v += majorStep)
                    {
                        double a = angle(v) * Math.PI / 180;
                        PointF outer = point(center, radius * 0.95f, a), inner = point(center, radius * 0.8f, a);
                        g.DrawLine(Pens.White, inner, outer);
                        string label = v.ToString("0.#", CultureInfo.InvariantCulture);
                        SizeF ls = g.MeasureString(label, font);
                        PointF lp = point(center, radius * 0.62f, a);
                        g.DrawString(label, font, Brushes.White, lp.X - ls.Width / 2, lp.Y - ls.Height / 2);
                    }
                }
            }
            using (Pen needle = new Pen(Color.OrangeRed, Math.Max(2, size / 30)))
            {
                g.DrawLine(needle, center, point(center, radius * 0.85f, angle(value) * Math.PI / 180));
            }
            g.FillEllipse(Brushes.Gray, center.X - size / 16f, center.Y - size / 16f, size / 8f, size / 8f);
        }

        private static PointF point(PointF center, float r, double a)
        {
            return new PointF(center.X + r * (float)Math.Cos(a), center.Y + r * (float)Math.Sin(a));
        }
    }
}
