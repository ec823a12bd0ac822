// Stand-in for the pendant SDK's arc welding analog meter (ABB.Robotics.Processes.Arc): a control drawing a scale image, a title and a needle.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ABB.Robotics.Processes.Arc
{
    /// <summary>
    /// Repaints from its properties on every change: the image stretched over the control, the
    /// title two thirds down, and a needle whose angle clamps Value into MinLevel..MaxLevel,
    /// pointing left when the span is not positive.
    /// </summary>
    public class ArcCtrlAnalogMeter : Control
    {
        private Image image;
        private string title = "";
        private Font titleFont;
        private double min, max = 100, value;

        public ArcCtrlAnalogMeter()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            Size = new Size(200, 200);
        }

        public Image Image { get { return image; } set { image = value; Invalidate(); } }
        public string Title { get { return title; } set { title = value ?? ""; Invalidate(); } }
        public Font TitleFont { get { return titleFont ?? Font; } set { titleFont = value; Invalidate(); } }
        public double MinLevel { get { return min; } set { min = value; Invalidate(); } }
        public double MaxLevel { get { return max; } set { max = value; Invalidate(); } }
        public double Value { get { return value; } set { this.value = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            if (image != null) g.DrawImage(image, ClientRectangle);
            TextRenderer.DrawText(g, title, TitleFont, new Rectangle(0, Height * 2 / 3, Width, Height / 5), ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            // The needle sweeps from left (MinLevel) to right (MaxLevel) over the upper half.
            double span = max - min;
            double f = span > 0 ? Math.Max(0, Math.Min(1, (value - min) / span)) : 0;
            double angle = Math.PI * (1 - f);
            PointF c = new PointF(Width / 2f, Height * 0.6f);
            float r = Math.Min(Width, Height) * 0.45f;
            PointF tip = new PointF(c.X + (float)(r * Math.Cos(angle)), c.Y - (float)(r * Math.Sin(angle)));
            using (Pen p = new Pen(Color.Red, 2f)) g.DrawLine(p, c, tip);
            g.FillEllipse(Brushes.Black, c.X - 4, c.Y - 4, 8, 8);
            base.OnPaint(e);
        }
    }
}
