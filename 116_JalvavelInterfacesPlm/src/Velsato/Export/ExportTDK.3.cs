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
        /// reference, feed-move and step-end lines of the dialect selected by bgi.Format. Dialects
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
            PartBreak Br = (PartBreak)Vab.Tooling;
            double THFW = bgi.StpTDK.Rot == Rotation.Positif90 ? Br.FlangeAngle : Br.WebAngle;

            bik++;

            YY = bje ? bhg : bhh;
            // TH is the angle on the saw circle whose vertical offset from the saw centre equals
            // SawCenterY - YY. Acos returns NaN once that offset is larger than the saw radius, so
            // YY must stay within one radius of SawCenterY.
            TH = System.Math.Acos((bgi.SawCenterY - YY) / (bgi.SawDiameter * 0.5));
            // Blade contact X = centre X minus radius * sin(TH). Example: radius 500 and TH = 0.6
            // rad gives an offset of about 282.3.
            X = bgi.SawCenterX - (bgi.SawDiameter * 0.5) * System.Math.Sin(TH);

            // Dividing the other section dimension by |cos(angle)| turns it into its length along
            // a mitred cut. Example: 100 at 60° becomes 200. At 90° the cosine is near zero and YS
            // grows without bound.
            YS = (bje ? bhh : bhg) / (System.Math.Abs(System.Math.Cos(THFW * System.Math.PI / 180)));
            // TH is reused here with a different meaning. It is now the Asin angle of SawCenterY
            // over the radius, and it is NaN when SawCenterY exceeds the radius.
            TH = System.Math.Asin(bgi.SawCenterY / (bgi.SawDiameter * 0.5));
            Y = YS + bgi.SawCenterX - (bgi.SawDiameter * 0.5) * System.Math.Cos(TH);
            // test profil coté aflangé
            if (Vab.Affranch == true)
            {
                // The track tool defaults to big[1]. A Part-type break swaps it for big[13].
                string dTools = big[1];

                if (Br.Type == PartBreakType.Part)
                    dTools = big[13];

                switch (bgi.Format)
                {
                    case Formats.F0_TDK:
                        // F0, F2, F3, F4 and F5 pass -THFW with the tool line, while F1 passes
                        // THFW unnegated.
                        bjx("'Tools/99Track/20mm/" + dTools + "'", -THFW);
                        bjx("Index=0Ref#Index=0TXA=0TXE=0cnc_run_end");
                        break;
                    case Formats.F1_TDK:
                        bjw("");
                        bjw("*Tools/99Track/20mm*" + dTools, THFW);
                        break;
                    case Formats.F2_TDK:
                        bjx("'Package/Tools/99Track/20mm/" + dTools + "'", -THFW);
                        break;
                    case Formats.F3_TDK:
                        bjx("INCLUDE F_" + dTools + "')", -THFW);
                        bjx(" ");
                        bjx(" ");
                        break;
                    case Formats.F4_TDK:
                        bjx("@'Tools/99Track/25mm/" + dTools + "'", -THFW);
                        bjx(" ");
                        // The %01 step number is offset 7 from bih. The same offset is used in the
                        // non-Affranch branch, so the two must stay equal.
                        bjx("%01{0:D4}", bih + 7);
                        // The L sign is '-' for any positive angle. Here zero takes '+', while the
                        // non-Affranch branch uses >= and writes '-' for zero.
                        bjx("Y99A{0:F3}L{1}", -THFW, THFW > 0 ? "-" : "+");
                        bjx("L{0:F3}", bhg);
                        bjx("Z300");
                        bjx(" ");
                        bjx("S{0}M3)", bgi.SawSpeed);
                        bjx("Y99M7)");
                        break;
                    case Formats.F5_BDL:
                        bjx("G991 (INCLUDE 'Tools\\99Track\\50mm\\" + dTools + "')", -THFW);
                        break;
                    default:
                        break;
                }
            }
            // traitement profil hors extrémité de l'aflangé
            else
            {
                // X positioning is written only in the non-Affranch branch, before the tool line.
                PositionX(Vab.X);
                switch (bgi.Format)
                {
                    case Formats.F0_TDK:
                        bjx("'Tools/99Track/20mm/" + big[2] + "'", -THFW);
                        bjx("Index=0Ref#Index=0TXA=0TXE=0cnc_run_end");
                        break;
                    case Formats.F1_TDK:
                        bjw("*Tools/99Track/20mm*" + big[2] + "')", THFW);
                        bjx("_M4={0:F3}", bhr);
                        break;
                    case Formats.F2_TDK:
                        bjx("'Tools/99Track/20mm/" + big[2] + "'", -THFW);
                        break;
                    case Formats.F3_TDK:
                        // bil is cleared after the first saw step, so the positioning preamble
                        // comes out only once until bil is set again.
                        if (bil)
                        {
                            bjx(" ;Saw Positioning");
                        }

                        bil = false;

                        bjx("INCLUDE F_" + big[2] + "')", -THFW);
                        break;
                    case Formats.F4_TDK:
                        if (bil)
                        {
                            bjx("Z290");
                            bjx("L-0:001");
                            bjx("L0.001");
                        }

                        bil = false;
                        bjx("@'Tools/99Track/25mm/" + big[2] + "')", -THFW);
                        bjx(" ");
                        bjx("%01{0:D4}", bih + 7);
                        bjx("Y99A{0:F3}L{1}", -THFW, THFW >= 0 ? "-" : "+");
                        bjx("L{0:F3}", bhg);
                        bjx("Z300");
                        bjx(" ");
                        bjx("S{0}M3)", bgi.SawSpeed);
                        bjx("Y99M7)");
                        break;
                    case Formats.F5_BDL:
                        bjx(" M991 (PLATINE {0:F3})", -THFW * bgi.SawCoefficient);
                        break;
                    case Formats.F6_PCD:
                        bjx(" M991 (PLATINE {0:F3})", -THFW);
                        bjx("G17");
                        bjx("G991 (INCLUDE 'Tools\\99Track\\50mm\\" + big[2] + "')", -THFW);
                        break;
                }
            }

            // bhq keeps the remaining length past the saw. A negative result falls back to the
            // full stock length.
            bhq = Vab.X - bgi.Saw;
            bhs = THFW;

            if (bhq < 0)
            {
                bhq = bgi.StpTDK.Length;
            }

            if (bgi.Format == Formats.F0_TDK)
            {
                bjx("%02{0:D4}.;nn", bik);
            }

            if (bgi.Format == Formats.F2_TDK)
            {
                bjx("; Saw Positioning");
                bjx("; Saw Process");
                // The AutoSet line counts how many lines this step adds for F2. It starts at 6
                // base lines, adds 2 when there is an angle, and then adds 2, or 3 with an angle,
                // for Affranch. A non-Affranch step adds 1, plus 1 when bjl is set. Any change to
                // the F2 lines below must keep this count in step.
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

                bjx("AutoSet End0=0 ; {0}", bih + TDK);
            }

            // An angle offset is written only for a non-zero angle. The matching reset to 0.000
            // further down uses the same test, so the two always come in pairs.
            if (THFW != 0)
            {
                if (bgi.Format == Formats.F0_TDK)
                {
                    bjx("; Saw Process");
                    // The angle is scaled by SawCoefficient for F0, F2, F3 and F5 here, but F6
                    // earlier writes the raw angle.
                    bjx("M476=M457+M477*{0}", -THFW * bgi.SawCoefficient);
                }

                if (bgi.Format == Formats.F2_TDK)
                {
                    bjx("Mov.XYR {0}, M476=M457+M477*{1}", bgi.SawSpeed, -THFW * bgi.SawCoefficient);
                }

                if (bgi.Format == Formats.F3_TDK)
                {
                    bjx("LD=B-10-{0:F3}", -THFW * bgi.SawCoefficient);
                }

                if (bgi.Format == Formats.F5_BDL)
                {
                    bjx(" M991 (PLATINE {0:F3})", -THFW * bgi.SawCoefficient);
                }
            }

            if (Vab.Affranch == true)
            {
                if (bgi.Format == Formats.F0_TDK || bgi.Format == Formats.F2_TDK)
                {
                    bjx("Ref#{0}", big[3]);
                }

                if (bgi.Format == Formats.F3_TDK)
                {
                    bjx("INCLUDE F_{0}.IMP", big[3]);
                    bjx(" ;Cutting Order");
                    bjx(" ");
                    bjx("INCLUDE F_Cutting_Without_Y.IMP");
                }

                if (bgi.Format == Formats.F5_BDL)
                {
                    bjx(" M992 (ZERO CARACTERS)");
                }
            }
            else
            {
                if (bgi.Format == Formats.F3_TDK)
                {
                    bjx("JUMPLBL1 IX=Ref");
                }

                if (bgi.Format == Formats.F5_BDL)
                {
                    bjx("G17");
                }
            }

            if (bgi.Format == Formats.F0_TDK)
            {
                bjx("LBL 5");
                bjx("SD0=^005");
                // These are three feed positions: X shifted by SawFeed1, then by SawFeed2, then Y
                // shifted by SawFeed3.
                bjx("!%050SD11={0}", X + bgi.SawFeed1);
                bjx("LBL -50");
                bjx("!%050SD11={0}", X + bgi.SawFeed2);
                bjx("LBL -51");
                bjx("!%050SD11={0}", Y + bgi.SawFeed3);
                bjx("SD0=^005");
                bjx("SD0=^005!%050M457=M817M456=M816");
                bjx("INCLUDE F_Cutting_Without_Y.IMP");
            }

            if (bgi.Format == Formats.F2_TDK)
            {
                bjx("LBL 5");
                bjx("!Spindle.start.positioning, Check, X0_000, Y{0}, W45", X + bgi.SawFeed1);
                bjx("!Spindle.start.positioning, Check, X{0}, W-135", X + bgi.SawFeed2);
                bjx("!Spindle.start.positioning, Check, Y{0}, W-135", Y + bgi.SawFeed3);
                bjx("AngXYW 135");
                bjx("M30(1)");
            }

            if (bgi.Format == Formats.F3_TDK)
            {
                bjx("_WD = {0,0:00}", bgi.R99);
                bjx("_WB = {0,0:00}", X + bgi.SawFeed1);
                bjx("_WJ = {0,0:00}", X + bgi.SawFeed2);

                // For 'I' and 'U' profiles _WJ is written a second time with Y + SawFeed3, which
                // replaces the X-based value just above. _WH also takes Y - SawFeed2 instead of Y
                // + SawFeed3.
                if (bhp == 'I' || bhp == 'U')
                {
                    bjx("_WH = {0,0:00}", Y - bgi.SawFeed2);
                    bjx("_WJ = {0,0:00}", Y + bgi.SawFeed3);
                }
                else
                {
                    bjx("_WH = {0,0:00}", Y + bgi.SawFeed3);
                }

                bjx("G97 INCLUDE F_SCIE~1.IMP");
                bjx("G23 INCLUDE F_Positioning_Saw_2Sens.IMP");
                bjx("M11");
            }

            if (Vab.Affranch == true)
            {
                if (THFW != 0)
                {
                    if (bgi.Format == Formats.F0_TDK || bgi.Format == Formats.F2_TDK)
                    {
                        bjx("Ref#{0}", big[4]);
                    }

                    if (bgi.Format == Formats.F3_TDK)
                    {
                        bjx("INCLUDE F_{0}.IMP", big[4]);
                        bjx(" ;Cutting Order");
                        bjx(" ");
                    }

                    if (bgi.Format == Formats.F5_BDL)
                    {
                        bjx(" M992 (MILLING PLATINE {0})", big[4]);
                    }
                }
            }
            else
            {
                // && binds tighter than ||, so this reads as (F0 and bjl) or F2. F2 writes the
                // reference whether bjl is set or not.
                if (bgi.Format == Formats.F0_TDK && bjl || bgi.Format == Formats.F2_TDK)
                {
                    bjx("Ref#{0}", big[5]);
                }

                if (bgi.Format == Formats.F3_TDK)
                {
                    bjx("INCLUDE F_{0}.IMP", big[5]);
                    bjx(" ;Cutting Order");
                    bjx(" ");
                }

                if (bgi.Format == Formats.F4_TDK)
                {
                    bjx("@'Tools/99Track/25mm/{0}'", big[5]);
                    bjx(" ;Cutting Order");
                    bjx("@'Jalvavel/J29_PL1/CUT_ORDER'");
                }

                if (bgi.Format == Formats.F5_BDL)
                {
                    if (bjl)
                    {
                        bjx(" M992 (MILLING PLATINE {0})", big[5]);
                    }
                }
            }

            // This resets the angle offset to zero after the cut, so the next step does not
            // inherit the mitre.
            if (THFW != 0)
            {
                if (bgi.Format == Formats.F0_TDK)
                {
                    bjx("; Saw Process");
                    bjx("M476 = M457 + M477 * 0.000");
                }

                if (bgi.Format == Formats.F3_TDK)
                {
                    bjx("LD = 0.000");
                }

                if (bgi.Format == Formats.F5_BDL)
                {
                    bjx(" M992 (L LAME 0.000)");
                }
            }

            if (bgi.Format == Formats.F0_TDK)
            {
                // The step-end marker depends on Affranch: %03 for Affranch steps and %01 for the
                // rest.
                if (Vab.Affranch == true)
                {
                    bjx("%03{0:D4}null;  Step end", bik);
                }
                else
                {
                    bjx("%01{0:D4}null;  Step end", bik);
                }
            }

            if (bgi.Format == Formats.F2_TDK)
            {
                bjx("!Spindle.start.positioning, Check, X0_000, Y{0}", bgi.SawSpeed);
                bjx("nn{0}.; Process Finish", bid);
            }
        }

        /// <summary>
        /// Writes the zero-point sensing settings for the sensing mode in bgi.StpTDK.Sens. In that
        /// mode WZ covers both W and Z. Only F0, F2 and F3 produce output here.
        /// </summary>
        private void CompleteStep()
        {
            double PosW;
            double PosZ;

            if (bgi.Format == Formats.F0_TDK)
            {
                switch (bgi.StpTDK.Sens)
                {
                    case Sensing.WZ:
                        bjx(" M300 (MODE WZ)");
                        // The zero point is moved by half the difference between bhh and bhf.
                        // Example: 300 and 280 shift it by 10.
                        bjx(" M412 (W O = {0:F3})", bgi.ZeroPoint2.W + ((bhh - bhf) / 2));
                        bjx("_WK = {0,0:00}", bhh / 4);
                        bjx(" M415 (Z O = {0:F3})", bgi.ZeroPoint2.Z + ((bhh - bhf) / 2));
                        bjx("_WJ = {0,0:00}", bhh / 4);
                        break;
                    case Sensing.W:
                        bjx(" M300 (MODE W)");
                        bjx(" M412 (W O = {0:F3})", bgi.ZeroPoint2.W + ((bhh - bhf) / 2));
                        bjx("_WK = {0,0:00}", bhh / 4);
                        break;
                    case Sensing.Z:
                        bjx(" M300 (MODE Z)");
                        bjx(" M415 (Z O = {0:F3})", bgi.ZeroPoint2.Z + ((bhh - bhf) / 2));
                        bjx("_WJ = {0,0:00}", bhh / 4);
                        break;
                    default:
                        break;
                }
            }

            if (bgi.Format == Formats.F2_TDK)
            {
                if (bgi.StpTDK.Sens == Sensing.WZ || bgi.StpTDK.Sens == Sensing.W)
                {
                    PosW = bgi.ZeroPoint2.W;

                    // Only 'I' profiles get the half-difference shift. From a bhh of 300 upward
                    // they also pull back another 50.
                    if (bhp == 'I')
                    {
                        PosW += (bhh - bhf) / 2;

                        if (bhh >= 300)
                        {
                            PosW -= 50;
                        }
                    }

                    // ZeroPoint is written 40 below PosW, and ZeroLine is PosW scaled by 100. The
                    // ZeroPoint line is written again after the mode check, so both writes must
                    // stay the same.
                    bjx("@Slp.ZeroPoint.X={0}", PosW - 40);
                    bjx("@Slp.ZeroLine.X={0}", PosW * 100);
                    bjx("; Distance of ZeroPoint from ZeroLine");
                    bjx("!ProgrammMode, Check");
                    bjx("; ZeroPoint W");
                    bjx("@Slp.ZeroPoint.X={0}", PosW - 40);
                }

                if (bgi.StpTDK.Sens == Sensing.WZ || bgi.StpTDK.Sens == Sensing.Z)
                {
                    PosZ = bgi.ZeroPoint2.Z;

                    if (bhp == 'I')
                    {
                        PosZ += (bhh - bhf) / 2;

                        if (bhh >= 300)
                        {
                            PosZ -= 50;
                        }
                    }

                    bjx("@Slp.ZeroPoint.Y={0}", PosZ - 40);
                    // Unlike the W ZeroLine, the Z ZeroLine is written with a leading minus sign.
                    bjx("@Slp.ZeroLine.Y1=-{0}", PosZ * 100);
                    bjx("; Distance of ZeroPoint from ZeroLine");
                    bjx("!ProgrammMode, Check");
                    bjx("; ZeroPoint Z");
                    bjx("@Slp.ZeroPoint.Y={0}", PosZ - 40);
                }
            }

            if (bgi.Format == Formats.F3_TDK)
            {
                if (bgi.StpTDK.Sens == Sensing.WZ || bgi.StpTDK.Sens == Sensing.W)
                {
                    // For F3 the W and Z blocks differ only in the PETITE and GROSSE selector. In
                    // WZ mode both blocks are written one after the other.
                    bjx("_WB = {0,0:00}", bhh / 2);
                    bjx("_WH=^PETITE");
                    bjx("ZERO_Y");
                    bjx(";End WZ");
                }

                if (bgi.StpTDK.Sens == Sensing.WZ || bgi.StpTDK.Sens == Sensing.Z)
                {
                    bjx("_WB = {0,0:00}", bhh / 2);
                    bjx("_WH=^GROSSE");
                    bjx("ZERO_Y");
                    bjx(";End WZ");
                }
            }
        }

        /// <summary>
        /// Writes the clamp swing move for mode a. Mode 2 also rotates by 90. Mode 1 and any other
        /// value write nothing.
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
                    // The Y target is bhg minus (bhe + bhj + 28). Example: bhg 400, bhe 50 and bhj
                    // 30 give 292. Mode 2 instead moves to the sum plus 20.
                    TH = bhe + bhj + 28;
                    TH = (bhg - TH);
                    bjx("G1Y{0}", TH);

                    // N100 is used only for F6 when bii is set, and N30 in every other case. The
                    // M91x line below also picks 912 under the same condition.
                    if (bii == false || bgi.Format != Formats.F6_PCD)
                    {
                        bjx("N30");
                    }
                    else
                    {
                        bjx("N100");
                    }

                    if (bgi.Format == Formats.F5_BDL || bgi.Format == Formats.F6_PCD)
                    {
                        bjx("M993 (NOT CENTRED MODE)");
                    }

                    bjx("M91{0} (RUN PLATINE PL)", bii && bgi.Format == Formats.F6_PCD ? 2 : 1);

                    // After the platine run, Y returns to bhi at the fixed feed.
                    bjx("G01 Y{0} ^F20000", bhi);
                    bjx("G04U0.1");
                    break;
                case 2:
                    Y = bhe + bhj + 20;
                    bjx("G1Y{0}", Y);

                    if (bii == false || bgi.Format != Formats.F6_PCD)
                    {
                        bjx("N30");
                    }
                    else
                    {
                        bjx("N100");
                    }

                    if (bgi.Format == Formats.F5_BDL || bgi.Format == Formats.F6_PCD)
                    {
                        bjx("M993 (NOT CENTRED MODE)");
                    }

                    bjx("M91{0} (RUN PLATINE PL)", bii && bgi.Format == Formats.F6_PCD ? 2 : 1);

                    bjx("G01 Y{0} ^F20000", bhi);
                    bjx("M991 (ROT 90)");
                    break;
                default:
                    break;
            }
        }

        #endregion Private Methods
    }
}
