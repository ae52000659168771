// Stand-in for DevComponents.Instrumentation.GaugeControl of the DevComponents gauge library
// (not served by any registry): a control holding its frame, scales and items; it draws each round scale
// plainly (an arc from 0 to MaxValue, a line per visible pointer) and each numeric indicator's value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.Instrumentation
{
    public class GaugeControl : Control, ISupportInitialize
    {
        public GaugeFrame Frame { get; } = new GaugeFrame();

        public GenericCollection<GaugeItem> GaugeItems { get; } = new GenericCollection<GaugeItem>();

        public GenericCollection<GaugeCircularScale> CircularScales { get; } = new GenericCollection<GaugeCircularScale>();

        public string LicenseKey { get; set; } = "";

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int side = Math.Min(ClientSize.Width, ClientSize.Height) - 2;
            if (side <= 0)
                return;
            Rectangle dial = new Rectangle((ClientSize.Width - side) / 2, (ClientSize.Height - side) / 2, side, side);
            PointF centre = new PointF(dial.X + side / 2f, dial.Y + side / 2f);
            foreach (GaugeCircularScale scale in CircularScales)
            {
                // The scale runs clockwise over 270 degrees, starting at the bottom left.
                e.Graphics.DrawArc(Pens.Gray, dial, 135, 270);
                foreach (GaugePointer pointer in scale.Pointers)
                {
                    if (!pointer.Visible || scale.MaxValue == 0 || double.IsNaN(pointer.Value))
                        continue;
                    double angle = (135 + 270 * Math.Max(0, Math.Min(1, pointer.Value / scale.MaxValue))) * Math.PI / 180;
                    float length = side / 2f * (pointer.Length > 0 ? pointer.Length * 2 : 0.8f);
                    using (Pen pen = new Pen(pointer.FillColor.Color2.IsEmpty ? Color.Black : pointer.FillColor.Color2, 2))
                        e.Graphics.DrawLine(pen, centre, new PointF(centre.X + (float)(length * Math.Cos(angle)), centre.Y + (float)(length * Math.Sin(angle))));
                }
            }
            foreach (GaugeItem item in GaugeItems)
            {
                NumericIndicator indicator = item as NumericIndicator;
                if (indicator == null || !indicator.Visible)
                    continue;
                string text = indicator.Value.ToString(indicator.FormatString);
                using (Brush brush = new SolidBrush(indicator.DigitColor.IsEmpty ? ForeColor : indicator.DigitColor))
                    e.Graphics.DrawString(text, Font, brush, centre.X - e.Graphics.MeasureString(text, Font).Width / 2, dial.Bottom - side / 4f);
            }
        }
    }
}
