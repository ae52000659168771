/*
 * Turns a source part's CAM data into new derived part rows: folded walls, angles, flat copies,
 * and sub-assembly plates cut from C, P or Z sections. The profile-returning methods read or build
 * a CAM object, convert it with helpers from CamHelper and the converter, and resolve the
 * resulting profile row from a CAM header value. The row-building methods then take that profile
 * and CAM, create a child row from the source row, serialise the CAM into it and refresh the row's
 * 3D manager. Callers pair them, for example ChangeCamCFC with Flat2Ang, passing the out CAM of
 * one into the other.
 */
using Core = ValvoNia;
using Data = NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Base.Profile;
using NormeLin.Plm.FlatStd;
using NormeLin.Plm.FoldingParameters;
using System;
using System.ComponentModel;
using System.Linq;

namespace NormeLin.Plm.PartView
{
    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
        private Data.Base.Profile.Profile_Row GetFoldedWallProfile(PartView_Row r, FlatStd_Table fs, out CPostCam p)
        {
            // The converter is built in table mode over the given flat-standard table, and its
            // plate-required event is hooked for the conversion done further down; both exit paths
            // that reach the end unhook it.
            var fcp = FlatStdConverterParams.FromParams();
            fcp.FlatStdTable = fs;
            fcp.Table = true;

            var fc = new FlatStdConverter(fcp);

            fc.ProfileFlatStdPlatRequired += Fc_ProfileFlatStdPlatRequired;

            var src = new CPostCam();
            src.Lire(r.GetPartRow().GetManager(false).CamString);

            var cat = r.PRF_CAT.ToString();

            // Fallback fold ratio, kept when no folding-parameter row scores.
            var foldRatio = 0.5;

            try
            {
                // Picks the fold ratio from the company's folding-parameter rows by scoring each
                // one: every filled-in criterion that matches adds a point, and any filled-in
                // criterion that does not match rejects the row. The row with the highest score
                // wins, and because the test is strictly greater, the first row reaching that
                // score wins a tie. Any exception is swallowed and leaves the ratio at its last
                // assigned value.
                var fpvTbl = FoldingParameters_Factory.GetByCpyId(CurrentCompany.ID);
                if ((fpvTbl != null)&&(fpvTbl.Count > 0))
                {
                    var name = r.PRF_NAM.ToString();
                    var matName = r.MAT_NAM.ToString();

                    // The bend angle is fixed here, so only rows whose angle range admits -90 can
                    // be chosen.
                    var angle = -90.0;
                    var isEuropalier = false;

                    int score = -1;

                    var thk = 0.0;
                    // Thickness used for matching is the web thickness of the part's first profile
                    // record, converted to its 3D form.
                    thk = ((Core.Cad.Cam3D.BaseData.Profile)Profile_Factory.GetById(r.PRF_ID.ToInt32(0)).GetFirst().ToCam3D()).GetWebThickness(false);

                    foreach (FoldingParameters_Row par in fpvTbl)
                    {
                        int s = 0;

                        // Check Category
                        if (String.IsNullOrEmpty(par.FPA_PRF_CAT.ToString()) == false)
                        {
                            if (cat != par.FPA_PRF_CAT.ToString())
                            {
                                continue;
                            }
                            s++;
                        }
 
                        // Check Profil Name
                        if (String.IsNullOrEmpty(par.FPA_PRF_PRE.ToString()) == false)
                        {
                            if (name.StartsWith(par.FPA_PRF_PRE.ToString(), true, Variables.Culture) == false)
                            {
                                continue;
                            }
                            s++;
                        }

                        // Check Material
                        if (String.IsNullOrEmpty(par.FPA_MAT.ToString()) == false)
                        {
                            if (matName.StartsWith(par.FPA_MAT.ToString(), true, Variables.Culture) == false)
                            {
                                continue;
                            }
                            s++;
                        }

                        // Check Plage
                        if (par.FPA_TYP.ToInt32(0) != 0)
                        {
                            if ((par.FPA_TYP.ToInt32(0) == 1) && isEuropalier)
                            {
                                continue;
                            }
                            if ((par.FPA_TYP.ToInt32(0) == 2) && (isEuropalier == false))
                            {
                                continue;
                            }
                            s++;
                        }

                        // Check Thk
                        if (thk >= par.FPA_THK_MIN.ToDouble(0))
                        {
                            if (thk < par.FPA_THK_MAX.ToDouble(0) || par.FPA_THK_MAX.ToDouble(0) <= 0)
                            {
                                // Only a range that is actually set earns a point, so a row with
                                // both bounds at 0 matches any thickness without gaining score.
                                if (par.FPA_THK_MIN.ToDouble(0) > 0 || par.FPA_THK_MAX.ToDouble(0) > 0)
                                {
                                    s++;
                                }

                                // Check Angle
                                if (angle >= par.FPA_ANG_MIN.ToDouble(0))
                                {
                                    if (angle >= par.FPA_ANG_MAX.ToDouble(0) && par.FPA_ANG_MAX.ToDouble(0) > par.FPA_ANG_MIN.ToDouble(0))
                                    {
                                        continue;
                                    }
                                    if (angle > par.FPA_ANG_MAX.ToDouble(0) && par.FPA_ANG_MAX.ToDouble(0) == par.FPA_ANG_MIN.ToDouble(0))
                                    {
                                        continue;
                                    }
                                    s++;

                                    if (s > score)
                                    {
                                        score = s;
                                        foldRatio = par.FPA_RATIO.ToDouble(0);
                                    }
                                }
                            }
                        }
 
                    }
                }
            }
            catch { }

            p = null;

            // Each category gets its own fold shape (U, L or C) and its own lead-cut conversion
            // flags. For any other category p stays null and the method returns null.
            if (cat == CatRef.SimpleWall)
            {
                src.ConvertLeadCutToInlineOutline(true, true, true, false, true);
                p = CamHelper.GetFoldedPlatePartCamBeamU(src, foldRatio);
            }
            else if (cat == CatRef.Plate)
            {
                src.ConvertLeadCutToInlineOutline(true, true, false, false, true);
                p = CamHelper.GetFoldedPlatePartCamBeamL(src, foldRatio);
            }
            else if (cat == CatRef.Flat)
            {
                src.ConvertLeadCutToInlineOutline(true, true, true, false, true);
                p = CamHelper.GetFoldedPlatePartCamBeamC(src, foldRatio);
            }


            if (p != null)
            {
                // A notch check runs only when conversion succeeds and yields a Y-category shape.
                if (fc.TryConvert(p, default(ConvertMode)) && p.Shape.Category == Profile_Category.Y)
                {
                    CamHelper.VerifieNotch(p);
                }

                fc.ProfileFlatStdPlatRequired -= Fc_ProfileFlatStdPlatRequired;

                // The resulting profile is looked up from the value the fold helpers leave in the
                // AvnTobeWall header, in the shape's unit.
                return GetProfil(p.ReadHead(TradTC.AvnTobeWall), p.Shape.Unit);
            }

            fc.ProfileFlatStdPlatRequired -= Fc_ProfileFlatStdPlatRequired;
            return null;
        }

