/*
 * Handles drafting for the viewport: it exposes the context-menu, menu-open and box-cancel events,
 * switches the draft mode, and builds preview and final curves from the clicked points.
 * EnableDraft resets the drafting state, ends any dimensioning or box selection, reports the mode
 * being replaced, then sets the action mode and an empty _draftCurve for the new mode. The
 * Selecting methods draw a live preview from _assistedPoints plus assistedMouseLocation. The
 * matching Recalculate methods rebuild _draftCurve and report whether the shape is closed and
 * complete. Every IGraphicDraft member here does nothing unless ActivateDraft is true.
 */
using ElnoRa.Graphics.Drafter.DrafterInput;
using ElnoRa.Graphics.Engines;
using ElnoRa.Graphics.Tools;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport, IGraphicEyeshotModeler, IGraphicDimensioning, IGraphicAnalysis, IGraphicSelector, IGraphicDraft, IGraphicConverter, IGraphicComputer
    {
        #region Events
        private ViewportContextMenuButtonEventHandler contextMenuButtonClic;
        /// <summary>
        /// Event occured when a context menu button is clicked.
        /// </summary>
        public event ViewportContextMenuButtonEventHandler ContextMenuButtonClic
        {
            add { contextMenuButtonClic += value; }
            remove { contextMenuButtonClic -= value; }
        }

        private System.EventHandler contextMenuOpen;
        /// <summary>
        /// Event occured when context menu is opened.
        /// </summary>
        public event System.EventHandler ContextMenuOpen
        {
            add { contextMenuOpen += value; }
            remove { contextMenuOpen -= value; }
        }

        /// <summary>
        /// Raised by EnableDraft when a draft-mode change ends an active box selection.
        /// </summary>
        private EventHandler selectionByBoxCancelled;
        /// <summary>
        /// Event occured when selection by box is cancelled. (Escape for example)
        /// </summary>
        public event EventHandler SelectionByBoxCancelled
        {
            add { selectionByBoxCancelled += value; }
            remove { selectionByBoxCancelled -= value; }
        }
        #endregion

        /// <summary>
        /// False here, so a derived viewport must override it to true; otherwise EnableDraft
        /// changes nothing and GetPointList returns null.
        /// </summary>
        public virtual bool ActivateDraft
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Enable Draft Mode 
        /// </summary>
        /// <param name="draftMode"></param>
        void IGraphicDraft.EnableDraft(DraftMode draftMode)
        {
            // When drafting is inactive, nothing is reset, no event is raised and draftMode keeps
            // its old value.
            if (this.ActivateDraft)
            {
                _draftCurve = null;
                // The clicked points are cleared for every mode, Rotate and Copy included; only
                // _modelEntities is kept for those two.
                _assistedPoints.Clear();

                this.ActivateSnapPointsFree = false;

                // Rotate and Copy keep the _modelEntities collection, so a rotate or copy can run on what it
                // already holds.
                if (DraftMode.Rotate != draftMode && DraftMode.Copy != draftMode)
                {
                    _modelEntities.Clear();
                }

                // Reset first so that NONE ends in the default mode; any other mode overwrites
                // ActionMode further down.
                this.ActionMode = DefaultActionMode;

                // Mode input loading.
                this._drafterInputManager.LoadInput(draftMode);


                // Drafting and dimensioning are kept exclusive: an active dimensioning action is
                // ended through the IGraphicDimensioning property.
                if (DimensioningActivated && this.dimensioningAction != DimensioningAction.None)
                {
                    ((IGraphicDimensioning)this).DimensioningAction = DimensioningAction.None;
                }

                // Any box selection in progress is ended and its listeners are told. Eraser turns
                // box selection back on a few lines later.
                if (this.selectionByBoxEnabled)
                {
                    this.selectionByBoxEnabled = false;
                    this.ActionMode = this.DefaultActionMode;
                    this.selectionByBoxCancelled?.Invoke(this, new EventArgs());
                }

                // The cancel event reports the old mode, so it must be raised before draftMode is
                // overwritten. Switching from NONE raises nothing.
                if (this.draftMode != DraftMode.NONE)
                {
                    this.DraftModeCancelled?.Invoke(this, new DraftModeCancelledEventArgs(this.draftMode));
                }

                // Selecting the mode that is already active still raises a cancel event for it
                // first.
                this.draftMode = draftMode;

                // For NONE, ActionMode stays at DefaultActionMode and _draftCurve stays null.
                if (draftMode != DraftMode.NONE)
                {
                    // The eraser works through box selection and gets no preview curve, so _draftCurve
                    // stays null.
                    if (draftMode == DraftMode.Eraser)
                    {
                        selectionByBoxEnabled = true;
                        ActionMode = actionType.SelectVisibleByBox;
                    }
                    else
                    {
                        ActionMode = actionType.Selecting;

                        if (draftMode == DraftMode.Line)
                        {
                            // Only Line gets free snap points; every other mode keeps the false
                            // value set at the top.
                            this.ActivateSnapPointsFree = true;
                        }

                        _draftCurve = new CompositeCurve();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live BindingList, so callers see later additions and the Clear in
        /// EnableDraft. Returns null when drafting is inactive.
        /// </summary>
        BindingList<Point3D> IGraphicDraft.GetPointList()
        {
            if (this.ActivateDraft)
            {
                return _assistedPoints;
            }
            return null;
        }

        #region Draft CompositeCurve Methods

        /// <summary>
        /// _draftCurve is replaced on every call and becomes null when fewer than two points exist.
        /// </summary>
        private bool RecalculateCompositeCurveClose()
        {
            this._draftCurve = GetCompositeCurveClose();

            // An open polyline returns false even when _draftCurve has been rebuilt.
            return this._draftCurve != null && this._draftCurve.IsClosed;
        }

        private void CompositeCurveSelecting()
        {
            // With no clicked point nothing is drawn. Otherwise the committed chain is drawn as
            // last rebuilt by RecalculateCompositeCurveClose, plus a rubber-band segment from the
            // last point to the cursor.
            if (this._assistedPoints.Count >= 1)
            {
                DrawEntity(_draftCurve);
                DrawEntity(new Line(this._assistedPoints.Last(), this.assistedMouseLocation));
            }
        }

        /// <summary>
        /// Joins consecutive points with lines and never adds a segment from the last point back to
        /// the first. For points A, B, C the chain is AB, BC, so it closes only when the user
        /// clicks back onto the start point. Returns null for zero or one point.
        /// </summary>
        private CompositeCurve GetCompositeCurveClose()
        {
            int indice = 1;

            Line ln;

            CompositeCurve compositeCurve = null;

            if (this._assistedPoints.Count > 1)
            {
                compositeCurve = new CompositeCurve();

                for (; indice < _assistedPoints.Count; indice++)
                {
                    ln = new Line(this._assistedPoints[indice - 1], this._assistedPoints[indice]);

                    compositeCurve.CurveList.Add(ln);
                }
            }
            return compositeCurve;
        }
        #endregion

        #region Draft Circle
        /// <summary>
        /// The XOR accepts exactly one way of giving the radius. Two points with no typed radius
        /// gives true, and so does one point with a typed radius. Two points plus a typed radius
        /// gives true XOR true, which is false.
        /// </summary>
        private bool RecalculateCircleClose()
        {
            this._draftCurve = GetCircleCloseCompositeCurve();

            return this._draftCurve != null && this._draftCurve.IsClosed
                && ((_assistedPoints.Count > 1) ^ (_assistedPoints.Count > 0 && this._drafterInputManager != null && this._drafterInputManager.CircleRadiusValue > 0));
        }

        /// <summary>
        /// The centre is the first clicked point, or the cursor when none exists. The second point
        /// is the second click, or the cursor after one click. A typed radius wins over the
        /// measured distance. For example, centre (0,0,0) and cursor (3,4,0) give a radius of 5.
        /// </summary>
        private Circle GetCircle()
        {
            Point3D center = this.assistedMouseLocation.Clone() as Point3D;

            if (_assistedPoints.Count > 0)
            {
                center = this._assistedPoints[0].Clone() as Point3D;
            }

            Point3D pt1 = null;

            if (_assistedPoints.Count > 1)
            {
                pt1 = this._assistedPoints[1].Clone() as Point3D;
            }
            else if (_assistedPoints.Count == 1)
            {
                pt1 = this.assistedMouseLocation.Clone() as Point3D;
            }

            double circleRadius = 0;

            if (this._drafterInputManager != null && this._drafterInputManager.CircleRadiusValue > 0)
            {
                circleRadius = this._drafterInputManager.CircleRadiusValue;
            }
            else
            {
                if (pt1 != null)
                {
                    circleRadius = Point3D.Distance(center, pt1);
                }
            }

            // A zero radius yields null. This happens with no clicks and no typed radius, or when
            // the cursor sits on the centre.
            if (center != null && circleRadius > 0)
            {
                // The circle is built in draftingPlane, so points off that plane only set the
                // centre and distance.
                return new Circle(this.draftingPlane, center, circleRadius);
            }

            return null;
        }

        private void CircleSelecting()
        {
            // Nothing is drawn until a radius can be derived.
            Circle ln = this.GetCircle();

            if (ln != null)
            {
                DrawEntity(ln);
            }
        }

        /// <summary>
        /// Wraps the circle in a CompositeCurve so _draftCurve holds the same type in every draft
        /// mode; null when GetCircle finds no circle.
        /// </summary>
        private CompositeCurve GetCircleCloseCompositeCurve()
        {
            CompositeCurve cp = null;
            Circle circle = GetCircle();

            if (circle != null)
            {
                cp = new CompositeCurve();
                cp.CurveList.Add(circle);
            }
            return cp;
        }
        #endregion

        #region Draft CompositeCurvePoint
        /// <summary>
        /// Needs three committed points, so a preview that still uses the cursor as its third point
        /// is not accepted.
        /// </summary>
        private bool RecalculateCompositeCurvePointClose()
        {
            this._draftCurve = GetCompositeCurvePointClose();

            return this._draftCurve != null && this._draftCurve.IsClosed && this._assistedPoints.Count > 2;
        }

        /// <summary>
        /// Fills the three slots from the clicks in order, and the first empty slot takes the
        /// cursor. With two clicks the cursor is the third point. With none, pt1 stays null and the
        /// result is null.
        /// </summary>
        private Circle GetCircleThreePoint()
        {
            Point3D center = this.assistedMouseLocation.Clone() as Point3D;

            if (_assistedPoints.Count > 0)
            {
                center = this._assistedPoints[0].Clone() as Point3D;
            }

            Point3D pt1 = null;

            if (_assistedPoints.Count > 1)
            {
                pt1 = this._assistedPoints[1].Clone() as Point3D;
            }
            else if (_assistedPoints.Count == 1)
            {
                pt1 = this.assistedMouseLocation.Clone() as Point3D;
            }

            Point3D pt2 = null;
            if (_assistedPoints.Count > 2)
            {
                pt2 = this._assistedPoints[2].Clone() as Point3D;
            }
            else if (_assistedPoints.Count == 2)
            {
                pt2 = this.assistedMouseLocation.Clone() as Point3D;
            }

            // Coincident points within 0.0001 are rejected before the three-point constructor is
            // called. All three pairs are checked, and collinear points are rejected as well.
            if (center != null && pt1 != null && pt2 != null && Point3D.Distance(center, pt1) > 0.0001 && Point3D.Distance(pt1, pt2) > 0.0001
                && Point3D.Distance(center, pt2) > 0.0001
                && Vector3D.Cross(new Vector3D(center, pt1), new Vector3D(center, pt2)).Length > 0.0001)
            {
                return new Circle(center, pt1, pt2);
            }

            return null;
        }

        private void CircleThreePointSelecting()
        {
            Circle circle = this.GetCircleThreePoint();

            if (circle != null)
            {
                DrawEntity(circle);
            }

            // After a single click no circle can form yet, so a guide line from that point to the
            // cursor is drawn instead.
            if (_assistedPoints.Count == 1)
            {
                DrawEntity(new Line(_assistedPoints[0], assistedMouseLocation));
            }
        }

        /// <summary>
        /// Same wrapping as GetCircleCloseCompositeCurve, using the three-point circle; null for
        /// coincident or collinear points.
        /// </summary>
        private CompositeCurve GetCompositeCurvePointClose()
        {
            CompositeCurve cp = null;
            Circle circle = GetCircleThreePoint();

            if (circle != null)
            {
                cp = new CompositeCurve();
                cp.CurveList.Add(circle);
            }
            return cp;
        }
        #endregion
    }
}
