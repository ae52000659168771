using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.ProjectStructure;

public sealed partial class Part : Cam3DList<ICam3DItem>, IEquatable<Part>, ICam3DItemView<PartView>, ICam3DItem, ICloneable,
                           IDisposable, ICam3DListView<PartStructuresView, PartStructureView>,
                           ICam3DListView<PartToolingsView, PartToolingView>
{
    /// <summary>
    /// Check if the Part has transformations
    /// </summary>
    public bool HasTransformations()
    {
        // A lone transformation of type None means no transformation. Two or more count as
        // transformations whatever their types.
        PartTransformations transformations = GetTransformations();

        if(transformations != null)
        {
            if(transformations.Count == 1)
            {
                return transformations[0].Type != TransformationType.Default;
            }
            else if(transformations.Count > 1)
            {
                return true;
            }
        }
       
        return false;
    }

    /// <summary>
    /// Check if the Part os the ItemCam has specified transformation
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool HasTransformations( TransformationType type )
    {
       List<Cam3DItemTransformation> transformations = GetTransformations(type);

       if(transformations != null)
       {
            if(transformations.Count == 1)
            {
                return transformations[0].Type != TransformationType.Default;
            }
            else if(transformations.Count > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Apply ALL transformations to the Part (Symmetries, Rotations, Origins, Quadrants, Offsets are applied to every Toolings, Plate will be changed too)
    /// </summary>
    public void ApplyAllTransformations()
    {
        this.ApplyTransformations(TransformationType.All);
    }

    /// <summary>
    /// Apply transformations to the Part (Symmetries, Rotations, Origins, Quadrants, Offsets are applied to every Toolings, Plate will be changed too)
    /// </summary>
    public void ApplyTransformations(TransformationType transformation)
    {
        // With All, any transformation at all is enough. With a single type, only a transformation
        // of that type counts, and None never triggers anything.
        if((transformation == TransformationType.All && HasTransformations())
           || transformation != TransformationType.All
           && transformation != TransformationType.Default
           && HasTransformations(transformation))
        {
            // get toolings
            PartToolings partToolings = GetToolings();

            // A Part with no toolings is left untouched, even if it has transformations.
            if(partToolings != null && partToolings.Count > 0)
            {
                ProfileItem profileItem = GetProfileItem();

                // Chamfer points are refreshed with false before transforming and with true after,
                // so contours move together with their chamfered endpoints. Plates skip both
                // passes. Both checks must read the same profile type, or a contour gets one pass
                // without the other.
                if(profileItem == null || profileItem.ProfileType != ProfileType.Plate)
                {
                    // update start and end points for chamfers
                    foreach(PartTooling partTooling in GetToolings())
                    {
                        // The cast assumes every tooling typed Contour is a PartContour. Any other
                        // type here yields null and throws on the call.
                        if(partTooling.ToolingType == ToolingType.Contour)
                        {
                            (partTooling as PartContour).UpdateGeometryWithChamfers(false);
                        }
                    }
                }

                // Each kind is applied only when its bit is set in the request, in fixed order:
                // symmetries, rotations, origins, quadrants, offsets. Swapping the order changes
                // the result, since a mirror before a rotation differs from the reverse.
                if(transformation != TransformationType.Default)
                {
                    // (list) Symmetry
                    List<Cam3DItemSymmetry> symmetries = GetSymmetries();
                    List<Cam3DItemRotation> rotations;
                    List<Cam3DItemOrigin> origins;
                    List<Cam3DItemQuadrant> quadrants;
                    List<Cam3DItemOffset> offsets;

                    if((transformation & TransformationType.Symmetry) == TransformationType.Symmetry
                       && symmetries != null && symmetries.Count > 0)
                    {
                        // every Symmetry transformation
                        foreach(Cam3DItemSymmetry symmetry in symmetries)
                        {
                            // for every Tooling in Part
                            foreach(PartTooling tooling in GetToolings())
                            {
                                // apply symmetry
                                tooling.ApplyTransformation(symmetry);
                            }
                        }
                    }

                    // (list) Rotation
                    rotations = GetRotations();

                    if((transformation & TransformationType.Rotation) == TransformationType.Rotation
                       && rotations != null && rotations.Count > 0)
                    {
                        // every Rotation transformation
                        foreach(Cam3DItemRotation rotation in rotations)
                        {
                            // for every Tooling in Part
                            foreach(PartTooling tooling in GetToolings())
                            {
                                // apply rotation
                                tooling.ApplyTransformation(rotation);
                            }
                        }
                    }

                    // (list) Origin
                    origins = GetOrigins();

                    if((transformation & TransformationType.Origin) == TransformationType.Origin
                       && origins != null && origins.Count > 0)
                    {
                        // every Origin transformation
                        foreach(Cam3DItemOrigin origin in origins)
                        {
                            // for every Tooling in Part
                            foreach(PartTooling tooling in GetToolings())
                            {
                                // apply origin
                                tooling.ApplyTransformation(origin);
                            }
                        }
                    }

                    // (list) Quadrant
                    quadrants = GetQuadrants();

                    if((transformation & TransformationType.Quadrant) == TransformationType.Quadrant
                       && quadrants != null && quadrants.Count > 0)
                    {
                        // every Quadrant transformation
                        foreach(Cam3DItemQuadrant quadrant in quadrants)
                        {
                            // for every Tooling in Part
                            foreach(PartTooling tooling in GetToolings())
                            {
                                // apply quadrant
                                tooling.ApplyTransformation(quadrant);
                            }
                        }
                    }

                    // (list) Offset
                    offsets = GetOffsets();

                    if((transformation & TransformationType.Offset) == TransformationType.Offset
                       && offsets != null && offsets.Count > 0)
                    {
                        // every Offset transformation
                        foreach(Cam3DItemOffset offset in offsets)
                        {
                            // for every Tooling in Part
                            foreach(PartTooling tooling in GetToolings())
                            {
                                // apply offset
                                tooling.ApplyTransformation(offset);
                            }
                        }
                    }
                }

                // The profile item is read again instead of reusing the first lookup, so the
                // closing chamfer pass depends on the state after the transformations.
                profileItem = GetProfileItem();

                if(profileItem == null || profileItem.ProfileType != ProfileType.Plate)
                {
                    // update start and end points for chamfers
                    foreach(PartTooling partTooling in GetToolings())
                    {
                        if(partTooling.ToolingType == ToolingType.Contour)
                        {
                            (partTooling as PartContour).UpdateGeometryWithChamfers(true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Get the list of Offset Cam3DItemTransformation presents in the PartData.PartTransformations
    /// </summary>
    /// <returns></returns>
    public List<Cam3DItemOffset> GetOffsets()
    {
        if(ItemCam3D != null)
        {
            List<Cam3DItemOffset> offsets = new List<Cam3DItemOffset>();

            // Every transformation set in PartData is scanned, and only those whose PartId matches
            // this Part are kept. Items come back in stored order, so "first" and "last" below
            // follow that order.
            foreach(PartTransformations transformations in ItemCam3D.PartData.Transformations)
            {
                if(transformations != null
                && transformations.PartId == id
                && transformations.Count > 0)
                {
                    foreach(Cam3DItemTransformation itemTransformation in transformations)
                    {
                        if(itemTransformation != null
                        && itemTransformation.Type == TransformationType.Offset)
                        {
                            // Type and class are taken to match. An Offset-typed item that is not
                            // a Cam3DItemOffset would add null to the list.
                            offsets.Add(itemTransformation as Cam3DItemOffset);
                        }
                    }
                }
            }

            return offsets;
        }

        // Null means no ItemCam3D, while an empty list means no offsets. Callers test for both.
        return null;
    }

    /// <summary>
    /// Get the related Offset object from the PartData.PartTransformations
    /// </summary>
    /// <returns></returns>
    public Cam3DItemOffset GetOffset()
    {
        if(ItemCam3D != null)
        {
            // list to be merged and returned
            List<Cam3DItemOffset> offsets = GetOffsets();
            Cam3DItemOffset offset;

            if(offsets != null && offsets.Count > 0)
            {
                // The result is a new object summing all offsets and is not stored. For example,
                // offsets (10,0,0) and (0,5,2) give (10,5,2). Changing it leaves PartData as it
                // was.
                offset = new Cam3DItemOffset();

                foreach(Cam3DItemOffset partOffset in offsets)
                {
                    offset.Offset += partOffset.Offset;
                }

                return offset;
            }
        }
        // Null both when there is no ItemCam3D and when no offsets exist.
        return null;
    }

    /// <summary>
    /// Get first Offset object from the PartData.PartTransformations
    /// </summary>
    /// <returns></returns>
    public Cam3DItemOffset GetFirstOffset()
    {
        if(ItemCam3D != null)
        {
            List<Cam3DItemOffset> transformations = GetOffsets();

            if(transformations != null && transformations.Count > 0)
            {
                return transformations[0];
            }
        }
        return null;
    }

    /// <summary>
    /// Get last Offset object from the PartData.PartTransformations
    /// </summary>
    /// <returns></returns>
    public Cam3DItemOffset GetLastOffset()
    {
        if(ItemCam3D != null)
        {
            List<Cam3DItemOffset> transformations = GetOffsets();

            if(transformations != null && transformations.Count > 0)
            {
                return transformations[transformations.Count - 1];
            }
        }
        return null;
    }

    /// <summary>
    /// Add the Offset to PartData.PartTransformations and apply it to the Part, if this Part already exists (it has a valid id)
    /// </summary>
    /// <param name="offset"></param>
    public void AddOffset( Cam3DItemOffset offset )
    {
        // A Part without a valid id (below zero) ignores the call silently, so the offset is
        // neither stored nor applied.
        if(ItemCam3D != null
        && id > -1)
        {
            // Add + Apply Offset to PartData.PartTransformations
            AddTransformation(offset);
        }
    }

    /// <summary>
    /// Add a new Offset to the PartData.PartTransformations by Vector3D. It will be applied to the Part, if this Part already exists (it has a valid id)
    /// </summary>
    /// <param name="offset"></param>
    public Cam3DItemOffset AddOffset( Vector3D offset )
    {
        if(ItemCam3D != null
        && id > -1)
        {
            // The new offset is created only after the checks pass, so callers get null exactly
            // when nothing was added.
            Cam3DItemOffset itemOffset = new Cam3DItemOffset(offset);

            // Add + Apply Offset to PartData.PartTransformations
            AddTransformation(itemOffset);

            return itemOffset;
        }
        return null;
    }
}