        /// <summary>
        /// Builds a wall child row named prefix plus Letter_a, defaulting to the trimmed piece
        /// name, from the given profile and CAM. Width is copied only for Flat profiles. The CAM
        /// text is stored before PCE_CAM is taken from the manager's Cam, so the bytes reflect the
        /// new CAM.
        /// </summary>
        private PartView_Row Flat2Wall(PartView_Row r, Data.Base.Profile.Profile_Row pr, CPostCam cam, string prefix = null)
        {
            if (r == null)
            {
                throw new ArgumentNullException(CLogN.Rec27851("r"));
            }

            if (pr == null)
            {
                throw new ArgumentNullException(CLogN.Rec27851("pr"));
            }

            string desCFC = null;
            string des = null;

            if (prefix == null)
                prefix = r.PCE_NAM.ToString().Trim();

            desCFC = prefix + CSteN.Letter_a;

            des = Traduction.TradWord(TradTC.AndWALL);

            var cfw = CreatePartRow(r, desCFC);

            cfw.PCE_DES = des;

            cfw.PRF_ID = pr.PRF_ID;
            cfw.PCE_LEN = cam.Shape.Length;

            if (pr.PRF_CAT.ToString().Trim() == CatRef.Flat)
            {
                cfw.PCE_WDT = cam.Shape.Width;
            }
            cfw.PCE_UNI = r.PCE_UNI;

            string idStr = null;
            cam.Ecrire(ref idStr);

            cfw.GetPartRow().GetManager(false).CamString = idStr;
            cfw.GetPartRow().PCE_CAM = CamHelper.GetCamBytes(cfw.GetPartRow().GetManager(false).Cam);

            // Refreshes the row's 3D data at construction level after its CAM has been replaced.
            cfw.GetPartRow().UpdateManager(Cam3DUpdateMode.Update, Cam3DUpdateLevel.Construction);

            return cfw;
        }

