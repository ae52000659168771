/*
 * Builds the header and closing text of a machining program, fills profile dimension fields from a
 * profile category, and turns rotations, holes, macros and breaks into leadcuts. ProgramHeader and
 * ProgramEnd pass lines made from ih.ffq strings to but and bus, choosing lines by bsq, bss, the
 * measurement system and flags such as bsx, bsy and bst. SetProfileData reads btg into btf, the
 * dimension fields, btl and S11, for use outside these methods. HoleToLeadcut, MacroToLeadcut and
 * BreakToLeadcut share the sequence counter btw. BreakToLeadcut also advances btv and reads bsa,
 * brx, bsq and settings on bro.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Model;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.CNC.BaseData;
using ValvoNia.Cad.Cam3D.CNC.VelsatoABCM;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Db.DataModels;
using ValvoNia.Db.DataModels.Link;
using ValvoNia.Db.DataModels.Manipulation;
using ValvoNia.Db.DataModels.Plm;
using Jalvavel.Interfaces.Plm;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Link;
using Jalvavel.Processes.Model;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export {
    public partial class Export : global::Jalvavel.Processes.Base.Link.IProjectExport
    {
        #region header and matrix

        public void ProgramHeader()
        {
            but(ih.ffq(65030) + brq);
            bus(ih.ffq(65245) + brq);
            bus(ih.ffq(65221) + bsc);
            bus(string.Format(ih.ffq(65234), bsh));
            // When bsq is positive an extra ffq string is appended; otherwise an empty string is
            // added, so the line stays the same.
            but(ih.ffq(65253) + (bsq > 0 ? ih.ffq(65278) : ""));
            but(bsq > 0 ? ih.ffq(65169) : ih.ffq(65276));

            but(string.Format(ih.ffq(65205), bro.Sensing));
            but(ih.ffq(65186));
            if (bsq == 0)
            {
                but(ih.ffq(65214));
                but(ih.ffq(61768));
            }
            // Half of brx, and on the next line half of bsa, are the format arguments; for example
            // brx = 200 passes 100.
            but(string.Format(ih.ffq(61772), (brx / 2)));
            but(string.Format(ih.ffq(61785), (bsa / 2), (brx / 2)));
            // The argument counts down from 14, so ViceHInt = 4 passes 10.
            but(ih.ffq(61800), 14 - bro.ViceHInt);
            but((bss == 1) ? ih.ffq(61809) : ih.ffq(61805));

            double dOffT = 0;
            // Each branch only sets its flag (bsz for metric, bta otherwise) to true and never
            // clears either one here, so after calls with both systems both flags stay true.
            if (bro.Meas == MeasurementSystem.Metric)
            {
                but(ih.ffq(61813));
                bsz = true;
                if (bss == 1)
                    but(ih.ffq(61817));
                else
                    but(ih.ffq(61821));
            }
            else
            {
                but(ih.ffq(61697));
                bta = true;
                if (bss == 1)
                    but(ih.ffq(61716));
                else
                    but(ih.ffq(61720));
            }

            if ((bsq == 0))
                but(ih.ffq(61724));

            // The third argument scales with bss: bss = 1 gives -304.8, and bss = 0 gives 0.
            but(ih.ffq(61734), bsq == 0 ? ih.ffq(61888) : ih.ffq(61753), -bss * 304.8, bro.Sensing);

            // bsw is kept for later use as well as written out; with dOffT at 0 as set above, bss
            // = 1 gives -152.4.
            bsw = -bss * (152.4 + dOffT);
            if (bsq == 0)
                but(ih.ffq(61892), bsw);
            else
                but(ih.ffq(61916), bsw);
        }

        public void ProgramEnd()
        {
            // Unloading goes through buh only when bro.Unload is set and bst is false; in every
            // other case one fixed closing line takes its place.
            if (bro.Unload && !bst)
            {
                buh(bsh, 0);
            }
            else
            {
                but(ih.ffq(61560));
            }

            if (bsx)
                but(ih.ffq(61451));

            if (bsy)
                but(ih.ffq(61455));

            if ((bsq == 0))
            {
                but(ih.ffq(61459));
                but(ih.ffq(61463));
            }

            // This last line is written on every path, after the optional bsx, bsy and bsq lines.
            but(ih.ffq(61473));
        }
        #endregion

        /// <summary>
        /// Categories not named in the switch leave btf and every dimension field with the values
        /// from the last call; only S11 is reset to 0.
        /// </summary>
        private void SetProfileData()
        {
            // S11 = -1 set below marks the categories whose final S11 comes from the clamping roll
            // thresholds at the end; T sets it directly instead.
            S11 = 0;
            Profile_Category category = btg.GetProfileCategory();
            switch (category)
            {
                case Profile_Category.Z:
                case Profile_Category.S:
                    btf = 'I';
                    btj = btg.GetHeight();
                    bti = btg.GetWebThickness(false);
                    btk = btg.GetWidth();
                    bth = btg.GetFlangeThickness(true);
                    btn = btg.GetWidth();
                    bto = btg.GetFlangeThickness(true);
                    btm = btg.GetWebRadius();
                    S11 = -1;
                    break;
                case Profile_Category.SASD:
                    btf = 'I';
                    btj = btg.GetHeight();
                    bti = btg.GetWebThickness(false);
                    btk = btg.GetBottomWidth();
                    bth = btg.GetBottomFlangeThickness(true);
                    // Unlike Z and S, this case leaves btn and btm unchanged.
                    bto = btg.GetTopFlangeThickness(true);
                    S11 = -1;
                    break;
                case Profile_Category.UPE:
                case Profile_Category.U:
                    btf = 'U';
                    btj = btg.GetHeight();
                    bti = btg.GetWebThickness(false);
                    btk = btg.GetBottomWidth();
                    bth = btg.GetBottomFlangeThickness(true);
                    btn = btg.GetBottomWidth();
                    bto = btg.GetBottomFlangeThickness(true);
                    break;
                case Profile_Category.UV:
                case Profile_Category.UW:
                    btf = 'U';
                    btj = btg.GetHeight();
                    bti = btg.GetWebThickness(false);
                    btk = btg.GetBottomWidth();
                    bth = btg.GetWebThickness(false);
                    btn = btg.GetBottomWidth();
                    bto = btg.GetWebThickness(false);
                    break;
                case Profile_Category.DEVMASTER:
                case Profile_Category.L:
                    btf = 'L';
                    btj = btg.GetHeight();
                    bti = btg.GetWebThickness(false);
                    btk = btg.GetBottomWidth();
                    bth = btg.GetWebThickness(false);
                    btn = btg.GetWebThickness(false);
                    bto = 0;
                    break;
                case Profile_Category.DEVPLATE:
                case Profile_Category.P:
                    btf = 'P';
                    btj = btg.GetHeight();
                    bti = btg.GetWebThickness(false);
                    btk = btg.GetWebThickness(false);
                    bth = 0;
                    btn = btg.GetHeight();
                    bto = 0;
                    break;
                case Profile_Category.T:
                    btf = 'T';
                    btj = btg.GetHeight();
                    bti = btg.GetWebThickness(false);
                    btk = btg.GetBottomWidth();
                    bth = btg.GetTopFlangeThickness(true);
                    btn = btg.GetBottomWidth();
                    bto = btg.GetTopFlangeThickness(true);

                    // A T profile with web thickness of 10 or more gets S11 = 1, which is not
                    // negative, so the clamping roll block below skips it.
                    if(bti >= 10)
                        S11 = 1;
                    break;
                case Profile_Category.DEVZED:
                    btf = 'T';
                    btj = btg.GetHeight();
                    bti = btg.GetWebThickness(false);
                    btk = btg.GetHeight();
                    bth = btg.GetWebThickness(false);
                    btn = btg.GetHeight();
                    bto = btg.GetWebThickness(false);
                    S11 = -1;
                    break;
            }

            // btl depends only on btf; for 'I' it is the mean of btk and bti, so btk = 200 and bti
            // = 10 give 105.
            switch (btf)
            {
                case 'I':
                    btl = (btk + bti) / 2;
                    break;
                case 'U':
                    btl = btk;
                    break;
                case 'L':
                case 'P':
                    btl = bti;
                    break;
                case 'T':
                    btl = btk;
                    break;
            }

            // The four checks run in order M14, M13, M12, M11, and each one that passes overwrites
            // S11, so the last passing threshold wins. The adjustment after them maps the results
            // 1, 2, 3, 4 to 2, 3, 3, 4, and no threshold passed gives 0. For example, if btk / 2 =
            // 150 exceeds M14 and M13 but neither M12 nor M11, S11 becomes 2 and then 3.
            if (S11 < 0)
            {
                if (btk / 2 > bro.ClampingRoll.M14)
                {
                    S11 = 1;
                }
                if (btk / 2 > bro.ClampingRoll.M13)
                {
                    S11 = 2;
                }
                if (btk / 2 > bro.ClampingRoll.M12)
                {
                    S11 = 3;
                }
                if (btk / 2 > bro.ClampingRoll.M11)
                {
                    S11 = 4;
                }
                if (S11 < 0)
                    S11 = 0;
                else
                    if (S11 < 3)
                    S11++;
            }
        }

        #region breaks

        /// <summary>
        /// Reads the symmetry for the profile's section type from bro.Export.Symmetries. Plate,
        /// Undefined and any other type leave it at None, which returns an empty list.
        /// </summary>
        public List<RotationType> GetRotationFromControl(Profile profile)
        {
            List<RotationType> ret = new List<RotationType>();
            SectionType section = profile.Type;
            SymmetryType symmetry = SymmetryType.None;
            switch (section)
            {
                case SectionType.I:
                    symmetry = bro.Export.Symmetries.IProfileSymmetry;
                    break;
                case SectionType.L:
                    symmetry = bro.Export.Symmetries.LProfileSymmetry;
                    break;
                case SectionType.Box:
                    symmetry = bro.Export.Symmetries.BProfileSymmetry;
                    break;
                case SectionType.U:
                    symmetry = bro.Export.Symmetries.UProfileSymmetry;
                    break;
                case SectionType.M:
                    symmetry = bro.Export.Symmetries.MProfileSymmetry;
                    break;
                case SectionType.T:
                    symmetry = bro.Export.Symmetries.TProfileSymmetry;
                    break;
                case SectionType.Tubular:
                    symmetry = bro.Export.Symmetries.CProfileSymmetry;
                    break;
                case SectionType.Plate:
                case SectionType.Undefined:
                default:
                    break;
            }
            bool mirror = false;
            bool invert = false;
            // X only mirrors, Y only inverts and Z does both; the result list is then chosen from
            // that pair of flags.
            switch (symmetry)
            {
                case SymmetryType.X:
                    mirror = !mirror;
                    break;
                case SymmetryType.Y:
                    invert = !invert;
                    break;
                case SymmetryType.Z:
                    mirror = !mirror;
                    invert = !invert;
                    break;
                case SymmetryType.None:
                default:
                    break;
            }
            // With both flags set, L sections get the two rotations Y and Z and every other
            // section gets Standard; invert alone gives Z and mirror alone gives X.
            if(invert && mirror)
            {
                if(profile.Type != SectionType.L)
                    ret.Add(RotationType.Standard);
                else
                {
                    ret.Add(RotationType.Y);
                    ret.Add(RotationType.Z);
                }
            }
            else if(invert)
                ret.Add(RotationType.Z);
            else if(mirror)
                ret.Add(RotationType.X);

            return ret;
        }

        /// <summary>
        /// btw is raised before use, so each hole takes the next sequence number; the leadcut is
        /// marked inner and takes the hole's plane and path.
        /// </summary>
        public PartLeadcut HoleToLeadcut(PartHole hole)
        {
            PartLeadcut leadcut = new PartLeadcut();
            this.btw ++;
            leadcut.Sequence = btw;
            leadcut.IsInner = true;
            leadcut.Plane = hole.Plane;
            leadcut.Path3D = hole.Path3D;
            return leadcut;
        }

        /// <summary>
        /// One number is used for the whole macro: btw rises once and every leadcut from
        /// ConvertToLeadcuts gets it. An empty list still uses up a number.
        /// </summary>
        public List<PartLeadcut> MacroToLeadcut(PartMacro macro)
        {
            List<PartLeadcut> ret = macro.ConvertToLeadcuts();
            this.btw++;
            foreach (PartLeadcut leadcut in ret)
            {
                leadcut.Sequence = this.btw;
            }
            return ret;
        }

        public List<PartLeadcut> BreakToLeadcut(PartBreak break_, double xBreak)
        {
            const double dDegToRad = System.Math.PI / 180;

            btv ++;
            this.btw ++;

            // Exact floating-point equality: a break counts as left only when xBreak is exactly
            // brt + bsk. That choice sets the compensation of every leadcut below.
            bool bLeftBrk = xBreak == brt + bsk;

            // All five leadcuts are built with the same btv and btw pair, so the break's cuts
            // share one sequence.
            PartLeadcut leadcutLeft1 = new PartLeadcut(btv, btw)
            {
                Plane = PartPlane.Left
            };
            leadcutLeft1.Compensation = bLeftBrk ? PartLeadcutCompensationType.Inner : PartLeadcutCompensationType.Outer;
            PartLeadcut leadcutLeft2 = new PartLeadcut(btv, btw)
            {
                Plane = PartPlane.Left
            };
            leadcutLeft2.Compensation = bLeftBrk ? PartLeadcutCompensationType.Inner : PartLeadcutCompensationType.Outer;

            PartLeadcut leadcutLeft3 = new PartLeadcut(btv, btw)
            {
                Plane = PartPlane.Left
            };
            // The third left cut takes the opposite compensation to the other four.
            leadcutLeft3.Compensation = bLeftBrk ? PartLeadcutCompensationType.Outer: PartLeadcutCompensationType.Inner;
            
            PartLeadcut leadcutTop = new PartLeadcut(btv, btw)
            {
                Plane = PartPlane.Top
            };
            leadcutTop.Compensation = bLeftBrk ? PartLeadcutCompensationType.Inner : PartLeadcutCompensationType.Outer;
            
            PartLeadcut leadcutFront = new PartLeadcut(btv, btw)
            {
                Plane = PartPlane.Front
            };
            leadcutFront.Compensation = bLeftBrk ? PartLeadcutCompensationType.Inner : PartLeadcutCompensationType.Outer;

            List<PartLeadcut> ret = new List<PartLeadcut>();

            double dbreakWebAlpha = break_.WebAngle;
            double dbreakFlangeAlpha = break_.FlangeAngle;
            // Offsets are the X shifts caused by tilting the cut across the web height bsa or the
            // flange height brx; a 45 degree web angle with bsa = 300 gives about 300.
            double dWebOffset = System.Math.Abs(System.Math.Tan(dbreakWebAlpha * dDegToRad) * bsa);
            double dFlangeOffset = System.Math.Abs(System.Math.Tan(dbreakFlangeAlpha * dDegToRad) * brx);
            double dSurplus = bro.Surplus;

            double dWebStartX = xBreak;
            double dWebEndX = xBreak;
            double dTopStartX = xBreak;
            double dTopEndX = xBreak;
            double dFrontStartX = xBreak;
            double dFrontEndX = xBreak;

            // Shifts are added for left-to-right movement and subtracted otherwise.
            bool leftToRight = bro.MoveDirection == Move.LeftToRight;

            // A positive web angle moves the web start and both ends of the top cut; a negative
            // one moves the web end and both ends of the front cut; zero moves nothing.
            if (dbreakWebAlpha > 0)
            {
                dWebStartX = dWebStartX + (leftToRight ? dWebOffset : -dWebOffset);
                dTopStartX = dTopStartX + (leftToRight ? dWebOffset : -dWebOffset);
                dTopEndX = dTopEndX + (leftToRight ? dWebOffset : -dWebOffset);
            }
            else if (dbreakWebAlpha < 0)
            {
                dWebEndX = dWebEndX + (leftToRight ? dWebOffset : -dWebOffset);
                dFrontStartX = dFrontStartX + (leftToRight ? dWebOffset : -dWebOffset);
                dFrontEndX = dFrontEndX + (leftToRight ? dWebOffset : -dWebOffset);
            }

            // A positive flange angle moves the ends of the top and front cuts; zero or negative
            // moves their starts instead, and zero adds no offset.
            if (dbreakFlangeAlpha > 0)
            {
                dFrontEndX = dFrontEndX + (leftToRight ? dFlangeOffset : -dFlangeOffset);
                dTopEndX = dTopEndX + (leftToRight ? dFlangeOffset : -dFlangeOffset);
            }
            else
            {
                dFrontStartX = dFrontStartX + (leftToRight ? dFlangeOffset : -dFlangeOffset);
                dTopStartX = dTopStartX + (leftToRight ? dFlangeOffset : -dFlangeOffset);
            }

            // The top cut runs from its start X at height 0 to its end X at height brx. Its end is
            // pushed further along that direction by bro.Surplus, so dTopLength must not be zero,
            // which holds while brx is not zero. For example dTopDX = 0, brx = 100 and Surplus = 5
            // keep the end X and give end Z = 105.
            double dTopDX = dTopEndX - dTopStartX;
            double dTopDZ = brx;
            double dTopLength = System.Math.Sqrt(dTopDX * dTopDX + dTopDZ * dTopDZ);
            double dTopEndXExt = dTopEndX + dTopDX / dTopLength * dSurplus;
            double dTopEndZExt = brx + dTopDZ / dTopLength * dSurplus;

            // The front cut is extended in the same way as the top cut, using its own start and
            // end X.
            double dFrontDX = dFrontEndX - dFrontStartX;
            double dFrontDZ = brx;
            double dFrontLength = System.Math.Sqrt(dFrontDX * dFrontDX + dFrontDZ * dFrontDZ);
            double dFrontEndXExt = dFrontEndX + dFrontDX / dFrontLength * dSurplus;
            double dFrontEndZExt = brx + dFrontDZ / dFrontLength * dSurplus;

            // The web cut lies at Z = 0 and spans Y from 0 to bsa. Both halves start at its
            // midpoint and run outward, one to each end.
            Segment3D webSegment = new Segment3D(dWebStartX, 0, 0, dWebEndX, bsa, 0);
            Segment3D webFirstHalf = new Segment3D(webSegment.MidPoint, webSegment.StartPoint);
            Segment3D webSecondHalf = new Segment3D(webSegment.MidPoint, webSegment.EndPoint);
            // The top cut stays at Y = 0 and the front cut at Y = bsa; both rise in Z to the
            // extended end point.
            Segment3D topSegment = new Segment3D(dTopStartX, 0, 0, dTopEndXExt, 0, dTopEndZExt);
            Segment3D frontSegment = new Segment3D(dFrontStartX, bsa, 0, dFrontEndXExt, bsa, dFrontEndZExt);

            Path3D leftPath1 = new Path3D(webSegment, true);
            Path3D leftPath2 = new Path3D(webFirstHalf, true);
            Path3D leftPath3 = new Path3D(webSecondHalf, true);
            Path3D topPath = new Path3D(topSegment, true);
            Path3D frontPath = new Path3D(frontSegment, true);

            // The single chamfer carries the flange angle, and the same list is given to both the
            // top and the front leadcut.
            List<PartChamfer> chamfers = new List<PartChamfer>
            {
                new PartChamfer
                {
                    Angle = dbreakFlangeAlpha
                }
            };

            leadcutLeft1.Path3D = leftPath1;
            leadcutLeft2.Path3D = leftPath2;
            leadcutLeft3.Path3D = leftPath3;
            leadcutTop.Path3D = topPath;
            leadcutTop.SetChamfers(chamfers);
            leadcutFront.Path3D = frontPath;
            leadcutFront.SetChamfers(chamfers);

            // bsq = 2 cuts the web in one piece; any other value cuts it as the two halves. The
            // result therefore holds three or four leadcuts, with the web cuts first, then top,
            // then front.
            if (bsq == 2)
                ret.Add(leadcutLeft1);
            else
            {
                ret.Add(leadcutLeft2);
                ret.Add(leadcutLeft3);
            }

            ret.Add(leadcutTop);
            ret.Add(leadcutFront);

            return ret;
        }

        #endregion
    }
}
