/*
 * Turns a sequence of viewport clicks into a radial dimension on an arc or circle. Each call looks
 * at how many points are already stored in _selectedSnapPoints and acts on the next step: first a
 * centre snap point, then a second distinct snap point, then a free point projected onto a plane
 * through the first two. On the third point it finds a curve index listed in curvesBySnapPoints
 * under both snap points and, if that entry of analyzedCurves is an Arc or Circle, builds an
 * Eyeshot RadialDim with a leader line and a text label. The block, block reference and label are
 * then registered under one new Guid in DimensioningBlocksReferences and _dimensioningLabels.
 */
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Engines;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Line = devDept.Eyeshot.Entities.Line;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;
using XYZ = devDept.Geometry.Vector3D;

namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// Defines the eyshot viewport.
    /// </summary>
    /// <seealso cref="ElnoRa.Graphics.Engines.EyeshotEngine" />
    /// <seealso cref="ElnoRa.Graphics.Viewports.IGraphicViewport" />
    /// <seealso cref="ElnoRa.Graphics.Engines.IGraphicEngine" />
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport, IGraphicEngine, IDisposable, IGraphicEvents, IGraphicEyeshotModeler, IGraphicModeler, IGraphicDimensioning, IGraphicAnalysis, IGraphicSelector, IGraphicDraft, IGraphicConverter, IGraphicComputer
    {
        #region METHODS

        #region METHODS PRIVATE

        /// <summary>
        /// Gère l'ajout de points à la liste des points actuels pour le choix de rayon.
        /// </summary>
        /// <param name="location">The location.</param>
        private void ProceedAddCurrentRadialDimensioningPoint(Point location)
        {
            #region Vérifications

            // Clicks are ignored entirely while dimensioning is off, so the stored points stay as
            // they are.
            if (DimensioningActivated == false)
                return;

            #endregion

            // The number of points already picked decides the step: 0 expects the centre, 1 the
            // point on the curve, 2 the free placement point; this method never removes points
            // from the list, so once three are stored, later clicks reach the default branch and
            // do nothing.
            switch (_selectedSnapPoints.Count)
            {
                case 0:
                    // The first pick must be a snap point of type Center; any other snap, or no
                    // snap under the cursor, leaves the list empty so the next click starts over.
                    if (CurrentSnapPointLocation == null || CurrentSnapPointType != SnapPointType.Center)
                        return;

                    _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(CurrentSnapPointLocation, CurrentSnapPointType));

                    // Listeners receive the centre alone at this stage, converted from the Eyeshot
                    // point type to the ValvoNia geometry type.
                    radialDimensioningClicked?.Invoke(this, new RadialDimensioningEventArgs { FirstPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(EyeshotHelper.FromPoint3D(_selectedSnapPoints[0].Item1), _selectedSnapPoints[0].Item2) });

                    // The snap circle marker is only drawn when the dimensioning options ask for
                    // it, and it is removed again after the third point.
                    if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                        DisplaySnapCircle(CurrentSnapPointLocation);

                    break;
                case 1:
                    // The second pick may be of any snap type but must exist and differ from the
                    // centre under the != operator, otherwise the click is ignored and the count
                    // stays at 1.
                    if (CurrentSnapPointLocation == null || CurrentSnapPointLocation == _selectedSnapPoints[0].Item1)
                        return;

                    _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(CurrentSnapPointLocation, CurrentSnapPointType));

                    // This second notification carries both points and the label text computed
                    // from them, so listeners can preview the radius before the placement click.
                    radialDimensioningClicked?.Invoke(this, new RadialDimensioningEventArgs { FirstPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(EyeshotHelper.FromPoint3D(_selectedSnapPoints[0].Item1), _selectedSnapPoints[0].Item2), SecondPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(EyeshotHelper.FromPoint3D(_selectedSnapPoints[1].Item1), _selectedSnapPoints[1].Item2), Label = GetRadialDimensioningLabel(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1) });

                    if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                        DisplaySnapCircle(CurrentSnapPointLocation);
                    break;
                case 2:
                    // The placement plane is built from the two picked points and switchPlane; if
                    // no plane is returned the click is dropped and the count stays at 2.
                    var plane = EyeshotHelper.GetPlaneFromTwoPoints(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1, switchPlane);

                    if (plane != null)
                    {
                        Point3D pt = null;

                        // The raw mouse location is projected onto that plane, so the third point
                        // is free and not snapped.
                        ScreenToPlane(location, plane, out pt);

                        // The projected point is only kept when it is non-null and differs, by the
                        // != operator, from both stored points.
                        if ((pt != null) && (pt != _selectedSnapPoints[0].Item1) && (pt != _selectedSnapPoints[1].Item1))
                        {
                            _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(pt, SnapPointType.Free));

                            // These two filters split curvesBySnapPoints into the entries keyed by
                            // the centre and those keyed by the second point; both predicates
                            // index _selectedSnapPoints[0] and [1], which are present at this
                            // point.
                            var radialDimensioningCurvesBySnapPoints = curvesBySnapPoints.Where(IsRadialDimensioningCurve).ToList();

                            var currentRadialDimensioningPointCurvesBySnapPoints = curvesBySnapPoints.Where(IsCurrentRadialDimensioningPointCurve).ToList();

                            // Each list collects curve indices into analyzedCurves taken from
                            // Item1 of the tuples, so a curve attached to both picks appears in
                            // both lists.
                            var pointsZeroIndexList = new List<int>();

                            var pointsOneIndexList = new List<int>();

                            foreach (var item in radialDimensioningCurvesBySnapPoints)
                            {
                                foreach (var value in item.Value)
                                {
                                    pointsZeroIndexList.Add(value.Item1);
                                }
                            }

                            foreach (var item in currentRadialDimensioningPointCurvesBySnapPoints)
                            {
                                foreach (var value in item.Value)
                                {
                                    pointsOneIndexList.Add(value.Item1);
                                }
                            }

                            // The first index present in both lists whose curve is an Arc or
                            // Circle gets the dimension; each break leaves the outer loop, so at
                            // most one dimension is created per placement, and none if no shared
                            // curve matches.
                            foreach (var item in pointsZeroIndexList)
                            {
                                if (pointsOneIndexList.Contains(item))
                                {
                                    if (analyzedCurves[item].GetType().Equals(typeof(devDept.Eyeshot.Entities.Arc)) || analyzedCurves[item].GetType().Equals(typeof(devDept.Eyeshot.Entities.Circle)))
                                    {
                                        // An Arc is tested first and returns early, so the circle
                                        // call below is only reached for a Circle.
                                        if (analyzedCurves[item].GetType().Equals(typeof(devDept.Eyeshot.Entities.Arc)))
                                        {
                                            CreateArcRadialDimensioning((devDept.Eyeshot.Entities.Arc)analyzedCurves[item]);
                                            break;
                                        }

                                        CreateCircleRadialDimensioning((devDept.Eyeshot.Entities.Circle)analyzedCurves[item]);
                                        break;
                                    }
                                }
                            }

                            // This runs whether or not a dimension was created, once the third
                            // point has been stored.
                            Computer4Dimensioning();

                            if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                                RemoveSnapCircle();
                        }
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// True for the snap point picked first (the centre): its curves are the ones a radial
        /// dimension may be put on.
        /// </summary>
        private bool IsRadialDimensioningCurve(KeyValuePair<Point3D, List<Tuple<int, SnapPointType>>> curvesBySnapPoint)
        {
            return curvesBySnapPoint.Key == _selectedSnapPoints[0].Item1;
        }

        /// <summary>
        /// True for the snap point picked second (the point on the curve).
        /// </summary>
        private bool IsCurrentRadialDimensioningPointCurve(KeyValuePair<Point3D, List<Tuple<int, SnapPointType>>> curvesBySnapPoint)
        {
            return curvesBySnapPoint.Key == _selectedSnapPoints[1].Item1;
        }

        /// <summary>
        /// Creates the arc radial dimensioning.
        /// </summary>
        /// <param name="arc">The arc.</param>
        private void CreateArcRadialDimensioning(devDept.Eyeshot.Entities.Arc arc)
        {
            // Both overloads pass the shared _selectedSnapPoints list, so the created dimension
            // uses the centre at index 0 and the curve point at index 1.
            CreateArcRadialDimensioning(_selectedSnapPoints, arc);
        }

        /// <summary>
        /// Creates the circle radial dimensioning.
        /// </summary>
        /// <param name="circle">The circle.</param>
        private void CreateCircleRadialDimensioning(devDept.Eyeshot.Entities.Circle circle)
        {
            CreateCircleRadialDimensioning(_selectedSnapPoints, circle);
        }

        /// <summary>
        /// Creates the arc radial dimensioning.
        /// </summary>
        /// <param name="points">The picked points.</param>
        /// <param name="arc">The arc.</param>
        private void CreateArcRadialDimensioning(List<Tuple<Point3D, SnapPointType>> points, devDept.Eyeshot.Entities.Arc arc)
        {
            // The gray default is always replaced: black on a light background, white on a dark
            // one or when no viewport is active.
            Color color = Color.Gray;

            if (ActiveViewport != null)
            {
                if (ActiveViewport.Background.IsDark == false)
                    color = Color.Black;
                else
                    color = Color.White;
            }
            else
                color = Color.White;

            // The RadialDim is anchored on the arc at a copy of the second picked point, taken via
            // its Point2D base Clone and cast back to Point3D.
            var radDimWithoutTextOverride = new devDept.Eyeshot.Entities.RadialDim(arc, (Point3D)((Point2D)points[1].Item1).Clone(), 1e-3);

            radDimWithoutTextOverride.Arrowhead = devDept.Eyeshot.Entities.arrowheadType.ClosedFilled;

            // Arrowhead size is one tenth of the distance between the two picks; a centre at
            // (0,0,0) and a curve point at (12,16,0) give a length of 20 and an arrowhead of 2.
            radDimWithoutTextOverride.ArrowheadSize = 0.1 * new Line(points[0].Item1, points[1].Item1).Length();

            radDimWithoutTextOverride.TextOverride = null;

            radDimWithoutTextOverride.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

            // Regen must run before the Plane and Vertices of the dimension are read below, since
            // the leader line is built from them.
            radDimWithoutTextOverride.Regen(new devDept.Eyeshot.RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));

            var mouseLocation = PointToClient(Cursor.Position);

            Point3D sketch = null;

            // The current cursor position, not the clicked location, is projected onto the
            // dimension's plane to start the leader line.
            ScreenToPlane(mouseLocation, radDimWithoutTextOverride.Plane, out sketch);

            // The leader line runs from that projected cursor point to a copy of vertex 5 of the
            // regenerated dimension.
            var line = new Line(sketch, (Point3D)((Point2D)(radDimWithoutTextOverride.Vertices[5])).Clone());

            // When solids are loaded, six probe points one unit from the centre along each axis
            // are tested against each solid's bounding box.
            if (analyzedSolids.Count > 0)
            {
                var arrowPoint = (Point3D)((Point2D)points[0].Item1).Clone();

                List<Point3D> points1 = new List<Point3D>
                {
                    new Point3D(arrowPoint.X - 1, arrowPoint.Y, arrowPoint.Z),
                    new Point3D(arrowPoint.X + 1, arrowPoint.Y, arrowPoint.Z),
                    new Point3D(arrowPoint.X, arrowPoint.Y - 1, arrowPoint.Z),
                    new Point3D(arrowPoint.X, arrowPoint.Y + 1, arrowPoint.Z),
                    new Point3D(arrowPoint.X, arrowPoint.Y, arrowPoint.Z - 1),
                    new Point3D(arrowPoint.X, arrowPoint.Y, arrowPoint.Z + 1)
                };

                foreach (var analyzedSolid in analyzedSolids)
                {
                    foreach (var point in points1)
                    {
                        // For each solid, the first probe inside its box triggers a shift and ends
                        // the probe loop for that solid, so several solids can each add a shift.
                        if (point.IsInside(analyzedSolid.BoxMin, analyzedSolid.BoxMax))
                        {
                            // The vector goes from the probe to the centre and is scaled by
                            // 1/1000; a probe at X-1 inside a box gives (1,0,0), a shift of
                            // (0.001,0,0) applied to both the dimension and the leader line.
                            var translation = new XYZ(point, arrowPoint);

                            radDimWithoutTextOverride.Translate(translation / 1e3);

                            line.Translate(translation / 1e3);

                            break;
                        }
                    }
                }
            }

            // The label text is recomputed from the same two picks as the preview sent in the
            // second click event.
            var text = GetRadialDimensioningLabel(points[0].Item1, points[1].Item1);

            // The label sits at the leader line's start, the projected cursor point, with a size 9
            // font loaded from the embedded fonts folder and a zero offset vector.
            var label = new devDept.Eyeshot.Control.Labels.LeaderAndText(line.StartPoint, text, new Font(Kernel32.GetFolderPathFromAppDataFolder(GraphicConstants.AppDatasNames.EmbeddedFonts), 9), color, new devDept.Geometry.Vector2D());

            // The dimension and its leader line are registered together so they share one block,
            // layer and label id.
            AnalyzeRadialDimensioning(GraphicConstants.KnownDatasName.RadialDimensioning, new List<devDept.Eyeshot.Entities.Entity>
            {
                radDimWithoutTextOverride,
                line
            }, label);
        }

        /// <summary>
        /// Creates the circle radial dimensioning.
        /// </summary>
        /// <param name="points">The picked points.</param>
        /// <param name="circle">The circle.</param>
        private void CreateCircleRadialDimensioning(List<Tuple<Point3D, SnapPointType>> points, devDept.Eyeshot.Entities.Circle circle)
        {
            Color color = Color.Gray;

            if (ActiveViewport != null)
            {
                if (ActiveViewport.Background.IsDark == false)
                    color = Color.Black;
                else
                    color = Color.White;
            }
            else
                color = Color.White;

            // The circle path mirrors the arc path; only the RadialDim source curve and the label
            // offset differ.
            var radDimWithoutTextOverride = new devDept.Eyeshot.Entities.RadialDim(circle, (Point3D)((Point2D)points[1].Item1).Clone(), 1e-3);

            radDimWithoutTextOverride.Arrowhead = devDept.Eyeshot.Entities.arrowheadType.ClosedFilled;

            var radDimWithTextOverride = radDimWithoutTextOverride;

            // radDimWithTextOverride is the same object as radDimWithoutTextOverride, so this sets
            // one arrowhead size, 10% of the picked radius, from the centre to the point on the
            // circle. A radius of 5 gives an arrowhead of 0.5.
            radDimWithTextOverride.ArrowheadSize = radDimWithoutTextOverride.ArrowheadSize = 0.1 * new Line(points[0].Item1, points[1].Item1).Length();

            radDimWithoutTextOverride.TextOverride = null;

            radDimWithoutTextOverride.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

            radDimWithoutTextOverride.Regen(new devDept.Eyeshot.RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));

            var mouseLocation = PointToClient(Cursor.Position);

            Point3D sketch = null;

            ScreenToPlane(mouseLocation, radDimWithoutTextOverride.Plane, out sketch);

            var line = new Line(sketch, (Point3D)((Point2D)(radDimWithoutTextOverride.Vertices[5])).Clone());

            // Same probing as for arcs: per solid, at most one 1/1000 shift toward the centre from
            // the first probe found inside its box.
            if (analyzedSolids.Count > 0)
            {
                var arrowPoint = (Point3D)((Point2D)points[0].Item1).Clone();

                List<Point3D> points1 = new List<Point3D>
                {
                    new Point3D(arrowPoint.X - 1, arrowPoint.Y, arrowPoint.Z),
                    new Point3D(arrowPoint.X + 1, arrowPoint.Y, arrowPoint.Z),
                    new Point3D(arrowPoint.X, arrowPoint.Y - 1, arrowPoint.Z),
                    new Point3D(arrowPoint.X, arrowPoint.Y + 1, arrowPoint.Z),
                    new Point3D(arrowPoint.X, arrowPoint.Y, arrowPoint.Z - 1),
                    new Point3D(arrowPoint.X, arrowPoint.Y, arrowPoint.Z + 1)
                };

                foreach (var analyzedSolid in analyzedSolids)
                {
                    foreach (var point in points1)
                    {
                        if (point.IsInside(analyzedSolid.BoxMin, analyzedSolid.BoxMax))
                        {
                            var translation = new XYZ(point, arrowPoint);

                            radDimWithoutTextOverride.Translate(translation / 1e3);

                            line.Translate(translation / 1e3);

                            break;
                        }
                    }
                }
            }

            var text = GetRadialDimensioningLabel(points[0].Item1, points[1].Item1);

            // Unlike the arc label, this one has an offset vector of (0, 20).
            var label = new devDept.Eyeshot.Control.Labels.LeaderAndText(line.StartPoint, text, new Font(Kernel32.GetFolderPathFromAppDataFolder(GraphicConstants.AppDatasNames.EmbeddedFonts), 9), color, new devDept.Geometry.Vector2D(0, 20));

            AnalyzeRadialDimensioning(GraphicConstants.KnownDatasName.RadialDimensioning, new List<devDept.Eyeshot.Entities.Entity>
            {
                radDimWithTextOverride,
                line
            }, label);
        }

        /// <summary>
        /// Registers the entities in a new block and adds its block reference and its label to the view.
        /// </summary>
        /// <param name="name">The layer name.</param>
        /// <param name="entities">The graphical objects.</param>
        /// <param name="label">The additional label.</param>
        private void AnalyzeRadialDimensioning(string name, List<devDept.Eyeshot.Entities.Entity> entities, devDept.Eyeshot.Control.Labels.LeaderAndText label)
        {
            // Checked again here because the entities are only added to the scene while
            // dimensioning is active.
            if (DimensioningActivated == false)
                return;

            #region Vérifications

            // Any failed guard returns before a Guid, block or label is created, so nothing is
            // half-registered.
            if (string.IsNullOrEmpty(name))
                return;

            if ((entities == null) || (entities.Count <= 0))
                return;

            if (label == null)
                return;

            // A label without text is rejected, so a dimension whose computed label is null or
            // empty is never shown.
            if (string.IsNullOrEmpty(label.Text))
                return;

            #endregion

            // Création d'un id d'enregistrement pour les données récupérées lors de l'analyse
            var valueId = Guid.NewGuid();

            // Ajout d'un nouveau block doté de l'identifiant de bloc fraichement créé en récupérant les entités fournies en paramètre
            var block = new devDept.Eyeshot.Block(valueId.ToString());

            // The entities are owned by the block, and only a BlockReference to it is added to the
            // scene.
            block.Entities.AddRange(entities);

            // The block must be in Blocks before the reference is drawn, since the reference only
            // holds the block name, which is the Guid string.
            Blocks.Add(block);

            // The layer name is set on the entities inside the block, while the reference is added
            // to the same layer below.
            foreach (var entity in entities)
                entity.LayerName = name;

            // Associe le block à une référence de block
            var blockReference = new devDept.Eyeshot.Entities.BlockReference(block.Name);

            // Enregistre la nouvelle entité pour le rendu dans l'espace 3d
            Entities.Add(blockReference, name);

            // Ajoute la référence de block dans un dictionnaire
            DimensioningBlocksReferences.Add(valueId, blockReference);

            // Rattache la clé de la nouvelle entrée du dictionnaire au label
            label.LabelData = valueId;

            // The label is added to the active viewport's labels, and its LabelData carries the
            // Guid.
            ActiveViewport.Labels.Add(label);

            // Storing the label under the same Guid as the block reference lets both be found from
            // either one.
            _dimensioningLabels.Add(valueId, label);
        }

        #endregion

        #endregion
    }
}
