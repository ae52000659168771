/*
 * Turns each part leadcut into a sequence of machine commands issued through but and bus, sending
 * X-plane cuts to Coupe_Y, Z-plane cuts to Coupe_Z and W-plane cuts to Coupe_W. When
 * bro.Simultaneous is set, WriteLeadcut first looks in bty for a partner cut; a pair is written as
 * one block by Coupe_Z, which calls Coupe_W for the second half's settings. The partner is
 * recorded in btx so that its own later WriteLeadcut call writes nothing. The Coupe methods share
 * bsw, the last X origin written, and the bta and bsz flags that decide when a diameter reference
 * is reissued; Coupe_Y also records each cut it writes in btz.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public partial class Export : IProjectExport
    {
        #region Leadcuts

        /// <summary>
        /// Chooses how a single leadcut is written: alone through its plane's Coupe method, or
        /// paired with a partner as one simultaneous Z block.
        /// </summary>
        public void WriteLeadcut(PartLeadcut leadcut)
        {
            Boolean simCut = false ;
            PartLeadcut leadcutDone = null;

            if (bro.Simultaneous == true)
            {
                // A cut already used as another cut's partner was written inside that simultaneous
                // block, so it is skipped here.
                if (btx.Contains(leadcut)) { return; }
                if (leadcut.Plane != PartPlane.X) 
                {
                    // Candidates are the bty cuts whose point opposite this cut's path has exactly
                    // the same Z as this cut's start point. The comparison is an exact
                    // floating-point match. X-plane cuts never look for a partner.
                    List <PartLeadcut > bradavanDone = bty.Where(lc => lc.Path3D.GetOppositePoint(leadcut.Path3D).Z == leadcut.Path3D.StartPoint.Z).ToList();
                    int m = bradavanDone.Count;
                    // Only two, three or four candidates can yield a partner. With any other
                    // count, leadcutDone stays null and the cut is written alone.
                    switch (m)
                    {
                        case 2:
                            // With two candidates, the partner is the first one on a different
                            // plane from this cut, so the cut itself is never picked.
                            leadcutDone = bradavanDone.FirstOrDefault(lc => lc.Plane != leadcut.Plane);
                            break;
                        case 3:
                        case 4:
                            List <PartLeadcut > bradavan = bradavanDone;
                            // With three or four candidates, a partner is picked only when the
                            // X-plane candidate runs at a single X. The partner then starts at a
                            // different X from it. If no candidate is on plane X, no partner is
                            // picked.
                            PartLeadcut t = bradavan.FirstOrDefault(lc => lc.Plane == PartPlane.X);
                            if (t != null && t.Path3D.StartPoint.X == t.Path3D.EndPoint.X)
                            {
                                leadcutDone = bradavanDone.FirstOrDefault(lc => lc.Path3D.StartPoint.X != bradavan.FirstOrDefault(l => l.Plane == PartPlane.X).Path3D.StartPoint.X);
                            }
                            break;
                    }
                }
                // A found partner turns this call into one simultaneous block, and marking the
                // partner in btx stops it from being written a second time.
                if (leadcutDone != null)
                {
                    simCut = true;
                    btx.Add(leadcutDone);
                    // lcz gets this cut when it is on plane Z and the partner otherwise; lcw gets
                    // the other one. Coupe_Z writes lcz's path and embeds lcw's settings.
                    PartLeadcut lcz = new PartLeadcut(leadcut.Plane == PartPlane.Z ? leadcut : leadcutDone);
                    PartLeadcut lcw = new PartLeadcut(leadcut.Plane == PartPlane.Z ? leadcutDone : leadcut );
                    Coupe_Z(lcz, lcw, simCut, false);
                    return;
                }
                // Without a partner, dispatch matches the non-simultaneous branch. A plane other
                // than X, Z or W writes nothing.
                switch (leadcut.Plane)
                {
                        case PartPlane.X:
                        Coupe_Y(leadcut);
                        break;
                        case PartPlane.Z :
                        Coupe_Z(leadcut, null, simCut, false);
                        break;
                        case PartPlane.W:
                        Coupe_W(leadcut, false, false);
                        break;
                }
            }
            else
            {
                switch (leadcut.Plane)
                {
                    case PartPlane.X:
                        Coupe_Y(leadcut);
                        break;
                    case PartPlane.Z:
                        Coupe_Z(leadcut, null, simCut, false);
                        break;
                    case PartPlane.W:
                        Coupe_W(leadcut, false, false);
                        break;
                }
            }
        }
        /// <summary>
        /// Writes a single X-plane leadcut as an axis-'Y' block: header, Y reference edge, X offset
        /// when needed, then the path through bui. The cut is added to btz afterwards.
        /// </summary>
        public void Coupe_Y(PartLeadcut leadcut)
        {
            PathPpcCollection newPath = buf(leadcut, PartPlane.X);
            buj(0, newPath, leadcut.Compensation, 0d);
            // If fewer than two points remain after buj, nothing is written and the cut is not
            // added to btz.
            if (newPath.Count < 2) return;
            newPath[0].start = true;
            // isUpper is true only when the first point is at least 0.01 away from all four lines
            // x=0, x=-bsh, y=0 and y=bsa. For example, a start at x=0.005 gives false.
            bool isUpper = (Math.Abs(newPath[0].x) >= 0.01) && 
                                (Math.Abs(newPath[0].x + bsh) >= 0.01) && 
                                (Math.Abs(newPath[0].y) >= 0.01) && 
                                (Math.Abs(newPath[0].y - bsa) >= 0.01); 
            // Unless bsq is 2, once any cut has been recorded in btz the geometric test is
            // replaced: isUpper becomes true exactly when btz holds no Y-plane cut.
            if (bsq != 2)
            {
                if (btz != null && btz.Count > 0)
                {
                    isUpper = btz.FirstOrDefault(lc => lc.Plane == PartPlane.Y) == null;
                }
            }
            bus("CN"); 
            
            but("SET F¤AFReferenceKantenR", newPath[0].y, brx /2);
           
            // The X offset is relative to the previous origin. For example, with bsw=100 and a
            // start at x=250, 150 is written and bsw becomes 250. A move of 0.001 or less writes
            // nothing.
            if (Math.Abs(bsw - newPath[0].x) > 0.001) {
                but("SET F¤AFReferenceKantenF", bsu);
                but("SET F¤AValOffsetX", (newPath[0].x - bsw));       //Beginn X
                bsw = newPath[0].x;
            }
            
            but("BLATT");
            
            bui(newPath, 'Y', "FACE_OPTION", buq(bti, isUpper, PartPlane.X, newPath[0].x, newPath[0].y), bur(bti, isUpper));
            
            btz.Add(leadcut);
        }

        /// <summary>
        /// Gives the direction from point 1 to point 0 in degrees, using Atan2 of the differences.
        /// For example, (1,1) and (0,0) give 45, and (-1,0) and (0,0) give 180.
        /// </summary>
        public static double Angle_2_Points(double x0, double y0, double x1, double y1)
        {
            double newOngel;
            if (x0 != x1)
            {
                newOngel = Math.Atan2(y0 - y1, x0 - x1) * 180 / System.Math.PI;
            }
            else
            {
                // When x0 equals x1, the result is 90 if point 0 is higher and 270 otherwise, so
                // identical points give 270 and a downward direction gives 270 rather than -90.
                if (y1 < y0)
                    newOngel = 90d;
                else
                    newOngel = 270d;
            }

            return newOngel;
        }

        /// <summary>
        /// Writes a Z-plane leadcut. When simCut is true, it also writes leadcutW's settings
        /// between its own settings and its path, and closes with a GAP command.
        /// </summary>
        public void Coupe_Z(PartLeadcut leadcutZ, PartLeadcut leadcutW, Boolean simCut, Boolean up)
        {

            PathPpcCollection newPath = buf(leadcutZ , PartPlane.Z);
            
            PartLeadcutCompensationType newComp = leadcutZ.Compensation;
            
            // Only the first chamfer's angle is used; no chamfers gives 0.
            double leadcutZchamfer = (leadcutZ.GetChamfers()?.Count > 0) ? leadcutZ.GetChamfers()[0].Angle : 0;
            buj(1, newPath, newComp, leadcutZchamfer);
            // An empty or single-point path after buj writes nothing, including nothing for
            // leadcutW.
            if (newPath.Count <= 1)
                return;
            
            newPath[0].start = true;
            bool outsideGab = (Math.Abs(newPath[0].x) >= 0.01) &&
                                (Math.Abs(newPath[0].x + bsh) >= 0.01) &&
                                (Math.Abs(newPath[0].y) >= 0.01) &&
                                (Math.Abs(newPath[0].y - brx) >= 0.01);

            // A simultaneous block is headed by ACN1 instead of CN; Coupe_W then writes no header
            // of its own.
            if (simCut == false) { bus("CN"); } 
            else { bus("ACN1");}
            
            // bta and bsz toggle between Z and W cuts: Coupe_Z clears bta and sets bsz, and
            // Coupe_W does the reverse. The diameter reference is reissued only when the previous
            // cut left the other state.
            if (bta)
            {
                but("SET F¤AFReferenceKantenR", brx / 2);
                but("DIAMETER");
                bta = false;
            }
            if (!bsz)
            {
                but("SET F¤AFReferenceKantenR", brx / 2);
                but("DIAMETER");
                bsz = true;
            }
            if (Math.Abs(bsw - newPath[0].x) > 0.001)
            {
                but("SET F¤AFReferenceKantenF", bsu);
                but("SET F¤AValOffsetX", (newPath[0].x - bsw));       //Beginn X
                bsw = newPath[0].x;
            }
            // sens1 flips the sensing side when up is set. With up false, the Y offset is -12.7
            // and the sensing value is 50.8; with up true, the Y offset is brx+12.7 and the
            // sensing value is -50.8.
            if (bro.Sens == true)
            {
                double firstgewindeY = 0;
                double sens1 = 1;

                if (up)
                {
                    sens1 = -1;
                    firstgewindeY = brx;
                }

                but("SET F¤AValOffsetY", firstgewindeY - (sens1 * 12.7));

                // With '*', the aggregate depends on the current X origin: for |bsw| above 152.4
                // AGGREGATE1D is chosen, otherwise AGGREGATE1. Any other bua writes no aggregate.
                switch (bua)
                {
                    case 'F':
                        but("AGGREGATE1");
                        break;
                    case 'D':
                        but("AGGREGATE1D");
                        break;
                    case '*':
                        if (Math.Abs(bsw) > 152.4)
                            but("AGGREGATE1D");
                        else
                            but("AGGREGATE1");
                        break;
                }
                string varsens = bsq == 0 ? "VAL2F1" : "VAL6_4F1";
                but("SET", varsens, sens1 * 50.8, bro.Sensing);
                
                // The relative reference edge is skipped only when up is set and the start y
                // equals brx exactly.
                if (firstgewindeY != newPath[0].y || firstgewindeY == 0)
                {
                    but("SET F¤AFReferenceKantenR", newPath[0].y - firstgewindeY);
                }
            }
            else
            {
                but("SET F¤AFReferenceKantenR", newPath[0].y);
            }
            
            // The W partner's settings are written here, before SIMULTAN_1. Coupe_W returns before
            // writing any path, so only the Z path follows.
            if (simCut == true)
            {
                Coupe_W(leadcutW, up, simCut);
                but(((bsq == 0) ? "ANBAUTEIL" : "ABNAUTEIL"));
            }
            
            but("SIMULTAN_1");
            
            but("FACE");
            
            // VAL 955 carries the unclamped chamfer magnitude, because the clamp below happens
            // afterwards.
            if (leadcutZchamfer != 0.0)
            {
                bus("VAL", "955", Math.Abs(leadcutZchamfer));
            }
            
            if (bro.AutomaticAngle == true)
            {
                // The clamp keeps the sign. For example, a chamfer of -30 with Maximum 20 writes
                // VAL -20.
                if (Math.Abs(leadcutZchamfer) > bro.Maximum)
                {
                    if (leadcutZchamfer < 0)
                        leadcutZchamfer = -bro.Maximum;
                    else
                        leadcutZchamfer = bro.Maximum;
                }
                but("VAL", leadcutZchamfer);
                but("VARIABLE+1");
            }
            else
            {
                if (leadcutZchamfer > 0) but("AUSSME");
                if (leadcutZchamfer < 0) but("AUSSMI");
            }
            
            but("BLATT");
            
            // The path is written on axis 'Z' with FACE_OPTION in simultaneous mode and
            // SIMULTANOPT_NR otherwise.
            bui(newPath, 'Z', simCut ? "FACE_OPTION" : "SIMULTANOPT_NR", buq(bth, outsideGab, PartPlane.Z, newPath[0].x, newPath[0].y), bur(bth, outsideGab));
            
            // The closing PARAMETER commands follow the angle mode. With manual angles, a
            // simultaneous block gets a second PARAMETER.
            if (leadcutZchamfer != 0)
            {
                if (bro.AutomaticAngle == true)
                {
                    but("PARAMETER", simCut ? "FACE_OPTION" : "");
                }
                else
                {
                    but("PARAMETER");
                    if (simCut == true)
                        but("PARAMETER");
                }
            }
            if (simCut == true)
                but((bsq == 0) ? "GAP2" : "GAP1");
        }
        /// <summary>
        /// Writes a W-plane leadcut. Run standalone, it writes a full block with header, settings,
        /// path and closing. With simCut it writes only settings and angle commands inside
        /// Coupe_Z's block.
        /// </summary>
        public void Coupe_W(PartLeadcut leadcut, Boolean up, Boolean simCut = false)
        {
            PathPpcCollection newPath = buf(leadcut, PartPlane.W);
            
            double leadcutWChamfer = leadcut.GetChamfers()?.Count > 0 ? leadcut.GetChamfers()[0].Angle : 0;
            
            PartLeadcutCompensationType newComp = leadcut.Compensation; 
            
            // In simultaneous mode the path is neither passed through buj nor checked for length,
            // and the CN2 header is left to Coupe_Z's ACN1.
            if (simCut == false)
            {
                buj(2, newPath, newComp, leadcutWChamfer);

                if (newPath.Count <= 1) return;

                bus("CN2");
            }

            newPath[0].start = true;
            bool outsideGab = (Math.Abs(newPath[0].x) >= 0.01) &&
                                (Math.Abs(newPath[0].x + bsh) >= 0.01) &&
                                (Math.Abs(newPath[0].y) >= 0.01) &&
                                (Math.Abs(newPath[0].y - brx) >= 0.01);

            // In simultaneous mode bsz is left set, so after a pair both bsz and bta are true.
            if (bsz == true)
            {
                if (simCut == false)
                {
                    but("SET F¤AFReferenceKantenR", brx / 2);
                    but("DIAMETER");
                    bsz = false;
                }
            }

            if (bta == false)
            {
                but("SET F¤AFReferenceKantenR", brx / 2);
                but("DIAMETER");
                bta = true;
            }

            if (Math.Abs(bsw - newPath[0].x) > 0.001)
            {
                but("SET F¤AFReferenceKantenF", this.bsu);
                but("SET F¤AValOffsetX", (newPath[0].x - bsw));       //Beginn X
                bsw = newPath[0].x;
            }
     
            if (bro.Sens == true)
            {
                double firstgewindeY = 0;
                double sens1 = 1;

                if (up)
                {
                    sens1 = -1;
                    firstgewindeY = brx;
                }

                but("SET F¤AValOffsetY", (firstgewindeY - (sens1 * 12.7)));

                switch (bua)
                {
                    case 'F':
                        but("AGGREGATE1");
                        break;
                    case 'D':
                        but("AGGREGATE1D");
                        break;
                    case '*':
                        if (Math.Abs(bsw) > 152.4)
                            but("AGGREGATE1D");
                        else
                            but("AGGREGATE1");
                        break;
                }
                var varsens = bsq == 0 ? "VAL2F1" : "VAL6_4F1";
                but("SET", varsens, sens1 * 50.8, bro.Sensing);
                
                if (firstgewindeY != newPath[0].y || firstgewindeY == 0)
                {
                    but("SET F¤AFReferenceKantenR", newPath[0].y - firstgewindeY);
                }
            }
            else
            {
                but("SET F¤AFReferenceKantenR", newPath[0].y);
            }
            
            but("MILLING VERTICAL");
            
            // SIMULTAN_1 is written here only for a standalone cut with bsq above 0; in a pair,
            // Coupe_Z writes it.
            if (simCut == false && this.bsq > 0)
            {
                but("SIMULTAN_1");
            }
            
            but("FACE");

            if (leadcutWChamfer != 0)
            {
                bus("VAL", "955", Math.Abs(leadcutWChamfer));
            }
            
            if (bro.AutomaticAngle == true)
            {
                if (Math.Abs(leadcutWChamfer) > bro.Maximum) { if (leadcutWChamfer < 0) leadcutWChamfer = -bro.Maximum; else leadcutWChamfer = bro.Maximum;}
                but("VAL", leadcutWChamfer);
                but("VARIABLE+1");
            }
            else
            {
                if (leadcutWChamfer > 0)
                    but("AUSSME");
                if (leadcutWChamfer < 0)
                    but("AUSSMI");
            }

            // In a pair, the path, closing commands and GAP come from Coupe_Z.
            if (simCut == true)
                return;

            but("BLATT");
            
            // The path uses axis 'Z' with option "X", and buq is given PartPlane.W.
            bui(newPath, 'Z', "X", buq(bth, outsideGab, PartPlane.W, newPath[0].x, newPath[0].y), bur(bth, outsideGab));

            // A chamfered cut closes with PARAMETER under automatic angles and with OUTREACH
            // otherwise.
            if (leadcutWChamfer != 0)
            {
                if (bro.AutomaticAngle == true)
                    but("PARAMETER");
                else
                    but("OUTREACH");
            }

            if (bsq > 0)
            {
                but("GAP2");
            }

        }

        #endregion
    }

}
