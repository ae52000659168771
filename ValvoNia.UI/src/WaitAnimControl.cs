/*
 * Draws a spinning wait indicator: eight ellipses set on a ring around the control's center, each
 * filled blue at its own transparency and outlined in black. A timer fires every 200 ms, shifts
 * the transparency array by one place and repaints, so the brightest ellipse appears to travel
 * around the ring. The geometry is computed by ResolveRects and then ResolveSegments, in that
 * order, because segment positions depend on the square and center found first. OnResize
 * recomputes both, and OnPaint clips the control to a circle, paints a faint dark background and
 * draws every segment.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValvoNia.UI
{
    public class WaitAnimControl : Control
    {
        // Размер сегмента относительно виджета. Должно быть в интервале (0,1).
        private const float SegmentSizeRel = 0.6f;
        // Относительный размер одного '.' в интервале (0,1)
        private const float DotSizeRel = 0.03f;

        // Квадрат со стороной min(Width, Height)
        private RectangleF m_segmentSizeResolved;
        // Центр всего виджета
        private PointF m_centerPointResolved;

        // Массив точек, по которым отрисовываются "сегменты" ожидания
        private PointF[] m_segmentsResolved;
        // Прозрачность каждого сегмента
        private int[] m_segmentsAlphaChannels;

        private Timer m_timer;

        // Текущий активный сегмент
        private int m_currentSegment;

        public WaitAnimControl()
        {
            // Custom painting with double buffering avoids flicker on the five repaints per second
            // that the timer causes.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);

            m_timer = new Timer { Interval = 200 };
            m_timer.Tick += OnTimeout;
            m_currentSegment = 0;
            // ResolveRects must run before ResolveSegments, because the positions use the square
            // and center it stores. Both must run before the first Tick, which reads the arrays.
            ResolveRects();
            ResolveSegments(8);

            DoubleBuffered = true;
            m_timer.Start();
            // Setting Size raises OnResize, which recomputes the geometry for 300x300 and replaces
            // the values computed above from the default size.
            Size = new Size(300, 300);
        }

        /// <summary>
        /// One tick moves the pattern one step, so with 8 segments and a 200 ms interval a full
        /// turn takes 1.6 s.
        /// </summary>
        void OnTimeout(object sender, EventArgs e)
        {
            // Меняем активный сегмент по кругу
            if (m_currentSegment + 1 >= m_segmentsResolved.Length)
            {
                m_currentSegment = 0;
            }
            else
            {
                m_currentSegment++;
            }

            // Сдвигаем «хвост» сегментов по кругу
            var first = m_segmentsAlphaChannels[0];
            for (var i = 0; i < m_segmentsAlphaChannels.Length; ++i)
            {
                if (i == m_segmentsAlphaChannels.Length - 1)
                {
                    m_segmentsAlphaChannels[i] = first;
                }
                else
                {
                    m_segmentsAlphaChannels[i] = m_segmentsAlphaChannels[i + 1];
                }
            }
            Invalidate();
        }

        void ResolveRects()
        {
            var size = Size;
            // Нам нужен квадрат, чтобы круг исказился в эллипс,
            // вычисляем длину стороны этого квадрата

            // Пытаемся сделать квадрат чтобы его было видно целиком
            var len = Math.Min(size.Height, size.Width);
            float xoffset = 0;
            float yoffset = 0;

            if (size.Width < size.Height)
            {
                xoffset = 0;
                yoffset = (Math.Max(size.Height, size.Width) - len) / 2.0f;
            }
            else if (size.Width != size.Height)
            {
                xoffset = (Math.Max(size.Height, size.Width) - len) / 2.0f; ;
                yoffset = 0;
            }

            m_segmentSizeResolved =
                new RectangleF(xoffset, yoffset, len, len);

            // The center uses the full control size, so it is also the center of the offset
            // square.
            m_centerPointResolved = new PointF(size.Width / 2.0f, size.Height / 2.0f);
        }

        PointF ResolveSingleSegmentPosition(float angle)
        {
            if (Math.Abs(angle) >= 360)
            {
                var whole = angle % 360;
                angle -= whole * 360;
            }

            // Промежуточная точка на эллипсе, на оном центр сегментов
            var arcAngle = (angle * Math.PI) / 180.0f;

            // The ring radius is 0.6 of half the square's side, which is 90 px for a 300x300
            // control.
            var len = SegmentSizeRel * (m_segmentSizeResolved.Width / 2.0f);

            // Sine drives x and cosine drives y. Because screen y grows downward, angle 0 lies
            // straight below the center and 90 lies to its right.
            var ax = (float)Math.Sin(arcAngle) * len + m_centerPointResolved.X;
            var ay = (float)Math.Cos(arcAngle) * len + m_centerPointResolved.Y;

            return new PointF(ax, ay);
        }

        PointF[] ResolveSegments(int num)
        {
            // For a non-positive count the method returns null and leaves the existing arrays as
            // they are.
            if (num <= 0) return null;

            // Делить целое число на целое и зная, что неизбежны потери -
            // Глупость или вдохновение?
            var deg = 360 / num;

            m_segmentsResolved = new PointF[num];
            m_segmentsAlphaChannels = new int[num];

            var i = 0;
            do
            {
                m_segmentsResolved[i] = ResolveSingleSegmentPosition((float)deg * i);

                // Alpha falls by 42 per index and is clamped at 0. For 8 segments this gives 255,
                // 213, 171, 129, 87, 45, 3 and 0.
                m_segmentsAlphaChannels[i] = (255 - (i * 42) < 0) ? 0 : 255 - i * 42;
                i++;
            } while (i < num);

            // Callers ignore the return value and read the fields directly.
            return m_segmentsResolved;
        }

        void DrawSegment(Graphics p, PointF pos, float angle, bool fill, int alpha)
        {
            // Координаты сегмента
            var segmentSize = DotSizeRel * (float)m_segmentSizeResolved.Height;

            using (Pen pen = new Pen(Brushes.Black))
            using (Matrix m = new Matrix())
            {
                // Rotating about pos turns the ellipse in place without moving its center.
                m.RotateAt(angle, pos);

                var rect = new RectangleF(pos.X - segmentSize, pos.Y - segmentSize * 4, 2 * segmentSize,
                    2 * segmentSize * 4);

                // Выставить "матрицу трансофрмации", теперь все рисуемые примитивы
                // будут проецироваться
                p.Transform = m;

                // Объект готов, отрисовываем

                if (fill)
                {
                    // Both gradient colors are the same, so the fill is solid blue at the given
                    // alpha.
                    using (LinearGradientBrush lb = new LinearGradientBrush(rect, Color.FromArgb(alpha, Color.Blue), Color.FromArgb(alpha, Color.Blue), 270))
                        p.FillEllipse(lb, rect);
                }
                else
                {
                    p.DrawEllipse(pen, rect);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            ResolveRects();
            // The square, the center and the positions all depend on Size. This also resets the
            // alpha array to its starting pattern.
            ResolveSegments(8);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Сглаживание и т.п.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            // Сначала надо выставить правильную форму окну, дальше уже отрисовка
            {
                using (var path = new GraphicsPath())
                {
                    path.AddEllipse(m_segmentSizeResolved);
                    // Region clips the control to the circle inscribed in the square, so the
                    // corners outside it are not shown.
                    Region = new Region(path);
                }
            }

            // Полупрозрачный фон
            var backColor = Color.FromArgb(20, Color.Black);
            RectangleF backRect = new Rectangle(new Point(), Size);
            using (var backBrush = new LinearGradientBrush(backRect, backColor, backColor, 270.0f))
            {
                e.Graphics.FillRectangle(backBrush, backRect);
            }

            for (var i = 0; i < m_segmentsResolved.Length; ++i)
            {
                var alpha = m_segmentsAlphaChannels[i];

                // The -45 step equals 360/8 from ResolveSegments(8), so each ellipse's long axis
                // lies along its radius. The fill is drawn first and the opaque outline on top of
                // it.
                DrawSegment(e.Graphics, m_segmentsResolved[i], -45.0f * i, true, alpha);
                DrawSegment(e.Graphics, m_segmentsResolved[i], -45.0f * i, false, 255);
            }

        }

        protected override void Dispose(bool disposing)
        {
            // The null check lets a repeated Dispose call skip the timer. Removing the handler
            // stops any further Tick from calling into this control.
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Tick -= OnTimeout;
                m_timer.Dispose();
                m_timer = null;
            }
            base.Dispose(disposing);
        }
    }
}
