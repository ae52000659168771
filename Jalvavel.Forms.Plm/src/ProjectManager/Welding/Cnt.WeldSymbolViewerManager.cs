/*
 * Draws a weld symbol inside a Windows Forms control. The constructor hooks the control's Paint
 * event. Compute stores the weld row, moves a PropertyChanged subscription onto it, rebuilds a
 * cached list of 2D paths and their bounding box, and then refreshes the control. The paint
 * handler scales the cached geometry to fit the control. Changes on the row rebuild and repaint; a
 * Color change only repaints. Dispose detaches both event handlers and releases the control.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.WeldingSymbol;
using ValvoNia.Cad.Geometry.Geometry2D;
using NormeLin.Plm.AssemblyWeld;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager.Welding
{
    public class WeldSymbolViewerManager : IDisposable
    {
        #region Constants
        /// <summary>
        /// Used in two units: as padding added to the symbol's bounding box on the arrow side in
        /// ComputePaths, and as a pixel margin around the drawing in GetScale and ToControlPoint.
        /// </summary>
        private const double BorderSize = 10d;
        #endregion

        #region Private attributes
        private Control control;
        private bool disposed;
        /// <summary>
        /// Becomes true when company options deserialize and the computation completes, even if the
        /// resulting box or paths are null; otherwise it stays false.
        /// </summary>
        private bool computed;
        private IWeldDetails weldDetails;
        /// <summary>
        /// Stored after normalisation: translated so the box's minimum corner is (0,0), mirrored,
        /// and translated back to (0,0). OnControlPaint draws nothing while this is null.
        /// </summary>
        private List<Path2D> paths;
        private BoundingBox2D boundingBox;
        private Color color = Color.Black;
        private Unite unit;
        /// <summary>
        /// ComputePaths can overwrite this with the side that the representation mode imposes. A
        /// later Compute call that passes the caller's original arrow location can then still count
        /// as a change and recompute.
        /// </summary>
        private ArrowLocation currentArrowLocation;
        private WeldingSymbolPrecisionLevel precisionLevel = WeldingSymbolPrecisionLevel.Default;
        #endregion

        #region Public constructors
        /// <summary>
        /// Nothing is drawn until Compute is called, because paths starts out null; a null control
        /// throws ArgumentNullException.
        /// </summary>
        public WeldSymbolViewerManager(Control control)
        {
            if (control == null)
                throw new ArgumentNullException();

            this.control = control;
            this.control.Paint += this.OnControlPaint;
        }
        #endregion // Public constuctors

        #region Public properties
        public bool IsDisposed
        {
            get { return this.disposed; }
        }

        public bool IsComputed
        {
            get { return this.computed; }
        }

        public Color Color
        {
            get { return this.color; }
            set
            {
                if (this.color != value)
                {
                    this.color = value;
                    // Only repaints with the new pen colour; the cached paths are reused.
                    this.control.Refresh();
                }
            }
        }

        public IWeldDetails SelectedWeldingRow
        {
            get { return this.weldDetails; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Recomputes only when the row reference or the arrow location differs from the stored
        /// ones. A call that changes only partUnit or precision is ignored. Passing null clears the
        /// geometry, so the control paints empty.
        /// </summary>
        public void Compute(IWeldDetails selectedWeldingRow, Unite partUnit = Unite.Millimeter, WeldingSymbolPrecisionLevel precision = WeldingSymbolPrecisionLevel.Default, ArrowLocation arrowLocation = ArrowLocation.Right)
        {
            if (this.weldDetails != selectedWeldingRow
                || this.currentArrowLocation != arrowLocation)
            {
                // The handler is removed from the previous row before it is replaced, so that only
                // the current row triggers rebuilds.
                if (this.weldDetails != selectedWeldingRow)
                {
                    if (this.weldDetails != null)
                        this.weldDetails.PropertyChanged -= this.OnWeldDetailsPropertyChanged;

                    this.weldDetails = selectedWeldingRow;

                    if (this.weldDetails != null)
                        this.weldDetails.PropertyChanged += this.OnWeldDetailsPropertyChanged;
                }

                this.unit = partUnit;
                this.precisionLevel = precision;
                this.currentArrowLocation = arrowLocation;
                this.ComputePaths();
                this.control.Refresh();
            }
        }

        /// <summary>
        /// Repeated calls do nothing after the first. After this, control is null, so Compute, the
        /// Color setter and a row change must not run again.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                this.control.Paint -= this.OnControlPaint;
                if (this.weldDetails != null)
                    this.weldDetails.PropertyChanged -= this.OnWeldDetailsPropertyChanged;
                this.control = null;
                this.disposed = true;
            }
        }
        #endregion

        #region Private methods
        private void ComputePaths()
        {
            this.computed = false;
            if (this.weldDetails != null)
            {
                // ToCam3D must return an AssemblyWeld instance, or the cast throws.
                WeldingSymbolManager manager = new WeldingSymbolManager((ValvoNia.Cad.Cam3D.Toolings.AssemblyWeld)this.weldDetails.ToCam3D());
                // When the company setting does not deserialize to options, nothing is computed
                // and the cleanup block below clears the paths.
                WeldingSymbolComputationOptions options = WeldingSymbolComputationOptions.Deserialize(CurrentCompany.WeldSymbolOptions);
                if (options != null)
                {
                    // The mode overrides the requested arrow side: AWS24 forces Right and ISO2553
                    // forces Left. Any other mode keeps the caller's value.
                    switch (options.Mode)
                    {
                        case WeldingSymbolRepresentationMode.AWS24:
                            this.currentArrowLocation = ArrowLocation.Right;
                            break;

                        case WeldingSymbolRepresentationMode.ISO2553:
                            this.currentArrowLocation = ArrowLocation.Left;
                            break;
                    }

                    manager.Compute(new Size(10, 10), options.Mode, this.unit, this.precisionLevel, this.currentArrowLocation);

                    Point2D origin;
                    BoundingBox2D boundingBox2D;
                    List<Path2D> _paths;
                    ArrowLocation location;

                    // The extents of this clone are widened below.
                    boundingBox2D = (BoundingBox2D)manager.GetBoundingBox().Clone();

                    origin = new Point2D(0, 0);

                    location = this.currentArrowLocation;
                    // Widens the box by BorderSize on the arrow side and puts the path origin on
                    // that widened edge, BorderSize below zero. Example: with a box X range of 0
                    // to 50 and a Right arrow, origin is (60,-10) and Max.X becomes 60.
                    if (location == ArrowLocation.Left)
                    {
                        origin = new Point2D(boundingBox2D.Min.X - BorderSize, -BorderSize);
                        boundingBox2D.Min.X -= BorderSize;
                    }
                    else if (location == ArrowLocation.Right)
                    {
                        origin = new Point2D(boundingBox2D.Max.X + BorderSize, -BorderSize);
                        boundingBox2D.Max.X += BorderSize;
                    }

                    _paths = manager.GetPaths(origin, this.currentArrowLocation);

                    if (boundingBox2D != null
                        && _paths != null)
                    {
                        Vector2D toOrigin;
                        // Shifts everything so the box's minimum corner sits at (0,0). Example: a
                        // box minimum of (-10,-10) gives a shift of (10,10).
                        toOrigin = new Vector2D(-boundingBox2D.Xmin, -boundingBox2D.Ymin);
                        boundingBox2D.Translate(toOrigin);
                        foreach (Path2D p in _paths)
                            p.Translate(toOrigin);

                        // Mirroring moves the box away from the origin, so a second translation
                        // brings its minimum back to (0,0). The paths get the same mirror and
                        // shift so they stay aligned with the box.
                        boundingBox2D.TransformBy(Mirror2D.Horizontal);
                        Vector2D afterMirror;
                        afterMirror = new Vector2D(-boundingBox2D.Xmin, -boundingBox2D.Ymin);
                        boundingBox2D.Translate(afterMirror);

                        foreach (Path2D p in _paths)
                        {
                            p.TransformBy(Mirror2D.Horizontal);
                            p.Translate(afterMirror);
                        }

                        boundingBox = boundingBox2D;
                        paths = _paths;
                    }
                    else
                    {
                        boundingBox = null;
                        paths = null;
                    }

                    this.computed = true;
                }
            }

            // Paths are cleared whenever this computation did not succeed, so a paint then draws
            // nothing.
            if (!this.computed)
            {
                boundingBox = null;
                paths = null;
                this.computed = false;
            }
        }

        /// <summary>
        /// Rebuilds with the unit, precision and arrow location stored by the last Compute, then
        /// repaints.
        /// </summary>
        private void OnWeldDetailsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.ComputePaths();
            this.control.Refresh();
        }

        /// <summary>
        /// Each curve is drawn inside its own try, so a failing curve is skipped and the rest still
        /// draw; the outer catch swallows anything else.
        /// </summary>
        private void OnControlPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            try
            {
                if (this.paths != null)
                {
                    using (Pen pen = new Pen(this.color, 2f))
                    {
                        SizeF area;
                        // The drawable area is the control size minus its Margin on each side.
                        // GetScale then reserves BorderSize inside that area.
                        area = new SizeF(this.control.Width - this.control.Margin.Left - this.control.Margin.Right
                            , this.control.Height - this.control.Margin.Top - this.control.Margin.Bottom);
                        foreach (Path2D path in this.paths)
                        {
                            foreach (ICurve2D curve in path.Curves)
                            {
                                try
                                {
                                    // Segments, arcs and circles are drawn natively; any other
                                    // curve type is drawn as a straight line from its start to its
                                    // end.
                                    if (curve.CurveType == ValvoNia.Cad.Geometry.CurveType.Segment)
                                    {
                                        Segment2D segment;
                                        segment = (Segment2D)curve;
                                        e.Graphics.DrawLine(pen, ToControlPoint(area, segment.StartPoint, this.boundingBox), ToControlPoint(area, segment.EndPoint, this.boundingBox));
                                    }
                                    else if (curve.CurveType == ValvoNia.Cad.Geometry.CurveType.Arc)
                                    {
                                        Arc2D arc;
                                        arc = (Arc2D)curve;
                                        Point2D corner;
                                        // The bounding square of the arc runs from center minus
                                        // radius, with the diameter as its side. Example: center
                                        // (20,20) and radius 5 give corner (15,15) and a 10 by 10
                                        // square, which is then scaled.
                                        corner = arc.Center - new Vector2D(arc.Radius, arc.Radius);

                                        PointF location;
                                        location = ToControlPoint(area, corner, this.boundingBox);

                                        SizeF size;
                                        size = ScaleSize(area, this.boundingBox, arc.Radius * 2, arc.Radius * 2);

                                        RectangleF rectangle;
                                        rectangle = new RectangleF(location, size);
                                        // Angles are passed in degrees as stored on the arc, after
                                        // the mirror applied in ComputePaths.
                                        e.Graphics.DrawArc(pen
                                            , rectangle
                                            , (float)arc.StartAngleInDegrees
                                            , (float)arc.AngleInDegrees);
                                    }
                                    else if (curve.CurveType == ValvoNia.Cad.Geometry.CurveType.Circle)
                                    {
                                        Circle2D circle;
                                        circle = (Circle2D)curve;

                                        PointF location;
                                        location = ToControlPoint(area, circle.Center - new Vector2D(circle.Radius, circle.Radius), this.boundingBox);

                                        SizeF size;
                                        size = ScaleSize(area, this.boundingBox, circle.Radius * 2, circle.Radius * 2);

                                        RectangleF rectangle;
                                        rectangle = new RectangleF(location, size);
                                        e.Graphics.DrawEllipse(pen
                                            , rectangle);
                                    }
                                    else
                                        e.Graphics.DrawLine(pen, ToControlPoint(area, curve.StartPoint, this.boundingBox), ToControlPoint(area, curve.EndPoint, this.boundingBox));
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Picks one uniform scale that fits the box into the area less BorderSize per side, and
        /// centres the axis with spare room. Example: an area of 220x220 and a box of 100x50 give
        /// scaleX 2 and scaleY 4, so scale is 2 and offsetY is |100-200|/2 = 50. A box with zero
        /// width or height divides by zero.
        /// </summary>
        private static double GetScale(SizeF area, BoundingBox2D box, out double offsetX, out double offsetY)
        {
            double scaleX = (area.Width - 2 * BorderSize) / box.Width;
            double scaleY = (area.Height - 2 * BorderSize) / box.Height;
            double scale = Math.Min(scaleX, scaleY);

            offsetX = 0;
            offsetY = 0;

            if (scaleY > scaleX)
                offsetY = Math.Abs(box.Height * scale - box.Height * scaleY) / 2;
            else if (scaleX > scaleY)
                offsetX = Math.Abs(box.Width * scale - box.Width * scaleX) / 2;

            return scale;
        }

        /// <summary>
        /// The offsets are discarded because a length has no position. The result is rounded
        /// through float before returning as double.
        /// </summary>
        private static double ScaleLength(SizeF area, BoundingBox2D box, double length)
        {
            double offsetX;
            double offsetY;
            double scale = WeldSymbolViewerManager.GetScale(area, box, out offsetX, out offsetY);
            return (float)(length * scale);
        }

        /// <summary>
        /// Scales a width and height with the shared factor; no offset is added because this is a
        /// size, not a position.
        /// </summary>
        private static SizeF ScaleSize(SizeF area, BoundingBox2D box, double width, double height)
        {
            double offsetX;
            double offsetY;
            double scale = GetScale(area, box, out offsetX, out offsetY);

            return new SizeF((float)(width * scale)
                                , (float)(height * scale));
        }

        /// <summary>
        /// Maps a normalised point into control pixels. Continuing the GetScale example, point
        /// (100,50) maps to x = 200+10+0 = 210 and y = 100+10+50 = 160, which centres the
        /// 100-pixel-high drawing vertically.
        /// </summary>
        private static PointF ToControlPoint(SizeF area, Point2D point, BoundingBox2D box)
        {
            double offsetX;
            double offsetY;
            double scale = GetScale(area, box, out offsetX, out offsetY);
            double x;
            x = (point.X * scale) + BorderSize + offsetX;
            double y;
            y = (point.Y * scale) + BorderSize + offsetY;
            return new PointF((float)x, (float)y);
        }
        #endregion

    }
}
