/*
 * Measures the length of machining contours and paths, and removes machining inputs from Input by
 * kind. GetPerimetreEx handles each run of contour records that share a level: it adds the
 * straight segments, the arc lengths and a closing segment back to the first point. GetPathLen
 * adds the distance for each consecutive pair of path records, and for an arc it rebuilds the
 * centre from the two end points and the signed radius. Both take the measuring plane from the
 * level: X with Y for AME and AME_ARRIERE, and X with Z for any other level. The Remove methods
 * edit Input in place, and for lines and arcs they split entries by Chamfer and profile category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile
    {
        /// <summary>
        /// The niv and usi filters (usi is compared with Chamfer cast to int) are tested only on
        /// the first record of a run. After that the run goes on while the level stays the same, or
        /// until a record whose GetEnd is true, so later records count whatever their Chamfer. An
        /// empty list returns 0.
        /// </summary>
        public double GetPerimetreEx(List<CamContour> cnt, Niveau niv = Niveau.UNKNOW, int usi = -1)
        {
            double Distance = 0;
            CamContour LastPoint = new CamContour(), FirstPoint = new CamContour();


            int i = 0;
            bool FP = true;
            Niveau Nivo = Niveau.UNKNOW;
            while (i < cnt.Count)
            {
                if (niv != Niveau.UNKNOW && cnt[i].niv != niv)
                {
                    i++;
                    continue;
                }

                if (usi != -1 && (int)cnt[i].Chamfer != usi)
                {
                    i++;
                    continue;
                }

                // FP is reset for each run so the first straight record becomes FirstPoint. An arc
                // leaves FP set, so a run that starts with an arc takes FirstPoint from the next
                // straight record, and a run with no straight record keeps the FirstPoint of an
                // earlier run.
                FP = true;
                Nivo = cnt[i].niv;
                while (i < cnt.Count && Nivo == cnt[i].niv)
                {
                    CamContour Point = cnt[i];
                    if (Point.Radius != 0)
                    {
                        // The sweep wraps through 0. StartAngle 350 and EndAngle 10 give EndAngle
                        // 370 and a sweep of 20, so Radius 10 adds π·10·20/180 ≈ 3.49.
                        if (Point.StartAngle > Point.EndAngle)
                            Point.EndAngle += 360;
                        double Angle = Math.Abs(Point.EndAngle - Point.StartAngle);
                        // A sweep under 0.1 degree counts as a full circle, adding 2π times the
                        // radius.
                        if (Math.Abs(Angle) < 0.1) Angle = 360;
                        Distance += Math.PI * Point.Radius * Angle / 180;
                        // The record after an arc is its end point, which the arc already
                        // reaches, so it only becomes the last point.
                        i++;
                    }
                    else
                    {
                        // cas d'un point de premire
                        if (FP)
                            FirstPoint = Point;
                        // Cas d'un point tournant autour de l'axe X
                        else if (Point.niv == Niveau.AME || Point.niv == Niveau.AME_ARRIERE)
                            Distance += Math.Sqrt(Math.Pow(Point.X - LastPoint.X, 2) + Math.Pow(Point.Y - LastPoint.Y, 2));
                        // Cas d'un point tournant autour de l'axe Y
                        else
                            Distance += Math.Sqrt(Math.Pow(Point.X - LastPoint.X, 2) + Math.Pow(Point.Z - LastPoint.Z, 2));
                        FP = false;
                    }
                    // The next straight record measures from this record, and so does the closing
                    // segment of the run.
                    LastPoint = cnt[i];
                    // The end flag closes the run even when the next record has the same level; i
                    // has already moved past it, so the outer loop resumes at the following
                    // record.
                    if (cnt[i++].GetEnd() == true)
                        break;
                }

                // Fermeture du profile, Cas d'un point tournant autour de l'axe X
                if (LastPoint.niv == Niveau.AME || LastPoint.niv == Niveau.AME_ARRIERE)
                    Distance += Math.Sqrt(Math.Pow(LastPoint.X - FirstPoint.X, 2) + Math.Pow(LastPoint.Y - FirstPoint.Y, 2));
                // Cas d'un point tournant autour de l'axe Y
                else
                    Distance += Math.Sqrt(Math.Pow(LastPoint.X - FirstPoint.X, 2) + Math.Pow(LastPoint.Z - FirstPoint.Z, 2));
            }

            return Distance;
        }

        /// <summary>
        /// Each record is paired with the next one. A pair is skipped when the first record fails
        /// the niv or usi filter, when the two levels differ, or when the first record has End set,
        /// so no length is counted across the end of a profile or a change of level. Fewer than two
        /// records give 0.
        /// </summary>
        public double GetPathLen(List<CamPath> path, Niveau niv = Niveau.UNKNOW, int usi = -1)
        {
            double Distance = 0,
                Y = 0,
                NewY = 0,
                X, NewX, Radius, Line, StartAngle, EndAngle, Angle;
            CamPath LastPoint = null;
            CamPath Point;
            for (int i = 0; i < path.Count - 1; i++)
            {
                Point = path[i];
                LastPoint = path[i + 1];

                if (niv != Niveau.UNKNOW && niv != Point.niv)
                    continue;

                if (usi != -1 && usi != (int)Point.Chamfer)
                    continue;

                if (Point.niv != LastPoint.niv)
                    continue;

                if (Point.End == true)
                    continue;

                X = Point.X;
                NewX = LastPoint.X;
                // Both records share a level here, so Y and NewY read the same axis, Y for AME
                // levels and Z otherwise.
                Y = Point.niv == Niveau.AME || Point.niv == Niveau.AME_ARRIERE ? Point.Y : Point.Z;

                NewY = LastPoint.niv == Niveau.AME || LastPoint.niv == Niveau.AME_ARRIERE ? LastPoint.Y : LastPoint.Z;

                // The radius comes from the destination record. Zero means a straight move to it;
                // otherwise it is an arc ending there, and the sign of the radius picks the side
                // of the chord the centre lies on.
                Radius = LastPoint.Radius;
                if (LastPoint.Radius == 0)
                {
                    Distance += Math.Sqrt(Math.Pow(NewX - X, 2) + Math.Pow(NewY - Y, 2));
                    continue;
                }

                // Line starts as half the chord between the two points.
                Line = Math.Sqrt(Math.Pow(X - NewX, 2) + Math.Pow(Y - NewY, 2)) / 2;

                // A radius too small to span the chord is replaced by the half chord, which makes
                // the arc a semicircle and keeps the square root below from getting a negative
                // argument.
                if (Line > Math.Abs(Radius))
                    Radius = Line;

                double Xcr = 0;
                // Xcr is the distance from the chord midpoint to the centre. When radius and half
                // chord are nearly equal it stays 0, so rounding cannot produce the root of a tiny
                // negative number.
                if (Math.Abs((Radius * Radius) - (Line * Line)) > 0.00001)
                    Xcr = Math.Sqrt((Radius * Radius) - (Line * Line));

                // The conversions below treat this angle as degrees.
                StartAngle = GetAngle(X, Y, NewX, NewY);
                // A negative radius turns the direction by 180 degrees and negates the half chord,
                // which puts the centre on the other side of the chord.
                if (Radius < 0)
                {
                    StartAngle += 180;
                    Line *= -1;
                }

                // The centre is found by stepping from the end point back along the chord by the
                // half chord, which reaches the midpoint, then sideways by Xcr.
                double NewXc = NewX + (Line * Math.Cos(StartAngle * Math.PI / 180)) + (Xcr * Math.Sin(StartAngle * Math.PI / 180));

                double NewYc = NewY + (Line * Math.Sin(StartAngle * Math.PI / 180)) - (Xcr * Math.Cos(StartAngle * Math.PI / 180));

                // Line and Xcr are reused to hold the angles of the start and end points taken
                // with the centre.
                Line = GetAngle(X, Y, NewXc, NewYc);
                Xcr = GetAngle(NewX, NewY, NewXc, NewYc);

                StartAngle = Line;
                EndAngle = Xcr;

                // For a negative radius the two angles swap, so the sweep is measured the other
                // way round the centre.
                if (Radius < 0)
                {
                    StartAngle = Xcr;
                    EndAngle = Line;
                }

                if (StartAngle > EndAngle)
                    EndAngle += 360;

                // For example, points 10 apart with Radius 5 give half chord 5 and Xcr 0. The
                // centre is then the midpoint, the two angles are 180 apart, and the arc adds π·5
                // ≈ 15.71.
                Angle = Math.Abs(EndAngle - StartAngle);
                if (Math.Abs(Angle) < 0.1) Angle = 360;

                // The absolute radius keeps a negative radius from subtracting length.
                Distance += Math.PI * Math.Abs(Radius) * Angle / 180;
            }
            return Distance;
        }


        /// <summary>
        /// Supprimer les usinages perçages
        /// </summary>
        public void RemoveHoleInput()
        {
            // Decrementing i after RemoveAt keeps the index on the entry that moved into the freed
            // slot, so consecutive matches are all removed.
            for (int i = 0; i < Input.Count; i++)
            {
                CamInputType typeOp = Input[i].GetType();

                if (typeOp == CamInputType.IN_PER1 || typeOp == CamInputType.IN_PER2 || typeOp == CamInputType.IN_PER3 || typeOp == CamInputType.IN_PER10)
                {
                    Input.RemoveAt(i--);
                }

            }
        }

        /// <summary>
        /// Supprimer les usinages découpes
        /// </summary>
        public void RemoveCutsInput()
        {
            for (int i = 0; i < Input.Count; i++)
            {
                // Matches entries whose type is the default (zero) value of CamInputType.
                if (Input[i].GetType() == default(CamInputType))
                {
                    Input.RemoveAt(i--);
                }

            }
        }

        /// <summary>
        /// Supprimer les usinages marquages
        /// </summary>
        public void RemoveMarkInput(MarkType markingType = MarkType.Undefined)
        {
            for (int i = 0; i < Input.Count; i++)
            {
                if (Input[i].GetType() == CamInputType.IN_MARK)
                {
                    CamInputMarkProperties prop = Input[i].GetProperties<CamInputMarkProperties>();

                    // Undefined removes every marking entry; any other value removes only the
                    // entries whose TypeMarking matches.
                    if (markingType == MarkType.Undefined || prop.TypeMarking == markingType)
                        Input.RemoveAt(i--);
                }

            }
        }

        /// <summary>
        /// Supprimer les usinages plis
        /// </summary>
        public void RemoveFoldInput()
        {
            for (int i = 0; i < Input.Count; i++)
            {
                // This uses the same in-place removal as the other methods, keyed on IN_PLI.
                if (Input[i].GetType() == CamInputType.IN_PLI)
                {
                    Input.RemoveAt(i--);
                }

            }
        }

        /// <summary>
        /// Supprimer les usinages chanfrein
        /// </summary>
        public void RemoveLeadcutInput()
        {
            for (int i = 0; i < Input.Count; i++)
            {

                CamInputType iType = Input[i].GetType();

                if (iType == CamInputType.IN_LINE)
                {
                    CamInputLineProperties iLine = Input[i].GetProperties<CamInputLineProperties>();
                    // For Omega, U and C profiles the decision rests only on Plan.Value being 9.
                    // For other categories it rests on Chamfer: any value above -1 except 8 and 9
                    // is removed, and entries with Chamfer -1 stay, since RemoveScribingInput is
                    // the method that removes those.
                    if (Shape.Category == Base.Enums.Profile_Category.P_Omega || Shape.Category == Base.Enums.Profile_Category.P_U || Shape.Category == Base.Enums.Profile_Category.P_C)
                    {
                        if (iLine.Plan.Value == 9)
                        {
                            Input.RemoveAt(i--);
                        }

                    }
                    else if (iLine.Chamfer > -1 && iLine.Chamfer != 8 && iLine.Chamfer != 9)
                    {
                        Input.RemoveAt(i--);
                    }

                }
                else if (iType == CamInputType.IN_ARC)
                {
                    CamInputArcProperties iArc = Input[i].GetProperties<CamInputArcProperties>();

                    if (Shape.Category == Base.Enums.Profile_Category.P_Omega || Shape.Category == Base.Enums.Profile_Category.P_U || Shape.Category == Base.Enums.Profile_Category.P_C)
                    {
                        if (iArc.Plan.Value == 9)
                        {
                            Input.RemoveAt(i--);
                        }

                    }
                    else if (iArc.Chamfer > -1 && iArc.Chamfer != 8 && iArc.Chamfer != 9)
                    {
                        Input.RemoveAt(i--);
                    }

                }
            }
        }

        /// <summary>
        /// Supprimer les usinages traits
        /// </summary>
        public void RemoveScribingInput(ScribingType scribingType = ScribingType.Undefined)
        {
            if (Input.Count > 0)
            {
                // Walking backwards lets RemoveAt(i) drop an entry without shifting any entry not
                // yet visited, so the index needs no adjustment.
                for (int i = Input.Count - 1; i >= 0; i--)
                {
                    if (Input[i] != null)
                    {
                        // This reads InputType rather than GetType, and null entries are skipped.
                        if (Input[i].InputType == CamInputType.IN_ARC || Input[i].InputType == CamInputType.IN_LINE)
                        {
                            CamInputArcProperties iArc;
                            CamInputLineProperties iLine;

                            CamInputType inType = Input[i].InputType;

                            if (inType == CamInputType.IN_ARC)
                            {
                                iArc = Input[i].GetProperties<CamInputArcProperties>();
                                // Only entries with Chamfer -1 qualify, and Undefined accepts any
                                // TypeScribing.
                                if (iArc != null && iArc.Chamfer == -1 && ((scribingType == ScribingType.Undefined) || (scribingType != ScribingType.Undefined && iArc.TypeScribing == (int)scribingType)))
                                {
                                    // && binds tighter than ||. Omega, U and C profiles lose the
                                    // entry only when Plan.Value is 7, and any other category
                                    // loses it whatever its plan.
                                    if ((Shape.Category == Base.Enums.Profile_Category.P_Omega || Shape.Category == Base.Enums.Profile_Category.P_U || Shape.Category == Base.Enums.Profile_Category.P_C)
                                        && iArc.Plan.Value == 7 || !(Shape.Category == Base.Enums.Profile_Category.P_Omega || Shape.Category == Base.Enums.Profile_Category.P_U || Shape.Category == Base.Enums.Profile_Category.P_C))
                                    {
                                        Input.RemoveAt(i);
                                    }

                                }

                            }
                            else if (inType == CamInputType.IN_LINE)
                            {
                                iLine = Input[i].GetProperties<CamInputLineProperties>();
                                // The same test as for arcs, applied to the line properties.
                                if (iLine != null && iLine.Chamfer == -1 && ((scribingType == ScribingType.Undefined) || (scribingType != ScribingType.Undefined && iLine.TypeScribing == (int)scribingType)))
                                {
                                    if ((Shape.Category == Base.Enums.Profile_Category.P_Omega || Shape.Category == Base.Enums.Profile_Category.P_U || Shape.Category == Base.Enums.Profile_Category.P_C)
                                        && iLine.Plan.Value == 7 || !(Shape.Category == Base.Enums.Profile_Category.P_Omega || Shape.Category == Base.Enums.Profile_Category.P_U || Shape.Category == Base.Enums.Profile_Category.P_C))
                                    {
                                        Input.RemoveAt(i);
                                    }

                                }
                            }
                        }
                    }

                }
            }
        }

    }
}
