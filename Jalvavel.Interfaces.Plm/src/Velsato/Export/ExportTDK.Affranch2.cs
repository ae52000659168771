/*
 * Generates NC program text for a saw station in several machine dialects chosen by
 * options.Format, all written through WriteNcLine and WriteTdkLine. Affranch2 turns the part's saw
 * angle and profile size into approach coordinates and emits one saw step. CompleteStep writes the
 * zero-point sensing block, and procSwingRotation writes a swing move. The methods share the
 * class's running state: sawStepNumber, lineNumber, toolWritten, remainingLength, lastSawAngle,
 * lastPositionX and the profile dimensions, which must hold the current part before any of them is
 * called.
 */
using System;
using System.Diagnostics;

using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Services.Cad;
using Jalvavel.Interfaces.Plm.Zalmeto.Export;
using Jalvavel.Processes.Plm;

using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Serialization;

using DevComponents.DotNetBar;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    internal partial class ExportTDK
    {
        #region Private Methods

        /// <summary>
        /// Writes one saw step for the tooling in Vab: an approach X and Y, then the header, angle,
        /// reference, feed-move and step-end lines of the dialect selected by options.Format. Dialects
        /// with no branch here get no lines from that block.
        /// </summary>
        private void Affranch2(int N1, JalnoRa Vab)
        // ----------------------Velsato D.K.-TD.K.80.table d'usinage et de découpe des cornières, profilés, tubes----------------------
        {
            double X = 0;
            double Y = 0;
            double TH = 0;
            double YS = 0;
            double YY;
            int TDK;
            // The cast throws InvalidCastException when the tooling is not a PartBreak, so only
            // break toolings may reach this method.
            PartBreak Br = (PartBreak)Vab.Tooling;
            // THFW is in degrees, as the PI/180 conversion below shows. Rotation.Positif90 takes
            // the flange angle and any other rotation takes the web angle. Most dialect lines
            // write it negated, but F1 and lastSawAngle keep its own sign.
            double THFW = options.StpTDK.Rot == Rotation.Positif90 ? Br.FlangeAngle : Br.WebAngle;

            // The counter goes up before any output, so the %02 and step-end lines below carry
            // this step's number.
            sawStepNumber++;

            // bje selects which profile dimension feeds the X approach, and the YS line below uses
            // the other one.
            YY = bje ? profileHeight : profileWidth;
            // The approach X is where a saw circle of radius SawDiameter/2 around (SawCenterX,
            // SawCenterY) meets the height YY. Example: diameter 1000 gives radius 500, and
            // SawCenterY 600 with YY 300 gives a ratio of 0.6, so sin(TH) is 0.8 and X =
            // SawCenterX - 400. If |SawCenterY - YY| exceeds the radius, Acos returns NaN and X
            // becomes NaN.
            TH = System.Math.Acos((options.SawCenterY - YY) / (options.SawDiameter * 0.5));
            X = options.SawCenterX - (options.SawDiameter * 0.5) * System.Math.Sin(TH);

            // The dimension is stretched by the angle as seen through the cut. Example: 200 at 60
            // degrees divides by 0.5 and gives 400. As THFW nears 90 degrees the divisor nears
            // zero and YS grows without bound.
            YS = (bje ? profileWidth : profileHeight) / (System.Math.Abs(System.Math.Cos(THFW * System.Math.PI / 180)));
            // Example: SawCenterY 300 and radius 500 give asin(0.6), whose cosine is 0.8, so Y =
            // YS + SawCenterX - 400. SawCenterY must stay within plus or minus the radius, or Asin
            // yields NaN.
            TH = System.Math.Asin(options.SawCenterY / (options.SawDiameter * 0.5));
            Y = YS + options.SawCenterX - (options.SawDiameter * 0.5) * System.Math.Cos(TH);
            // test profil coté aflangé
            if (Vab.Affranch == true)
            {
                // The default tool name comes from big[1], and PartBreakType.Part switches it to
                // big[13].
                string dTools = big[1];

                if (Br.Type == PartBreakType.Part)
                    dTools = big[13];

                // This switch has no F6_PCD case, so F6 writes no tool header for this kind of
                // step.
                switch (options.Format)
                {
                    case Formats.F0_TDK:
                        WriteNcLine("'Tools/99Track/20mm/" + dTools + "'", -THFW);
                        WriteNcLine("Index=0Ref#Index=0TXA=0TXE=0cnc_run_end");
                        break;
                    case Formats.F1_TDK:
                        WriteTdkLine("");
                        WriteTdkLine("*Tools/99Track/20mm*" + dTools, THFW);
                        break;
                    case Formats.F2_TDK:
                        WriteNcLine("'Package/Tools/99Track/20mm/" + dTools + "'", -THFW);
                        break;
                    case Formats.F3_TDK:
                        WriteNcLine("INCLUDE F_" + dTools + "')", -THFW);
                        WriteNcLine(" ");
                        WriteNcLine(" ");
                        break;
                    case Formats.F4_TDK:
                        WriteNcLine("@'Tools/99Track/25mm/" + dTools + "'", -THFW);
                        WriteNcLine(" ");
                        // The %01 step number is offset 7 from lineNumber. The same offset is used in the
                        // non-Affranch branch, so the two must stay equal.
                        WriteNcLine("%01{0:D4}", lineNumber + 7);
                        // A zero angle writes "+" here, while the non-Affranch branch writes "-"
                        // for zero because it tests with >=.
                        WriteNcLine("Y99A{0:F3}L{1}", -THFW, THFW > 0 ? "-" : "+");
                        WriteNcLine("L{0:F3}", profileHeight);
                        WriteNcLine("Z300");
                        WriteNcLine(" ");
                        WriteNcLine("S{0}M3)", options.SawSpeed);
                        WriteNcLine("Y99M7)");
                        break;
                    case Formats.F5_BDL:
                        WriteNcLine("G991 (INCLUDE 'Tools\\99Track\\50mm\\" + dTools + "')", -THFW);
                        break;
                    default:
                        break;
                }
            }
            // traitement profil hors extrémité de l'aflangé
            else
            {
                // F1 writes lastPositionX right after this, so the positioning call has to come
                // before the switch.
                PositionX(Vab.X);
                // This switch has no default, and F6_PCD is handled only on this side.
                switch (options.Format)
                {
                    case Formats.F0_TDK:
                        WriteNcLine("'Tools/99Track/20mm/" + big[2] + "'", -THFW);
                        WriteNcLine("Index=0Ref#Index=0TXA=0TXE=0cnc_run_end");
                        break;
                    case Formats.F1_TDK:
                        WriteTdkLine("*Tools/99Track/20mm*" + big[2] + "')", THFW);
                        WriteNcLine("_M4={0:F3}", lastPositionX);
                        break;
                    case Formats.F2_TDK:
                        WriteNcLine("'Tools/99Track/20mm/" + big[2] + "'", -THFW);
                        break;
                    case Formats.F3_TDK:
                        // toolWritten is cleared after the first saw step, so the positioning preamble
                        // comes out only once until toolWritten is set again.
                        if (toolWritten)
                        {
                            WriteNcLine(" ;Saw Positioning");
                        }

                        toolWritten = false;

                        WriteNcLine("INCLUDE F_" + big[2] + "')", -THFW);
                        break;
                    case Formats.F4_TDK:
                        // F4 writes the Z290 retract lines only while toolWritten is still set,
                        // then clears it as F3 does.
                        if (toolWritten)
                        {
                            WriteNcLine("Z290");
                            WriteNcLine("L-0:001");
                            WriteNcLine("L0.001");
                        }

                        toolWritten = false;
                        WriteNcLine("@'Tools/99Track/25mm/" + big[2] + "')", -THFW);
                        WriteNcLine(" ");
                        WriteNcLine("%01{0:D4}", lineNumber + 7);
                        WriteNcLine("Y99A{0:F3}L{1}", -THFW, THFW >= 0 ? "-" : "+");
                        WriteNcLine("L{0:F3}", profileHeight);
                        WriteNcLine("Z300");
                        WriteNcLine(" ");
                        WriteNcLine("S{0}M3)", options.SawSpeed);
                        WriteNcLine("Y99M7)");
                        break;
                    case Formats.F5_BDL:
                        // For F5 with a non-zero angle, the angled block below writes a second
                        // PLATINE line with the same value.
                        WriteNcLine(" M991 (PLATINE {0:F3})", -THFW * options.SawCoefficient);
                        break;
                    case Formats.F6_PCD:
                        WriteNcLine(" M991 (PLATINE {0:F3})", -THFW);
                        WriteNcLine("G17");
                        WriteNcLine("G991 (INCLUDE 'Tools\\99Track\\50mm\\" + big[2] + "')", -THFW);
                        break;
                }
            }

            // remainingLength keeps the remaining length past the saw. A negative result falls back to the
            // full stock length.
            remainingLength = Vab.X - options.Saw;
            // The angle is stored unnegated, even though most dialect lines write -THFW.
            lastSawAngle = THFW;

            if (remainingLength < 0)
            {
                remainingLength = options.StpTDK.Length;
            }

            if (options.Format == Formats.F0_TDK)
            {
                WriteNcLine("%02{0:D4}.;nn", sawStepNumber);
            }

            if (options.Format == Formats.F2_TDK)
            {
                WriteNcLine("; Saw Positioning");
                WriteNcLine("; Saw Process");
                // TDK builds the offset added to lineNumber: base 6, plus 2 for a non-zero angle;
                // then Affranch adds 2 and one more if angled, while other steps add 1 and one
                // more when bjl is set. Example: an Affranch step at 45 degrees gives 6+2+2+1 =
                // 11, and a non-Affranch step at 0 degrees with bjl set gives 6+1+1 = 8.
                TDK = 6;

                if (THFW != 0)
                {
                    TDK = TDK + 2;
                }

                if (Vab.Affranch == true)
                {
                    TDK = TDK + 2;

                    if (THFW != 0)
                    {
                        TDK = TDK + 1;
                    }
                }
                else
                {
                    TDK = TDK + 1;

                    if (bjl)
                    {
                        TDK = TDK + 1;
                    }
                }

                WriteNcLine("AutoSet End0=0 ; {0}", lineNumber + TDK);
            }

            // Angled cuts write the scaled angle -THFW * SawCoefficient. Example: THFW 30 with
            // coefficient 2 writes -60. The block after the feed moves writes the matching zero
            // values.
            if (THFW != 0)
            {
                if (options.Format == Formats.F0_TDK)
                {
                    WriteNcLine("; Saw Process");
                    WriteNcLine("M476=M457+M477*{0}", -THFW * options.SawCoefficient);
                }

                if (options.Format == Formats.F2_TDK)
                {
                    WriteNcLine("Mov.XYR {0}, M476=M457+M477*{1}", options.SawSpeed, -THFW * options.SawCoefficient);
                }

                if (options.Format == Formats.F3_TDK)
                {
                    WriteNcLine("LD=B-10-{0:F3}", -THFW * options.SawCoefficient);
                }

                if (options.Format == Formats.F5_BDL)
                {
                    WriteNcLine(" M991 (PLATINE {0:F3})", -THFW * options.SawCoefficient);
                }
            }

            // For an Affranch step, reference big[3] is written here for F0, F2 and F3, and big[4]
            // is written later only when the step is angled.
            if (Vab.Affranch == true)
            {
                if (options.Format == Formats.F0_TDK || options.Format == Formats.F2_TDK)
                {
                    WriteNcLine("Ref#{0}", big[3]);
                }

                if (options.Format == Formats.F3_TDK)
                {
                    WriteNcLine("INCLUDE F_{0}.IMP", big[3]);
                    WriteNcLine(" ;Cutting Order");
                    WriteNcLine(" ");
                    WriteNcLine("INCLUDE F_Cutting_Without_Y.IMP");
                }

                if (options.Format == Formats.F5_BDL)
                {
                    WriteNcLine(" M992 (ZERO CARACTERS)");
                }
            }
            else
            {
                if (options.Format == Formats.F3_TDK)
                {
                    WriteNcLine("JUMPLBL1 IX=Ref");
                }

                if (options.Format == Formats.F5_BDL)
                {
                    WriteNcLine("G17");
                }
            }

            // The three feed targets come from the approach X and Y computed at the top: X +
            // SawFeed1, X + SawFeed2 and Y + SawFeed3.
            if (options.Format == Formats.F0_TDK)
            {
                WriteNcLine("LBL 5");
                WriteNcLine("SD0=^005");
                WriteNcLine("!%050SD11={0}", X + options.SawFeed1);
                WriteNcLine("LBL -50");
                WriteNcLine("!%050SD11={0}", X + options.SawFeed2);
                WriteNcLine("LBL -51");
                WriteNcLine("!%050SD11={0}", Y + options.SawFeed3);
                WriteNcLine("SD0=^005");
                WriteNcLine("SD0=^005!%050M457=M817M456=M816");
                WriteNcLine("INCLUDE F_Cutting_Without_Y.IMP");
            }

            if (options.Format == Formats.F2_TDK)
            {
                WriteNcLine("LBL 5");
                WriteNcLine("!Spindle.start.positioning, Check, X0_000, Y{0}, W45", X + options.SawFeed1);
                WriteNcLine("!Spindle.start.positioning, Check, X{0}, W-135", X + options.SawFeed2);
                WriteNcLine("!Spindle.start.positioning, Check, Y{0}, W-135", Y + options.SawFeed3);
                WriteNcLine("AngXYW 135");
                WriteNcLine("M30(1)");
            }

            if (options.Format == Formats.F3_TDK)
            {
                // With composite formatting, {0,0:00} writes the value rounded to a whole number
                // with at least two digits. Example: 7.6 becomes "08" and 123.4 becomes "123".
                WriteNcLine("_WD = {0,0:00}", options.R99);
                WriteNcLine("_WB = {0,0:00}", X + options.SawFeed1);
                WriteNcLine("_WJ = {0,0:00}", X + options.SawFeed2);

                // 'I' and 'U' sections write _WH as Y minus SawFeed2 and then write _WJ again from
                // Y + SawFeed3. All other sections write only _WH, from Y + SawFeed3.
                if (sectionLetter == 'I' || sectionLetter == 'U')
                {
                    WriteNcLine("_WH = {0,0:00}", Y - options.SawFeed2);
                    WriteNcLine("_WJ = {0,0:00}", Y + options.SawFeed3);
                }
                else
                {
                    WriteNcLine("_WH = {0,0:00}", Y + options.SawFeed3);
                }

                WriteNcLine("G97 INCLUDE F_SCIE~1.IMP");
                WriteNcLine("G23 INCLUDE F_Positioning_Saw_2Sens.IMP");
                WriteNcLine("M11");
            }

            if (Vab.Affranch == true)
            {
                // The second Affranch reference, big[4], is written only for angled steps, so
                // square Affranch cuts get none.
                if (THFW != 0)
                {
                    if (options.Format == Formats.F0_TDK || options.Format == Formats.F2_TDK)
                    {
                        WriteNcLine("Ref#{0}", big[4]);
                    }

                    if (options.Format == Formats.F3_TDK)
                    {
                        WriteNcLine("INCLUDE F_{0}.IMP", big[4]);
                        WriteNcLine(" ;Cutting Order");
                        WriteNcLine(" ");
                    }

                    if (options.Format == Formats.F5_BDL)
                    {
                        WriteNcLine(" M992 (MILLING PLATINE {0})", big[4]);
                    }
                }
            }
            else
            {
                // && binds tighter than ||, so this reads as (F0 and bjl) or F2. F2 always writes
                // big[5], and F0 writes it only when bjl is set.
                if (options.Format == Formats.F0_TDK && bjl || options.Format == Formats.F2_TDK)
                {
                    WriteNcLine("Ref#{0}", big[5]);
                }

                if (options.Format == Formats.F3_TDK)
                {
                    WriteNcLine("INCLUDE F_{0}.IMP", big[5]);
                    WriteNcLine(" ;Cutting Order");
                    WriteNcLine(" ");
                }

                if (options.Format == Formats.F4_TDK)
                {
                    WriteNcLine("@'Tools/99Track/25mm/{0}'", big[5]);
                    WriteNcLine(" ;Cutting Order");
                    WriteNcLine("@'Jalvavel/J29_PL1/CUT_ORDER'");
                }

                if (options.Format == Formats.F5_BDL)
                {
                    if (bjl)
                    {
                        WriteNcLine(" M992 (MILLING PLATINE {0})", big[5]);
                    }
                }
            }

            // These zero values undo the angled settings written before the feed moves, so every
            // angled step ends at angle 0.
            if (THFW != 0)
            {
                if (options.Format == Formats.F0_TDK)
                {
                    WriteNcLine("; Saw Process");
                    WriteNcLine("M476 = M457 + M477 * 0.000");
                }

                if (options.Format == Formats.F3_TDK)
                {
                    WriteNcLine("LD = 0.000");
                }

                if (options.Format == Formats.F5_BDL)
                {
                    WriteNcLine(" M992 (L LAME 0.000)");
                }
            }

            if (options.Format == Formats.F0_TDK)
            {
                // The step-end prefix is %03 for Affranch steps and %01 for the others, both
                // numbered with sawStepNumber.
                if (Vab.Affranch == true)
                {
                    WriteNcLine("%03{0:D4}null;  Step end", sawStepNumber);
                }
                else
                {
                    WriteNcLine("%01{0:D4}null;  Step end", sawStepNumber);
                }
            }

            if (options.Format == Formats.F2_TDK)
            {
                WriteNcLine("!Spindle.start.positioning, Check, X0_000, Y{0}", options.SawSpeed);
                // The step closes with bid placed after the "nn" prefix.
                WriteNcLine("nn{0}.; Process Finish", bid);
            }
        }

        /// <summary>
        /// Writes the zero-point sensing settings for the sensing mode in options.StpTDK.Sens. In that
        /// mode WZ covers both W and Z. Only F0, F2 and F3 produce output here.
        /// </summary>
        private void CompleteStep()
        {
            double PosW;
            double PosZ;

            // F0 applies the same half-difference shift to both axes and uses a quarter of
            // profileWidth for _WK and _WJ. Example: a width of 300 writes 75.
            if (options.Format == Formats.F0_TDK)
            {
                switch (options.StpTDK.Sens)
                {
                    case Sensing.WZ:
                        WriteNcLine(" M300 (MODE WZ)");
                        // The zero point is moved by half the difference between profileWidth and webThickness.
                        // Example: 300 and 280 shift it by 10.
                        WriteNcLine(" M412 (W O = {0:F3})", options.ZeroPoint2.W + ((profileWidth - webThickness) / 2));
                        WriteNcLine("_WK = {0,0:00}", profileWidth / 4);
                        WriteNcLine(" M415 (Z O = {0:F3})", options.ZeroPoint2.Z + ((profileWidth - webThickness) / 2));
                        WriteNcLine("_WJ = {0,0:00}", profileWidth / 4);
                        break;
                    case Sensing.W:
                        WriteNcLine(" M300 (MODE W)");
                        WriteNcLine(" M412 (W O = {0:F3})", options.ZeroPoint2.W + ((profileWidth - webThickness) / 2));
                        WriteNcLine("_WK = {0,0:00}", profileWidth / 4);
                        break;
                    case Sensing.Z:
                        WriteNcLine(" M300 (MODE Z)");
                        WriteNcLine(" M415 (Z O = {0:F3})", options.ZeroPoint2.Z + ((profileWidth - webThickness) / 2));
                        WriteNcLine("_WJ = {0,0:00}", profileWidth / 4);
                        break;
                    default:
                        break;
                }
            }

            if (options.Format == Formats.F2_TDK)
            {
                // WZ passes both tests, so it writes the W block and then the Z block.
                if (options.StpTDK.Sens == Sensing.WZ || options.StpTDK.Sens == Sensing.W)
                {
                    PosW = options.ZeroPoint2.W;

                    // Only 'I' profiles get the half-difference shift. From a profileWidth of 300 upward
                    // they also pull back another 50.
                    if (sectionLetter == 'I')
                    {
                        PosW += (profileWidth - webThickness) / 2;

                        if (profileWidth >= 300)
                        {
                            PosW -= 50;
                        }
                    }

                    // Example: ZeroPoint2.W 100 on an 'I' profile of width 300 with web 20 gives
                    // 100 + 140 - 50 = 190. The zero point is then written as 150 and the zero
                    // line as 19000.
                    WriteNcLine("@Slp.ZeroPoint.X={0}", PosW - 40);
                    WriteNcLine("@Slp.ZeroLine.X={0}", PosW * 100);
                    WriteNcLine("; Distance of ZeroPoint from ZeroLine");
                    WriteNcLine("!ProgrammMode, Check");
                    WriteNcLine("; ZeroPoint W");
                    WriteNcLine("@Slp.ZeroPoint.X={0}", PosW - 40);
                }

                if (options.StpTDK.Sens == Sensing.WZ || options.StpTDK.Sens == Sensing.Z)
                {
                    PosZ = options.ZeroPoint2.Z;

                    if (sectionLetter == 'I')
                    {
                        PosZ += (profileWidth - webThickness) / 2;

                        if (profileWidth >= 300)
                        {
                            PosZ -= 50;
                        }
                    }

                    WriteNcLine("@Slp.ZeroPoint.Y={0}", PosZ - 40);
                    // The minus sign is literal text, so the zero line's Y1 value is written as
                    // the negative of PosZ * 100.
                    WriteNcLine("@Slp.ZeroLine.Y1=-{0}", PosZ * 100);
                    WriteNcLine("; Distance of ZeroPoint from ZeroLine");
                    WriteNcLine("!ProgrammMode, Check");
                    WriteNcLine("; ZeroPoint Z");
                    WriteNcLine("@Slp.ZeroPoint.Y={0}", PosZ - 40);
                }
            }

            if (options.Format == Formats.F3_TDK)
            {
                // F3 writes half of profileWidth for _WB, marks the W side with PETITE and the Z
                // side with GROSSE, and WZ writes both blocks in that order.
                if (options.StpTDK.Sens == Sensing.WZ || options.StpTDK.Sens == Sensing.W)
                {
                    WriteNcLine("_WB = {0,0:00}", profileWidth / 2);
                    WriteNcLine("_WH=^PETITE");
                    WriteNcLine("ZERO_Y");
                    WriteNcLine(";End WZ");
                }

                if (options.StpTDK.Sens == Sensing.WZ || options.StpTDK.Sens == Sensing.Z)
                {
                    WriteNcLine("_WB = {0,0:00}", profileWidth / 2);
                    WriteNcLine("_WH=^GROSSE");
                    WriteNcLine("ZERO_Y");
                    WriteNcLine(";End WZ");
                }
            }
        }

        /// <summary>
        /// Writes a swing rotation move picked by a. Mode 3 and mode 2 write output, and mode 1 or
        /// any other value writes nothing.
        /// </summary>
        private void procSwingRotation(int a)
        // Rotation de pivotement de la cisaille
        {
            double Y;
            double TH;

            switch (a)
            {
                case 1:
                    break;
                case 3:
                    // The Y target is profileHeight minus (flangeThickness + webRadius + 28). Example: profileHeight 400, flangeThickness 50 and webRadius
                    // 30 give 292. Mode 2 instead moves to the sum plus 20.
                    TH = flangeThickness + webRadius + 28;
                    TH = (profileHeight - TH);
                    WriteNcLine("G1Y{0}", TH);

                    // N100 is written only when bii is set and the format is F6_PCD, and every
                    // other combination writes N30.
                    if (bii == false || options.Format != Formats.F6_PCD)
                    {
                        WriteNcLine("N30");
                    }
                    else
                    {
                        WriteNcLine("N100");
                    }

                    if (options.Format == Formats.F5_BDL || options.Format == Formats.F6_PCD)
                    {
                        WriteNcLine("M993 (NOT CENTRED MODE)");
                    }

                    // The same bii-with-F6 test that picks N100 also selects M912, and every other
                    // case writes M911.
                    WriteNcLine("M91{0} (RUN PLATINE PL)", bii && options.Format == Formats.F6_PCD ? 2 : 1);

                    // The move returns to bhi, and mode 3 then adds a short dwell.
                    WriteNcLine("G01 Y{0} ^F20000", bhi);
                    WriteNcLine("G04U0.1");
                    break;
                case 2:
                    // Example: flangeThickness 50 and webRadius 30 give Y = 100.
                    Y = flangeThickness + webRadius + 20;
                    WriteNcLine("G1Y{0}", Y);

                    if (bii == false || options.Format != Formats.F6_PCD)
                    {
                        WriteNcLine("N30");
                    }
                    else
                    {
                        WriteNcLine("N100");
                    }

                    if (options.Format == Formats.F5_BDL || options.Format == Formats.F6_PCD)
                    {
                        WriteNcLine("M993 (NOT CENTRED MODE)");
                    }

                    WriteNcLine("M91{0} (RUN PLATINE PL)", bii && options.Format == Formats.F6_PCD ? 2 : 1);

                    WriteNcLine("G01 Y{0} ^F20000", bhi);
                    // Mode 2 ends with a 90-degree rotation command where mode 3 has its dwell.
                    WriteNcLine("M991 (ROT 90)");
                    break;
                default:
                    break;
            }
        }

        #endregion Private Methods
    }
}
