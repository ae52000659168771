/*
 * Static helpers for CAM files: text formatting of reals, clean-up of duplicate holes, and
 * handling of automatic text marks. CamReel turns a double into a fixed-width string with trimmed
 * zeros. AddAutoMark builds its marks with GetCamMarksForText and drops any whose text already
 * exists as a manual mark. DeleteAutoMark and HaveAutoMarks find the automatic marks through
 * GetAutoMarks, which tells them apart from manual ones by MarkStatus. Each mark added also gets
 * an input entry, and deleting the mark removes that entry.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        // Hole line that CamHole.Printf writes (chosen: the fields space-separated in the order CamHole.Scanf
        // reads them, reference, padded diameter, X Y Z V0-V3, type, status, probe, then code, V4, process,
        // hole type, true hole, sloped angles and delta Z; one line per hole, as Ecrire appends it).
        public const string BUFFER_PERCAGE = "{0} {1} {2:0.####} {3:0.####} {4:0.####} {5:0.####} {6:0.####} {7:0.####} {8:0.####} {9} {10} {11} {12} {13:0.####} {14} {15} {16} {17:0.####} {18:0.####} {19:0.####}\r\n";

        //IMPORTARTN !!! 
        /// <summary>
        /// La machine CAM actuel ne gere pas le point comme separateur des  milliers 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ReplaceDot(string value)
        {
            // Every '.' becomes ','. A null value is passed back as null rather than throwing.
            if (value != null)
                return (value.Replace('.', ','));
            else
                return (null);
        }

        /*********************************************************************************************************/


        /// <summary>
        /// transforme un double en string avec une precision 
        /// </summary>
        /// <param name="val">la valeur a convertir</param>
        /// <param name="left">left :true aligner a droite, false left aligner a gauche</param>
        /// <param name="precision">le nombre de chiffre a virgule apres</param>
        /// <param name="min">le nombre de chiffre a virgule apres</param>
        /// <returns>un string du double</returns>
        public static string CamReel(double val)
        {
            // Defaults are right-aligned in 13 characters, six decimals, and at least two decimals
            // kept.
            return (CamReel(val, false, 6));
        }

        public static string CamReel(double val, bool left)
        {
            return (CamReel(val, left, 6));
        }

        public static string CamReel(double val, bool left, short precision)
        {
            return (CamReel(val, left, precision, 2));
        }

        /// <summary>
        /// Example, val 1.5 with defaults: if tmp is "1.5", the fraction pads to "500000" and
        /// strval becomes "     1.500000". Trailing zeros are then trimmed to "     1.50". With min
        /// 0, val 2 gives "2." and then "2".
        /// </summary>
        public static string CamReel(double val, bool left, short precision, short min)
        {
            // Field width used only for right alignment. Longer values are not cut.
            int sz = 13;
            string strval = "";

            // The fraction is split on either '.' or ',', so the code works whichever separator
            // this conversion produces.
            string tmp = ConversionFunctions.DoubleToString(val, precision, ".");

            char[] decpt = new[] { '.', ',' };
            string[] frc;
            var idx = tmp.IndexOfAny(decpt);

            if (idx != -1)
            {
                frc = tmp.Split(decpt, 2);
                // The fraction is forced to exactly precision digits. Extra digits are cut off,
                // not rounded.
                if (frc[1].Length < precision)
                    frc[1] = frc[1].PadRight(precision, '0');
                if (frc[1].Length > precision)
                    frc[1] = frc[1].Remove(precision);
            }
            else
            {
                // There is no separator, so the whole text is the integer part and the fraction is
                // all zeros.
                frc = new[] { tmp, "" };
                frc[1] = frc[1].PadRight(precision, '0');
            }

            strval = frc[0] + '.' + frc[1];
            if (left == false)
            {
                strval = strval.PadLeft(sz, ' ');
            }

            // The separator index is taken after padding, so the trimming limit counts the leading
            // spaces too.
            long virgule = strval.IndexOf('.');
            // Trailing zeros are removed but at least min decimals are kept. Trimming stops at the
            // first non-zero digit.
            while (strval.Length > virgule + min + 1)
            {
                if (strval[strval.Length - 1] == '0')
                    strval = strval.Remove(strval.Length - 1, 1);
                else
                    break;
            }
            // When precision or min is 0, a bare trailing separator can remain, and this drops it.
            if (strval[strval.Length - 1] == '.')
                strval = strval.Remove(strval.Length - 1, 1);
            return strval;
        }

        /*********************************************************************************************************/

        /// <summary>
        /// supprime les trous des anciennes version en double
        /// </summary>
        /// <param name="Cam"></param>
        public static void SupprimeTrouEnDouble(CCam Cam)
        {
            int i;

            // Each hole is compared with every earlier hole using ==. When it matches, the later
            // copy is removed and the first occurrence is kept.
            for (i = 0; i < Cam.Hole.Count; i++)
            {
                int j = i;
                while (true)
                {
                    j--;
                    if (j < 0)
                        break;

                    if (Cam.Hole[i] == Cam.Hole[j])
                    {
                        // After removal a new hole sits at index i. Setting j back to i makes the
                        // scan start again, so that hole is also checked against all earlier ones.
                        Cam.Hole.RemoveAt(i);
                        // If the removed hole was the last one, index i is now past the end, so
                        // the scan stops.
                        if (i >= Cam.Hole.Count)
                            break;
                        j = i;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the cam has no automatic marks. Callers test for
        /// null.
        /// </summary>
        public static List<CamMark> GetAutoMarks(CCam cam)
        {
            var marks = new List<CamMark>();
            foreach (var mark in cam.Mark)
                if (mark.Status == MarkStatus.AutoWithLocation || mark.Status == MarkStatus.AutoWithoutLocation)
                    marks.Add(mark);

            if (marks.Count == 0)
                return (null);
            else
                return (marks);
        }

        /// <summary>
        /// This overload has no location, so it throws for any shape other than the three plate
        /// categories.
        /// </summary>
        public static bool AddAutoMark(CCam cam, string text, MarkProcess markProcess)
        {
            return (AddAutoMark(cam, text, markProcess, null));
        }

        public static bool AddAutoMark(
            CCam cam, 
            string                  text, 
            MarkProcess             markProcess, 
            Point2D                 location, 
            double?                 markingHeight = null, 
            double                  angle = 0.0)
        {
            if (cam == null)
                throw new ArgumentNullException(nameof(cam));
            if (string.IsNullOrWhiteSpace(text))
                throw new ArgumentNullException(nameof(text));

            // A location may be omitted only for plate shapes, meaning the plan, developed sheet
            // and plan sheet categories.
            if (cam.Shape.Category != Profile_Category.PROF_PLAN &&
                cam.Shape.Category != Profile_Category.PROF_TOLE_DEVELLOPPE &&
                cam.Shape.Category != Profile_Category.PROF_TOLE_PLAN &&
                location == null)
                throw new ArgumentException("Location is mandatory for non plates cam");

            // Only part cams receive marks. Other types return false.
            if (cam != null && cam.type == CamEntitee.CAM_PIECE)
            {
                if (text != null)
                {
                    // Texts of manual marks are trimmed, so a new automatic line that matches one
                    // of them after trimming is skipped.
                    var manualMarks = new HashSet<string>();
                    foreach (var mark in cam.Mark)
                        if (mark.Status != MarkStatus.AutoWithoutLocation && mark.Status != MarkStatus.AutoWithLocation)
                            manualMarks.Add(mark.Text.Trim());

                    var marksToAdd = GetCamMarksForText(text, markProcess, location, markingHeight, angle);
                    // Returns true whenever the text yields marks, even if every one was skipped
                    // as a duplicate of a manual mark.
                    if (marksToAdd.Length > 0)
                    {
                        foreach (var mark in marksToAdd)
                        {
                            if (mark.Text != null)
                            {
                                if (!manualMarks.Contains(mark.Text.Trim()))
                                {
                                    // The status records whether a location was given.
                                    // GetAutoMarks relies on these two statuses to find the
                                    // automatic marks later.
                                    if (location != null) mark.Status = MarkStatus.AutoWithLocation;
                                    else mark.Status = MarkStatus.AutoWithoutLocation;
                                    cam.Mark.Add(mark);

                                    var input = mark.GetNewInput();

                                    // The mark's input is added only when the cam already has
                                    // inputs. With an empty input list, the mark is added without
                                    // one.
                                    if (cam.Input.Count > 0)
                                    {
                                        cam.Input.Add(input);
                                    }
                                }
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        public static CamMark[] GetCamMarksForText(
            string                   text, 
            MarkProcess              markProcess, 
            Point2D                  location, 
            double?                  markingHeight = null,
            double                   angle         = 0.0)
        {
            var marks = new List<CamMark>();

            // Lines are split on Environment.NewLine only. Blank lines are dropped, but
            // whitespace-only lines still count in lines.Length.
            var lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length > 0)
            {
                // Lines are walked from last to first, so the returned array starts with the last
                // line of the text.
                for (var i = lines.Length - 1; i >= 0; i--)
                {
                    var line = lines[i].Trim();
                    if (!string.IsNullOrEmpty(line)){
                        var mark              = new CamMark();
                        mark.Process          = markProcess;
                        mark.Text             = line;
                        mark.Angle            = angle;                    
                        // A null height falls back to Param.DefaultMarkingHeight.
                        if (markingHeight != null)
                            mark.Height = markingHeight.Value;
                        else
                            mark.Height = Param.DefaultMarkingHeight;

                        if (location != null)
                        {
                            mark.X = location.X;
                            mark.Y = location.Y;
                            // Each line is stacked above the next by its height plus a 5.0 gap.
                            // Example with three lines and height 10: the last line is at Y, the
                            // middle one at Y+15, and the first at Y+30.
                            if (lines.Length > 1)
                                mark.Y += (lines.Length - i - 1) * (mark.Height + 5.0);   //5.0 Interligne entre les rangées
                        }
                        marks.Add(mark);
                    }
                }
            }

            return marks.ToArray();
        }

        public static bool DeleteAutoMark(CCam cam)
        {
            if (cam.type == CamEntitee.CAM_PIECE)
            {
                var automarks = GetAutoMarks(cam);
                if (automarks != null)
                {
                    foreach (var automark in automarks)
                    {
                        // The input is looked up while the mark is still in cam.Mark, then both
                        // are removed.
                        var input                  = cam.FindInput(automark);
                        cam.Mark.Remove(automark);
                        if (input != null)
                        {
                            cam.Input.Remove(input);
                        }
                    }
                    // True means automatic marks existed and were removed. False covers non-part
                    // cams and cams with no automatic marks.
                    return true;
                }
            }
            return (false);
        }

        public static bool HaveAutoMarks(CCam cam)
        {
            // Same conditions as DeleteAutoMark, but nothing is removed.
            return (cam.type == CamEntitee.CAM_PIECE && GetAutoMarks(cam) != null);
        }


        /// <summary>
        /// Brings an angle in degrees into [0, 360) by repeated steps of 360. Example: -30 gives
        /// 330, and 720 gives 0.
        /// </summary>
        public static double modulo360(double arc)
        {
            while (arc < 0) { arc += 360; }
            while (arc >= 360) { arc = arc - 360; }
            return arc;
        }
    }
}
