/*
 * Section is a Windows Forms control that holds either a straight segment between two points or a
 * circle given by a center and a nonzero radius, plus a color and line width. The constructors
 * pick the shape and set Location once: the segment midpoint or the circle's rightmost point.
 * TestHit uses the radius to choose between the two hit tests, both widened by hitTestWidth.
 * SelectLine switches the color and width between the selected and unselected styles.
 */
namespace ElnoRa
{
    using ValvoNia.Cad.Scribing;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class Section: Control
    {
        #region properties

        public PointF StartPoint { get => startP; set => startP = value; }
        public PointF EndPoint { get => endP; set => endP = value; }
        public System.Drawing.Color Color { get => color; set => color = value; }
        public int LineSize { get => lineSize; set => lineSize = value; }
        public ScribingLine ScribingLine { get => scribingLine; set => scribingLine = value; }
        public double Radius { get => radius; set{ if(radius != value) radius = value; } }


        #endregion

        #region fields
        /// <summary>
        /// Hit tolerance in the same units as the points; both hit tests use it as a margin.
        /// </summary>
        private int hitTestWidth = 10;
        private System.Drawing.Color unSelectedLineColor = System.Drawing.Color.LightGray;
        private System.Drawing.Color selectedLineColor = System.Drawing.Color.Yellow;
        private int unSelectedSize = 1;
        private int selectedSize = 2;
        private PointF startP;
        private PointF endP;
        private System.Drawing.Color color;
        private int lineSize;
        private ScribingLine scribingLine;
        private double radius;

        #endregion

        public Section(PointF startP, PointF endP)
        {
            this.startP = startP;  
            this.endP = endP;
            color = unSelectedLineColor;
            // Rounds with Convert.ToInt32, which rounds halves to even: for (0,0) to (10,5) the
            // midpoint (5, 2.5) becomes (5, 2).
            Location = new Point(Convert.ToInt32((this.startP.X + this.endP.X) / 2), Convert.ToInt32((this.startP.Y + this.endP.Y) / 2 ));
            radius = 0;
            lineSize = unSelectedSize;
        }
        public Section(PointF centerP, double radius)
        {
            startP = centerP;
            endP = centerP;
            color = unSelectedLineColor;
            // The center stays in both StartPoint and EndPoint, so only radius tells this shape
            // apart from a zero-length segment.
            Location = new Point(Convert.ToInt32(startP.X+radius), Convert.ToInt32(startP.Y));
            this.radius = radius;
            lineSize = unSelectedSize;
        }

        /// <summary>
        /// Tests that the point near the line
        /// </summary>
        public bool TestHit (PointF point)
        {
            // Any nonzero radius, negative included, selects the circle test.
            if (Math.Abs(radius) > 0)
                return CircleHit(point);
            else
                return LineHit(point);
        }

        private bool LineHit(PointF point)
        {
            bool pY = false;

            bool horizontal =false;
            // The test is the segment's bounding box grown by hitTestWidth on every side, not the
            // distance to the line: for (0,0) to (100,100), the point (90,10) counts as a hit.
            if (startP.X > endP.X)
                horizontal = (point.X < startP.X + hitTestWidth && point.X > endP.X-hitTestWidth );        //also left side
            else if (startP.X <= endP.X)
                horizontal = (point.X > startP.X - hitTestWidth && point.X < endP.X + hitTestWidth);  //right side

            if (startP.Y > endP.Y)
                pY = (point.Y < startP.Y + hitTestWidth && point.Y > endP.Y - hitTestWidth);     //also top side
            else if (startP.Y <= endP.Y)
                pY = (point.Y > startP.Y - hitTestWidth && point.Y < endP.Y + hitTestWidth);  //also down side

            return horizontal && pY;
        }
        private bool CircleHit(PointF point)
        {
            // The hit zone is a ring of width 2·hitTestWidth around the circumference: with radius
            // 50, a point 45 from the center gives |45−50| = 5 < 10, a hit.
            return Math.Abs(Math.Sqrt(Math.Pow((startP.X - point.X), 2) + Math.Pow((startP.Y -point.Y),2)) - radius) < hitTestWidth;
        }
       

        /// <summary>
        /// Select this object 
        /// </summary>
        /// <param name="select"> otherwise deselect</param>
        public void SelectLine(bool select)
        {
            // Only the stored width and Color change here.
            if (select)
            {
                lineSize = selectedSize;
                Color = selectedLineColor;
            }
            else
            {
                lineSize = unSelectedSize;
                Color = unSelectedLineColor;
            }
        }

    }
}
