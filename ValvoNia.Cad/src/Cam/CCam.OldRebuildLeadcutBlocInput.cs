/*
 * Turns the tool path in m_Path into straight-line cut inputs added to Input. It also offers
 * helpers that tidy the Hole list and filter the Guid list. OldRebuildLeadcutBlocInput walks the
 * path in runs of points that share one level and converts each point through GetDrawCoordinates.
 * It emits one line for each straight step that is not degenerate, and picks the layer from the
 * level and the Shape category. SupprimeTrouEnDouble edits Hole in place, while the two Guid
 * methods build new lists from this.Guid; the part version also changes the matrices of the Part
 * entries it keeps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile
    {
        /// <summary>
        /// re-construction des blocs pour la decoupe 
        /// </summary>
        /// <param name="chamfer">longueur de chanfrein</param>
        /// <param name="scribingType">mode de traçage</param>
        public void OldRebuildLeadcutBlocInput(int chamfer = 0, int scribingType = 0)
        {
            // Both loops share the index i: the inner loop advances it point by point, and the
            // outer loop resumes wherever the inner loop stopped, either at an end point or at a
            // change of level.
            int i = 0;
            while (i < m_Path.Count)
            {
                Niveau n = m_Path[i].niv;

                // For the three plate categories only levels of zero and below are processed;
                // every other point is skipped one at a time.
                if (Shape.Category == Profile_Category.Plate_Part_Assembly
                    || Shape.Category == Profile_Category.Plate_Part_Weld
                    || Shape.Category == Profile_Category.Plate_Weld)
                {

                    if (n > 0)
                    {
                        i ++;
                        continue;
                    }
                }
                // Starting true makes the first point of each run only set the pen position, so no
                // line joins one run to the previous one.
                bool hasArc = true;
                double X = 0, Y = 0, X1 = 0, Y1 = 0, X2 = 0, Y2 = 0, XC = 0, YC = 0, Angle = 0, CH = 0, Dist = 0;

                while (i < Enumerable.Count(m_Path) && n == m_Path[i].niv)
                {
                    GetDrawCoordinates(n, m_Path[i].X, m_Path[i].Y, m_Path[i].Z, ref X2, ref Y2);
                    // A non-zero Radius marks an arc that ends here and starts at the previous
                    // point, so this branch reads m_Path[i - 1] and needs a preceding point.
                    if (m_Path[i].Radius != 0)
                    {
                        GetDrawCoordinates(n, m_Path[i - 1].X, m_Path[i - 1].Y, m_Path[i - 1].Z, ref X1, ref Y1);
                        // CH is half the chord, and Dist below is the distance from the chord
                        // midpoint to the centre; a chord of 6 with radius 5 gives CH 3 and Dist
                        // 4.
                        CH = (Math.Sqrt(Math.Pow(X1 - X2, 2) + Math.Pow(Y1 - Y2, 2)) / 2);
                        // A negative radius turns the direction angle by 180 degrees and negates
                        // CH, which puts the centre on the other side of the chord.
                        if (m_Path[i].Radius < 0)
                        {
                            Angle = GetAngle(X1, Y1, X2, Y2) - 180.0;
                            CH *= -1;
                        }
                        else
                        {
                            Angle = GetAngle(X1, Y1, X2, Y2);
                        }

                        Dist = Math.Sqrt(Math.Abs(m_Path[i].Radius * m_Path[i].Radius - CH * CH));

                        // The centre is reached from the end point by moving CH along the chord
                        // direction and Dist across it, with the angles converted from degrees to
                        // radians.
                        XC = X2 + CH * Math.Cos(Angle * Math.PI / 180.0) + Dist * Math.Sin(Angle * Math.PI / 180.0);
                        YC = Y2 + CH * Math.Sin(Angle * Math.PI / 180.0) - Dist * Math.Cos(Angle * Math.PI / 180.0);

                        // CH and Dist are reused here to hold the GetAngle results of the start
                        // and end points against the centre, swapped when the radius is negative.
                        CH = GetAngle(X1, Y1, XC, YC);
                        Dist = GetAngle(X2, Y2, XC, YC);
                        if (m_Path[i].Radius < 0)
                        {
                            Angle = CH;
                            CH = Dist;
                            Dist = Angle;
                        }
                        hasArc = true;
                    }

                    // At the start of a run or after an arc, the position just moves to this point
                    // and no input is emitted, so the arc itself yields no line.
                    if (hasArc)
                    {
                        X = X2;
                        Y = Y2;
                        hasArc = false;
                    }
                    else
                    {
                        Point2D Pt = new Point2D(X, Y);
                        Point2D Pt2 = new Point2D(X2, Y2);


                        // Steps shorter than 0.00001, such as repeated points, produce no line but
                        // still move the position.
                        if (Pt.DistanceTo(Pt2) > 0.00001)
                        {
                            CamInput inp = new CamInput(encoder, CamInputType.IN_LINE);
                            CamInputLineProperties l = inp.GetProperties<CamInputLineProperties>();
                            // Only the X coordinates are shifted by Shape.Dx1 plus Shape.NivBas.
                            l.StartX = X + Shape.Dx1 + Shape.NivBas;
                            l.StartY = Y;
                            l.EndX = X2 + Shape.Dx1 + Shape.NivBas;
                            l.EndY = Y2;
                            l.Typ = "e";
                            // The layer follows the level of the segment's start point; levels not
                            // listed leave Plan as the properties object set it.
                            switch (m_Path[i - 1].niv)
                            {
                                case Niveau.AME:
                                    if (Shape.Category == Profile_Category.Plate_Part_Assembly
                                     || Shape.Category == Profile_Category.Plate_Part_Weld
                                     || Shape.Category == Profile_Category.Plate_Weld)
                                    {
                                        l.Plan = new Layer(PlateLayer.Scribing);
                                    }
                                    else
                                    {
                                        l.Plan = new Layer(ProfileLayer.Web);
                                    }
                                    break;
                                case Niveau.AME_ARRIERE:
                                    l.Plan = new Layer(ProfileLayer.BackWeb);
                                    break;
                                case Niveau.AILE_INF:
                                    l.Plan = new Layer(ProfileLayer.BottomFlange);
                                    break;
                                case Niveau.AILE_SUP:
                                    l.Plan = new Layer(ProfileLayer.TopFlange);
                                    break;
                            }
                            l.BaseVal = "p";
                            l.Probe = (int)m_Path[i].Probe;
                            l.TypeScribing = scribingType;
                            l.Chamfer = chamfer;
                            l.Status = (int)m_Path[i].Status;
                            l.V4 = m_Path[i].V4;
                            // V2 comes from the start point, while the other values come from the
                            // end point.
                            l.V2 = m_Path[i - 1].V2;
                            l.V3 = m_Path[i].V3;
                            l.V1 = m_Path[i].V1;
                            l.V0 = m_Path[i].V0;
                            l.Sequence = m_Path[i].Sequence;
                            l.Group = m_Path[i].Group;
                            l.Process = (int)m_Path[i].Process;

                            Input.Add(inp);
                        }
                        X = X2;
                        Y = Y2;
                    }

                    // i is advanced before GetEnd is tested, so after the break the outer loop
                    // resumes at the point that follows the end point.
                    if (m_Path[i++].GetEnd())
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes each later entry of Hole that equals an earlier one under ==, keeping the first
        /// occurrence and the original order. Each entry is compared with all the entries before
        /// it.
        /// </summary>
        public void SupprimeTrouEnDouble()
        {
            int i = 0;
            while (i < Hole.Count)
            {
                int j = 0;
                while (j < i)
                {
                    if(Hole[i] == Hole[j])
                    {
                        Hole.RemoveAt(i);
                        // Stepping i back cancels the increment below, so the element that moved
                        // into position i is checked next.
                        i--;
                        break;
                    }

                    j ++;
                }
                i ++;
            }
        }

        /// <summary>
        /// Returns a new list holding every Assembly entry of Guid in order, plus each NotSet entry
        /// whose GUIDAssemblage matches no entry collected so far; other types are dropped.
        /// Assembly entries skip that check, so they can repeat.
        /// </summary>
        public List<CamGuid> GetGuidAssemblyInDrawing()
        {
            List<CamGuid> bradavanGuid_Assembly = new List<CamGuid>();
            foreach (CamGuid camGuid in this.Guid)
            {
                if ((camGuid.Type == CamGuidType.Assembly))
                {
                    bradavanGuid_Assembly.Add(camGuid);
                }
                else if ((camGuid.Type == CamGuidType.NotSet))
                {
                    if (bradavanGuid_Assembly == null) bradavanGuid_Assembly = new List<CamGuid>();
                    if (bradavanGuid_Assembly.Count == 0)
                    {
                        bradavanGuid_Assembly.Add(camGuid);
                        continue;
                    }
                    if (bradavanGuid_Assembly.Count(ga => ga.GUIDAssemblage == camGuid.GUIDAssemblage) == 0)
                    {
                        bradavanGuid_Assembly.Add(camGuid);
                    }
                }
            }
            return bradavanGuid_Assembly;
        }
        /// <summary>
        /// Returns a new list of Part entries, plus each NotSet entry whose GUIDPart is not yet
        /// present. An Import entry adds nothing but multiplies its Matrice onto the last collected
        /// entry when that entry is a Part with a matrix.
        /// </summary>
        public List<CamGuid> GetGuidPartInAssembly()
        {
            List<CamGuid> bradavanGuid_Part = new List<CamGuid>();
            foreach (CamGuid camGuid in this.Guid)
            {
                if (camGuid.Type == CamGuidType.Part)
                {
                    bradavanGuid_Part.Add(camGuid);
                }
                else if ((camGuid.Type == CamGuidType.Import))
                {
                    // The collected entries are the objects held in Guid, so the product replaces
                    // the Part's matrix there too. Successive Imports compose in order, giving M *
                    // I1 * I2, and an Import that follows a NotSet entry or comes first is
                    // ignored.
                    if (bradavanGuid_Part != null && bradavanGuid_Part.Count > 0)
                        if (bradavanGuid_Part[bradavanGuid_Part.Count - 1].Type == CamGuidType.Part)
                        {
                            if (bradavanGuid_Part[bradavanGuid_Part.Count - 1].Matrice != null)
                            {
                                bradavanGuid_Part[bradavanGuid_Part.Count - 1].Matrice = bradavanGuid_Part[bradavanGuid_Part.Count - 1].Matrice * camGuid.Matrice;
                            }
                        }
                }
                else if ((camGuid.Type == CamGuidType.NotSet))
                {
                    if (bradavanGuid_Part == null) bradavanGuid_Part = new List<CamGuid>();
                    if (bradavanGuid_Part.Count == 0)
                    {
                        bradavanGuid_Part.Add(camGuid);
                        continue;
                    }
                    if (bradavanGuid_Part.Count(gp => gp.GUIDPart == camGuid.GUIDPart) == 0)
                    {
                        bradavanGuid_Part.Add(camGuid);
                    }
                }
            }
            return bradavanGuid_Part;
        }



    }
}