        /// <summary>
        /// Parses the part's CAM and tries to match it to an angle profile among all profiles. On
        /// success, the profile name is written into the FinalAngle header and the CAM is handed
        /// out. On failure, both the return value and cam are null.
        /// </summary>
        private Data.Base.Profile.Profile_Row ChangeCamCFC(PartView_Row r, out CCam cam)
        {
            CCam m_Cam = null;
            Profile_Row p = null;

            cam = null;

            m_Cam = new CCam();
            m_Cam.Lire(r.GetPartRow().GetManager(false).CamString);

            var ptp = Profile_Factory.GetAll();

            p = (Profile_Row)m_Cam.ConvertToAngle(ptp);
            if (p != null)
            {
                m_Cam.WriteHead(TradTC.tradFinalAngle, p.PRF_NAM.ToString().Trim());

                cam = m_Cam;
            }
            return p;
        }

        /// <summary>
        /// Same row construction as Flat2Wall, but width is never set, since the target is an
        /// angle.
        /// </summary>
        private PartView_Row Flat2Ang(PartView_Row r, Data.Base.Profile.Profile_Row pr, CCam cam, string prefix = null)
        {
            if (r == null)
            {
                throw new ArgumentNullException(CLogN.Rec27851("r"));
            }

            if (pr == null)
            {
                throw new ArgumentNullException(CLogN.Rec27851("pr"));
            }

            string desCFC = null;
            string des = null;

            if (prefix == null)
                prefix = r.PCE_NAM.ToString().Trim();

            desCFC = prefix + CSteN.Letter_a;

            des = Traduction.TradWord(TradTC.AndWALL);

            var cfw = CreatePartRow(r, desCFC);

            cfw.PCE_DES = des;

            cfw.PRF_ID = pr.PRF_ID;
            cfw.PCE_LEN = cam.Shape.Length;
            cfw.PCE_UNI = r.PCE_UNI;

            string idStr = null;
            cam.Ecrire(ref idStr);

            cfw.GetPartRow().GetManager(false).CamString = idStr;
            cfw.GetPartRow().PCE_CAM = CamHelper.GetCamBytes(cfw.GetPartRow().GetManager(false).Cam);

            cfw.GetPartRow().UpdateManager(Cam3DUpdateMode.Update, Cam3DUpdateLevel.Construction);

            return cfw;
        }

