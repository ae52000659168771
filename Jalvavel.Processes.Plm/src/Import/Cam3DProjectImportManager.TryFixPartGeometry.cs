/*
 * Realigns an imported part by running a 3D analyzer on its solid model. It then copies the
 * analyzer's toolings and box-profile sizes into the part. The part's first BRep geometry is
 * rebuilt, converted to an Eyeshot Brep and analyzed against the part's profile. The first
 * result's transformation is then applied in one of two ways: either as rotations and an offset
 * baked into the part, or applied to the existing toolings only. Afterwards each part item matrix
 * is multiplied by that transformation's inverse. A separate routine rebuilds a part from its DSTV
 * file content and keeps any cambering tooling it had before.
 */
using Core = ValvoNia;
using System;
using System.Linq;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        /// <summary>
        /// Returns true only when an analysis result was produced and applied. It returns false for
        /// parts marked Required, a missing or non-BRep first geometry, an invalid Brep, a null or
        /// Custom profile or no results. Any exception is logged and also gives false.
        /// </summary>
        private bool TryFixPartGeometry(Core.Cad.Cam3D.ProjectStructure.Part part)
        {
            try
            {
                Core.Cad.Analyzer3D.Analyzer3DOptions options = new Core.Cad.Analyzer3D.Analyzer3DOptions();

                // The same fixed analyzer settings are used for every part.
                options.ProfileAnalyzerOptions.MinimumProfileLength = 1.0;
                options.ProfileAnalyzerOptions.VerifyProfile = false;
                options.ToolingAnalyzerOptions.Precision = 0.1;
                options.ProfileAnalyzerOptions.MaximumAnalysisTime = 4.0;
                options.ProfileAnalyzerOptions.MaximumPlateThickness = 999.0;
                options.ProfileAnalyzerOptions.CheckAnyOrientation = false;


                if (part.Analysis == Core.Base.Enums.PartAnalysis.Required)
                    return false;

                // The null-conditional chain turns a part with no geometries, or an empty first
                // entry, into false instead of an exception.
                if (!(part.GetGeometries()?.FirstOrDefault()?.Geometry is Core.Cad.Geometry.Model.BRep))
                    return false;

                (part.GetGeometries().FirstOrDefault().Geometry as Core.Cad.Geometry.Model.BRep).Rebuild();
                var brep = (Core.Cad.Graphics.EyeshotHelper.ToBrep((part.GetGeometries().FirstOrDefault().Geometry as Core.Cad.Geometry.Model.BRep))).Clone() as devDept.Eyeshot.Entities.Brep;
                brep.Color = System.Drawing.Color.LightGreen;
                brep.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;

                // Validity is checked on the converted Brep after the rebuild, so a model the
                // rebuild cannot repair stops here.
                if (brep.IsValid() == false)
                    return false;

                var profile = part.GetProfile();

                TransformPart(profile, part, brep);

                var ana = new Core.Cad.Analyzer3D.Analyzer3D(brep, options);

                // Custom sections have no parametric shape to match, so they are not analyzed.
                if (profile == null || profile.Type == Core.Cad.Cam3D.SectionType.Custom)
                    return false;


                // For the two Simple04 plate subtypes, A is set to E for the analysis only.
                // Afterwards A is restored from the web thickness read here, not from its own
                // earlier value.
                var old = profile.GetWebThickness(false);
                if (profile.SubType == Core.Cad.Cam3D.SectionSubType.Plate1_Simple04 || profile.SubType == Core.Cad.Cam3D.SectionSubType.Plate2_Simple04)
                {
                    if (profile is Core.Cad.Cam3D.BaseData.Plate1_Profile p)
                        p.A = p.E;
                    else if (profile is Core.Cad.Cam3D.BaseData.Plate2_Profile p2)
                        p2.A = p2.E;
                }
                ana.RunAnalysis(profile);
                if (profile.SubType == Core.Cad.Cam3D.SectionSubType.Plate1_Simple04 || profile.SubType == Core.Cad.Cam3D.SectionSubType.Plate2_Simple04)
                {
                    (profile as Core.Cad.Cam3D.BaseData.Plate_Profile).A = old;
                }

                // Only the first analyzer result is used; any others are ignored.
                var results = ana.Results.FirstOrDefault();

                if (results == null)
                    return false;

                var trans = results.PartTransformation;

                var rotations = GetRotTypesByTransf(trans);

                // When no rotation set can be derived from the transformation, a single rotation
                // type is used as a fallback.
                if (rotations.Count == 0)
                {
                    rotations.Add(GetRotTypeByTransf(trans));
                }


                Core.Cad.Cam3D.Cam3DItemData.Cam3DItemRotation rot = new Core.Cad.Cam3D.Cam3DItemData.Cam3DItemRotation();
                Core.Cad.Cam3D.Cam3DItemData.Cam3DItemSymmetry sym = new Core.Cad.Cam3D.Cam3DItemData.Cam3DItemSymmetry();

                // The part geometry is moved only when the rotations are more than a lone
                // NoRotation. For example, [NoRotation] takes the else branch, while [NoRotation,
                // X] applies both entries in order.
                if (rotations.Count > 0 && (rotations.Count != 1 || rotations[0] != Core.Cad.Cam3D.RotationType.NoRotation))
                {
                    foreach (var r in rotations)
                    {
                        rot = new Core.Cad.Cam3D.Cam3DItemData.Cam3DItemRotation(r);
                        part.AddRotation(rot);
                        // Applying and then clearing bakes each rotation in at once, so the next
                        // rotation starts from an empty transformation list.
                        part.ApplyAllTransformations();
                        part.ClearAllTransformations();
                    }


                    // The translation from the analyzer result is baked in last, after all
                    // rotations.
                    var off = new Core.Cad.Cam3D.Cam3DItemData.Cam3DItemOffset(new Core.Cad.Geometry.Geometry3D.Vector3D(results.PartTransformation.Translation.TranslationVector));
                    part.AddOffset(off);
                    part.ApplyAllTransformations();
                    part.ClearAllTransformations();
                }
                else
                {
                    // When nothing is rotated, the part stays in place and only its existing
                    // toolings receive the full transformation.
                    foreach (var item in part.GetToolings())
                        item.TransformBy(results.PartTransformation);
                }


                AddToolingsToPart(results.Part, part);

                // For box profiles, width is taken from the analyzed part. Length is reduced by
                // any shortening above 0.0001. For example, an analyzed length of 6000 with a
                // shortening of 50 gives 5950.
                if (part.GetProfile().Type == Core.Cad.Cam3D.SectionType.BoxProfile)
                {
                    part.GetProfileItem().Width = results.Part.GetProfileItem().Width;
                    var tshort = part.GetToolings().OfType<Core.Cad.Cam3D.Toolings.PartShortening>().FirstOrDefault();

                    if (tshort == null || (tshort != null && tshort.Amount < 0.0001))
                        part.GetProfileItem().Length = results.Part.GetProfileItem().Length;

                    if (tshort != null && tshort.Amount > 0.0001)
                        part.GetProfileItem().Length = results.Part.GetProfileItem().Length - tshort.Amount;
                }

                FixTooling(part);


                // The identity value is overwritten by Inverse through its out parameter.
                // Right-multiplying each item matrix by the inverse offsets the analyzer
                // transformation for the items.
                var transA = results.PartTransformation;
                var anti = Core.Cad.Geometry.Array.Matrix.Identity(4);
                transA.Matrix.Inverse(out anti);

                for (int i = 0; i < part.PartItems.Count; i++)
                    part.PartItems[i].Matrix *= anti;




                return true;
            }
            catch (Exception ex)
            {
                // The part name is logged so the failing part can be found; the method then falls
                // through to return false.
                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, "TryFixPartGeometry", "DataExchange", "Unable to preprocess part - geometria parte errata:" + part.Name);
                Core.Base.Log.WriteLog(ex);
            }

            return false;
        }

        /// <summary>
        /// Moves toolings from itemPart into part and does nothing if either part or itemPart's
        /// toolings are null. Contours are added first so that chamfers can be re-pointed to the
        /// contours' new ids.
        /// </summary>
        public void AddToolingsToPart(Core.Cad.Cam3D.ProjectStructure.Part itemPart, Core.Cad.Cam3D.ProjectStructure.Part part)
        {
            if (itemPart == null)
                return;

            if (part == null)
                return;

            if (itemPart.GetToolings() == null)
                return;



            System.Collections.Generic.Dictionary<int, int> dicIds = new System.Collections.Generic.Dictionary<int, int>();

            // Contours and chamfers are added from this clone, and the originals are then removed
            // from itemPart.
            var toolings = itemPart.GetToolings().Clone() as Core.Cad.Cam3D.Toolings.PartToolings;
            if (itemPart.GetToolings().Contours != null)
            {
                foreach (var item in toolings.Contours.ToList())
                {
                    var old = item.Id;
                    // Setting the id to -1 before AddTooling lets the id read back afterwards be
                    // stored as the new one, mapping old contour ids to new ones.
                    item.Id = -1;
                    part.AddTooling(item);
                    dicIds[old] = item.Id;
                }

                foreach (var item in itemPart.GetToolings().Contours.ToList())
                {
                    itemPart.RemoveTooling(item);
                }
            }


            if (itemPart.GetToolings().Chamfers != null)
            {

                foreach (var item in toolings.Chamfers.ToList())
                {
                    item.Id = -1;
                    // Every chamfer must refer to a contour moved above. Otherwise the dictionary
                    // indexer throws KeyNotFoundException, and this also happens when there were
                    // no contours.
                    item.ContourId = dicIds[item.ContourId];
                    part.AddTooling(item);
                }

                foreach (var item in itemPart.GetToolings().Chamfers.ToList())
                {
                    itemPart.RemoveTooling(item);
                }
            }



            // Whatever itemPart still holds after contours and chamfers were removed is added
            // directly, not from the clone, with its ids reset.
            foreach (var tol in itemPart.GetToolings())
            {
                tol.Id = -1;
                part.AddTooling(tol);
            }

        }

        /// <summary>
        /// Acts only on a DSTV file with non-empty content. It replaces the part's toolings,
        /// transformations and profile data with those of the first part converted from that
        /// content.
        /// </summary>
        private void FixProfile(Core.Cad.Cam3D.ProjectStructure.Part part)
        {

            var cadFile = part.GetCadFile();
            Core.Cad.Cam3D.Toolings.PartTooling camb = null;


            var toolings = part.GetToolings();

            // A cambering tooling is captured before the toolings are cleared, so it survives and
            // is re-added with a fresh id.
            if (toolings.Any(t => t is Core.Cad.Cam3D.Toolings.PartCambering))
            {
                var toolingsNew = part.GetToolings();

                camb = toolingsNew.First(t => t is Core.Cad.Cam3D.Toolings.PartCambering);
            }

            if (cadFile != null && cadFile.FileType == Core.Cad.CadFileType.DSTV)
            {
                if (string.IsNullOrEmpty(cadFile.Content) == false)
                {
                    var cam3ds = Core.Cad.Dstv.DstvConverter.ToCam3D(cadFile.Content, new Core.Cad.Dstv.DstvOptions());

                    var cam3d = cam3ds?.FirstOrDefault();

                    var pp = cam3d?.ProjectStructure.Parts.FirstOrDefault();

                    if (pp != null)
                    {

                        part.ClearToolings();

                        part.ClearAllTransformations();

                        part.AddToolings(pp.GetToolings());

                        if (camb != null)
                        {
                            camb.Id = -1;
                            part.AddTooling(camb);
                        }


                        var profile = pp.GetProfile().Clone() as Core.Cad.Cam3D.BaseData.Profile;
                        // An existing profile with the same name in the project's base data is
                        // reused; otherwise the converted clone is added.
                        var profileCmd = part.ItemCam3D.BaseData.Profiles.FindByName(profile.Name);
                        if (profileCmd == null)
                        {
                            profileCmd = profile;
                            part.ItemCam3D.BaseData.Profiles.Add(profileCmd);
                        }


                        var item = part.GetPartProfileItem();
                        item.ProfileId = profileCmd.Id;

                        item.Length = pp.GetProfileItem().Length;
                        item.Width = pp.GetProfileItem().Width;

                        foreach (var tr in pp.GetTransformations())
                        {
                            part.AddTransformation(tr);
                        }

                        // The error state is reset only after a converted part was found and
                        // copied in.
                        part.PartErrorTypeValue = Core.Cad.Cam3D.ProjectStructure.PartErrorTypeValue.Empty;
                    }
                }
            }
        }

    }
}
