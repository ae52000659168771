/*
 * Samples the profile at nine X positions from _vecY.X to _maxPoint.X and measures the front web,
 * back web and both flanges at each one through _GetWebPoints. Each section that measures fully
 * yields two CamHole records: a FACE2 rectangular cut placed relative to the profile centre, and a
 * FRONT record built from it. A failed measurement shows up as Double.MinValue for the start point
 * or Double.MaxValue for the end point, and the sampling position is nudged forward until it
 * succeeds or the retry limit is hit. The holes reach _cCamExportPart.Hole only after the whole
 * run, and only if every section succeeded and the positions are not collinear.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Base;
using devDept.Geometry;
using Jalvavel.Processes.Base;
using Math = ValvoNia.Base.Tools.Math;
using Point3D = devDept.Geometry.Point3D;
using CadPoint3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : IProjectExport
    {
        #region PRIVATE METHODS

        /// <summary>
        /// Builds one rectangular cut per sampled cross-section along X and adds them to _cCamExportPart.Hole
        /// only when all nine sections were measured and their positions do not lie on one straight
        /// line.
        /// </summary>
        private void ExportHoleRectangular()
        {
            // Every field is needed below: _origCornerLeft and _longSideDir give the centre, _vecY and _maxPoint bound the
            // sampling range, _cCamExportPart receives the holes.
            if (this._cam3D != null &&
                this._cCamExportPart != null && 
                this._longSideDir != null &&
                this._vecY != null &&
                this._origCornerLeft != null &&
                this._maxPoint != null)
            {
                // C takes X from the left corner, Y from _longSideDir and Z halfway between the
                // two Z values; for example, corner Z 0 and _longSideDir Z 300 give C.Z 150.
                Point3D C = new Point3D(this._origCornerLeft.X, this._longSideDir.Y, this._origCornerLeft.Z + (this._longSideDir.Z - this._origCornerLeft.Z) / 2); //---> Get center of profile

                // V holds the nine sampling X positions; entries may be shifted by the retry loop
                // below.
                double[] V = new double[9];
                // A zero or negative length along X skips the export entirely.
                if ((this._maxPoint.X - this._vecY.X) > 0)
                {
                    double rV = 0;
                    // L1 collects the FACE2 cuts and L2 the matching FRONT records, one pair per
                    // accepted section, so their indices stay aligned.
                    List<CamHole> L1 = new List<CamHole>();
                    List<CamHole> L2 = new List<CamHole>();
                    // Eight equal steps span nine samples: with _vecY.X 100 and _maxPoint.X 900,
                    // rV is 100 and V runs 100, 200, …, 900.
                    rV = Math.Round((this._maxPoint.X - this._vecY.X) / 8, 4);
                    for (int h = 0; h < 9; h++)
                    {
                        if (h == 0)
                        {
                            V[h] = Math.Round(this._vecY.X, 4);       //---> First V = start of profile
                        }

                        else if (h == 8)
                        {
                            V[h] = Math.Round(this._maxPoint.X, 4);   //---> Last V = end of profile
                        }

                        else
                        {
                            // Each inner position builds on the previous entry, so a shift made by
                            // the retry loop carries into later samples; V[8] is reset to the end,
                            // so the shift stops there.
                            V[h] = Math.Round(V[h - 1] + rV, 4);
                        }

                        //---> Measure beginning and end of web and flange
                        Point3D[] pWeb = this._GetWebPoints(V[h], PartFunctionType.FrontWeb, false);
                        // These three measurements with the flag false are used only to detect a
                        // failed section and later to place the hole.
                        Point3D[] pFlangeB = this._GetWebPoints(V[h], PartFunctionType.BottomFlange, false);
                        Point3D[] pFlangeT = this._GetWebPoints(V[h], PartFunctionType.TopFlange, false);
                        int i = 0;
                        // On any sentinel or null result, the position moves by one unit along X
                        // and all three parts are measured again, at most 100 times. If it still
                        // fails, the checks below drop the section, and L1 then never reaches nine
                        // entries.
                        while (i < 100 &&
                               (pWeb == null ||
                                pWeb[0].X == Double.MinValue ||
                                pWeb[1].X == Double.MaxValue ||
                                pFlangeB == null ||
                                pFlangeB[0].X == Double.MinValue ||
                                pFlangeB[1].X == Double.MaxValue ||
                                pFlangeT == null ||
                                pFlangeT[0].X == Double.MinValue ||
                                pFlangeT[1].X == Double.MaxValue))
                        {
                            i++;
                            V[h]++;
                            pWeb = this._GetWebPoints(V[h], PartFunctionType.FrontWeb, false);
                            pFlangeB = this._GetWebPoints(V[h], PartFunctionType.BottomFlange, false);
                            pFlangeT = this._GetWebPoints(V[h], PartFunctionType.TopFlange, false);
                        }


                        // A section is accepted only when the web and both flanges all measured
                        // without a sentinel, which is the same condition that ends the retry
                        // loop.
                        if (pWeb != null &&
                            pWeb[0].X != Double.MinValue &&
                            pWeb[1].X != Double.MaxValue)
                        {
                            if (pFlangeB != null &&
                                pFlangeB[0].X != Double.MinValue &&
                                pFlangeB[1].X != Double.MaxValue)
                            {
                                if (pFlangeT != null && 
                                    pFlangeT[0].X != Double.MinValue &&
                                    pFlangeT[1].X != Double.MaxValue)
                                {
                                    Point3D[] p3D;

                                    CamHole H = new CamHole();
                                    H.niv = Niveau.FACE2;
                                    double L = 0;
                                    double ep2 = 0;
                                    // The dimensions come from a second set of calls with the flag
                                    // true, so they may differ from the detection points used for
                                    // H.Y and H.Z.
                                    Point3D[] p3DWeb = this._GetWebPoints(V[h], PartFunctionType.FrontWeb, true);
                                    // If both ends are sentinels, MaxValue minus MinValue
                                    // overflows to infinity, and the guards replace that with 0.
                                    L = p3DWeb[1].Y - p3DWeb[0].Y;
                                    if(double.IsInfinity(L))
                                    {
                                        L = 0;
                                    }
                                    p3D = this._GetWebPoints(V[h], PartFunctionType.BackWeb, true);
                                    ep2 = p3D[1].Y - p3D[0].Y;
                                    if (double.IsInfinity(ep2))
                                    {
                                        ep2 = 0;
                                    }
                                    p3D = this._GetWebPoints(V[h], PartFunctionType.TopFlange, true);
                                    double H1 = p3D[1].Z - p3D[0].Z;
                                    if (double.IsInfinity(H1))
                                    {
                                        H1 = 0;
                                    }
                                    p3D = this._GetWebPoints(V[h], PartFunctionType.BottomFlange, true);
                                    double H2 = p3D[1].Z - p3D[0].Z;
                                    if (double.IsInfinity(H2))
                                    {
                                        H2 = 0;
                                    }
                                    // l reuses the bottom-flange points, so it is that flange's
                                    // width in Y.
                                    double l = p3D[1].Y - p3D[0].Y;
                                    if (double.IsInfinity(l))
                                    {
                                        l = 0;
                                    }

                                    H.Ref = PercageRef.AXE_Y;
                                    H.HoleType = HoleType.RECTANGULAR;
                                    H.Type = CamHoleType.External;
                                    H.Dia = 0;
                                    // V0 is the bottom flange width, V2 the larger flange height
                                    // and V3 the larger web width; for example, H1 12 and H2 15
                                    // give V2 15.
                                    H.V0 = Math.Round(l, 4);
                                    H.V1 = 0;
                                    H.V2 = Math.Round(H1, 4);
                                    if (H2 > H1)
                                    {
                                        H.V2 = Math.Round(H2, 4);
                                    }
                                    H.V3 = Math.Round(L, 4);
                                    if (ep2 > L)
                                    {
                                        H.V3 = Math.Round(ep2, 4);
                                    }
                                    // Offsets are relative to C, the profile centre in Y/Z and the
                                    // start X of _origCornerLeft.
                                    H.X = Math.Round(V[h] - C.X, 4);
                                    if (double.IsInfinity(H.X))
                                    {
                                        H.X = 0;
                                    }
                                    // The hole's Y comes from the bottom flange end point and its
                                    // Z from the front web end point, both from the flag-false
                                    // measurements.
                                    H.Y = Math.Round(pFlangeB[1].Y - C.Y, 4);
                                    if (double.IsInfinity(H.Y))
                                    {
                                        H.Y = 0;
                                    }
                                    H.Z = Math.Round(pWeb[1].Z - C.Z, 4);
                                    if (double.IsInfinity(H.Z))
                                    {
                                        H.Z = 0;
                                    }

                                    L1.Add(H);

                                    // E is built from H and then overrides the level, reference,
                                    // Dia and V0 for the front face.
                                    CamHole E = new CamHole(H);
                                    E.niv = Niveau.FRONT;
                                    E.Ref = PercageRef.AXE_X;
                                    E.Dia = 1;
                                    // E.V0 is the front web's extent in Z, taken from the
                                    // flag-true web measurement.
                                    l = Math.Round(p3DWeb[1].Z - p3DWeb[0].Z, 4);
                                    if (double.IsInfinity(l))
                                    {
                                        l = 0;
                                    }
                                    E.V0 = Math.Round(l, 4);

                                    L2.Add(E);
                                }
                            }
                        }
                    }

                    // A single failed section discards the whole run.
                    if (L1.Count == 9 &&
                        L2.Count == 9)
                    {
                        // b stays true only while every hole lies on one line through the first
                        // two. The direction from hole 0 to hole 1 is compared with the direction
                        // from hole 0 to each hole r from 2 to 8, using a tolerance of 0.001.
                        bool b = true;
                        int r = 2;
                        while (r < 9)
                        {
                            Vector3D v1 = new Vector3D(new CadPoint3D(L1[1].X, L1[1].Y, L1[1].Z) - new CadPoint3D(L1[0].X, L1[0].Y, L1[0].Z));
                            v1.Normalize();
                            Vector3D v2 = new Vector3D(new CadPoint3D(L1[r].X, L1[r].Y, L1[r].Z) - new CadPoint3D(L1[0].X, L1[0].Y, L1[0].Z));
                            v2.Normalize();

                            // For example, positions stepping only along X give identical unit
                            // vectors, b stays true and nothing is exported; a Y offset at one
                            // section breaks coincidence and the holes are kept.
                            if (!Vector3D.AreCoincident(v1, v2, 0.001))
                            {
                                b = false;
                                break;
                            }
                            r++;
                        }
                        // All FACE2 cuts are appended before all FRONT records, so the Hole list
                        // holds nine of one kind and then nine of the other.
                        if (!b)
                        {
                            foreach (CamHole h in L1)
                            {
                                this._cCamExportPart.Hole.Add(h);
                            }
                            foreach (CamHole h in L2)
                            {
                                this._cCamExportPart.Hole.Add(h);
                            }

                        }
                    }
                }
            }
        }

        #endregion

    }
}
