/*
 * Turns CAM contours into lines of points and supplies lookups for the CAM program data: default
 * origins by profile category and default hole references by face and origin. Polygonise reads a
 * list of contour elements in groups that each end at an element whose GetEnd() is true. Each
 * straight point is copied as it is, and each arc element is replaced by points spaced so that the
 * chord sag stays within the fleche value. The two hole helpers build closed contours in the same
 * layout: a point, then an arc element carrying its centre and angles, then the next point, and so
 * on. GetCamData serialises the program through Ecrire and pairs the text with the shape category.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Données du programme Cam.
    /// </summary>
    public partial class CCam : ICamFile, ICadFile, ICadObject, System.ICloneable
    {
        /// <summary>
        /// Polygonise le contour selon une valeur de flèche.
        /// </summary>
        /// <param name="cnt">Liste des contours.</param>
        /// <param name="fleche">Coeff. de la flèche.</param>
        /// <returns>Liste des contours homogènes.</returns>
        public static List<CamContour> Polygonise(ref List<CamContour> cnt, double fleche = 0.01)
        {
            // Output list, filled in input order; cnt itself is only read, never reassigned or
            // changed here.
            List<CamContour> bradavan = new List<CamContour>();
            CamContour c = null;
            // Previous position in the face's own plane, X plus Y on the web or Z on a flange. It
            // picks the walking direction of the next arc, and it starts at the origin for the
            // first arc.
            double lx = 0.0;
            double ly = 0.0;
            // The inner loop shares i with this one and stops after an element whose GetEnd() is
            // true, so this loop's i++ moves to the first element of the next group. An empty list
            // returns an empty result.
            for (int i = 0; i < cnt.Count; i++)
            {
                // Source of Chamfer and V0 to V3 for generated points: the first element of the
                // group at first, then the latest straight point.
                int index=i;
                for (; i < cnt.Count; i++)
                {
                    // Elements with a positive Radius are arcs centred on X/Y/Z; all others are
                    // plain points.
                    if (cnt[i].Radius > 0.0)
                    {
                        // Start and end points of the arc, found from the angles in degrees, used
                        // only to choose the walking direction.
                        double x1 = cnt[i].X + cnt[i].Radius * System.Math.Cos(cnt[i].StartAngle * System.Math.PI / 180.0);
                        double x2 = cnt[i].X + cnt[i].Radius * System.Math.Cos(cnt[i].EndAngle * System.Math.PI / 180.0);
                        double y1;
                        double y2;
                        // The second plane coordinate is Y on the web and Z on flanges. Its sine
                        // is added on AME and on the last branch, and subtracted on AME_ARRIERE
                        // and AILE_SUP, matching the point placement further down.
                        if (cnt[i].niv == Niveau.AME)
                        {
                            y1 = cnt[i].Y + cnt[i].Radius * System.Math.Sin(cnt[i].StartAngle * System.Math.PI / 180.0);
                            y2 = cnt[i].Y + cnt[i].Radius * System.Math.Sin(cnt[i].EndAngle * System.Math.PI / 180.0);
                        }
                        else if (cnt[i].niv == Niveau.AME_ARRIERE)
                        {
                            y1 = cnt[i].Y - cnt[i].Radius * System.Math.Sin(cnt[i].StartAngle * System.Math.PI / 180.0);
                            y2 = cnt[i].Y - cnt[i].Radius * System.Math.Sin(cnt[i].EndAngle * System.Math.PI / 180.0);
                        }
                        else if (cnt[i].niv == Niveau.AILE_SUP)
                        {
                            y1 = cnt[i].Z - cnt[i].Radius * System.Math.Sin(cnt[i].StartAngle * System.Math.PI / 180.0);
                            y2 = cnt[i].Z - cnt[i].Radius * System.Math.Sin(cnt[i].EndAngle * System.Math.PI / 180.0);
                        }
                        else
                        {
                            y1 = cnt[i].Z + cnt[i].Radius * System.Math.Sin(cnt[i].StartAngle * System.Math.PI / 180.0);
                            y2 = cnt[i].Z + cnt[i].Radius * System.Math.Sin(cnt[i].EndAngle * System.Math.PI / 180.0);
                        }
                        // A radius above 1e12 is treated as a straight run: one point at the
                        // element's own X/Y/Z is emitted instead of sampled points.
                        if (cnt[i].Radius > 1.0E12)
                        {
                            c = new CamContour();
                            c.End = false;
                            c.niv = cnt[i].niv;
                            c.Z = cnt[i].Z;
                            c.V2 = cnt[index].V2;
                            c.V0 = cnt[index].V0;
                            c.Y = cnt[i].Y;
                            c.V3 = cnt[index].V3;
                            c.X = cnt[i].X;
                            c.Chamfer = cnt[index].Chamfer;
                            c.V1 = cnt[index].V1;
                            bradavan.Add(c);
                        }
                        else
                        {
                            // Sweep from start to end, brought into the range above 0 and at most
                            // 360. Equal angles therefore give a full circle, and a sweep from 270
                            // to 90 becomes 180.
                            double a = cnt[i].EndAngle - cnt[i].StartAngle;
                            while (a <= 0.0)
                            {
                                a += 360.0;
                            }
                            // Halves the step until the sag R·(1−cos(step/2)) is at most fleche.
                            // Example: R=10, sweep 90, fleche 0.01 gives 45, 22.5, 11.25, 5.625
                            // (sag about 0.012), then 2.8125 (sag about 0.003), which is 32 steps.
                            while (cnt[i].Radius * (1.0 - System.Math.Cos(a / 2.0 * System.Math.PI / 180.0)) > fleche)
                            {
                                a /= 2.0;
                            }
                            double a2;
                            double a3;
                            // Walks forward from the start angle when the start point is closer to
                            // the previous position than the end point, or less than 0.001 farther
                            // away. Otherwise it walks backward from the end angle with a negative
                            // step.
                            if (System.Math.Sqrt(System.Math.Pow(x1 - lx, 2.0) + System.Math.Pow(y1 - ly, 2.0)) < System.Math.Sqrt(System.Math.Pow(x2 - lx, 2.0) + System.Math.Pow(y2 - ly, 2.0)) || System.Math.Sqrt(System.Math.Pow(x1 - lx, 2.0) + System.Math.Pow(y1 - ly, 2.0)) - System.Math.Sqrt(System.Math.Pow(x2 - lx, 2.0) + System.Math.Pow(y2 - ly, 2.0)) < 0.001)
                            {
                                // The first emitted angle is one step past the start. If the step
                                // was never halved, a2 already equals a3 and the arc yields no
                                // points.
                                a2 = modulo360(cnt[i].StartAngle) + a;
                                a3 = modulo360(cnt[i].EndAngle);
                                // Lifts the target past a2 when the arc crosses 0 degrees, e.g.
                                // 350 to 10 becomes 350 to 370. The 1e-6 margin stops rounding
                                // from adding a spurious turn.
                                if (a3 < a2 - 1E-06)
                                {
                                    a3 += 360.0;
                                }
                            }
                            else
                            {
                                // Mirror case: the walk goes from the end angle down to the start
                                // angle, and a3 is lowered by 360 when the arc wraps.
                                a = -a;
                                a2 = modulo360(cnt[i].EndAngle) + a;
                                a3 = modulo360(cnt[i].StartAngle);
                                if (a3 > a2 + 1E-06)
                                {
                                    a3 -= 360.0;
                                }
                            }
                            // Emits points while a2 has not reached a3 in the step's direction, so
                            // the far angle itself is not emitted as the loop stops there.
                            while ((a2 < a3 && a > 0.0) || (a3 < a2 && a < 0.0))
                            {
                                c = new CamContour();
                                c.niv = cnt[i].niv;
                                c.End = false;
                                // Places the point on the element's own face, with the same sign
                                // rules as the start and end points above.
                                if (c.niv == Niveau.AME)
                                {
                                    c.X = cnt[i].X + cnt[i].Radius * System.Math.Cos(a2 * System.Math.PI / 180.0);
                                    c.Y = cnt[i].Y + cnt[i].Radius * System.Math.Sin(a2 * System.Math.PI / 180.0);
                                    c.Z = cnt[i].Z;
                                }
                                else if (c.niv == Niveau.AME_ARRIERE)
                                {
                                    c.X = cnt[i].X + cnt[i].Radius * System.Math.Cos(a2 * System.Math.PI / 180.0);
                                    c.Y = cnt[i].Y - cnt[i].Radius * System.Math.Sin(a2 * System.Math.PI / 180.0);
                                    c.Z = cnt[i].Z;
                                }
                                else if (c.niv == Niveau.AILE_SUP)
                                {
                                    c.X = cnt[i].X + cnt[i].Radius * System.Math.Cos(a2 * System.Math.PI / 180.0);
                                    c.Y = cnt[i].Y;
                                    c.Z = cnt[i].Z - cnt[i].Radius * System.Math.Sin(a2 * System.Math.PI / 180.0);
                                }
                                else
                                {
                                    c.X = cnt[i].X + cnt[i].Radius * System.Math.Cos(a2 * System.Math.PI / 180.0);
                                    c.Y = cnt[i].Y;
                                    c.Z = cnt[i].Z + cnt[i].Radius * System.Math.Sin(a2 * System.Math.PI / 180.0);
                                }
                                // Generated points carry the attributes of the most recent
                                // straight point rather than those of the arc element.
                                c.Chamfer = cnt[index].Chamfer;
                                c.V1 = cnt[index].V1;
                                c.V0 = cnt[index].V0;
                                c.V3 = cnt[index].V3;
                                c.V2 = cnt[index].V2;
                                bradavan.Add(c);
                                a2 += a;
                            }
                        }
                    }
                    else
                    {
                        // Straight points are copied, and they become the attribute source for any
                        // arcs that follow.
                        bradavan.Add(new CamContour(cnt[i]));
                        index=i;
                    }
                    // For an arc element this records the element's own X and Y/Z, which is its
                    // centre, not the last emitted point.
                    lx = cnt[i].X;
                    if (cnt[i].niv == Niveau.AME || cnt[i].niv == Niveau.AME_ARRIERE)
                    {
                        ly = cnt[i].Y;
                    }
                    else
                    {
                        ly = cnt[i].Z;
                    }
                    // Ends the group; elements after it are handled as a new group with the last
                    // position still carried over.
                    if (cnt[i].GetEnd())
                    {
                        break;
                    }
                }
            }
            return bradavan;
        }
        /// <summary>    
        /// Convertit la chaîne d'unicode en fonction de l'encodage.
        /// </summary>
        /// <param name="encoder">Encodeur.</param>
        /// <param name="value">Chaîne a convertir.</param>
        /// <returns>La chaîne convertie?</returns>
        public static string StringToUnicode(Encoder encoder, string value)
        {
            // Text passes through unchanged when there is no encoder or when it is an
            // ExportEncoder; any other encoder converts it.
            if (encoder != null && !(encoder is ExportEncoder))
                return encoder.ToUnicode(value);
            return value;
        }
        /// <summary>
        /// Retourne le point d'origine par rapport à la catégorie de profilé.
        /// </summary>
        /// <param name="category">Catégorie de profilé.</param>
        /// <returns>Le point d'origine.</returns>
        public static Origine GetOriForProfileCat(Profile_Category category)
        {
            // Result for every category that no case below sets.
            Origine ori = Origine.Org_4;
            const string ceMaster = "HDEB";
            const string ceSlave = "DIADEB";
            switch (category)
            {
                case Profile_Category.PLATE:
                    // Looks up the character for the PLATE value in the two constant strings. A
                    // match in either string gives Org_2; no match leaves Org_4.
                    if (ceMaster.IndexOf(Convert.ToChar(category)) != -1)
                        ori = Origine.Org_2;
                    else
                    {
                        if (ceSlave.IndexOf(Convert.ToChar(category)) != -1)
                            ori = Origine.Org_2;
                    }
                    break;
                case Profile_Category.C:
                    ori = Origine.Org_4;
                    break;
                case Profile_Category.I:
                    ori = Origine.Org_1;
                    break;
            }
            return ori;
        }
        /// <summary>
        /// Retourne la référence de trou par défaut du point (trou) dans le contour.
        /// </summary>
        /// <param name="level">Niveau (trou) dans le contour.</param>
        /// <param name="origin">
        /// Origine. On peut retrouver le point d'origine de chaque fonction d'usinage
        /// (EX : AlesageFast) par son code! en utilisant la methode 
        /// "getOriginFromFonctionMcam(char mcam)" de la classe "CcaUsinagePoint".
        /// </param>
        /// <returns>La référence (<see cref="PercageRef"/>).</returns>
        public static PercageRef GetDefaultHoleReference(Niveau level, Origine origin)
        {
            // Stays at zero for any origin that no case below lists.
            PercageRef res = PercageRef.zero;
            // On web faces the reference follows the origin's column: 1/4/7 give Haut, 2/5/8 give
            // Milieu, 3/6/9 give Bas. Any level other than the web or the two flanges throws
            // ArgumentOutOfRangeException.
            if (level == Niveau.AME || level == Niveau.AME_ARRIERE)
            {
                switch (origin)
                {
                    case Origine.Org_1:
                    case Origine.Org_4:
                    case Origine.Org_7:
                        res = PercageRef.Haut;
                        break;
                    case Origine.Org_2:
                    case Origine.Org_5:
                    case Origine.Org_8:
                        res = PercageRef.Milieu;
                        break;
                    case Origine.Org_3:
                    case Origine.Org_6:
                    case Origine.Org_9:
                        res = PercageRef.Bas;
                        break;
                    default:
                        break;
                }
            }
            else if (level == Niveau.AILE_INF)
            {
                // On flanges the reference follows the origin's row instead: 1–3 give Milieu, 4–6
                // give Haut, 7–9 give Bas. AILE_SUP uses the same table.
                switch (origin)
                {
                    case Origine.Org_1:
                    case Origine.Org_2:
                    case Origine.Org_3:
                        res = PercageRef.Milieu;
                        break;
                    case Origine.Org_4:
                    case Origine.Org_5:
                    case Origine.Org_6:
                        res = PercageRef.Haut;
                        break;
                    case Origine.Org_7:
                    case Origine.Org_8:
                    case Origine.Org_9:
                        res = PercageRef.Bas;
                        break;
                }
            }
            else if (level == Niveau.AILE_SUP)
            {
                switch (origin)
                {
                    case Origine.Org_1:
                    case Origine.Org_2:
                    case Origine.Org_3:
                        res = PercageRef.Milieu;
                        break;
                    case Origine.Org_4:
                    case Origine.Org_5:
                    case Origine.Org_6:
                        res = PercageRef.Haut;
                        break;
                    case Origine.Org_7:
                    case Origine.Org_8:
                    case Origine.Org_9:
                        res = PercageRef.Bas;
                        break;
                }
            }
            else
                throw new ArgumentOutOfRangeException("Paramètre origin hors intervalle.");
            
            return res;
        }
        /// <summary>
        /// Retourne les données CAM.
        /// </summary>
        /// <returns>Les données.</returns>
        public CamData GetCamData()
        {
            // Stays Undefined when no Shape is set, so the data is still returned with no
            // category.
            Profile_Category category = Profile_Category.Undefined;
            string data = string.Empty;
            // Ecrire writes the program text into data by reference.
            Ecrire(ref data);
            if(Shape!=null)
                category = Shape.Category;
            return new CamData(data, category);
        }
        /// <summary>
        /// Retourne une liste de contours dessinant la cheminée d'un alésage.
        /// </summary>
        /// <param name="c">Trou sans cheminée.</param>
        /// <returns>Contour cheminée.</returns>
        private List<CamContour> GetChimneyContours(CamHole c)
        {
            // Closed circle of diameter Dia around the hole centre, laid out as point, arc, point,
            // arc, then the closing point.
            List<CamContour> res = new List<CamContour>();
            CamContour t = new CamContour();
            t.niv = c.niv;
            // Starting point at +Dia/2 along X; Y and Z stay at the hole centre on every face, and
            // the arc elements carry the face plane through their angles. Every element is milled
            // when the hole is milled and normal otherwise.
            t.X = c.X + c.Dia / 2.0;
            t.Y = c.Y;
            t.Z = c.Z;
            t.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Normal;
            res.Add(t);
            CamContour d = new CamContour();
            d.niv = c.niv;
            d.X = c.X;
            d.Y = c.Y;
            d.Z = c.Z;
            // Upper half circle, from 0 to 180 degrees, ending at the point one diameter to the
            // left.
            d.Radius = c.Dia / 2.0;
            d.StartAngle = 0.0;
            d.EndAngle = 180.0;
            d.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Normal;
            res.Add(d);
            CamContour u = new CamContour();
            u.niv = c.niv;
            u.X = c.X - c.Dia / 2.0;
            u.Y = c.Y;
            u.Z = c.Z;
            u.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Normal;
            res.Add(u);
            CamContour u2 = new CamContour();
            u2.niv = c.niv;
            u2.X = c.X;
            u2.Y = c.Y;
            u2.Z = c.Z;
            u2.Radius = c.Dia / 2.0;
            u2.StartAngle = 180.0;
            u2.EndAngle = 360.0;
            u2.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Normal;
            res.Add(u2);
            // Copy of the starting point with the end flag set, so the group closes where it
            // began.
            CamContour q = t.Copy();
            q.SetEnd(true);
            res.Add(q);
            return res;
        }
        /// <summary>
        /// Retourne une liste de contours dessinant l'oblongue (c'est à dire
        /// que retourne une liste de contours dessin d'un alésage oblongue).
        /// </summary>
        /// <param name="c">Trou sans cheminée.</param>
        /// <returns>Contour oblongue.</returns>
        private List<CamContour> GetOblongContours(CamHole c)
        {
            // Slot of total length V0 and width Dia, with its axis at V1 degrees: two half circles
            // joined by two straight sides.
            List<CamContour> res = new List<CamContour>();
            double reangle = c.V1 * System.Math.PI / 180.0;
            // Offset from the hole centre to each end-arc centre. Example: V0=50, Dia=20, V1=0
            // gives dx=15 and dy=0, so the centres sit at X−15 and X+15. V0 equal to Dia puts both
            // on the hole centre.
            double dx = (c.V0 - c.Dia) / 2.0 * System.Math.Cos(reangle);
            double dy = (c.V0 - c.Dia) / 2.0 * System.Math.Sin(reangle);
            CamContour u = new CamContour();
            u.niv = c.niv;
            // First corner of the slot: the side edge at the left end. X is always offset, the
            // offset along the second axis goes to Y on web faces and to Z on flanges, and on
            // other levels both stay at the hole's values. With the example above on the web it
            // lies at (X−15, Y−10).
            u.X = c.X - dx + c.Dia / 2.0 * System.Math.Sin(reangle);
            u.Y = (c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE) ? c.Y - dy - c.Dia / 2.0 * System.Math.Cos(reangle) : c.Y;
            u.Z = (c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF) ? c.Z - dy - c.Dia / 2.0 * System.Math.Cos(reangle) : c.Z;
            u.niv = c.niv;
            u.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Normal;
            res.Add(u);
            CamContour q = new CamContour();
            q.niv = c.niv;
            q.X = c.X - dx;
            q.Y = (c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE) ? c.Y - dy : c.Y;
            q.Z = (c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF) ? c.Z - dy : c.Z;
            // Left end arc around the centre at −dx/−dy, turning 180 degrees from one side edge to
            // the other.
            q.Radius = c.Dia / 2.0;
            // The arc angles follow V1, mirrored on faces whose second axis is reversed, so each
            // end arc turns 180 degrees from one side edge to the other.
            double va = (c.niv == Niveau.AME_ARRIERE || c.niv == Niveau.AILE_SUP) ? -c.V1 : c.V1;
            q.StartAngle = 90 + va;
            q.EndAngle = 270 + va;
            q.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Normal;
            res.Add(q);
            CamContour v = new CamContour();
            v.niv = c.niv;
            // Opposite corner at the left end, at (X−15, Y+10) in the example; the straight side
            // then runs to w.
            v.X = c.X - dx - c.Dia / 2.0 * System.Math.Sin(reangle);
            v.Y = (c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE) ? c.Y - dy + c.Dia / 2.0 * System.Math.Cos(reangle) : c.Y;
            v.Z = (c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF) ? c.Z - dy + c.Dia / 2.0 * System.Math.Cos(reangle) : c.Z;
            v.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Normal;
            res.Add(v);
            CamContour w = new CamContour();
            w.niv = c.niv;
            // Corner at the right end on the same side, at (X+15, Y+10) in the example.
            w.X = c.X + dx - c.Dia / 2.0 * System.Math.Sin(reangle);
            w.Y = (c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE) ? c.Y + dy + c.Dia / 2.0 * System.Math.Cos(reangle) : c.Y;
            w.Z = (c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF) ? c.Z + dy + c.Dia / 2.0 * System.Math.Cos(reangle) : c.Z;
            w.Process = c.Process == HoleProcess.Milling ? ContourProcess.Milling : ContourProcess.Normal;
            res.Add(w);
            CamContour camContour = new CamContour();
            camContour.niv = c.niv;
            // Right end arc around +dx/+dy. Its angles run 270 to 90, which the sweep
            // normalisation treats as a 180 degree turn.
            camContour.X = c.X + dx;
            camContour.Y = ((c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE) ? c.Y + dy : c.Y);
            camContour.Z = ((c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF) ? (c.Z + dy) : c.Z);
            camContour.Radius = c.Dia / 2.0;
            camContour.StartAngle = 270 + va;
            camContour.EndAngle = 90 + va;
            camContour.Process = ((c.Process == HoleProcess.Milling) ? ContourProcess.Milling : ContourProcess.Normal);
            CamContour item = camContour;
            res.Add(item);
            CamContour camContour2 = new CamContour();
            camContour2.niv = c.niv;
            // Last corner, at (X+15, Y−10) in the example; the side from here back to u closes the
            // slot.
            camContour2.X = c.X + dx + c.Dia / 2.0 * System.Math.Sin(reangle);
            camContour2.Y = (c.niv == Niveau.AME || c.niv == Niveau.AME_ARRIERE) ? (c.Y + dy - c.Dia / 2.0 * System.Math.Cos(reangle)) : c.Y;
            camContour2.Z = ((c.niv == Niveau.AILE_SUP || c.niv == Niveau.AILE_INF) ? (c.Z + dy - c.Dia / 2.0 * System.Math.Cos(reangle)) : c.Z);
            camContour2.Process = ((c.Process == HoleProcess.Milling) ? ContourProcess.Milling : ContourProcess.Normal);
            CamContour item2 = camContour2;
            res.Add(item2);
            // Copy of the first corner with the end flag set, closing the group at u.
            CamContour camContour3 = u.Copy();
            camContour3.SetEnd(true);
            res.Add(camContour3);
            return res;
        }
    }
}