        /// <summary>
        /// Only C, P and Z source shapes are accepted; any other category throws
        /// InvalidOperationException. A null options value is replaced by defaults. The caller owns
        /// fc and any handlers attached to it.
        /// </summary>
        private Data.Base.Profile.Profile_Row GetSubAssemblyProfile(CCam source, Niveau level, FlatStdConverter fc, out CCam p, SubAssemblyOptions options)
        {
            if (options == null)
            {
                options = new SubAssemblyOptions();
            }

            if (source.Shape.Category == Profile_Category.C || source.Shape.Category == Profile_Category.P || source.Shape.Category == Profile_Category.Z)
            {
                // Later steps operate on this new CPostCam, built from source's text, rather than
                // on source itself.
                var src = new CPostCam();
                src.Lire(source.ToString());

                PrepareSubAssemblySource(src, options);

                // Exactly one of the first four lead-cut flags is true, chosen by level. The fifth
                // flag is always true.
                src.ConvertLeadCutToInlineOutline(level == Niveau.First, level == Niveau.Second, level == Niveau.Third, level == Niveau.Fourth, true);

                p = CamHelper.GetPlatePartCam(level, src, options.WeldingThickness, options.RemoveFlangeThickness);

                if (fc.TryConvert(p, default(ConvertMode)) && p.Shape.Category == Profile_Category.Y)
                {
                    CamHelper.VerifieNotch(p);
                }

                // The option steps run in this fixed order on the extracted plate, and the final
                // step comes last.
                ApplySubAssemblyOptions(p, options);
                AdjustSubAssemblyCam(p, options);
                CompleteSubAssemblyCam(p, options);
                FinalizeSubAssemblyCam(p);

                return GetProfil(p.ReadHead(TradTC.AvnTobeWall), p.Shape.Unit);
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Builds a flat child row with an explicit name. Blank comments and a null description
        /// leave the values inherited from CreatePartRow in place.
        /// </summary>
        private PartView_Row Flat2Flat(PartView_Row r, string name, Data.Base.Profile.Profile_Row pr, CCam cam, string comment1, string comment2, string des = null)
        {
            if (r == null)
            {
                throw new ArgumentNullException(CLogN.Rec27851("r"));
            }

            if (pr == null)
            {
                throw new ArgumentNullException(CLogN.Rec27851("pr"));
            }

            // Clears both creation headers on the caller's CAM object before it is serialised into
            // the new row.
            cam.WriteHead(ElnoRa.Created1, string.Empty);
            cam.WriteHead(ElnoRa.Created2, string.Empty);

            var cfw = CreatePartRow(r, name);

            // Manager updates are suspended while fields and CAM are set, then resumed, so the
            // single UpdateManager call below rebuilds from the complete state.
            cfw.GetPartRow().SuspendManagerUpdating = true;

            if (des != null)
            {
                cfw.PCE_DES = des;
            }

            if (comment1 != null && comment1 != string.Empty)
            {
                cfw.PCE_CMT1 = comment1;
            }

            if (comment2 != null && comment2 != string.Empty)
            {
                cfw.PCE_CMT2 = comment2;
            }

            cfw.PRF_ID = pr.PRF_ID;
            cfw.PCE_LEN = cam.Shape.Length;
            if (pr.PRF_CAT.ToString().Trim() == CatRef.Flat)
            {
                cfw.PCE_WDT = cam.Shape.Width;
            }

            cfw.PCE_UNI = r.PCE_UNI;

            string idStr = null;
            cam.Ecrire(ref idStr);

            cfw.GetPartRow().GetManager(false).CamString = idStr;
            cfw.GetPartRow().PCE_CAM = CamHelper.GetCamBytes(cfw.GetPartRow().GetManager(false).Cam);

            cfw.GetPartRow().SuspendManagerUpdating = false;

            // Construction level and production toolings are set on the context before the update
            // so that it uses them.
            cfw.GetPartRow().GetManager(false).Context.Level = Cam3DUpdateLevel.Construction;
            cfw.GetPartRow().GetManager(false).Context.ToolingsSource = Cam3DUpdateToolingsSource.Production;

            cfw.GetPartRow().UpdateManager(Cam3DUpdateMode.Update, Cam3DUpdateLevel.Construction);

            // The source's group is carried over only when the profile is unchanged, the source
            // group was set manually (PCE_MAN 1) and differs, and the part allows that profile in
            // that group. The copy is then marked manual as well.
            if (r.PRF_ID.ToInt32(0) == pr.PRF_ID.ToInt32(0))
            {
                if (r.GetPartRow().PCE_MAN.ToInt32(0) == 1)
                {
                    if (cfw.GRP_ID != r.GRP_ID)
                    {
                        if (cfw.GetPartRow().IsPrfGrpAllowed(r.GRP_ID.ToInt32(0), pr))
                        {
                            cfw.GRP_ID = r.GRP_ID;
                            cfw.GetPartRow().PCE_MAN = 1;
                        }
                    }
                }
            }

            return cfw;
        }
    }
}
