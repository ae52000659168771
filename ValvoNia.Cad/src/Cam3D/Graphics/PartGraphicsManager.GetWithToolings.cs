/*
 * Builds the part's display items from solids cached on this.partGraphicsEntity. The outputs are a
 * gray PartMeshes collection of profile solids with tooling solids removed, a single deformed
 * mesh, a collection wrapping an already prepared deformed mesh, and a CAM item. Each of the four
 * builders first needs this.part, this.profileItem and this.partGraphicsEntity, and returns null
 * when any is missing. The cutting solids depend on the profile type: beams take break, macro and
 * inline solids, and plates take outline, inline and chamfer solids. Each result is wrapped
 * through SetGraphicsData, and the builder returns null when that call reports failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        /// <summary>
        /// Builds a PartMeshes collection with one gray mesh per profile solid, with toolings
        /// subtracted when tooling data is present. Returns null if this.part, this.profileItem or this.partGraphicsEntity is missing or
        /// no mesh could be built.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetWithToolings()
        {
            // These three guards open every builder in this class, so a missing field gives null
            // instead of a partly filled item.
            if (this.part == null)
                return null;
            
            if (this.profileItem == null)
                return null;

            if (this.partGraphicsEntity == null)
                return null;

            // At least one profile solid is required. With none, control falls straight to the
            // final return null.
            if (this.partGraphicsEntity.FastPartProfileSolids != null && this.partGraphicsEntity.FastPartProfileSolids.Solids != null && this.partGraphicsEntity.FastPartProfileSolids.Solids.Count > 0)
            {
                // Holds one PartMesh item for each profile solid that meshes and wraps
                // successfully. A solid whose mesh is null, or whose SetGraphicsData call fails,
                // is skipped, and the other solids are still processed.
                List<Jalvavel.Graphics.GraphicsItem> meshItems = new List<Jalvavel.Graphics.GraphicsItem>();

                // profileType stays Unknown when this.partToolings is null or empty; the Unknown value then
                // matches neither branch, so no tooling solids are collected.
                ProfileType profileType = ProfileType.Unknown;

                // The tooling list is rebuilt for every profile solid, so each solid is cut by the
                // full collected set. For example, two profile solids and four tooling solids lead
                // to two Remove calls, each given the same four solids.
                foreach (var solid in this.partGraphicsEntity.FastPartProfileSolids.Solids)
                {
                    Jalvavel.Graphics.GraphicsItem item = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.PartMesh);

                    Jalvavel.Graphics.GraphicsData.MeshData mesh = null;

                    // Toolings are subtracted only when this.partToolings holds at least one entry; otherwise
                    // every profile solid is meshed as is.
                    if (this.partToolings != null && this.partToolings.Count > 0)
                    {
                        List<Jalvavel.Graphics.GraphicsData.SolidData> additonalSolids = new List<Jalvavel.Graphics.GraphicsData.SolidData>();

                        // This is assigned inside the loop and only on the tooling path, so
                        // profileType leaves Unknown only once toolings are present.
                        profileType = this.profileItem.ProfileType;

                        // The body runs at most once, because every path ends in a break. The loop
                        // only lets the Beam branch leave early when inline solids are missing.
                        while (true)
                        {
                            // Profile types other than Beam and Plate collect no solids, so their
                            // profile solids are meshed uncut even when toolings exist.
                            if (profileType == ProfileType.Beam)
                            {
                                var breaks = this.partGraphicsEntity.BreakSolids;

                                if (breaks != null && breaks.Solids != null && breaks.Solids.Count > 0)
                                {
                                    foreach (var bSolid in breaks.Solids)
                                    {
                                        additonalSolids.Add(bSolid);
                                    }
                                }

                                var macros = this.partGraphicsEntity.MacroSolids;

                                if (macros != null && macros.Solids != null && macros.Solids.Count > 0)
                                {
                                    foreach (var mSolid in macros.Solids)
                                    {
                                        additonalSolids.Add(mSolid);
                                    }
                                }

                                var inlines = this.partGraphicsEntity.InlineSolids;

                                // Leaving here happens after break and macro solids have been
                                // added, so a beam without inline solids is still cut by those.
                                if (inlines == null)
                                    break;

                                if (inlines.Solids == null)
                                    break;

                                if (inlines.Solids.Count <= 0)
                                    break;

                                foreach (var iSolid in inlines.Solids)
                                {
                                    additonalSolids.Add(iSolid);
                                }
                            }
                            else if(profileType == ProfileType.Plate)
                            {
                                // Break and macro solids are read only for beams, so a plate
                                // ignores them even if the entity holds some.
                                var outlines = this.partGraphicsEntity.OutlineSolids;

                                if (outlines != null && outlines.Solids != null && outlines.Solids.Count > 0)
                                {
                                    foreach (var oSolid in outlines.Solids)
                                    {
                                        additonalSolids.Add(oSolid);
                                    }
                                }

                                var inlines = this.partGraphicsEntity.InlineSolids;

                                if (inlines != null && inlines.Solids != null && inlines.Solids.Count > 0)
                                {
                                    foreach (var iSolid in inlines.Solids)
                                    {
                                        additonalSolids.Add(iSolid);
                                    }
                                }

                                var chamfers = this.partGraphicsEntity.ChamferSolids;

                                if (chamfers != null && chamfers.Solids != null && chamfers.Solids.Count > 0)
                                {
                                    foreach (var cSolid in chamfers.Solids)
                                    {
                                        additonalSolids.Add(cSolid);
                                    }
                                }
                            }

                            break;
                        }

                        // With no collected solids, for example a plate whose outline, inline and
                        // chamfer sets are all empty, the solid is tessellated directly instead of
                        // going through EyeshotHelper.Remove.
                        if (additonalSolids.Count > 0)
                            mesh = ValvoNia.Cad.Graphics.EyeshotHelper.Remove(solid, additonalSolids, true);
                        else
                            mesh = solid.Solid.ConvertToMesh(0.5);
                    }
                    else
                        mesh = solid.Solid.ConvertToMesh(0.5);

                    if (mesh != null)
                    {
                        mesh.ElementData.Type = Jalvavel.Graphics.ElementType.Part;

                        // The subtype is PartWithToolings even when nothing was removed, because
                        // every mesh built by this method passes through these same lines.
                        mesh.ElementData.Subtype = Jalvavel.Graphics.ElementSubtype.PartWithToolings;

                        // ElementData.Id and ItemData.Id both carry this.part.Id, so
                        // every mesh of the part shares one id.
                        mesh.ElementData.Id = this.part.Id;

                        mesh.ElementData.Color = System.Drawing.Color.Gray;

                        mesh.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;

                        mesh.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;

                        // Precision is Low only when this.profile exists and reports a real profile; in
                        // every other case it is None. The same rule is applied to every item this
                        // class builds.
                        if (this.profile != null && this.profile.HasRealProfile())
                            mesh.ItemData.Precision = Jalvavel.Graphics.PrecisionType.Low;
                        else
                            mesh.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;

                        mesh.ItemData.Id = this.part.Id;

                        // Only items that accept the mesh are added to the list. A rejected item
                        // is not added.
                        if (item.SetGraphicsData(mesh))
                            meshItems.Add(item);
                    }
                }

                // The collection is built only when at least one mesh item exists; otherwise the
                // method returns null.
                if(meshItems != null && meshItems.Count > 0)
                {
                    Jalvavel.Graphics.GraphicsItem meshesItem = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.PartMeshes);

                    Jalvavel.Graphics.GraphicsData.MeshCollectionData meshesData = new Jalvavel.Graphics.GraphicsData.MeshCollectionData();

                    // The collection's ItemData receives entity type, precision and object type
                    // but no Id. The part id is carried by each contained mesh.
                    meshesData.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;

                    if(this.profile != null && this.profile.HasRealProfile())
                        meshesData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.Low;
                    else
                        meshesData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;

                    meshesData.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;

                    // Each mesh is taken out with GetMeshData before its wrapping item is
                    // disposed. Reversing these two calls would read from an item that has already
                    // been disposed.
                    foreach (var meshData in meshItems)
                    {
                        meshesData.Meshes.Add(meshData.GetMeshData());
                        meshData.Dispose();
                    }

                    if (meshesItem.SetGraphicsData(meshesData))
                        return meshesItem;
                }
            }

            // Reached when there are no profile solids, when no mesh item was built, or when the
            // collection could not be wrapped.
            return null;
        }

        /// <summary>
        /// Builds a single deformed mesh for the part. Toolings are subtracted only for a deformed
        /// plate that has a valid deformation; every other case is meshed without cuts. Returns
        /// null when this.partToolings is null.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetDeformedWithToolings()
        {
            if (this.part == null)
                return null;

            if (this.profileItem == null)
                return null;

            if (this.partGraphicsEntity == null)
                return null;

            Jalvavel.Graphics.GraphicsData.MeshData meshDeformed = null;

            // Only the single fast deformed profile solid is used, so this method produces at most
            // one mesh, unlike the per-solid loop in GetWithToolings.
            if (this.partGraphicsEntity.FastDeformedPartProfileSolid != null)
            {
                // Unlike GetWithToolings, an empty this.partToolings still produces a mesh here; only a null this.partToolings
                // skips it.
                if (this.partToolings != null)
                {
                    // Both IsDeformed and HasValidDeformation must hold before cutting solids are
                    // gathered. A part that fails either check is tessellated uncut.
                    if (this.part.IsDeformed() && this.part.HasValidDeformation())
                    {
                        List<Jalvavel.Graphics.GraphicsData.SolidData> additonalSolids = new List<Jalvavel.Graphics.GraphicsData.SolidData>();

                        // Only the deformed outline, inline and chamfer sets are read. The beam
                        // break, macro and inline solids are not used on this path.
                        if (this.profileItem.ProfileType == ProfileType.Plate)
                        {
                            var outlines = this.partGraphicsEntity.DeformedOutlineSolids;

                            if (outlines != null && outlines.Solids != null && outlines.Solids.Count > 0)
                            {
                                foreach (var oSolid in outlines.Solids)
                                {
                                    additonalSolids.Add(oSolid);
                                }
                            }

                            var inlines = this.partGraphicsEntity.DeformedInlineSolids;

                            if (inlines != null && inlines.Solids != null && inlines.Solids.Count > 0)
                            {
                                foreach (var iSolid in inlines.Solids)
                                {
                                    additonalSolids.Add(iSolid);
                                }
                            }

                            var chamfers = this.partGraphicsEntity.DeformedChamferSolids;

                            if (chamfers != null && chamfers.Solids != null && chamfers.Solids.Count > 0)
                            {
                                foreach (var cSolid in chamfers.Solids)
                                {
                                    additonalSolids.Add(cSolid);
                                }
                            }
                        }

                        // As in GetWithToolings, an empty collection of cutting solids skips
                        // Remove and tessellates the deformed solid directly.
                        if (additonalSolids.Count > 0)
                            meshDeformed = ValvoNia.Cad.Graphics.EyeshotHelper.Remove(this.partGraphicsEntity.FastDeformedPartProfileSolid, additonalSolids, true);
                        else
                            meshDeformed = this.partGraphicsEntity.FastDeformedPartProfileSolid.Solid.ConvertToMesh(0.5);
                    }
                    else
                        meshDeformed = this.partGraphicsEntity.FastDeformedPartProfileSolid.Solid.ConvertToMesh(0.5);

                    if (meshDeformed != null)
                    {
                        meshDeformed.ElementData.Type = Jalvavel.Graphics.ElementType.Part;
                        // The item data is marked as Deformed, which GetWithToolings never sets on
                        // its meshes.
                        meshDeformed.ItemData.Deformation = Jalvavel.Graphics.DeformationState.Deformed;
                        meshDeformed.ElementData.Id = this.part.Id;
                        meshDeformed.ElementData.Subtype = Jalvavel.Graphics.ElementSubtype.PartWithToolings;
                        meshDeformed.ElementData.Color = System.Drawing.Color.Gray;
                        meshDeformed.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
                        meshDeformed.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;

                        if (this.profile != null && this.profile.HasRealProfile())
                            meshDeformed.ItemData.Precision = Jalvavel.Graphics.PrecisionType.Low;
                        else
                            meshDeformed.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;

                        meshDeformed.ItemData.Id = this.part.Id;

                        // The result is a single PartDeformedMesh item, not a collection, so
                        // callers receive one mesh directly.
                        Jalvavel.Graphics.GraphicsItem meshDeformedItem = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.PartDeformedMesh);

                        if (meshDeformedItem.SetGraphicsData(meshDeformed))
                            return meshDeformedItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Wraps the prepared this.partGraphicsEntity.DeformedMesh in a PartDeformedMeshes collection without copying
        /// or re-tessellating it; returns null when no deformed mesh exists.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetDeformedWithToolingsCollection()
        {
            if (this.part == null)
                return null;

            if (this.profileItem == null)
                return null;

            if (this.partGraphicsEntity == null)
                return null;

            // The mesh is taken as already prepared on the entity. this.partToolings is not
            // consulted, so whether this mesh has cuts depends only on how DeformedMesh was built.
            if (this.partGraphicsEntity.DeformedMesh != null)
            {
                Jalvavel.Graphics.GraphicsData.MeshData meshDeformed = null;

                meshDeformed = this.partGraphicsEntity.DeformedMesh;

                if (meshDeformed != null)
                {
                    Jalvavel.Graphics.GraphicsItem meshesItem = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.PartDeformedMeshes);

                    Jalvavel.Graphics.GraphicsData.MeshCollectionData meshesData = new Jalvavel.Graphics.GraphicsData.MeshCollectionData();

                    // Deformation, precision, entity type, object type and Id are set on the
                    // collection's ItemData only. The contained mesh is added as it is, with
                    // whatever element data it already carries.
                    meshesData.ItemData.Deformation = Jalvavel.Graphics.DeformationState.Deformed;

                    meshesData.Meshes.Add(meshDeformed);

                    if (this.profile != null && this.profile.HasRealProfile())
                        meshesData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.Low;
                    else
                        meshesData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;

                    meshesData.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
                    meshesData.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
                    meshesData.ItemData.Id = this.part.Id;

                    if (meshesItem.SetGraphicsData(meshesData))
                        return meshesItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Wraps the part's CAM string and its profile category in a PartCam item. It returns null
        /// when this.part yields no CAM data, and its precision is always None, whatever
        /// this.profile reports.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetCam()
        {
            if (this.part == null)
                return null;

            if (this.profileItem == null)
                return null;

            if (this.partGraphicsEntity == null)
                return null;

            ValvoNia.Cad.Cam3D.PartData.PartCam partCam = this.part.GetCam();

            if (partCam == null)
                return null;

            Jalvavel.Graphics.GraphicsItem camItem = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.PartCam);

            // The profile is fetched from this.part, not from this.profile or this.profileItem,
            // which the mesh builders use.
            ValvoNia.Cad.Cam3D.BaseData.Profile profile = this.part.GetProfile();

            // The profile category defaults to Null when the part has no profile, so the CAM
            // data is still built.
            ValvoNia.Base.Enums.Profile_Category profileCategory = ValvoNia.Base.Enums.Profile_Category.Null;

            if(profile != null)
                profileCategory = profile.GetProfileCategory();

            // The category is passed together with partCam.CamString. The cast keeps the value
            // unchanged, since it already has the Profile_Category type.
            Jalvavel.Graphics.GraphicsData.CamData camData = new Jalvavel.Graphics.GraphicsData.CamData(partCam.CamString, (ValvoNia.Base.Enums.Profile_Category)profileCategory);
            camData.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
            camData.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
            camData.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;
            camData.ItemData.Id = this.part.Id;

            // Only an item that accepts the CAM data is returned; otherwise the method falls
            // through to return null.
            if (camItem.SetGraphicsData(camData))
                return camItem;

            return null;
        }
    }
}
