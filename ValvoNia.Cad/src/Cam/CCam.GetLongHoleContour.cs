/*
 * Builds CAM geometry and drawing positions for a profile part. GetLongHoleContour turns a slotted
 * hole into an ordered list of CamContour entries. These are points and corner arcs that trace a
 * rectangle rotated by V2, with rounded corners when Dia is above zero, closed by an entry made
 * from its first point. GetDrawCoordinates maps a point on a face to 2D drawing coordinates: it
 * keeps X and stacks the faces of the profile one above another with a gap of 100. The face order
 * depends on the profile category and on the mode from GetRepresentationMode, which reads one
 * character of an ini setting on each call.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Single;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Classe CAM
    /// </summary>
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        /// <summary>
        /// Donne le contour du perçage oblong
        /// </summary>
        /// <param name="c">Perçage</param>
        /// <returns>Contour</returns>
        private List<CamContour> GetLongHoleContour(CamHole c)
        {
            // Entries are appended in trace order, so the list reads as one path. With Dia above
            // zero it holds 13 entries: four side end points, four arcs each followed by its end
            // point, and the closing entry. With Dia at zero or below, only the four corner points
            // and the closing entry remain, 5 in all.
            List<CamContour> ctr = new List<CamContour>();

            // a is V2 converted from degrees to radians. b and e are the X and across-face parts
            // of (V0 - Dia)/2, and d and f are the same for (V1 - Dia)/2 turned a quarter turn.
            // The four arc centres therefore sit at X - b + d, X - b - d, X + b - d and X + b + d,
            // paired with offsets -e - f, -e + f, +e + f and +e - f. Example: V0 = 40, V1 = 30,
            // Dia = 20, V2 = 0 give b = 10, d = 0, e = 0, f = 5.
            double a = c.V2 * Math.PI / 180;
            double b = (c.V0 - c.Dia) / 2 * Math.Cos(a);
            double d = (c.V1 - c.Dia) / 2 * Math.Sin(a);
            double e = (c.V0 - c.Dia) / 2 * Math.Sin(a);
            double f = (c.V1 - c.Dia) / 2 * Math.Cos(a);

            CamContour lne = new CamContour();
            lne.niv = c.niv;
            // Start point, one radius away from the first arc centre. Tracing the example for a
            // hole at X = 100, Y = 50 on AME gives (100 - 10 + 0 + 0, 50 - 0 - 5 - 10) = (90, 35),
            // on the edge of an outline spanning 80 to 120 in X and 35 to 65 in Y.
            lne.X = c.X - b + d + c.Dia / 2 * Math.Sin(a);
            // Only the coordinate lying in the hole's face is offset: Y on AME and AME_ARRIERE, Z
            // on AILE_SUP and AILE_INF. The other coordinate keeps the hole's own value, and every
            // entry below repeats this rule.
            lne.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y - e - f - c.Dia / 2 * Math.Cos(a) : c.Y;
            lne.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z - e - f - c.Dia / 2 * Math.Cos(a) : c.Z;
            // A hole with Milling process gives milled contours, and every other process gives
            // Cut. The same mapping is repeated for each entry.
            lne.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
            ctr.Add(lne);

            // Each arc block is skipped when Dia is zero or below, so the outline falls back to
            // straight sides joining the corner points.
            if (c.Dia > 0)
            {
                CamContour ctz = new CamContour();
                ctz.niv = c.niv;
                // First arc centre, (90, 45) in the example, with radius Dia / 2 = 10.
                ctz.X = c.X - b + d;
                ctz.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y - e - f : c.Y;
                ctz.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z - e - f : c.Z;
                ctz.Radius = c.Dia / 2;
                // On AILE_INF this arc spans the 180 to 270 quadrant instead of 90 to 180. The
                // other three arcs exchange their quadrants the same way, and all angles are
                // shifted by V2, taken in degrees.
                if (c.niv == Niveau.AILE_INF)
                {
                    ctz.StartAngle = 180 + c.V2;
                    ctz.EndAngle = 270 + c.V2;
                }
                else
                {
                    ctz.StartAngle = 90 + c.V2;
                    ctz.EndAngle = 180 + c.V2;
                }
                ctz.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
                ctr.Add(ctz);

                CamContour lnz = new CamContour();
                lnz.niv = c.niv;
                // End point of the first arc, (80, 45) in the example, where the next straight
                // side begins.
                lnz.X = c.X - b + d - c.Dia / 2 * Math.Cos(a);
                lnz.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y - e - f - c.Dia / 2 * Math.Sin(a) : c.Y;
                lnz.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z - e - f - c.Dia / 2 * Math.Sin(a) : c.Z;
                lnz.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
                ctr.Add(lnz);
            }

            CamContour bridador = new CamContour();
            bridador.niv = c.niv;
            // End of the side that starts where the first arc ends. In the example it is (100 - 10
            // - 0 - 10, 50 - 0 + 5 - 0) = (80, 55), so that side runs from (80, 45) to (80, 55).
            // When V1 equals Dia, f is 0 and this side has zero length.
            bridador.X = c.X - b - d - c.Dia / 2 * Math.Cos(a);
            bridador.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y - e + f - c.Dia / 2 * Math.Sin(a) : c.Y;
            bridador.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z - e + f - c.Dia / 2 * Math.Sin(a) : c.Z;
            bridador.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
            ctr.Add(bridador);

            if (c.Dia > 0)
            {
                CamContour cte = new CamContour();
                cte.niv = c.niv;
                // Second arc centre, (90, 55) in the example.
                cte.X = c.X - b - d;
                cte.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y - e + f : c.Y;
                cte.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z - e + f : c.Z;
                cte.Radius = c.Dia / 2;
                if (c.niv == Niveau.AILE_INF)
                {
                    cte.StartAngle = 90 + c.V2;
                    cte.EndAngle = 180 + c.V2;
                }
                else
                {
                    cte.StartAngle = 180 + c.V2;
                    cte.EndAngle = 270 + c.V2;
                }
                cte.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
                ctr.Add(cte);

                CamContour lnf = new CamContour();
                lnf.niv = c.niv;
                // End point of the second arc, (90, 65) in the example.
                lnf.X = c.X - b - d - c.Dia / 2 * Math.Sin(a);
                lnf.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y - e + f + c.Dia / 2 * Math.Cos(a) : c.Y;
                lnf.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z - e + f + c.Dia / 2 * Math.Cos(a) : c.Z;
                lnf.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
                ctr.Add(lnf);
            }

            CamContour lg = new CamContour();
            lg.niv = c.niv;
            // End of the next straight side, (110, 65) in the example, so it runs along the far
            // edge from (90, 65). When V0 equals Dia, b is 0 and it has zero length.
            lg.X = c.X + b - d - c.Dia / 2 * Math.Sin(a);
            lg.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y + e + f + c.Dia / 2 * Math.Cos(a) : c.Y;
            lg.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z + e + f + c.Dia / 2 * Math.Cos(a) : c.Z;
            lg.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
            ctr.Add(lg);

            if (c.Dia > 0)
            {
                CamContour ctg = new CamContour();
                ctg.niv = c.niv;
                // Third arc centre, (110, 55) in the example.
                ctg.X = c.X + b - d;
                ctg.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y + e + f : c.Y;
                ctg.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z + e + f : c.Z;
                ctg.Radius = c.Dia / 2;
                if (c.niv == Niveau.AILE_INF)
                {
                    ctg.StartAngle = c.V2;
                    ctg.EndAngle = 90 + c.V2;
                }
                else
                {
                    // Outside AILE_INF this arc runs from 270 + V2 round to V2, so its end angle
                    // is numerically below its start angle.
                    ctg.StartAngle = 270 + c.V2;
                    ctg.EndAngle = c.V2;
                }
                ctg.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
                ctr.Add(ctg);

                CamContour ltg = new CamContour();
                ltg.niv = c.niv;
                // End point of the third arc, (120, 55) in the example.
                ltg.X = c.X + b - d + c.Dia / 2 * Math.Cos(a);
                ltg.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y + e + f + c.Dia / 2 * Math.Sin(a) : c.Y;
                ltg.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z + e + f + c.Dia / 2 * Math.Sin(a) : c.Z;
                ltg.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
                ctr.Add(ltg);
            }

            CamContour lh = new CamContour();
            lh.niv = c.niv;
            // End of the next straight side, (120, 45) in the example.
            lh.X = c.X + b + d + c.Dia / 2 * Math.Cos(a);
            lh.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y + e - f + c.Dia / 2 * Math.Sin(a) : c.Y;
            lh.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z + e - f + c.Dia / 2 * Math.Sin(a) : c.Z;
            lh.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
            ctr.Add(lh);

            if (c.Dia > 0)
            {
                CamContour cth = new CamContour();
                cth.niv = c.niv;
                // Fourth arc centre, (110, 45) in the example.
                cth.X = c.X + b + d;
                cth.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y + e - f : c.Y;
                cth.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z + e - f : c.Z;
                cth.Radius = c.Dia / 2;
                if (c.niv == Niveau.AILE_INF)
                {
                    cth.StartAngle = 270 + c.V2;
                    cth.EndAngle = c.V2;
                }
                else
                {
                    cth.StartAngle = c.V2;
                    cth.EndAngle = 90 + c.V2;
                }
                cth.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
                ctr.Add(cth);

                CamContour lnh = new CamContour();
                lnh.niv = c.niv;
                // End point of the fourth arc, (110, 35) in the example. The last straight side
                // then leads back to the start point (90, 35).
                lnh.X = c.X + b + d + c.Dia / 2 * Math.Sin(a);
                lnh.Y = c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE ? c.Y + e - f - c.Dia / 2 * Math.Cos(a) : c.Y;
                lnh.Z = c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF ? c.Z + e - f - c.Dia / 2 * Math.Cos(a) : c.Z;
                lnh.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Cut;
                ctr.Add(lnh);
            }

            // Closes the path on the start point: the entry from lne.Copy() is flagged through
            // SetEnd(true) and appended last, after every point and arc.
            CamContour fn = lne.Copy();
            fn.SetEnd(true);
            ctr.Add(fn);

            return ctr;
        }

        /// <summary>
        /// Donne les coordonnées de dessin
        /// </summary>
        /// <param name="niv">Niveau</param>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <param name="z">Z</param>
        /// <param name="xout">X de dessin</param>
        /// <param name="yout">Y de dessin</param>
        public void GetDrawCoordinates(Niveau niv, double x, double y, double z, ref double xout, ref double yout)
        {
            // GetRepresentationMode opens the ini file, so each call here reads the file again.
            RepresentationMode curRepresentation = GetRepresentationMode();

            // ni collects the levels drawn for this profile in stacking order, and n counts how
            // many are filled. Four slots fit the longest list the switch can build.
            int[] ni = new int[4];
            int n = 0;

            // Categories not named in any case leave n at 0, so the loop below adds nothing and t
            // stays 0.
            switch (Shape.Category)
            {
                case Profile_Category.A:
                case Profile_Category.B:
                case Profile_Category.C:
                case Profile_Category.N:
                case Profile_Category.O:
                case Profile_Category.P:
                case Profile_Category.T:
                case Profile_Category.V:
                    {
                        // In 3D mode the order is AILE_SUP, AME, AILE_INF. In the other mode the
                        // two flanges swap places. AME_ARRIERE is appended last only when
                        // Param.BackWeb is set.
                        if (curRepresentation == RepresentationMode.ThreeD)
                        {
                            ni[n++] = (int)Niveau.AILE_SUP;
                            ni[n++] = (int)Niveau.AME;
                            ni[n++] = (int)Niveau.AILE_INF;
                            if (Param.BackWeb)
                                ni[n++] = (int)Niveau.AME_ARRIERE;
                        }
                        else
                        {
                            ni[n++] = (int)Niveau.AILE_INF;
                            ni[n++] = (int)Niveau.AME;
                            ni[n++] = (int)Niveau.AILE_SUP;
                            if (Param.BackWeb)
                                ni[n++] = (int)Niveau.AME_ARRIERE;
                        }
                        break;
                    }
                // These categories always list AME_ARRIERE as a fourth level, whatever
                // Param.BackWeb holds.
                case Profile_Category.E:
                case Profile_Category.H:
                case Profile_Category.I:
                case Profile_Category.M:
                    {
                        if (curRepresentation == RepresentationMode.ThreeD)
                        {
                            ni[n++] = (int)Niveau.AILE_SUP;
                            ni[n++] = (int)Niveau.AME;
                            ni[n++] = (int)Niveau.AILE_INF;
                            ni[n++] = (int)Niveau.AME_ARRIERE;
                        }
                        else
                        {
                            ni[n++] = (int)Niveau.AILE_INF;
                            ni[n++] = (int)Niveau.AME;
                            ni[n++] = (int)Niveau.AILE_SUP;
                            ni[n++] = (int)Niveau.AME_ARRIERE;
                        }
                        break;
                    }
                case Profile_Category.D:
                case Profile_Category.L:
                case Profile_Category.U:
                case Profile_Category.Z:
                    {
                        // Two levels only, and their order is swapped between the two modes.
                        if (curRepresentation == RepresentationMode.ThreeD)
                        {
                            ni[n++] = (int)Niveau.AILE_SUP;
                            ni[n++] = (int)Niveau.AME;
                        }
                        else
                        {
                            ni[n++] = (int)Niveau.AME;
                            ni[n++] = (int)Niveau.AILE_SUP;
                        }
                        break;
                    }
                case Profile_Category._5:
                case Profile_Category._6:
                case Profile_Category.F:
                case Profile_Category.G:
                case Profile_Category.R:
                case Profile_Category.Y:
                    {
                        // A single level, AME, whatever the mode.
                        ni[n++] = (int)Niveau.AME;
                        break;
                    }
            }

            double t = 0;
            // R, _5 and _6 get no stacking offset at all, even for a niv other than AME. F, G and
            // Y still go through the loop.
            if (Shape.Category != Profile_Category.R && Shape.Category != Profile_Category._5 && Shape.Category != Profile_Category._6)
            {
                // Walks from the last listed level back toward the first, adding GetLevelSize plus
                // 100 for each level until it meets niv. Example: category A in 3D without BackWeb
                // lists AILE_SUP, AME, AILE_INF. For AME, t = GetLevelSize(AILE_INF) + 100; for
                // AILE_SUP, t = GetLevelSize(AILE_INF) + GetLevelSize(AME) + 200. The last listed
                // level gets 0, and a niv not in the list gets the sum over every listed level.
                for (int i = n - 1; i >= 0; i--)
                {
                    if (ni[i] == (int)niv)
                        break;
                    t += GetLevelSize((Niveau)ni[i]) + 100;
                }
            }

            // X passes through unchanged. Y is the face's own ordinate from Posy, raised by the
            // stacking offset.
            xout = x;
            yout = Posy(y, z, niv) + t;
        }

        /// <summary>
        /// Drawing ordinate of a point on its face: web faces (AME, AME_ARRIERE) lie in Y and
        /// flange faces in Z, as the hole contours move them.
        /// </summary>
        private static double Posy(double y, double z, Niveau niv)
        {
            // AILE_SUP and AILE_INF take z; every other level, including AME and AME_ARRIERE,
            // takes y.
            return niv == Niveau.AILE_SUP || niv == Niveau.AILE_INF ? z : y;
        }

        /// <summary>
        /// Donne le mode de représentation (planaire ou en 3D)
        /// </summary>
        /// <returns>Mode de représentation</returns>
        public RepresentationMode GetRepresentationMode()
        {
            // Stays empty when the ini file does not exist, which leads to the final Planar
            // return.
            string result = string.Empty;

            // On va dans le fichier Ini
            IniFile ini = new IniFile();

            // Lecture modèle
            if (File.Exists(Variables.LocalIniFile))
            {
                // On ouvre le fichier
                ini.Open(Variables.LocalIniFile, TrimValueStyle.Trim);

                // Lecture variable
                result = ini.GetString("3D", "SYMBOLE", string.Empty).Trim();
            }
            // An empty setting skips the whole lookup and gives Planar.
            if (result != string.Empty && result.Length >= 0)
            {
                // Substring throws ArgumentOutOfRangeException when the setting is shorter than
                // the position a category needs. The empty catch swallows it, and the method falls
                // through to Planar.
                try
                {
                    string ch = string.Empty;
                    if (result != string.Empty && result.Length >= 0)
                    {
                        // Each category reads one character at a fixed position, from A at index 0
                        // and T at 1 up to _8 at index 27, so a setting covering every case has 28
                        // characters. Example: category D reads the fifth character, index 4, and
                        // a setting of only four characters throws there and yields Planar.
                        switch (Shape.Category)
                        {
                            case Profile_Category.A:
                                {
                                    ch = result.Substring(0, 1);
                                    break;
                                }
                            case Profile_Category.T:
                                {
                                    ch = result.Substring(1, 1);
                                    break;
                                }
                            case Profile_Category.C:
                                {
                                    ch = result.Substring(2, 1);
                                    break;
                                }
                            case Profile_Category.B:
                                {
                                    ch = result.Substring(3, 1);
                                    break;
                                }
                            case Profile_Category.D:
                                {
                                    ch = result.Substring(4, 1);
                                    break;
                                }
                            case Profile_Category.V:
                                {
                                    ch = result.Substring(5, 1);
                                    break;
                                }
                            case Profile_Category.G:
                                {
                                    ch = result.Substring(6, 1);
                                    break;
                                }
                            case Profile_Category.U:
                                {
                                    ch = result.Substring(7, 1);
                                    break;
                                }
                            case Profile_Category.Z:
                                {
                                    ch = result.Substring(8, 1);
                                    break;
                                }
                            case Profile_Category.Y:
                                {
                                    ch = result.Substring(9, 1);
                                    break;
                                }
                            case Profile_Category.I:
                                {
                                    ch = result.Substring(10, 1);
                                    break;
                                }
                            case Profile_Category.L:
                                {
                                    ch = result.Substring(11, 1);
                                    break;
                                }
                            case Profile_Category.M:
                                {
                                    ch = result.Substring(12, 1);
                                    break;
                                }
                            case Profile_Category.N:
                                {
                                    ch = result.Substring(13, 1);
                                    break;
                                }
                            case Profile_Category.O:
                                {
                                    ch = result.Substring(14, 1);
                                    break;
                                }
                            case Profile_Category.P:
                                {
                                    ch = result.Substring(15, 1);
                                    break;
                                }
                            case Profile_Category.H:
                                {
                                    ch = result.Substring(16, 1);
                                    break;
                                }
                            case Profile_Category.E:
                                {
                                    ch = result.Substring(17, 1);
                                    break;
                                }
                            case Profile_Category.F:
                                {
                                    ch = result.Substring(18, 1);
                                    break;
                                }
                            case Profile_Category.R:
                                {
                                    ch = result.Substring(19, 1);
                                    break;
                                }
                            case Profile_Category._1:
                                {
                                    ch = result.Substring(20, 1);
                                    break;
                                }
                            case Profile_Category._2:
                                {
                                    ch = result.Substring(21, 1);
                                    break;
                                }
                            case Profile_Category._3:
                                {
                                    ch = result.Substring(22, 1);
                                    break;
                                }
                            case Profile_Category._4:
                                {
                                    ch = result.Substring(23, 1);
                                    break;
                                }
                            case Profile_Category._5:
                                {
                                    ch = result.Substring(24, 1);
                                    break;
                                }
                            case Profile_Category._6:
                                {
                                    ch = result.Substring(25, 1);
                                    break;
                                }
                            case Profile_Category._7:
                                {
                                    ch = result.Substring(26, 1);
                                    break;
                                }
                            case Profile_Category._8:
                                {
                                    ch = result.Substring(27, 1);
                                    break;
                                }
                            default:
                                {
                                    // Categories without a position get "X", which matches neither
                                    // letter tested below and so ends at Planar.
                                    ch = "X";
                                    break;
                                }
                        }
                        // The test is case-sensitive: "A" gives Planar and "P" gives ThreeD. Any
                        // other character, lowercase letters included, falls through to the final
                        // return.
                        if (ch == "A")
                        {
                            return RepresentationMode.Planar;
                        }
                        else if (ch == "P")
                        {
                            return RepresentationMode.ThreeD;
                        }
                    }
                }
                catch
                {
                }
            }
            // Reached for a missing file, an empty or short setting, or a character other than
            // "P", so Planar is the default in every such case.
            return RepresentationMode.Planar;
        }
    }
}
