/*
 * Applies the pending plane transformation to every entity once modelling finishes and raises
 * ModelerCompleted, draws small screen-space markers and arrows through the render context, fits
 * the view while leaving out very long curves, and builds and dispatches the viewport context
 * menu. Each marker helper sets the wireframe colour and then draws outlines sized around a centre
 * point, with size as the full width. Context-menu buttons carry a Tuple<Type, Enum> tag, and the
 * click handler turns it into event args that go first to ExecuteContextMenuAction and then to the
 * contextMenuButtonClic subscribers.
 */
using Point = System.Drawing.Point;
using System;
using System.Collections.Generic;
using ValvoNia.UI;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using Jalvavel.Fnc;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Engines;
using Point3D = devDept.Geometry.Point3D;
using Point2D = devDept.Geometry.Point2D;
using ValvoNia.Cad.Geometry;
using Jalvavel.Graphics;
using devDept.Eyeshot.Translators;
using Utility = devDept.Geometry.Utility;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        /// <summary>
        /// Regen runs after the transform and before Refresh so that the moved geometry is rebuilt
        /// before the repaint. The event is raised whether or not a transformation was pending, and
        /// always after the entities have moved.
        /// </summary>
        protected virtual void OnModelerCompleted()
        {
            if (_currentPlaneTransformation != null)
            {
                foreach (var entity in Entities)
                {
                    entity.TransformBy(_currentPlaneTransformation);
                }
                Entities.Regen();
                Refresh();
            }
            if (ModelerCompleted != null)
                ModelerCompleted.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Draws a square outline of side size centred on the point. For size 10 at (100, 50), the
        /// loop runs (95,45), (105,45), (105,55), (95,55), and DrawLineLoop closes it back to the
        /// first corner.
        /// </summary>
        protected void DrawGarlavel(Point point2D, Color color, double size = 10.0)
        {
            double num = (double)point2D.X + size / 2.0;
            double num2 = (double)point2D.Y + size / 2.0;
            double x = (double)point2D.X - size / 2.0;
            double y = (double)point2D.Y - size / 2.0;
            Point3D pA = new Point3D(x, num2);
            Point3D pB = new Point3D(num, num2);
            Point3D pC = new Point3D(num, y);
            Point3D pD = new Point3D(x, y);
            base.RenderContext.SetColorWireframe(color);
            base.RenderContext.DrawLineLoop(pD, pC, pB, pA);
        }

        protected void DrawTriangle(Point point2D, Color color, double size = 10.0)
        {
            double num = (double)point2D.X + size / 2.0;
            double num2 = (double)point2D.Y + size / 2.0;
            double x = (double)point2D.X - size / 2.0;
            double y = (double)point2D.Y - size / 2.0;
            // Apex at top centre, base across the bottom edge, all within the same size-by-size
            // box as DrawGarlavel.
            Point3D pA = new Point3D((double)point2D.X, num2);
            Point3D pB = new Point3D(num, y);
            Point3D pC = new Point3D(x, y);
            base.RenderContext.SetColorWireframe(color);
            // The loop closes from the apex back to the bottom-left corner, so three points give
            // all three sides.
            base.RenderContext.DrawLineLoop(pC, pB, pA);
        }

        /// <summary>
        /// Approximates the circle with 36 vertices at 0, 10, …, 350 degrees and radius size/2, and
        /// the loop closes 350 back to 0. For size 10 at (100, 50), i = 90 gives (100, 55).
        /// </summary>
        protected void DrawCircle(Point point2D, Color color, double size = 10.0)
        {
            List<Point3D> list = new List<Point3D>();
            double num = default(double), num2 = default(double);
            for (int i = 0; i < 360; i += 10)
            {
                num2 = Utility.DegToRad(i);
                double x = ((double)point2D.X + size / 2.0 * Math.Cos(num2));
                num = ((double)point2D.Y + size / 2.0 * Math.Sin(num2));
                Point3D item = new Point3D(x, num);
                list.Add(item);
            }
            base.RenderContext.SetColorWireframe(color);
            base.RenderContext.DrawLineLoop(list.ToArray());
        }

        /// <summary>
        /// Draws an X, not a plus: each two-point line loop is one diagonal of the size-by-size
        /// box, bottom-left to top-right and top-left to bottom-right.
        /// </summary>
        protected void DrawCross(Point point2D, Color color, double size = 10.0)
        {
            double num = (double)point2D.X + size / 2.0;
            double num2 = (double)point2D.Y + size / 2.0;
            double x = (double)point2D.X - size / 2.0;
            double y = (double)point2D.Y - size / 2.0;
            Point3D point3D = new Point3D(x, num2);
            Point3D point3D2 = new Point3D(num, num2);
            Point3D point3D3 = new Point3D(num, y);
            Point3D point3D4 = new Point3D(x, y);
            base.RenderContext.SetColorWireframe(color);
            base.RenderContext.DrawLineLoop(point3D4, point3D2);
            base.RenderContext.DrawLineLoop(point3D, point3D3);
        }

        /// <summary>
        /// Angles are whole degrees. There is one line segment per degree from startAngle up to
        /// endAngle, so nothing is drawn when endAngle &lt;= startAngle. For start 0 and end 90
        /// with size 10 at (100, 50), 90 segments run from (105, 50) to (100, 55).
        /// </summary>
        protected void DrawArc(Point point2D, Color color, int startAngle, int endAngle, double size = 10.0)
        {
            double num = default(double), startAngle2 = default(double);
            base.RenderContext.SetColorWireframe(color);
            for (int i = startAngle; i < endAngle; i++)
            {
                startAngle2 = Utility.DegToRad(i);
                double x = ((double)point2D.X + size / 2.0 * Math.Cos(startAngle2));
                num = ((double)point2D.Y + size / 2.0 * Math.Sin(startAngle2));
                Point3D point3D = new Point3D(x, num);
                startAngle2 = Utility.DegToRad(i + 1);
                double x2 = ((double)point2D.X + size / 2.0 * Math.Cos(startAngle2));
                num = ((double)point2D.Y + size / 2.0 * Math.Sin(startAngle2));
                Point3D point3D2 = new Point3D(x2, num);
                base.RenderContext.DrawLine(point3D, point3D2);
            }
        }

        /// <summary>
        /// Draws a vertical stroke centred on the point and a horizontal stroke of the same length
        /// across its lower end, so the two form an inverted T.
        /// </summary>
        protected void DrawPerpendicular(Point point2D, Color color, double size = 10.0)
        {
            base.RenderContext.SetColorWireframe(color);
            base.RenderContext.DrawLine(new Point2D((double)point2D.X, (double)point2D.Y + size / 2.0), new Point2D((double)point2D.X, (double)point2D.Y - size / 2.0));
            base.RenderContext.DrawLine(new Point2D((double)point2D.X - size / 2.0, (double)point2D.Y - size / 2.0), new Point2D((double)point2D.X + size / 2.0, (double)point2D.Y - size / 2.0));
        }

        /// <summary>
        /// No colour is set here, so the shaft and head use whatever wireframe colour is current.
        /// </summary>
        protected void DrawArrow(Point3D startPoint, Point3D endPoint, double arrowSize)
        {
            Line line = new Line(((Point2D)startPoint).Clone() as Point3D, ((Point2D)endPoint).Clone() as Point3D);
            // A quarter turn about the drafting plane's Z axis at endPoint leaves endPoint fixed
            // and makes the line perpendicular to the shaft. After Reverse, the line starts at
            // endPoint.
            line.Rotate(Math.PI / 2.0, draftingPlane.AxisZ, endPoint);
            line.Reverse();
            // The parameters +arrowSize and -arrowSize pick base corners on either side of
            // endPoint along the perpendicular.
            Point3D point3D2 = line.PointAt(arrowSize);
            Point3D point3D3 = line.PointAt(0.0 - arrowSize);
            Line line2 = new Line(((Point2D)point3D2).Clone() as Point3D, ((Point2D)point3D3).Clone() as Point3D);
            // Turning the base by -60 degrees about its first corner moves its far end to the
            // third vertex of an equilateral triangle on that base.
            line2.Rotate(ValvoNia.Cad.Geometry.Utility.DegreesToRadians(-60.0), draftingPlane.AxisZ, point3D2);
            Point3D point3D = (((Point2D)line2.EndPoint).Clone() as Point3D);
            base.RenderContext.DrawLine(startPoint, endPoint);
            base.RenderContext.DrawTriangles2D(new Point3D[] { point3D2, point3D3, point3D });
        }

        /// <summary>
        /// Curves of length 99998 or more are left out of the fit. When nothing remains, the view
        /// is left unchanged.
        /// </summary>
        public override void ZoomFit()
        {
            IList<Entity> list = (from e in base.Entities
                                  where (!(e is ICurve)) || e is ICurve && ((ICurve)e).Length() < 99998.0
                                  select e).ToList();
            if (list.Count > 0)
            {
                double num = 0.08;
                // The margin is 8% of the smaller viewport dimension. For an 800 by 600 viewport,
                // min(48, 64) gives 48.
                int num2 = (int)Math.Min((double)base.Size.Height * num, (double)base.Size.Width * num);
                base.ZoomFit(list, false, num2);
            }
        }

        /// <summary>
        /// Edit and Delete are added only when selection is active and the default menu is shown.
        /// Copy and Rotate are added only in draft mode and only when at least one entity is
        /// selected.
        /// </summary>
        protected virtual void AddContextMenuButtons()
        {
            _btnAddItem.BeginGroup = false;
            if (ActivateSelection)
            {
                if (showDefaultContextMenu)
                {
                    AddContextMenuAction(typeof(ViewportActionRequest), ViewportActionRequest.Edit, true);
                    AddContextMenuAction(typeof(ViewportActionRequest), ViewportActionRequest.Delete, false);
                }
            }
            if (ActivateDraft)
            {
                if (Entities.Where(e => e.Selected).Count() > 0)
                {
                    AddContextMenuAction(typeof(ViewportActionRequest), ViewportActionRequest.Copy, false);
                    AddContextMenuAction(typeof(ViewportActionRequest), ViewportActionRequest.Rotate, false);
                }
            }
        }

        /// <summary>
        /// Only Copy and Rotate are handled here, by switching the draft mode. Other
        /// ViewportActionRequest values and other enum types pass through untouched, which leaves
        /// them to overrides or to event subscribers.
        /// </summary>
        protected virtual void ExecuteContextMenuAction(ViewportContextMenuButtonActionEventArgs e)
        {
            if (e.ActionEnum is ViewportActionRequest)
            {
                ViewportActionRequest action = (ViewportActionRequest)e.ActionEnum;
                if (action == ViewportActionRequest.Copy)
                {
                    ((IGraphicDraft)this).EnableDraft(DraftMode.Copy);
                }
                else if (action == ViewportActionRequest.Rotate)
                {
                    ((IGraphicDraft)this).EnableDraft(DraftMode.Rotate);
                }
            }
        }

        #region Private functions
        private void ButtonItem1_Click(object sender, EventArgs e)
        {
            // Buttons whose tag is not a Tuple<Type, Enum> with both items set are ignored.
            Tuple<Type, Enum> t = (sender as ButtonItem).Tag as Tuple<Type, Enum>;
            if (t != null && t.Item1 != null && t.Item2 != null)
            {
                ViewportContextMenuButtonActionEventArgs e1 = null;
                // Without box selection the action targets only _selectedEntity; with it, every selected
                // entity is passed.
                if (!selectionByBoxEnabled)
                    e1 = new ViewportContextMenuButtonActionEventArgs(t.Item1, t.Item2, new List<Entity>() { _selectedEntity });
                else
                    e1 = new ViewportContextMenuButtonActionEventArgs(t.Item1, t.Item2, Entities.Where(en => en.Selected).ToList());
                // The action runs before the contextMenuButtonClic event fires, so subscribers see
                // any draft mode it enabled.
                ExecuteContextMenuAction(e1);
                if (contextMenuButtonClic != null)
                {
                    if (e1 != null)
                        contextMenuButtonClic.Invoke(sender, e1);
                }
            }
        }
        #endregion
    }
}
