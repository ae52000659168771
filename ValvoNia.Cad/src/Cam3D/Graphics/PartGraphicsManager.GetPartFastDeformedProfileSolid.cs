/*
 * Builds three kinds of graphics items for a part: a fast profile solid swept along the deformed
 * extrusion path, the deformed extrusion itself, and a mesh of the profile solid with tooling
 * solids subtracted. Each method checks the manager's fields first and returns null as soon as a
 * check fails. Each one that gets far enough tags its data with the part id and the Part object
 * and entity types, and returns the new GraphicsItem only when SetGraphicsData accepts the data.
 * GetPartMesh reads its source solid and tooling solid collections from partGraphicsEntity, so
 * those must be filled before it is called. GetPartDeformedExtrusion can record a DeformationError
 * on partGraphicsEntity.
 */
namespace ValvoNia.Cad.Cam3D.Graphics
{
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        /// <summary>
        /// Returns null unless part, profileItem and profileItemGraphics are set, and the profile
        /// item graphics holds a FastProfileItemSolid whose solid is an ExtrudedSolid. The part
        /// must also be deformed with a valid deformation whose extrusion geometry has an extrusion
        /// path.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetPartFastDeformedProfileSolid()
        {
            if ((this.part != null && this.profileItem != null) && this.profileItemGraphics != null)
            {
                if (this.profileItemGraphics.ProfileItem.GetItem(Jalvavel.Graphics.GraphicsType.FastProfileItemSolid) != null)
                {
                    // The item is looked up a second time and cloned, and every change below goes
                    // through the clone's graphics data instead of the stored item.
                    var data = (Jalvavel.Graphics.GraphicsItem)this.profileItemGraphics.ProfileItem.GetItem(Jalvavel.Graphics.GraphicsType.FastProfileItemSolid).Clone();
                    if (data != null)
                    {
                        if (this.part.IsDeformed() && this.part.HasValidDeformation())
                        {
                            var deformation = this.part.GetDeformedState();
                            if (deformation != null)
                            {
                                var solid_3d = deformation.GetExtrusionGeometry(false);
                                if (solid_3d != null)
                                {
                                    if (solid_3d.Solid.Extrusion != null)
                                    {
                                        var graphic = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.FastDeformedPartProfileSolid);
                                        // This is a direct cast, so graphics data that is not
                                        // SolidData throws InvalidCastException instead of
                                        // returning null.
                                        var graphic_data = (Jalvavel.Graphics.GraphicsData.SolidData)data.GetGraphicsData();
                                        if (graphic_data.Solid != null)
                                        {
                                            if (graphic_data.Solid is Jalvavel.Graphics.Solids.ExtrudedSolid)
                                            {
                                                var solid = graphic_data.Solid as Jalvavel.Graphics.Solids.ExtrudedSolid;
                                                // The section comes from the deformed state when it
                                                // provides one. Otherwise it falls back to a clone
                                                // of the undeformed extruded face.
                                                ValvoNia.Cad.Geometry.Geometry3D.Face3D section = null;
                                                if (solid.Face != null)
                                                {
                                                    section = this.part.GetDeformedState().GetProfileItemSection();
                                                    if (section == null)
                                                    {
                                                        section = (ValvoNia.Cad.Geometry.Geometry3D.Face3D)solid.Face.Clone();
                                                    }
                                                }
                                                // Sweeping the profile section along the deformed
                                                // extrusion path makes the fast solid follow the
                                                // bend instead of the straight extrusion of the
                                                // cached item.
                                                var extruded_solid = new Jalvavel.Graphics.Solids.SweptSolid(section, solid_3d.Solid.Extrusion);                                               
                                                extruded_solid.Method = ValvoNia.Cad.Geometry.SweepMethod.ByPath;
                                                // The plane comes from the deformed geometry, not
                                                // from the cached extruded solid, so the section is
                                                // placed consistently with the path.
                                                extruded_solid.Plane = solid_3d.Solid.Plane;
                                                extruded_solid.Update = false;
                                                // Only the solid is swapped. The clone's other
                                                // graphics data is kept and the fields set below
                                                // override its item data.
                                                graphic_data.Solid = extruded_solid;
                                                graphic_data.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;
                                                graphic_data.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
                                                graphic_data.ItemData.Id = this.part.Id;
                                                graphic_data.ItemData.Deformation = Jalvavel.Graphics.DeformationState.Deformed;
                                                // Gray is the same color GetPartMesh assigns, so the
                                                // fast deformed solid and the mesh look alike.
                                                graphic_data.ElementData.Color = System.Drawing.Color.Gray;
                                                if (graphic_data != null)
                                                {
                                                    // If SetGraphicsData rejects the data, control falls
                                                    // through every block to the final return null.
                                                    if (graphic.SetGraphicsData(graphic_data))
                                                    {
                                                        return graphic;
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
            }
            return null;
        }
        /// <summary>
        /// Builds extrusion data straight from the deformed solid, with no profile section
        /// substitution. It requires partToolings to be set as well as part and profileItem.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetPartDeformedExtrusion()
        {
            if ((this.part != null && this.profileItem != null) && this.partToolings != null)
            {
                if (this.part.IsDeformed() && this.part.HasValidDeformation())
                {
                    var deformation = this.part.GetDeformedState();
                    if (deformation != null)
                    {
                        // The item is created before the geometry checks and is simply discarded
                        // if any of them fails.
                        var graphic = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.PartDeformedExtrusion);
                        var solid_3d = deformation.GetExtrusionGeometry(false);
                        if (solid_3d != null)
                        {
                            if (solid_3d.Solid.Extrusion != null)
                            {
                                var extrusion = new Jalvavel.Graphics.GraphicsData.ExtrusionData(solid_3d.Solid);
                                if (extrusion != null)
                                {
                                    // Precision is None here. GetPartMesh uses the same value for
                                    // parts without a real profile, as its own comment notes.
                                    extrusion.ItemData = new Jalvavel.Graphics.Metadata.ItemData(Jalvavel.Graphics.ObjectType.Part, Jalvavel.Graphics.EntityType.Part);
                                    extrusion.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;
                                    extrusion.ItemData.Deformation = Jalvavel.Graphics.DeformationState.Deformed;
                                    extrusion.ItemData.Id = this.part.Id;
                                    if (graphic.SetGraphicsData(extrusion))
                                    {
                                        return graphic;
                                    }
                                }
                            }
                        }
                    }
                    // A deformed part with valid deformation always leaves at this point, whether
                    // or not building succeeded. The error marking below is reached only when the
                    // part is not both deformed and valid.
                    return null;
                }
                // DeformationError is written only when no error type is already recorded, so an
                // earlier error is never overwritten. A part that is simply not deformed returns
                // null without any error.
                if (((this.part.IsDeformed() == true && this.part.HasValidDeformation() == false) && this.partGraphicsEntity.ErrorType == Jalvavel.Graphics.EntityErrorType.None))
                {
                    this.partGraphicsEntity.ErrorType = Jalvavel.Graphics.EntityErrorType.DeformationError;
                }
            }
            return null;
        }
        /// <summary>
        /// Meshes FastPartProfileSolid from partGraphicsEntity after subtracting the tooling solids
        /// chosen by profile type. It returns null when that solid is missing or when meshing
        /// yields no data.
        /// </summary>
        private Jalvavel.Graphics.GraphicsItem GetPartMesh()
        {
            if ((this.part != null && this.profileItem != null) && this.partGraphicsEntity != null)
            {
                var graphic = new Jalvavel.Graphics.GraphicsItem(Jalvavel.Graphics.GraphicsType.PartMesh);

                var solid = this.partGraphicsEntity.FastPartProfileSolid;
                if (solid != null)
                {
                    Jalvavel.Graphics.GraphicsData.MeshData data;
                    // Without this.partToolings, no cuts are gathered and the plain profile solid is meshed.
                    if (this.partToolings != null)
                    {
                        // Only Beam and Plate profiles gather solids. Any other profile type
                        // leaves the list empty and falls through to a plain mesh below.
                        var solids = new System.Collections.Generic.List<Jalvavel.Graphics.GraphicsData.SolidData>();
                        var profile_type = this.profileItem.ProfileType;
                        if (profile_type == ValvoNia.Cad.Cam3D.ProfileType.Beam)
                        {
                            // For a beam, break solids are always added. Macro solids follow when
                            // present, and inline solids are used only when there are no macro
                            // solids.
                            var breaks = this.partGraphicsEntity.BreakSolids;
                            if (breaks != null && (breaks.Solids != null && breaks.Solids.Count > 0))
                            {
                                foreach (var s in breaks.Solids)
                                {
                                    solids.Add(s);
                                }
                            }
                            // Example: 2 break solids, 3 macro solids and 4 inline solids give a
                            // list of 5. With the macro collection empty, the same part gives 6.
                            var macro = this.partGraphicsEntity.MacroSolids;
                            if (macro != null && (macro.Solids != null && macro.Solids.Count > 0))
                            {
                                foreach (var s in macro.Solids)
                                {
                                    solids.Add(s);
                                }
                            }
                            else
                            {
                                var inline = this.partGraphicsEntity.InlineSolids;
                                if (inline != null && (inline.Solids != null && inline.Solids.Count > 0))
                                {
                                    foreach (var s in inline.Solids)
                                    {
                                        solids.Add(s);                                       
                                    }
                                }
                            }
                        }
                        else if (profile_type == ValvoNia.Cad.Cam3D.ProfileType.Plate)
                        {
                            // For a plate, outline, inline and chamfer solids are all added, in
                            // that order, each only when its collection is non-empty.
                            var outline = this.partGraphicsEntity.OutlineSolids;
                            if (outline != null && (outline.Solids != null && outline.Solids.Count > 0))
                            {
                                foreach (var s in outline.Solids)
                                {
                                    solids.Add(s);
                                }
                            }
                            var inline = this.partGraphicsEntity.InlineSolids;
                            if (inline != null && (inline.Solids != null && inline.Solids.Count > 0))
                            {
                                foreach (var s in inline.Solids)
                                {
                                    solids.Add(s);                                   
                                }
                            }
                            var chamfer = this.partGraphicsEntity.ChamferSolids;
                            if (chamfer != null && (chamfer.Solids != null && chamfer.Solids.Count > 0))
                            {
                                foreach (var s in chamfer.Solids)
                                {
                                    solids.Add(s);                                   
                                }
                            }
                        }
                        // With at least one collected solid, the result of EyeshotHelper.Remove on
                        // the profile solid and the list is used as the mesh data.
                        if (solids.Count > 0)
                        {
                            data = ValvoNia.Cad.Graphics.EyeshotHelper.Remove(solid, solids, true);
                        }
                        else
                        {
                            // With no solids to subtract, the profile solid is meshed directly
                            // with the same 0.5 argument as the branch without toolings.
                            data = solid.Solid.ConvertToMesh(0.5);
                        }
                    }
                    else
                    {
                        data = solid.Solid.ConvertToMesh(0.5);
                    }
                    if (data != null)
                    {
                        // The subtype is PartWithToolings even when nothing was subtracted, so
                        // every part mesh from this method carries the same element tagging.
                        data.ElementData.Type = Jalvavel.Graphics.ElementType.Part;
                        data.ElementData.Subtype = Jalvavel.Graphics.ElementSubtype.PartWithToolings;
                        data.ElementData.Id = this.part.Id;
                        data.ElementData.Color = System.Drawing.Color.Gray;
                        data.ItemData.ObjectType = Jalvavel.Graphics.ObjectType.Part;

                        data.ItemData.EntityType = Jalvavel.Graphics.EntityType.Part;
                        // Low precision is set only when this.profile has a real profile. Otherwise
                        // precision is None, which matches the bent extrusion path.
                        if ((this.profile != null && this.profile.HasRealProfile() == true))
                        {
                            data.ItemData.Precision = Jalvavel.Graphics.PrecisionType.Low;
                        }
                        else
                        {
                            data.ItemData.Precision = Jalvavel.Graphics.PrecisionType.None;
                        }
                        // The part id is set on both ElementData and ItemData, so the mesh can be
                        // matched to the part through either.
                        data.ItemData.Id = this.part.Id;
                        // A rejected SetGraphicsData call leads to the null return at the end.
                        if (graphic.SetGraphicsData(data))
                        {
                            return graphic;
                        }
                    }
                }
            }
            return null;
        }
    }
}
