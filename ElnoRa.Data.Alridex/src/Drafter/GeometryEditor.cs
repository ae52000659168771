/*
 * Lets the user inspect and edit the curves of a tooling path, one row per curve, and draws a
 * scaled 2D preview of that path. LoadUserControl must run first: it clones the tooling path,
 * stores the plane, sets which coordinate inputs are editable, and builds the columns and rows.
 * Selecting rows fills selectedCurveIndex, which InitChamferList uses to fill the inputs and
 * chamfer selector, and which the paint handler uses to highlight curves. Validating any input
 * writes the values back into the first selected curve of the clone and repaints; reading
 * PathPreview also saves first. With ShowChamferEditor set before loading, a feature column and
 * the chamfer selector are shown too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.UI;
using ValvoNia.Base.Extensions;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.Base.Log;

namespace ElnoRa.Data.Alridex.Drafter
{
    public partial class GeometryEditor : SpUserControl
    {
        /// <summary>
        /// Read by column building, row building, feature text, the chamfer list and
        /// LoadUserControl, so it must be set before LoadUserControl for the columns and the
        /// selector's visibility to match.
        /// </summary>
        private bool showChamferEditor = false;
        public bool ShowChamferEditor
        {
            get { return this.showChamferEditor; }
            set { this.showChamferEditor = value; }
        }

        /// <summary>
        /// Clone of the tooling path made in LoadUserControl; every edit and preview reads or
        /// writes this copy, not the tooling's own path.
        /// </summary>
        private Path3D path;
        public Path3D PathPreview
        {
            // Saves the input values into the first selected curve before returning, so the caller
            // gets the edits even if the last input never raised Validated.
            get { this.SaveGeometryInfo(); return this.path; }
        }

        /// <summary>
        /// Passed straight through to the chamfer selector; nothing else in this control reads it.
        /// </summary>
        public int[] ExcludedChamfers 
        { 
            get { return this.cfSelector.ExcludedChamfers;}
            set { this.cfSelector.ExcludedChamfers = value; }
        }

        /// <summary>
        /// Assigned only in LoadUserControl when the chamfer editor is shown; otherwise it keeps
        /// its previous value, null on a fresh control.
        /// </summary>
        private List<PartChamferView> chamfers;
        public List<PartChamferView> Chamfers { get { return this.chamfers; } }

        /// <summary>
        /// Indices into path.Curves, equal to the numbers in each row's first cell. The setter
        /// ignores null, so the list is never null after construction, and it keeps the caller's
        /// list itself, which a later selection change clears and refills.
        /// </summary>
        private List<int> selectedCurveIndex;
        public List<int> SelectedCurveIndex 
        {
            get
            {
                return this.selectedCurveIndex;
            }
            set
            {
                if (value != null)
                {
                    this.selectedCurveIndex = value;
                }
            }
        }
        Unite unite = Unite.Metrique;
        /// <summary>
        /// Setting the unit also pushes it into the length inputs through InitControlUnite.
        /// </summary>
        public Unite Unite { get { return this.unite;} set { this.unite = value; this.InitControlUnite(); } }
        /// <summary>
        /// Set from the tooling in LoadUserControl; it picks the editable coordinate inputs and the
        /// rotation applied before the preview is projected.
        /// </summary>
        PartPlane plane;

        public GeometryEditor()
        {
            InitializeComponent();
            this.selectedCurveIndex = new List<int>();
            // Passing true disables the three coordinate groups and the chamfer selector until a
            // row is selected.
            this.EnableEditControls(true);
            this.Unite = Unite.Metrique;
            // Default thickness; LoadUserControl replaces it with the part's thickness when the
            // chamfer editor is shown.
            this.cfSelector.FaceThickness = 10;
        }

        /// <summary>
        /// The handler is detached while the rows are rebuilt, so clearing and reselecting nodes in
        /// InitTreeView does not re-run treeView1_SelectionChanged; the rebuild refreshes the
        /// feature column with the modified chamfers.
        /// </summary>
        private void cfSelector_ChanferModified(object sender, EventArgs e)
        {
            this.treeView1.SelectionChanged -= treeView1_SelectionChanged;
            this.InitTreeView();
            this.treeView1.SelectionChanged += treeView1_SelectionChanged;
        }

        /// <summary>
        /// Column order ID, Type, then Feature only with the chamfer editor must match the cell
        /// order InitTreeView adds to each row.
        /// </summary>
        private void InitTreeColumn()
        {
            treeView1.Columns.Clear();
            DevComponents.AdvTree.ColumnHeader columnId = new DevComponents.AdvTree.ColumnHeader();
            DevComponents.AdvTree.ColumnHeader columnType = new DevComponents.AdvTree.ColumnHeader();
            columnId.Width.Absolute = 150;
            columnType.StretchToFill = true;
            columnId.StretchToFill = true;
            columnId.Text = Traduction.TradWord("ID");
            columnId.Name = "Id";
            columnId.Width.AutoSizeMinHeader = true;
            columnId.Width.AutoSize = true;
            columnType.Editable = false;
            columnType.Text = Traduction.TradWord("Type");
            columnType.Width.AutoSize = true;
            columnId.Editable = false;
            columnType.Width.AutoSizeMinHeader = true;
            columnType.Name = "Type";
            columnType.Width.Absolute = 150;
            treeView1.Columns.Add(columnId);
            treeView1.Columns.Add(columnType);
            if (showChamferEditor)
            {
                DevComponents.AdvTree.ColumnHeader columnfeature = new DevComponents.AdvTree.ColumnHeader();
                columnfeature.StretchToFill = true;
                columnfeature.Editable = false;
                columnfeature.Text = Traduction.TradWord("Feature");
                columnfeature.Width.Absolute = 150;
                columnfeature.Width.AutoSize = true;
                columnfeature.Width.AutoSizeMinHeader = true;
                columnfeature.Name = "Feature";
                treeView1.Columns.Add(columnfeature);
            }
            
        }
        /// <summary>
        /// Row i carries i as the text of its first cell, which treeView1_SelectionChanged parses
        /// back into a curve index, so row order must stay equal to curve order. Nodes[i] for each
        /// stored index requires every index to be below the curve count.
        /// </summary>
        private void InitTreeView()
        {
            this.treeView1.SuspendLayout();
            this.treeView1.Nodes.Clear();
            if (this.path != null)
            {
                for (int i = 0; i < this.path.Curves.Count; i++)
                {
                    SpNode node = new SpNode();
                    SpCell cellId = new SpCell();
                    SpCell cellType = new SpCell();
                    node.Cells.Clear();
                    cellId.Text = i.ToString();
                    node.Cells.Add(cellId);
                    {
                        cellType.Text = this.path.Curves[i].CurveType.ToString();
                        node.Cells.Add(cellType);
                    }
                    if (showChamferEditor)
                    {
                        SpCell cellFeature = new SpCell();
                        cellFeature.Text = this.GetFeatureText(i);
                        node.Cells.Add(cellFeature);
                    }
                    this.treeView1.Nodes.Add(node);
                }
                // Restores the previous selection after the rebuild so the highlighted curves and
                // the selector stay in step with the rows.
                if(selectedCurveIndex.Count > 0)
                {
                    List<DevComponents.AdvTree.Node> nodesSelected = new List<DevComponents.AdvTree.Node>();
                    foreach(int i in selectedCurveIndex)
                    {
                        nodesSelected.Add(this.treeView1.Nodes[i]);
                    }
                    this.treeView1.SelectedNodes.AddRange(nodesSelected.ToArray());
                }
            }
            this.treeView1.ResumeLayout();
        }

        /// <summary>
        /// Acts only when at least one row is selected; clearing the selection leaves the stored
        /// indices and control states as they were. Example: selecting rows 2 and 5 stores [2, 5]
        /// in SelectedNodes order, disables the coordinate groups since two rows are selected,
        /// enables the chamfer selector, and fills the inputs from curve 2.
        /// </summary>
        private void treeView1_SelectionChanged(object sender, EventArgs e)
        {
            if (this.treeView1.SelectedNodes.Count > 0)
            {
                this.EnableEditControls(false);
                this.selectedCurveIndex.Clear();
                foreach (SpNode node in this.treeView1.SelectedNodes)
                {
                    // The index list is refilled before InitChamferList and the repaint because
                    // both read it.
                    this.selectedCurveIndex.Add(node.Cells[0].Text.StringToInt());
                }
                this.InitChamferList();
                this.pnlPreview.Refresh();
            }
        }

        /// <summary>
        /// Fills the inputs from the first selected curve only, then hands the chamfers of all
        /// selected curves to the selector when the chamfer editor is shown.
        /// </summary>
        private void InitChamferList()
        {
            if (this.path != null)
            {
                if (this.path.Curves != null)
                {
                    if (this.path.Curves.Count > this.selectedCurveIndex.First())
                    {
                        ICurve3D curve = this.path.Curves[this.selectedCurveIndex.First()];
                        switch (curve.CurveType)
                        {
                            // Lines and any other curve type show only endpoints; radius and
                            // angles are emptied to null.
                            default:
                                this.tbEndZ.Value = curve.EndPoint.Z;
                                this.tbStartZ.Value = curve.StartPoint.Z;
                                this.tbStartY.Value = curve.StartPoint.Y;
                                this.tbStartX.Value = curve.StartPoint.X;
                                this.tbRadius.Value = null;
                                this.tbStartAngle.Value = null;
                                this.tbEndAngle.Value = null;
                                this.tbEndY.Value = curve.EndPoint.Y;
                                this.tbEndX.Value = curve.EndPoint.X;
                                break;
                            // A full circle is shown as angles 0 to 360 with its radius.
                            case CurveType.Circle:
                                this.tbEndZ.Value = curve.EndPoint.Z;
                                this.tbStartZ.Value = curve.StartPoint.Z;
                                this.tbStartY.Value = curve.StartPoint.Y;
                                this.tbStartX.Value = curve.StartPoint.X;
                                // The cast relies on CurveType matching the concrete class; a
                                // mismatch would make the cast return null.
                                this.tbRadius.Value = (curve as Circle3D).Radius;
                                this.tbStartAngle.Value = 0;
                                this.tbEndAngle.Value = 360;
                                this.tbEndY.Value = curve.EndPoint.Y;
                                this.tbEndX.Value = curve.EndPoint.X;
                                break;
                            case CurveType.Arc:
                                this.tbEndZ.Value = curve.EndPoint.Z;
                                this.tbStartZ.Value = curve.StartPoint.Z;
                                this.tbStartY.Value = curve.StartPoint.Y;
                                this.tbStartX.Value = curve.StartPoint.X;
                                this.tbRadius.Value = (curve as Arc3D).Radius;
                                this.tbStartAngle.Value = (curve as Arc3D).StartAngleInDegrees;
                                this.tbEndAngle.Value = (curve as Arc3D).EndAngleInDegrees;
                                this.tbEndY.Value = curve.EndPoint.Y;
                                this.tbEndX.Value = curve.EndPoint.X;
                                break;
                        }
                    }
                    if (showChamferEditor)
                    {
                        List<PartChamferView> selectedChamfers = new List<PartChamferView>();
                        // For each selected index, the first chamfer whose curve list contains it
                        // is taken; a chamfer covering two selected curves is added once per
                        // curve.
                        foreach (int id in selectedCurveIndex)
                        {
                            PartChamferView c = this.chamfers.Where(cc => cc.Chamfer.CurvesId.Contains(id)).FirstOrDefault();
                            if (c != null)
                            {
                                selectedChamfers.Add(c);
                            }
                        }
                        if (selectedChamfers != null)
                        {
                            this.cfSelector.SetChamfers(selectedChamfers);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On Left and Right planes Y is editable and Z locked; on any other plane the reverse. X
        /// stays enabled in both cases, subject to its group being enabled.
        /// </summary>
        private void InitCoordinateInputs()
        {
            if (this.plane == PartPlane.Left || this.plane == PartPlane.Right)
            {
                this.tbStartY.Enabled = true;
                this.tbEndY.Enabled = true;
                this.tbStartZ.Enabled = false;
                this.tbEndZ.Enabled = false;
            }
            else
            {
                this.tbStartY.Enabled = false;
                this.tbEndY.Enabled = false;
                this.tbStartZ.Enabled = true;
                this.tbEndZ.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the inputs into the first selected curve of the cloned path; nothing happens
        /// without a selection or with an index past the last curve. Circle and Arc share one
        /// branch that also writes the radius and the angle domain, with degree inputs converted to
        /// radians and empty inputs becoming 0. Example: a start angle of 90 sets T0 to about
        /// 1.5708.
        /// </summary>
        private void SaveGeometryInfo()
        {
            if (this.path != null)
            {
                if (this.path.Curves != null && this.selectedCurveIndex.Count > 0 && this.path.Curves.Count > this.selectedCurveIndex.First())
                {
                    ICurve3D curve = this.path.Curves[this.selectedCurveIndex.First()];
                    switch (curve.CurveType)
                    {
                        default:
                            curve.EndPoint.Y = (double)this.tbEndY.Value;
                            curve.EndPoint.X = (double)this.tbEndX.Value;
                            curve.EndPoint.Z = (double)this.tbEndZ.Value;
                            curve.StartPoint.Z = (double)this.tbStartZ.Value;
                            curve.StartPoint.X = (double)this.tbStartX.Value;
                            curve.StartPoint.Y = (double)this.tbStartY.Value;
                            break;
                        case CurveType.Circle:
                        case CurveType.Arc:
                            curve.StartPoint.X = (double)this.tbStartX.Value;
                            curve.StartPoint.Y = (double)this.tbStartY.Value;
                            curve.StartPoint.Z = (double)this.tbStartZ.Value;
                            curve.EndPoint.Y = (double)this.tbEndY.Value;
                            curve.EndPoint.X = (double)this.tbEndX.Value;
                            curve.EndPoint.Z = (double)this.tbEndZ.Value;
                            (curve as Arc3D).Radius = this.tbRadius.Value.HasValue ? (double)this.tbRadius.Value : 0;
                            (curve as Arc3D).Domain.T0 = this.tbStartAngle.Value.HasValue ? ValvoNia.Cad.Geometry.Utility.DegreesToRadians(this.tbStartAngle.Value.Value) : 0;
                            (curve as Arc3D).Domain.T1 = this.tbEndAngle.Value.HasValue ? ValvoNia.Cad.Geometry.Utility.DegreesToRadians(this.tbEndAngle.Value.Value) : 0;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the path into the preview panel from a clone, so rotation, scaling and translation
        /// never touch the edited path.
        /// </summary>
        private void pbReferentiel_Paint(object sender, PaintEventArgs e)
        {
            if (this.path != null)
            {
                this.pnlPreview.SuspendLayout();
                try
                {
                    Pen scndPenAcc = new Pen(Brushes.DarkGray, 2);
                    Pen scndPenSelected = new Pen(Brushes.Gold, 3);
                    Pen scndPenBlack = new Pen(Brushes.Black, 1);

                    Path3D translatePathCalc = this.path.Clone() as Path3D;
                    // Front rotates +90° about X and Rear -90°, Right 180° about Y, all around the
                    // bounding-box center; other planes are projected unrotated onto XY.
                    if (this.plane == PartPlane.Front)
                    {
                        Rotation3D rot = new Rotation3D(Vector3D.AxisX, ValvoNia.Cad.Geometry.Utility.DegreesToRadians(90), translatePathCalc.BoundingBox.GetCenter());
                        translatePathCalc.TransformBy(rot);
                    }
                    else if (this.plane == PartPlane.Rear)
                    {
                        Rotation3D rot = new Rotation3D(Vector3D.AxisX, ValvoNia.Cad.Geometry.Utility.DegreesToRadians(-90), translatePathCalc.BoundingBox.GetCenter());
                        translatePathCalc.TransformBy(rot);
                    }
                    else if(this.plane == PartPlane.Right)
                    {
                        Rotation3D rot = new Rotation3D(Vector3D.AxisY, ValvoNia.Cad.Geometry.Utility.DegreesToRadians(180), translatePathCalc.BoundingBox.GetCenter());
                        translatePathCalc.TransformBy(rot);
                    }
                    Path2D path2d = translatePathCalc.ToPath2D(PlanarSurface.XY, true);

                    BoundingBox2D boxPb = new BoundingBox2D(0, 0, this.pnlPreview.Width, this.pnlPreview.Height);
                    // Fitting is skipped for a path whose box has zero width and height, where
                    // repeated scaling could never change its size. The first loop grows by 10%
                    // while 1.2 times both sides still fits; the second shrinks by 10% while
                    // either side exceeds. Example: a 100 x 50 path in an 891 x 173 panel grows
                    // twelve times to about 313.8 x 156.9, then shrinks once to about 282.4 x
                    // 141.2.
                    if (path2d.BoundingBox.Width > 0 || path2d.BoundingBox.Height > 0)
                    {
                        while (path2d.BoundingBox.Height * 1.2 < boxPb.Height)
                        {
                            if (path2d.BoundingBox.Width * 1.2 < boxPb.Width)
                            {
                                path2d.Scale(path2d.BoundingBox.GetCenter(), 1.10);
                            }
                            else
                            {
                                break;
                            }

                        }
                        while (path2d.BoundingBox.Height * 1.2 > boxPb.Height || path2d.BoundingBox.Width * 1.2 > boxPb.Width)
                        {
                            path2d.Scale(path2d.BoundingBox.GetCenter(), 0.90);
                        }
                    }
                    // Shifts the box so its center lands on the panel center; the panel halves use
                    // integer division. Example: Min.X 10, width 282.4, panel width 891 gives x =
                    // -10 + 445 - 141.2 = 293.8.
                    double x = -path2d.BoundingBox.Min.X + this.pnlPreview.Size.Width / 2 - path2d.BoundingBox.Width / 2;
                    double y = -path2d.BoundingBox.Min.Y + this.pnlPreview.Size.Height / 2 - path2d.BoundingBox.Height / 2;
                    path2d.Translate(new Vector2D(x, y));
                    // Curve i is labelled i, the same ID as its row; selected curves get the
                    // thicker gold pen, the rest dark gray.
                    for (int i = 0; i < path2d.Curves.Count; i++)
                    {
                        ICurve2D curve = path2d.Curves[i];
                        Pen scndPenLocal = scndPenAcc;
                        if (this.selectedCurveIndex.Contains(i))
                        {
                            scndPenLocal = scndPenSelected;
                        }
                        if (curve.CurveType == CurveType.Arc)
                        {
                            ValvoNia.Cad.Geometry.Geometry2D.Arc2D arc = curve as ValvoNia.Cad.Geometry.Geometry2D.Arc2D;
                            // Screen Y grows downward, so Y is flipped against
                            // the panel's client height and the rectangle top is Center.Y + Radius.
                            // GDI+ angles run clockwise, so drawing starts at the negated end
                            // angle. Example: an arc from 0° to 90° is drawn from -90° with a
                            // sweep of 90°.
                            RectangleF rectArc = new RectangleF((float)arc.Center.X - (float)arc.Radius, (float)(this.pnlPreview.ClientSize.Height - (arc.Center.Y + arc.Radius)), (float)curve.CircleRadius * 2, (float)curve.CircleRadius * 2);
                            float sweepAngle = (float)((Arc2D)curve).AngleInDegrees;
                            e.Graphics.DrawArc(scndPenLocal, rectArc, -(float)((Arc2D)curve).EndAngleInDegrees, sweepAngle);
                        }
                        else if (curve.CurveType == CurveType.Circle)
                        {
                            // A circle is drawn as a full 360° arc in its bounding square, with Y
                            // flipped against the client height like every other curve.
                            ValvoNia.Cad.Geometry.Geometry2D.Circle2D circle = curve as ValvoNia.Cad.Geometry.Geometry2D.Circle2D;
                            RectangleF rectCircle = new RectangleF((float)(circle.Center.X - circle.Radius), (float)(this.pnlPreview.ClientSize.Height - (circle.Center.Y + circle.Radius)), (float)curve.CircleRadius * 2, (float)curve.CircleRadius * 2);
                            e.Graphics.DrawArc(scndPenLocal, rectCircle, 0, 360);
                        }
                        else
                        {
                            // Every type other than arc and circle is drawn as a straight segment
                            // between its endpoints.
                            PointF point1 = new PointF((float)curve.StartPoint.X, (float)(this.pnlPreview.ClientSize.Height - curve.StartPoint.Y));
                            PointF point2 = new PointF((float)curve.EndPoint.X, (float)(this.pnlPreview.ClientSize.Height - curve.EndPoint.Y));
                            e.Graphics.DrawLine(scndPenLocal, point1, point2);
                        }
                        // The index label is placed at parameter 0.5 of the curve, in flipped
                        // screen coordinates.
                        Point2D center = curve.PointAt(0.5);
                        Font font = this.pnlPreview.Font;
                        PointF pointCurveId = new PointF((float)center.X, (this.pnlPreview.ClientSize.Height - (float)center.Y));
                        if (font != null)
                        {
                            e.Graphics.DrawString(i.ToString(), font, Brushes.Black, pointCurveId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "", "", false);
                    Font errorFont = this.pnlPreview.Font;
                    PointF errorPoint = new PointF(0, 0);
                    if (errorFont != null)
                    {
                        e.Graphics.DrawString(Traduction.TradWord("Preview error"), errorFont, Brushes.Red, errorPoint);
                    }
                }
                this.pnlPreview.ResumeLayout();
            }
            
        }

        /// <summary>
        /// Every measure input shares this handler; saving runs before the refresh so the preview
        /// shows the new values.
        /// </summary>
        private void tbValue_Validated(object sender, EventArgs e)
        {
            this.SaveGeometryInfo();
            this.pnlPreview.Refresh();
        }

        /// <summary>
        /// The parameter is inverted: true disables everything. With false, the coordinate and
        /// radius groups open only when exactly one row is selected, and the chamfer selector opens
        /// for any selection.
        /// </summary>
        private void EnableEditControls(bool enable)
        {
            this.pnlInfos.Enabled = !enable && this.treeView1.SelectedNodes.Count == 1;
            this.panelMove.Enabled = !enable && this.treeView1.SelectedNodes.Count == 1;
            this.gpRadius.Enabled = !enable && this.treeView1.SelectedNodes.Count == 1;
            this.cfSelector.Enabled = !enable;
        }

        /// <summary>
        /// Builds the Feature column text for a curve; empty when there is no chamfer editor, no
        /// chamfer on the curve, or an unknown type. Right-side chamfers show a negated angle.
        /// Example: a double gusset on the left with angle 30, second angle 15, heel height 5 and
        /// heel position 20 gives " &lt;type&gt; 30° (15) 5 20", with a leading space because res
        /// starts empty.
        /// </summary>
        private string GetFeatureText(int curveId)
        {
            string res = "";
            if (showChamferEditor)
            {
                PartChamferView feature = this.chamfers.Where(c => c.Chamfer.CurvesId.Contains(curveId)).FirstOrDefault();
                if(feature != null && feature.Type != PartChamferType.Unknown)
                {
                    double angle = feature.Angle;
                    if(feature.Side == PartChamferSide.Right)
                    {
                        angle = -feature.Angle;
                    }
                    res = string.Format("{0} {1} {2}°", res, feature.Type.GetTradEnumKeyWord(), angle);
                    if (feature.Type == PartChamferType.SimpleGousset || feature.Type == PartChamferType.DoubleGousset)
                    {
                        res = string.Format("{0} ({1})", res, feature.Angle2);
                    }
                    if (feature.Type == PartChamferType.HeelGousset || feature.Type == PartChamferType.DoubleGousset)
                    {
                        res = string.Format("{0} {1}", res, feature.HeelHeight);
                    }
                    if (feature.Type == PartChamferType.SimpleGousset || feature.Type == PartChamferType.DoubleGousset)
                    {
                        res = string.Format("{0} {1}", res, feature.HeelPosition);
                    }
                    res = string.Format("{0}", res);
                }
            }
            return res;
        }

        /// <summary>
        /// Only the length inputs receive the unit; the two angle inputs are left as configured in
        /// the designer.
        /// </summary>
        private void InitControlUnite()
        {
            this.tbStartX.Unit = this.unite;
            this.tbStartY.Unit = this.unite;
            this.tbStartZ.Unit = this.unite;
            this.tbEndX.Unit = this.unite;
            this.tbEndY.Unit = this.unite;
            this.tbEndZ.Unit = this.unite;
            this.tbRadius.Unit = this.unite;
        }

        /// <summary>
        /// Order matters: the plane is stored before InitCoordinateInputs, columns are built before
        /// rows, and the path is cloned before rows are built. With the chamfer editor shown, the
        /// selector takes the unit and the profile thickness at the path's start point on the
        /// tooling plane.
        /// </summary>
        public void LoadUserControl(Unite unite, PartToolingView tooling, List<PartChamferView> chamfers = null)
        {
            if (showChamferEditor)
            {
                this.cfSelector.ChanferModified += cfSelector_ChanferModified;
                this.chamfers = chamfers;
                this.cfSelector.Unite = unite;
                double thickness = tooling.Part.Profile.Item.GetThickness(tooling.Path3D.StartPoint, tooling.Plane, false);
                this.cfSelector.FaceThickness = thickness;
            }
            this.Unite = unite;
            // Edits stay on this clone; callers obtain them through PathPreview.
            this.path = tooling.Path3D.Clone() as Path3D;
            this.cfSelector.Visible = showChamferEditor;
            this.plane = tooling.Plane;
            this.InitCoordinateInputs();
            this.InitTreeColumn();
            this.InitTreeView();
        }
    }
}
