/*
 * Finds up to four extreme corner points on the girder's front web outlines and adds one CAM hole
 * to the export part for each corner found. It returns early when any of _cam3D, _cCamExportPart,
 * _longSideDir, _origCornerLeft, the first assembly or the front web list is missing. Each web
 * outline is polygonized and moved into the export frame through its per-part matrix and three
 * shared matrices. Its curve endpoints then update four extreme slots in _bBox, split by the Y of
 * _vecX. For every filled slot, distances read from _GetWebPoints set the hole values, and its
 * position is stored relative to an origin built from _origCornerLeft and _longSideDir.
 */
using System.Net.Http;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using devDept.Geometry;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Services.Cad;
using NormeLin.Base;
using NormeLin.Plm;
using ZalneBex.Base;
using ZalneBex.Cad;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm;
using Point3D = devDept.Geometry.Point3D;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : IProjectExport
    {
        #region Private

        private void GetHoles()
        {
            if (_cam3D == null)
                return;

            if (_cCamExportPart == null)
                return;

            // Get points min and max for the assembly.
            if (_longSideDir == null)
                return;

            if (_origCornerLeft == null)
                return;

            if (_cam3D.ProjectStructure.Assemblies.GetFirst() is null)
                return;

            // The origin takes X from _origCornerLeft, Y from _longSideDir and a Z halfway between
            // their Z values: with Z of 0 and 400 it sits at Z 200.
            var origin = new Point3D(_origCornerLeft.X, _longSideDir.Y, _origCornerLeft.Z + (_longSideDir.Z - _origCornerLeft.Z) / 2);
            // Each returned item is used below as a key into both _partsIdDic and
            // _transformationMatrixDic.
            var webs = dfGetFaceDictionnaryParts(PartFunctionType.FrontWeb);
            if (webs is null || webs.Count <= 0)
                return;

            // _bBox is allocated only after every guard has passed, so an early return leaves the
            // previous contents of this field untouched.
            _bBox = new Point3D[4];
            // Sentinel slots: 0 and 1 collect the leftmost and rightmost web outline points at or
            // above _vecX.Y, 2 and 3 the leftmost and rightmost at or below it. Each X
            // starts at the opposite extreme so the first qualifying point always replaces it.
            _bBox[0] = new Point3D(double.MaxValue, double.MinValue, 0);
            _bBox[1] = new Point3D(double.MinValue, double.MinValue, 0);
            _bBox[2] = new Point3D(double.MaxValue, double.MaxValue, 0);
            _bBox[3] = new Point3D(double.MinValue, double.MaxValue, 0); // Do not reorder this list.

            foreach (var webPartId in webs)
            {
                // With a null _partsIdDic the null-conditional yields null, which is not true, so
                // the web is skipped just as it is for an unknown id.
                if (_partsIdDic?.ContainsKey(webPartId) != true)
                    continue;

                Path3D p = null;
                var part = _cam3D.ProjectStructure.Parts.GetItemById(_partsIdDic[webPartId]);
                if (part is null)
                    continue;

                var contours = part.GetToolings().Contours;
                if (contours is null || contours.Count <= 0)
                    continue;

                // Only the first contour of the part is read, and the part's deformed state is
                // passed through to the geometry build.
                var geometries = contours[0].Get3DGeometries(1e-06, null, part.IsDeformed());
                if (geometries is null || geometries.Count <= 0)
                    continue;

                foreach (var t in geometries)
                {
                    // Only solid geometries supply the face outline that the corner search reads.
                    if (t.Type != GeometryType.Solid)
                        continue;

                    p = t.Solid.Face.Outline;
                    if (p is null)
                        continue;

                    if (p.Curves is null)
                        continue;

                    if (p.Curves.Count <= 0)
                        continue;

                    // Polygonizing turns the outline into segments, so curved edges also supply
                    // start and end points to the extreme tests below.
                    p.Polygonize(0.1);

                    // When no per-part matrix is stored, the outline goes into the three shared
                    // transforms still in its unmoved coordinates.
                    if (_transformationMatrixDic?.ContainsKey(webPartId) == true)
                        p.TransformBy(new Transformation3D(_transformationMatrixDic[webPartId]));

                    // These three transforms are applied in this order after the per-part world
                    // transform, so the outline ends up in the frame that _vecX, _vecY
                    // and _maxPoint use. Reordering them changes the composed result.
                    p.TransformBy(new Transformation3D(_matRootManchAss));
                    p.TransformBy(new Transformation3D(_matAssemblyMan));
                    p.TransformBy(new Transformation3D(_matManToPre));
                    // Both start and end points are tested, so the last point of an open path is
                    // still considered.
                    for (var i = 0; i < p.Curves.Count; i++)
                    {
                        var curve = p.Curves[i];
                        // A point lying exactly on _vecX.Y satisfies both the upper and
                        // lower tests, so it can fill an upper and a lower slot at once.
                        if (curve.StartPoint.X < _bBox[0].X && curve.StartPoint.Y >= _vecX.Y)
                            _bBox[0] = new Point3D(curve.StartPoint.X, curve.StartPoint.Y,
                                curve.StartPoint.Z);

                        if (curve.StartPoint.X > _bBox[1].X && curve.StartPoint.Y >= _vecX.Y)
                            _bBox[1] = new Point3D(curve.StartPoint.X, curve.StartPoint.Y,
                                curve.StartPoint.Z);

                        if (curve.StartPoint.X < _bBox[2].X && curve.StartPoint.Y <= _vecX.Y)
                            _bBox[2] = new Point3D(curve.StartPoint.X, curve.StartPoint.Y,
                                curve.StartPoint.Z);

                        if (curve.StartPoint.X > _bBox[3].X && curve.StartPoint.Y <= _vecX.Y)
                            _bBox[3] = new Point3D(curve.StartPoint.X, curve.StartPoint.Y,
                                curve.StartPoint.Z);

                        if (curve.EndPoint.X < _bBox[0].X && curve.EndPoint.Y >= _vecX.Y)
                            _bBox[0] = new Point3D(curve.EndPoint.X, curve.EndPoint.Y,
                                curve.EndPoint.Z);

                        if (curve.EndPoint.X > _bBox[1].X && curve.EndPoint.Y >= _vecX.Y)
                            _bBox[1] = new Point3D(curve.EndPoint.X, curve.EndPoint.Y,
                                curve.EndPoint.Z);

                        if (curve.EndPoint.X < _bBox[2].X && curve.EndPoint.Y <= _vecX.Y)
                            _bBox[2] = new Point3D(curve.EndPoint.X, curve.EndPoint.Y,
                                curve.EndPoint.Z);

                        if (curve.EndPoint.X > _bBox[3].X && curve.EndPoint.Y <= _vecX.Y)
                            _bBox[3] = new Point3D(curve.EndPoint.X, curve.EndPoint.Y,
                                curve.EndPoint.Z);
                    }
                }
            }

            // A slot whose X is still a sentinel had no qualifying point. If every outline point
            // lies above _vecX.Y, slots 2 and 3 stay untouched and only two holes are added, so
            // each call adds between zero and four holes.
            for (var i = 0; i < _bBox.Length; i++)
            {
                Point3D t = _bBox[i];
                if (t.X == double.MaxValue)
                    continue;

                if (t.X == double.MinValue)
                    continue;

                // Upper slots 0 and 1 get Niveau.PanelOnly and lower slots 2 and 3 get
                // Niveau.SubObject. Every hole gets the same diameter of 5.
                CamHole camHole = new CamHole()
                {
                    niv = i == 0 || i == 1 ? Niveau.PanelOnly : Niveau.SubObject,
                    Ref = PercageRef.Cad,
                    Type = CamHoleType.izGrdSrtiPti,
                    Dia = 5,
                    HoleType = HoleType.OpeningBevel
                };

                // Slots 0 and 2 hold the minimum X and are therefore the left corners.
                var isLeft = i == 0 || i == 2;

                // Thicknesses are sampled at the girder end on the corner's side: _vecY.X for
                // slots 0 and 2, _maxPoint.X for 1 and 3.
                var pFlag = isLeft ? _vecY.X : _maxPoint.X;
                var points = _GetWebPoints(pFlag, PartFunctionType.FrontWeb, true);

                pFlag = isLeft ? _vecY.X : _maxPoint.X;
                var points2 = _GetWebPoints(pFlag, PartFunctionType.BackWeb, true);

                pFlag = isLeft ? _vecY.X : _maxPoint.X;
                var points3 = _GetWebPoints(pFlag, PartFunctionType.TopFlange, true);

                pFlag = isLeft ? _vecY.X : _maxPoint.X;
                var points4 = _GetWebPoints(pFlag, PartFunctionType.BottomFlange, true);

                // These four samples are taken 10 units inward from the corner: t.X + 10 for left
                // slots and t.X - 10 for right ones. Their return values are not assigned.
                var pFlag2 = isLeft ? t.X + 10 : t.X - 10;
                _GetWebPoints(pFlag2, PartFunctionType.FrontWeb, true);

                pFlag2 = isLeft ? t.X + 10 : t.X - 10;
                _GetWebPoints(pFlag2, PartFunctionType.BackWeb, true);

                pFlag2 = isLeft ? t.X + 10 : t.X - 10;
                _GetWebPoints(pFlag2, PartFunctionType.TopFlange, true);

                pFlag2 = isLeft ? t.X + 10 : t.X - 10;
                _GetWebPoints(pFlag2, PartFunctionType.BottomFlange, true);

                // Web distances are measured along Y and flange distances along Z. An infinite
                // difference is replaced by 0 so it never reaches the hole values.
                var num0 = points[1].Y - points[0].Y;
                if (double.IsInfinity(num0))
                    num0 = 0;

                var num1 = points2[1].Y - points2[0].Y;
                if (double.IsInfinity(num1))
                    num1 = 0;

                var num2 = points3[1].Z - points3[0].Z;
                if (double.IsInfinity(num2))
                    num2 = 0;

                var num3 = points4[1].Z - points4[0].Z;
                if (double.IsInfinity(num3))
                    num3 = 0;

                points2 = _GetWebPoints(t.X, PartFunctionType.BackWeb, true);

                // The Z extent of the front web sample at the girder end becomes V0.
                var num = points[1].Z - points[0].Z;
                if (double.IsInfinity(num))
                    num = 0;

                camHole.V0 = Math.Round(num, 4, false);
                camHole.V1 = 0.0;
                camHole.V2 = Math.Round(num2, 4, false);

                // V2 keeps the larger of the top and bottom flange distances. For example, num2 =
                // 12 and num3 = 15 give V2 = 15.
                if (num3 > num2)
                    camHole.V2 = Math.Round(num3, 4, false);

                // V3 likewise keeps the larger of the front and back web distances.
                camHole.V3 = Math.Round(num0, 4, false);
                if (num1 > num0)
                    camHole.V3 = Math.Round(num1, 4, false);

                // X is measured from the left corner, while Y and Z are measured from origin. A
                // corner at (1500, 300, 250) with origin Y 100 and Z 200 gives Y 200 and Z 50.
                camHole.X = Math.Round(t.X - _origCornerLeft.X, 4, false);
                camHole.Y = Math.Round(t.Y - origin.Y, 4, false);
                camHole.Z = Math.Round(t.Z - origin.Z, 4, false);

                // Holes are appended to the existing list and it is not cleared here, so a second
                // call adds another set.
                _cCamExportPart.Hole.Add(camHole);
            }
        }

        #endregion Private
    }
}
