/*
 * Builds the machine-program steps for hole toolings and saw cuts, and the lookups they rely on.
 * AddTool chooses a speed through GetSpeed and works out start and end positions on the face from
 * options.ZeroPoint3 and its deltas. Depending on options.Format, it then emits functions through
 * AddFunction or appends text to toolLines. PositionX emits a cut at a given X in the current
 * format. It shares lastPositionX across calls, so the order in which positions are passed changes
 * the output. GetToolName resolves tool names from per-pass lists, SlotToTwoHoles splits a slot
 * into two end holes, GetRotationFromControl fills the shared rotations list, and the two flange
 * checks test break toolings against limitX.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Interfaces.Plm.NordaVan.Export;
using Jalvavel.Interfaces.Plm.Zalmeto.Export;
using Jalvavel.Processes.Base;
using System.Data.SqlClient;
using Jalvavel.Hmi;
using ElnoRa.Data.Alridex;


namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    partial class ExportTDK
    {

        /// <summary>
        /// Definie les speed et la position XYZ des outils de l'interface
        /// </summary>
        /// <param name="ab"></param>
        private void AddTool(JalnoRa ab)
        {

            // yStart and yFin stay 0 when the hole plane matches no case below, so such a plane is
            // emitted with both positions at 0.
            double yStart = 0;
            double yFin = 0;

            // The cast requires the tooling to be a PartHole; any other tooling type throws
            // InvalidCastException here.
            PartHole hole = (PartHole)ab.Tooling;
            Speed vspeed = null;
            // Kh is indexed by ab.Tete in the F3_TDK branch, so Tete must be 0, 1 or 2. Heads 0
            // and 2 divide the speed by 1.43, and head 1 leaves it unchanged.
            double[] Kh = { 1.43, 1.0, 1.43 };

            // check if special hole option exists
            if (hole.Options.Items.Any(item => item.Type == PartHoleOptionType.Countersink))
            {
                // A countersink option takes precedence: slot options are only looked at when no
                // countersink option exists.
                PartHoleOption opt = hole.Options.Items.FirstOrDefault(itm => itm.Type == PartHoleOptionType.Countersink);
                // The diameter plays no part here. GetSpeed returns options.vNormal when
                // options.Speeds is null or empty, and options.vSpecial otherwise.
                vspeed = GetSpeed(hole.Diameter, PartHoleOptionType.Countersink);
                switch (hole.Plane)
                {
                    case PartPlane.ly:
                    case PartPlane.rx:
                        // The start backs off from the face zero by Feed, and the end advances by
                        // the countersink diameter. With ZeroPoint3.Y 100, DeltaY 10, Feed 5, bhi
                        // 2 and option diameter 20, this gives yStart 83 and yFin 108. The lx and
                        // ry faces use W and Z and do not subtract bhi.
                        yStart = options.ZeroPoint3.Y - options.DeltaY - System.Convert.ToDouble(vspeed.Feed) - bhi;
                        yFin = options.ZeroPoint3.Y - options.DeltaY - bhi + (opt.Diameter);
                        break;
                    case PartPlane.lx:
                        yStart = options.ZeroPoint3.W - options.DeltaW - System.Convert.ToDouble(vspeed.Feed);
                        yFin = options.ZeroPoint3.W - options.DeltaW + (opt.Diameter);
                        break;
                    case PartPlane.ry:
                        yStart = options.ZeroPoint3.Z - options.DeltaZ - System.Convert.ToDouble(vspeed.Feed);
                        yFin = options.ZeroPoint3.Z - options.DeltaZ + (opt.Diameter);
                        break;
                }
                // The speed is selected before the countersink call, and both calls use the same
                // Vitesse.
                AddFunction(Functions.SELECT_SPEED, vspeed.Vitesse);
                AddFunction(Functions.COUNTER_SINKING, faceLetters[hole.Plane], yStart, yFin, vspeed.Work, vspeed.Vitesse);
            }
            else
            {
                if (hole.Options.Items.Any(item => item.Type == PartHoleOptionType.Slot))
                {
                    // Slots follow the countersink pattern, except that the end advances by Work
                    // plus a thickness instead of the option diameter.
                    vspeed = GetSpeed(hole.Diameter, PartHoleOptionType.Slot);
                    switch (hole.Plane)
                    {
                        case PartPlane.ly:
                        case PartPlane.rx:
                            yStart = options.ZeroPoint3.Y - options.DeltaY - System.Convert.ToDouble(vspeed.Feed) - bhi;
                            // The slot end adds the work depth plus webThickness on the web, but flangeThickness on the
                            // back and flange.
                            yFin = options.ZeroPoint3.Y - options.DeltaY - bhi + System.Convert.ToDouble(vspeed.Work) + webThickness;
                            break;

                        case PartPlane.lx:
                            yStart = options.ZeroPoint3.W - options.DeltaW - System.Convert.ToDouble(vspeed.Feed);
                            yFin = options.ZeroPoint3.W - options.DeltaW + System.Convert.ToDouble(vspeed.Work) + flangeThickness;
                            break;
                        case PartPlane.ry:
                            yStart = options.ZeroPoint3.Z - options.DeltaZ - System.Convert.ToDouble(vspeed.Feed);
                            yFin = options.ZeroPoint3.Z - options.DeltaZ + System.Convert.ToDouble(vspeed.Work) + flangeThickness;
                            break;
                    }
                    // The hole diameter is truncated to an int for slotting, so 17.8 is passed as
                    // 17.
                    AddFunction(Functions.SLOTTING, faceLetters[hole.Plane], yStart, yFin, (int)hole.Diameter, vspeed.Vitesse);
                }
                else
                {
                    // if speed are manually defined
                    if (options.Format == Formats.F0_TDK)
                    {
                        // Only one of these format checks can hold, since Format has a single
                        // value. F0_TDK emits the tool number with no speed lookup.
                        AddFunction(Functions.TOOL, ab.Tool);
                    }
                    if (options.Format == Formats.F1_TDK)
                    {
                        // F1_TDK emits no function; it appends a line of the form TN=<tool> to
                        // toolLines.
                        toolLines = string.Format("{0}\nTN={1}", toolLines, ab.Tool);
                    }
                    if (options.Format == Formats.F2_TDK)
                    {
                        vspeed = GetSpeed(hole.Diameter, PartHoleOptionType.Standard);
                        // The second argument is derived from the tool number; a Tool of 60 gives
                        // 60 / 10 - 4 = 2.
                        AddFunction(Functions.DRILLING, ab.Tool / 10 - 4, vspeed.Vitesse, ab.Tete);
                    }
                    if (options.Format == Formats.F3_TDK)
                    {
                        vspeed = GetSpeed(hole.Diameter, PartHoleOptionType.Standard);
                        // The speed is scaled per head through Kh: a Vitesse of 1000 on head 0
                        // gives about 699.3, and on head 1 it stays 1000.
                        AddFunction(Functions.SELECT_TOOL, ab.Tool / 10 - 4, ab.Tool / 10 - 4, System.Convert.ToDouble(vspeed.Vitesse) / Kh[ab.Tete]);
                        AddFunction(Functions.DRILLING, ab.Tool, ab.Tool / 10 - 4, vspeed.Feed, ab.Tool / 10 - 4, vspeed.Work);
                    }
                    if (options.Format == Formats.F4_TDK)
                    {
                        // Each plane maps to a leading character, and ly and rx share '2'. A plane
                        // missing from this map throws KeyNotFoundException at the lookup below.
                        Dictionary<PartPlane, char> plans = new Dictionary<PartPlane, char>
                        {
                            { PartPlane.ly, '2' },
                            { PartPlane.lx, '4' },
                            { PartPlane.ry, '3' },
                            { PartPlane.rx, '2' }
                        };
                        vspeed = GetSpeed(hole.Diameter, PartHoleOptionType.Standard);
                        // For plane lx, Vitesse 800 and Tool 12, this appends a newline followed
                        // by 4800TN=12, with the plane character, speed and tool written with no
                        // separators.
                        toolLines = string.Format("{0}\n{1}{2}TN={3}", toolLines, plans[hole.Plane], vspeed.Vitesse, ab.Tool);
                    }
                }
            }
            // toolWritten is set once a tool has been written, on every path, including when no format
            // branch matched.
            toolWritten = true;
        }
        /// <summary>
        /// Retourne la posision X à inscrire dans le Bat et s'il s'agit TPX ou T3
        /// </summary>
        /// <param name="x"></param>
        public void PositionX(double x)
        {
            // cWay flips the sign of the emitted cut position: only the F0_TDK format cuts from
            // the other end, when the new position is before the previous one stored in lastPositionX.
            int cWay = 1;
            // checkway dit qu'ol faut sectionner la pièce sur l'autre bout si l'usinage est trop près du debut (<0);
            if (((options.Format == Formats.F0_TDK)) && (x < lastPositionX))
                cWay = -1;
            // Two consecutive cuts at the same X are nudged apart by 0.05, so 1200 followed by
            // 1200 becomes 1200.05; lastPositionX then keeps the nudged value for the next comparison.
            if (x == lastPositionX)
                x = x + 0.05;
            // The direction test above uses the previous lastPositionX and the un-nudged x, and
            // only then is the new value stored.
            lastPositionX = x;

            // switch the options
            switch (options.Format)
            {
                //
                //*************************** T3 ***************************
                //
                case Formats.F0_TDK:
                    {
                        // Only in this format is a negative position shifted, and only when bjl is
                        // false. With x -200 and SawSpeed 5 it becomes 44805; with bjl true it is
                        // emitted as 200.
                        if (x < 0)
                        {
                            if (!bjl)
                                x = x + 45000 + options.SawSpeed;
                        }
                        // Math.Abs drops the sign of x, so the emitted direction comes only from
                        // cWay.
                        AddFunction(Functions.CUT_OFFSET, cWay * Math.Abs(x));
                        break;
                    }
                //
                //*************** TPX1 ******************
                //
                case Formats.F1_TDK:
                    {
                        // F1_TDK emits no cut function here; only lastPositionX is updated.
                        break;
                    }
                //
                //
                //*********** TPX3 *****************
                //
                case Formats.F2_TDK:
                    {
                        AddFunction(Functions.CUT_X, cWay * Math.Abs(x));
                        break;
                    }
                //
                //*********** TPX2 ****************
                //
                case Formats.F3_TDK:
                    {
                        // Unlike the other formats, F3_TDK and F4_TDK pass bid ahead of the
                        // position.
                        AddFunction(Functions.CUT_X1, bid, cWay * Math.Abs(x));
                        break;
                    }
                //
                //****** TPX4 **********
                //
                case Formats.F4_TDK:
                    {
                        AddFunction(Functions.COLD_SAW_CUT_HOT);
                        // The cut is wrapped between the hot and cold saw functions, in that
                        // order.
                        AddFunction(Functions.CUT_X2, bid, cWay * Math.Abs(x));
                        AddFunction(Functions.COLD_SAW_CUT_COLD);
                        break;
                    }
                //
                //*********** TC3 & TC1 ********************
                //
                case Formats.F5_BDL:
                    {
                        // F5_BDL and F6_PCD emit the same cut function as F0_TDK, but cWay is
                        // always 1 for them and negative positions are not shifted. Formats not
                        // listed here emit nothing.
                        AddFunction(Functions.CUT_OFFSET, cWay * Math.Abs(x));
                        break;
                    }
                case Formats.F6_PCD:
                    {
                        AddFunction(Functions.CUT_OFFSET, cWay * Math.Abs(x));
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns the tool name at a 1-based position. Pass 1 selects the pass-1 list, and any
        /// other pass value selects pass 2.
        /// </summary>
        public string GetToolName(string level, int pass, int position)
        {
            // "145" is returned when the entry is null or empty, when the level matches no case,
            // or when any exception occurs, such as a position outside the list or a null list.
            string result = "145";
            try
            {
                switch (level)
                {
                    case Tools.LEVELS.CUT_WEB:
                        {
                            List<string> lCuts = (pass == 1) ? cutWebToolsPass1 : cutWebToolsPass2;
                            result = (!string.IsNullOrEmpty(lCuts[position - 1])) ? lCuts[position - 1] : result;
                        }
                        break;
                    case Tools.LEVELS.DRILL_WEB:
                        {
                            List<string> lHoles;
                            // check if we are doing the inverted slots ?
                            if (pass == 1)
                            {
                                // A nonzero bjk switches to the inverted drill lists for either
                                // pass.
                                lHoles = (bjk != 0) ? invertedDrillWebToolsPass1 : drillWebToolsPass1;
                            }
                            else
                            {
                                lHoles = (bjk != 0) ? invertedDrillWebToolsPass2 : drillWebToolsPass2;
                            }
                            result = (!string.IsNullOrEmpty(lHoles[position - 1])) ? lHoles[position - 1] : result;
                            break;
                        }
                    case Tools.LEVELS.SLOT_COPE:
                        {
                            List<string> lCopies = (pass == 1) ? slotCopeToolsPass1 : slotCopeToolsPass2;
                            result = (!string.IsNullOrEmpty(lCopies[position - 1])) ? lCopies[position - 1] : result;
                        }
                        break;
                }
                double myTool;
                // Numeric names are formatted with "00", so "7" becomes "07" and "7.6" rounds to
                // "08". Non-numeric names are returned unchanged.
                if (double.TryParse(result, out myTool))
                {
                    return myTool.ToString("00");
                }
                return result;
            }
            catch
            {
                return "145";
            }
        }

        /// <summary>
        /// Retourne les vitesse en fonction du diametre
        /// </summary>
        /// <param name="diameter"></param>
        /// <param name="holeType"></param>
        /// <returns></returns>
        public Speed GetSpeed(double diameter, PartHoleOptionType holeType)
        {
            // Picks the entry whose Diameter is closest to the requested one, and ties go to the
            // later entry because of <=. With diameters 10, 14 and 18 and a request of 12, the
            // distances are 2, 2 and 6, so 14 is chosen.
            double last = 0;
            int index = 0;
            double compare;
            // The empty check runs before the hole-type check, so countersinks and slots also get
            // vNormal when no speeds are configured.
            if (options.Speeds == null || options.Speeds.Count == 0)
            {
                return options.vNormal;
            }
            if (holeType == PartHoleOptionType.Countersink || holeType == PartHoleOptionType.Slot)
            {
                return options.vSpecial;
            }

            Speed result = options.Speeds[0];
            for (; index < options.Speeds.Count; index++)
            {
                compare = Math.Abs(Convert.ToDouble(options.Speeds[index].Diameter) - diameter);
                if ((index == 0) || (compare <= last))
                {
                    last = compare;
                    result = options.Speeds[index];
                }
            }
            return result;
        }


        /// <summary>
        /// Adds two circular holes with the slot's diameter, plane and angle, one at each end of
        /// the slot, to holesToBeAdded. The slot itself is not removed here.
        /// </summary>
        public void SlotToTwoHoles(PartHole hole, List<PartHole> holesToBeAdded)
        {
            double x, y, z, Dx, Dy, Dz, alpha;
            PartHole hole2, hole3;
            Point3D pt2;
            // Transformations are applied before GetPoints, so the first point is read after all
            // transformations.
            hole.UpdateWithAllTransformations();
            hole.GetPlaneAfterAllTransformations();
            List<Point3D> points = new List<Point3D>();
            points.Clear();
            points.AddRange(hole.GetPoints());

            // The first returned point is taken as the slot's centre, and the offsets are half the
            // length along the angle.
            x = points[0].X;
            y = points[0].Y;
            z = points[0].Z;
            alpha = hole.Angle * Math.PI / (180.0d);
            Dx = (hole.Length / 2.0d) * Math.Cos(alpha);
            Dy = (hole.Length / 2.0d) * Math.Sin(alpha);
            Dz = 0.0d;

            // Coordinates are rounded to two decimals. For a centre at (100, 50, 0), length 40 and
            // angle 0, the first hole lands at (120, 50, 0).
            double myX = Math.Round(x + Dx, 2);
            double myY = Math.Round(y - Dy, 2);
            double myZ = Math.Round(z + Dz, 2);
            hole2 = new PartHole();
            hole2.Diameter = hole.Diameter;
            hole2.Plane = hole.Plane;
            hole2.Angle = hole.Angle;
            hole2.Geometry = PartHoleGeometry.Circle;

            Point3D pt = new Point3D(myX, myY, myZ);
            hole2.RefPoints = new PartHoleRefPoints(hole, hole2.Plane, PartHoleReference.Center, pt, 0d);

            hole3 = new PartHole();
            hole3.Diameter = hole.Diameter;
            hole3.Plane = hole.Plane;
            hole3.Angle = hole.Angle;
            hole3.Geometry = PartHoleGeometry.Circle;

            // The second hole mirrors the first through the centre. At angle 90 with the same
            // centre, the holes land at (100, 30, 0) and (100, 70, 0), because Y is subtracted for
            // the first hole.
            double myX2 = Math.Round(x - Dx, 2);
            double myY2 = Math.Round(y + Dy, 2);
            double myZ2 = Math.Round(z - Dz, 2);

            pt2 = new Point3D(myX2, myY2, myZ2);
            hole3.RefPoints = new PartHoleRefPoints(hole, hole3.Plane, PartHoleReference.Center, pt2, 0d);

            holesToBeAdded.Add(hole2);
            holesToBeAdded.Add(hole3);
        }


        /// <summary>
        /// Adds the rotations implied by the profile's configured symmetry to rotations. The returned
        /// list is always empty, so callers must read rotations. Tube and circular sections get no
        /// rotation.
        /// </summary>
        public List<RotationType> GetRotationFromControl(Profile profile)
        {
            List<RotationType> result = new List<RotationType>();
            // opt stays None for ROProfile, RUProfile and any unlisted type, so no rotation is
            // added for them.
            SymmetryType opt = SymmetryType.None;
            switch (profile.Type)
            {
                case SectionType.IProfile:
                    {
                        opt = options.Export.Symmetries.IProfileSymmetry;
                        break;
                    }
                case SectionType.LProfile:
                    {
                        opt = options.Export.Symmetries.LProfileSymmetry;
                        break;
                    }
                case SectionType.BProfile:
                    {
                        opt = options.Export.Symmetries.BProfileSymmetry;
                        break;
                    }
                case SectionType.UProfile:
                    {
                        opt = options.Export.Symmetries.UProfileSymmetry;
                        break;
                    }
                case SectionType.MProfile:
                    {
                        opt = options.Export.Symmetries.MProfileSymmetry;
                        break;
                    }
                case SectionType.TProfile:
                    {
                        opt = options.Export.Symmetries.TProfileSymmetry;
                        break;
                    }
                case SectionType.CProfile:
                    {
                        opt = options.Export.Symmetries.CProfileSymmetry;
                        break;
                    }
                case SectionType.ROProfile:
                    {
                        break;
                    }
                case SectionType.RUProfile:
                    {
                        break;
                    }
            }
            // Each flag starts false and is toggled at most once. SymmetryY sets only the
            // horizontal flag, SymmetryX only the vertical flag, and SymmetryXY sets both.
            bool b_sym_horizontal = false;
            bool b_sym_vertical = false;
            switch (opt)
            {
                case SymmetryType.SymmetryY:
                    {
                        b_sym_horizontal = !b_sym_horizontal;
                        break;
                    }
                case SymmetryType.SymmetryX:
                    {
                        b_sym_vertical = !b_sym_vertical;
                        break;
                    }
                case SymmetryType.SymmetryXY:
                    {
                        b_sym_horizontal = !b_sym_horizontal;
                        b_sym_vertical = !b_sym_vertical;
                        break;
                    }
            }

            if (b_sym_vertical && b_sym_horizontal)
            {
                if (profile.Type != SectionType.LProfile)
                {
                    // Rotations are appended to this.rotations, so repeated calls keep adding to
                    // what earlier calls stored.
                    this.rotations.Add(RotationType.RotRev);
                }
                else
                {
                    // L profile needs Y180 and Z180 rotation
                    this.rotations.Add(RotationType.RotX);
                    // For an L profile, RotX is added before RotZ, so the list order is fixed.
                    this.rotations.Add(RotationType.RotZ);
                }
            }
            else
            {
                // SymmetryX alone adds RotZ, and SymmetryY alone adds RotY.
                if (b_sym_vertical)
                {
                    this.rotations.Add(RotationType.RotZ);
                }
                else if (b_sym_horizontal)
                {
                    this.rotations.Add(RotationType.RotY);
                }
            }
            return result;
        }


        #region Private methods

        /// <summary>
        /// Definie si on sectionne le Top Flange de la piece
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool NeedFlangeCut(JalnoRa a)
        {
            // Any tooling that is not a Break, or a Break on another plane, returns false. With
            // limitX 500, a Break on ly at X 500 returns true.
            if (a.Tooling.ToolingType == ToolingType.Break)
            {
                if (a.Tooling.Plane == PartPlane.ly)
                {
                    // A web cut at or beyond limitX also cuts the top flange.
                    return a.X >= limitX;
                }
            }
            return false;
        }
        /// <summary>
        /// Definie si on sectionne le Bot Flange de la piece
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool NeedFlangeBotCut(JalnoRa a)
        {
            // This mirrors NeedFlangeCut but tests plane lx, using the same limitX threshold.
            if (a.Tooling.ToolingType == ToolingType.Break)
            {
                if (a.Tooling.Plane == PartPlane.lx)
                {
                    // A back cut at or beyond limitX also cuts the bottom flange.
                    return a.X >= limitX;
                }
            }
            return false;
        }

        #endregion

    }
}
