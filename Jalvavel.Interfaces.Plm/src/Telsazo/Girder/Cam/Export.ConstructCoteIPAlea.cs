/*
 * Places nine evenly spaced stations along the part's X extent and builds two CAM holes at each
 * one: an oblong top-flange hole and a round web hole. At each station it queries the front web,
 * bottom flange and top flange through _GetWebPoints and nudges the station forward until all
 * three give usable points. It writes the holes to _cCamExportPart only when every station
 * succeeded and the stations are not collinear. ConstructLinesTag resets _bradavanPath, calls
 * CreateSeparator, then sets flange points for each flange on each side.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export
    {
        #region Points & Lines needed for Drilling calculation OR hole calculation

        private void ConstructCoteIPAlea()
        {
            // Any null field among these makes the method return without touching _cCamExportPart.
            if (_cam3D != null && _cCamExportPart != null && _longSideDir != null && _origCornerLeft != null && _vecY != null && _maxPoint != null)
            {
                // X comes from _origCornerLeft, Y from _longSideDir, and Z is midway between their
                // Z values; with Z values 0 and 200 the origin Z is 100.
                var pointOrigin = new devDept.Geometry.Point3D(_origCornerLeft.X, _longSideDir.Y, _origCornerLeft.Z + (_longSideDir.Z - _origCornerLeft.Z) / 2);

                double[] xvalue = new double[9];
                // Only the X component of the difference is used as the span to cover.
                double length = (_maxPoint - _vecY).X;
                double spaceSpreder = 0;
                // The negated test also rejects NaN, so a zero, negative or undefined length exits
                // before any station is built.
                if (!(length > 0))
                    return;

                List<CamHole> TopFlange_L = new List<CamHole>();
                List<CamHole> BottomFlange_L = new List<CamHole>();
                // Nine stations span eight gaps. With a length of 800 the step is 100, so the
                // stations fall at _vecY.X plus 0, 100, ..., 800 when no retries are needed.
                spaceSpreder = length / 8;

                // xvalue holds each station's final X so that the next station can step from it.
                for (int jk = 0; jk < 9; jk++)
                {
                    // The first station starts at _vecY.X and each later one adds a fixed step. The
                    // step is added to the stored value, so any shift made by earlier retries
                    // carries forward to the later stations.
                    double val = (jk == 0) ? _vecY.X : (xvalue[jk - 1] + spaceSpreder);

                    xvalue[jk] = val;
                    devDept.Geometry.Point3D[] FrontWeb = _GetWebPoints(val, PartFunctionType.FrontWeb, false);
                    devDept.Geometry.Point3D[] BottomFlange = _GetWebPoints(val, PartFunctionType.BottomFlange, false);
                    devDept.Geometry.Point3D[] TopFlange = _GetWebPoints(val, PartFunctionType.TopFlange, false);
                    // While any of the three results is null or has double.MinValue as its first X
                    // or double.MaxValue as its second X, the station moves forward by one unit
                    // and is queried again, for at most 100 retries.
                    for (int retourbc = 0; retourbc < 100 && (FrontWeb == null || FrontWeb[0].X == double.MinValue || FrontWeb[1].X == double.MaxValue ||
                      BottomFlange == null || BottomFlange[0].X == double.MinValue || BottomFlange[1].X == double.MaxValue ||
                     TopFlange == null || TopFlange[0].X == double.MinValue || TopFlange[1].X == double.MaxValue); retourbc++)
                    {
                        val++;
                        xvalue[jk] = val;
                        FrontWeb = _GetWebPoints(val, PartFunctionType.FrontWeb, false);
                        BottomFlange = _GetWebPoints(val, PartFunctionType.BottomFlange, false);
                        TopFlange = _GetWebPoints(val, PartFunctionType.TopFlange, false);
                    }

                    // A station that still fails after the retries adds no holes, which leaves
                    // both lists short of nine, so the count check below then writes nothing at
                    // all.
                    if (FrontWeb != null && FrontWeb[0].X != double.MinValue && FrontWeb[1].X != double.MaxValue && BottomFlange != null && BottomFlange[0].X != double.MinValue && BottomFlange[1].X != double.MaxValue
                        && TopFlange != null && TopFlange[0].X != double.MinValue && TopFlange[1].X != double.MaxValue)
                    {
                        var camHole = new CamHole();
                        camHole.niv = Niveau.AILE_SUP;
                        // These four queries pass true as the last argument, unlike the probing
                        // queries above, and their results give the spans used for the hole sizes.
                        var analysis = _GetWebPoints(val, PartFunctionType.FrontWeb, true);
                        var analyserBackWeb = _GetWebPoints(val, PartFunctionType.BackWeb, true);
                        var analyserTopFlange = _GetWebPoints(val, PartFunctionType.TopFlange, true);
                        var analyserBottomFlange = _GetWebPoints(val, PartFunctionType.BottomFlange, true);
                        // Each span is the difference between the two returned points on one axis,
                        // and an infinite span is replaced with 0.
                        double analyserHole = analysis[1].Y - analysis[0].Y;

                        if (double.IsInfinity(analyserHole))
                            analyserHole = 0;

                        double analyserBackWebHole = analyserBackWeb[1].Y - analyserBackWeb[0].Y;
                        if (double.IsInfinity(analyserBackWebHole))
                            analyserBackWebHole = 0;

                        double analyserTopHole = analyserTopFlange[1].Z - analyserTopFlange[0].Z;
                        if (double.IsInfinity(analyserTopHole))
                            analyserTopHole = 0;

                        double analyserBottomHole = analyserBottomFlange[1].Z - analyserBottomFlange[0].Z;
                        if (double.IsInfinity(analyserBottomHole))
                            analyserBottomHole = 0;

                        double vLeft = analyserTopFlange[1].Y - analyserTopFlange[0].Y;
                        if (double.IsInfinity(vLeft))
                            vLeft = 0;


                        camHole.Type = CamHoleType.DRILLING_FRONT_W_B_F_L_R;
                        camHole.HoleType = HoleType.Oblong;
                        camHole.Ref = PercageRef.Horizontal_Oblong;
                        camHole.Dia = 10;
                        camHole.V0 = vLeft;
                        camHole.V1 = 0;
                        // V2 takes the larger of the two flange Z spans and V3 the larger of the
                        // two web Y spans; for spans of 12 and 15, V2 is 15.
                        camHole.V2 = analyserBottomHole > analyserTopHole ?
                            analyserBottomHole : analyserTopHole;
                        camHole.V3 = analyserBackWebHole > analyserHole ?
                            analyserBackWebHole : analyserHole;
                        // The hole position is measured from pointOrigin, so stations on the
                        // origin's X give X = 0.
                        camHole.X = (val - pointOrigin.X);
                        if (double.IsInfinity(camHole.X))
                            camHole.X = 0;

                        camHole.Y = TopFlange[0].Y - pointOrigin.Y;
                        if (double.IsInfinity(camHole.Y))
                            camHole.Y = 0;

                        camHole.Z = FrontWeb[1].Z - pointOrigin.Z;
                        if (double.IsInfinity(camHole.Z))
                            camHole.Z = 0;
                        TopFlange_L.Add(camHole);

                        // The web hole is built from the flange hole through CamHole's
                        // constructor, then its level, reference, diameter and V0 are set; V0 here
                        // is the front web Z span rather than the top flange Y span.
                        camHole = new CamHole(camHole);
                        camHole.niv = Niveau.AME;
                        camHole.Ref = PercageRef.DoubleRound;
                        camHole.Dia = 11;
                        double xR = (analysis[1].Z - analysis[0].Z);
                        if (double.IsInfinity(xR))
                            xR = 0;

                        camHole.V0 = xR;
                        // BottomFlange_L collects the holes set to Niveau.AME, not bottom flange
                        // holes.
                        BottomFlange_L.Add(camHole);
                    }
                }

                // Both lists reach nine only when every station passed the point checks.
                if (TopFlange_L.Count == 9 && BottomFlange_L.Count == 9)
                {
                    bool flag = true;
                    // Holes 0 and 1 define the reference direction, so the comparison starts at
                    // hole 2.
                    for (int l = 2; l < 9; l++)
                    {
                        Vector3D VectRef = new Vector3D(new Point3D(TopFlange_L[1].X, TopFlange_L[1].Y, TopFlange_L[1].Z) - new Point3D(TopFlange_L[0].X, TopFlange_L[0].Y, TopFlange_L[0].Z));
                        VectRef.Normalize();

                        var vectHole = new Vector3D(new Point3D(TopFlange_L[l].X, TopFlange_L[l].Y, TopFlange_L[l].Z) - new Point3D(TopFlange_L[0].X, TopFlange_L[0].Y, TopFlange_L[0].Z));
                        vectHole.Normalize();
                        // Each direction from hole 0 is normalized and compared with the reference
                        // using a 0.001 tolerance, and the first mismatch stops the loop.
                        if (!(Vector3D.AreCoincident(VectRef, vectHole, 0.001)))
                        {
                            flag = false;
                            break;
                        }
                    }

                    // The holes are written to _cCamExportPart only when they are not collinear. Otherwise
                    // nothing is added.
                    if (!flag)
                    {
                        // All top flange holes are added before any web hole, each group in
                        // station order.
                        foreach (var hole in TopFlange_L)
                            _cCamExportPart.Hole.Add(hole);
                        foreach (var hole in BottomFlange_L)
                            _cCamExportPart.Hole.Add(hole);
                    }
                }
            }
        }

        #endregion

        #region geo for 3D cal hole
        /// <summary>
        /// Rebuilds _bradavanPath from scratch each time, so paths from an earlier call are not kept.
        /// </summary>
        private void ConstructLinesTag()
        {
            // When any of these fields is null, the method does nothing and _bradavanPath keeps
            // its earlier value.
            if (_cam3D != null && _cCamExportPart != null && _longSideDir != null && _origCornerLeft != null && _vecY != null && _maxPoint != null)
            {
                _bradavanPath = new List<Path3D>();

                // CreateSeparator runs after the list is reset and before the four flange point
                // calls.
                CreateSeparator();
                //TopFlange for constructing
                SetTopAndBottomFlangeRightPoints(PartFunctionType.TopFlange, PartFunctionSide.Left);
                SetTopAndBottomFlangeRightPoints(PartFunctionType.TopFlange, PartFunctionSide.Right);
                //BottomFlange for constructing
                SetTopAndBottomFlangeRightPoints(PartFunctionType.BottomFlange, PartFunctionSide.Left);
                SetTopAndBottomFlangeRightPoints(PartFunctionType.BottomFlange, PartFunctionSide.Right);
            }
        }
        #endregion
    }
}
