/*
 * Each method builds a part-level graphics item from a graphics item stored on the profile item
 * reached through mProfileItemObject. It clones the stored item, retags its graphics data with
 * object and entity type Part and the part's id, and wraps that data in a new GraphicsItem of the
 * matching part graphics type. The solid variants also paint their solids gray. Every method reads
 * the three shared fields and returns null unless all three are set and the stored item exists.
 * The real single-solid variant gives a result only for a deformed part with a valid deformation,
 * replacing the stored extruded solid with one swept along the deformed extrusion path.
 */
using System.Drawing;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    /// <summary>
    /// Manages graphics items (meshes, solids ...) related to parts
    /// </summary>
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        /// <summary>
        /// Part whose Id is written into each returned item's ItemData; all three fields must be
        /// non-null for any method here to return an item.
        /// </summary>
        private Part mPart;
        private ProfileItem mProfileItem;
        /// <summary>
        /// Holder of the stored graphics items; the methods read them through its ProfileItem
        /// rather than through mProfileItem.
        /// </summary>
        private ProfileItemObject mProfileItemObject;

        /// <summary>
        /// Returns part real profile item solids(original)
        /// </summary>
        /// <returns></returns>
        private GraphicsItem GetPartRealProfileItemSolids()
        {
            // Any unset field means there is nothing to build, so the method falls through to the
            // final null.
            if (mPart != null && mProfileItem != null && mProfileItemObject != null)
            {
                // The stored item is looked up once to test that it exists and again below to
                // clone it.
                if (mProfileItemObject.ProfileItem.GetItem(GraphicsType.RealProfileItemSolids) != null)
                {
                    // Works on a clone rather than on the stored item, so the retagging below is
                    // applied to the clone's data.
                    GraphicsItem GraphicsItem = (GraphicsItem)mProfileItemObject.ProfileItem.GetItem(GraphicsType.RealProfileItemSolids).Clone();
                    if (GraphicsItem != null)
                    {
                        // New wrapper typed for part solids; the cloned item itself is not
                        // returned, only its graphics data moved into this wrapper.
                        GraphicsItem pGraphicsItem = new GraphicsItem(GraphicsType.RealPartProfileSolids);
                        // The cast assumes the stored item holds a SolidCollectionData; any other
                        // data type throws InvalidCastException here.
                        SolidCollectionData pSolidCollectionData = (SolidCollectionData)GraphicsItem.GetGraphicsData();
                        // These three assignments make the solids report as the part with this Id
                        // instead of as the profile item.
                        pSolidCollectionData.ItemData.ObjectType = ObjectType.Part;
                        pSolidCollectionData.ItemData.EntityType = EntityType.Part;
                        pSolidCollectionData.ItemData.Id = mPart.Id;
                        // A null or empty solid list skips recoloring, but the collection is still
                        // wrapped and returned.
                        if (pSolidCollectionData.Solids != null && pSolidCollectionData.Solids.Count > 0)
                        {
                            foreach (SolidData Solid in pSolidCollectionData.Solids)
                                Solid.ElementData.Color = Color.Gray;
                        }
                        if (pSolidCollectionData != null)
                        {
                            // An item is returned only when SetGraphicsData reports success;
                            // otherwise control falls through to null.
                            if (pGraphicsItem.SetGraphicsData(pSolidCollectionData))
                                return pGraphicsItem;
                        }


                    }
                }
            }

            // Reached when any field is null, the stored item is missing, or the wrapper rejects
            // the data.
            return null;
        }

        /// <summary>
        /// Returns part extruded profile item solid(fast)
        /// </summary>
        /// <returns></returns>
        private GraphicsItem GetPartFastProfileItemSolid()
        {
            if (mPart != null && mProfileItem != null && mProfileItemObject != null)
            {
                if (mProfileItemObject.ProfileItem.GetItem(GraphicsType.FastProfileItemSolid) != null)
                {
                    // Same clone-then-retag pattern as the collection method, but for a single
                    // stored solid.
                    GraphicsItem GraphicsItem = (GraphicsItem)mProfileItemObject.ProfileItem.GetItem(GraphicsType.FastProfileItemSolid).Clone();
                    if (GraphicsItem != null)
                    {
                        GraphicsItem pGraphicsItem = new GraphicsItem(GraphicsType.FastPartProfileSolid);
                        // Here the stored data must be a single SolidData, so the whole solid is
                        // painted gray directly instead of in a loop.
                        SolidData pSolidData = (SolidData)GraphicsItem.GetGraphicsData();

                        pSolidData.ItemData.ObjectType = ObjectType.Part;
                        pSolidData.ItemData.EntityType = EntityType.Part;
                        pSolidData.ElementData.Color = Color.Gray;
                        pSolidData.ItemData.Id = mPart.Id;
                        if (pSolidData != null)
                        {
                            // Failure to set the data leaves the method returning null.
                            if (pGraphicsItem.SetGraphicsData(pSolidData))
                                return pGraphicsItem;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns part extruded profile item solids(fast)
        /// </summary>
        /// <returns></returns>
        private GraphicsItem GetPartFastProfileItemSolids()
        {
            if (mPart != null && mProfileItem != null && mProfileItemObject != null)
            {
                if (mProfileItemObject.ProfileItem.GetItem(GraphicsType.FastProfileItemSolids) != null)
                {
                    // Collection counterpart of the fast single-solid method, drawing on the
                    // FastProfileItemSolids entry.
                    GraphicsItem GraphicsItem = (GraphicsItem)mProfileItemObject.ProfileItem.GetItem(GraphicsType.FastProfileItemSolids).Clone();
                    if (GraphicsItem != null)
                    {
                        GraphicsItem pGraphicsItem = new GraphicsItem(GraphicsType.FastPartProfileSolids);
                        // Cast requires a SolidCollectionData; each contained solid is then
                        // recolored gray like the real collection.
                        SolidCollectionData pSolidCollectionData = (SolidCollectionData)GraphicsItem.GetGraphicsData();
                        pSolidCollectionData.ItemData.ObjectType = ObjectType.Part;
                        pSolidCollectionData.ItemData.EntityType = EntityType.Part;
                        pSolidCollectionData.ItemData.Id = mPart.Id;
                        if (pSolidCollectionData.Solids != null && pSolidCollectionData.Solids.Count > 0)
                        {
                            foreach (SolidData Solid in pSolidCollectionData.Solids)
                                Solid.ElementData.Color = Color.Gray;
                        }
                        if (pSolidCollectionData != null)
                        {
                            // The wrapper is typed FastPartProfileSolids, so callers can tell it
                            // apart from the real-solid collection.
                            if (pGraphicsItem.SetGraphicsData(pSolidCollectionData))
                                return pGraphicsItem;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns part extrusion
        /// </summary>
        /// <returns></returns>
        private GraphicsItem GetPartExtrusion()
        {
            if (mPart != null && mProfileItem != null && mProfileItemObject != null)
            {
                if (mProfileItemObject.ProfileItem.GetItem(GraphicsType.ProfileItemExtrusion) != null)
                {
                    // Extrusion data is retagged to the part like the solids.
                    GraphicsItem GraphicsItem = (GraphicsItem)mProfileItemObject.ProfileItem.GetItem(GraphicsType.ProfileItemExtrusion).Clone();
                    if (GraphicsItem != null)
                    {
                        GraphicsItem pGraphicsItem = new GraphicsItem(GraphicsType.PartExtrusion);
                        // Unlike the solid methods, no color is assigned, so the extrusion keeps
                        // the color stored with the profile item.
                        ExtrusionData pExtrusionData = (ExtrusionData)GraphicsItem.GetGraphicsData();
                        pExtrusionData.ItemData.ObjectType = ObjectType.Part;
                        pExtrusionData.ItemData.EntityType = EntityType.Part;
                        pExtrusionData.ItemData.Id = mPart.Id;
                        if (pExtrusionData != null)
                        {
                            if (pGraphicsItem.SetGraphicsData(pExtrusionData))
                                return pGraphicsItem;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns part profile item solid (original)
        /// </summary>
        /// <returns></returns>
        private GraphicsItem GetPartRealProfileItemSolid()
        {
            if (mPart != null && mProfileItem != null && mProfileItemObject != null)
            {
                if (mProfileItemObject.ProfileItem.GetItem(GraphicsType.RealProfileItemSolid) != null)
                {
                    // The stored solid serves only as a template for the section face; its shape
                    // is replaced by a swept solid below.
                    GraphicsItem GraphicsItem = (GraphicsItem)mProfileItemObject.ProfileItem.GetItem(GraphicsType.RealProfileItemSolid).Clone();
                    if (GraphicsItem != null)
                    {
                        // An undeformed part, or one whose deformation is not valid, yields null
                        // from this method rather than the stored solid.
                        if (mPart.IsDeformed() && mPart.HasValidDeformation())
                        {
                            PartDeformation pPartDeformation = mPart.GetDeformedState();
                            if (pPartDeformation != null)
                            {
                                // Deformed geometry supplies the extrusion path and plane used for
                                // the sweep.
                                PartSolid3D pSolid3D = pPartDeformation.GetExtrusionGeometry(false);
                                if (pSolid3D != null)
                                {
                                    // Without an extrusion path there is nothing to sweep along,
                                    // so null is returned.
                                    if (pSolid3D.Solid.Extrusion != null)
                                    {
                                        GraphicsItem pGraphicsItem = new GraphicsItem(GraphicsType.RealDeformedPartProfileSolid);
                                        SolidData pSolidData = (SolidData)GraphicsItem.GetGraphicsData();
                                        if (pSolidData.Solid != null)
                                        {
                                            // Only an ExtrudedSolid template is handled; any other
                                            // solid type leads to null.
                                            if (pSolidData.Solid is ExtrudedSolid)
                                            {
                                                ExtrudedSolid Solid = (ExtrudedSolid)pSolidData.Solid;
                                                Face3D Face = null;
                                                // The section comes from the deformed state when it
                                                // has one, otherwise from a clone of the template's
                                                // face; if the template has no face, Face stays null
                                                // and the sweep receives null.
                                                if (Solid.Face != null)
                                                {
                                                    Face = mPart.GetDeformedState().GetProfileItemSection();
                                                    if (Face == null)
                                                        Face = (Face3D)Solid.Face.Clone();
                                                }

                                                // Sweeps the chosen section along the deformed
                                                // extrusion path, in the plane of the deformed
                                                // geometry, replacing the template solid in the
                                                // data.
                                                SweptSolid pSweptSolid = new SweptSolid(Face, pSolid3D.Solid.Extrusion);
                                                pSweptSolid.Method = ValvoNia.Cad.Geometry.SweepMethod.ByPath;
                                                pSweptSolid.Plane = pSolid3D.Solid.Plane;
                                                pSweptSolid.Update = false;
                                                pSolidData.Solid = pSweptSolid;
                                                pSolidData.ItemData.ObjectType = ObjectType.Part;
                                                pSolidData.ItemData.EntityType = EntityType.Part;
                                                pSolidData.ItemData.Id = mPart.Id;
                                                // Marks the data as deformed in addition to the part
                                                // retagging shared with the other methods.
                                                pSolidData.ItemData.Deformation = DeformationState.Deformed;
                                                pSolidData.ElementData.Color = Color.Gray;
                                                if (pSolidData != null)
                                                {
                                                    if (pGraphicsItem.SetGraphicsData(pSolidData))
                                                        return pGraphicsItem;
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

            // Every unmet condition along the deformed-part chain ends here.
            return null;
        }
    }
}
