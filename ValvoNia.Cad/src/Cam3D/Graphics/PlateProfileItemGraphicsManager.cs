/*
 * Builds the display graphics, section and contour geometry, and tooling solids for a profile item
 * whose profile type is Plate. The constructor resolves the item's profile from
 * ItemCam3D.BaseData.Profiles by ProfileId and keeps it in the inherited profile field.
 * GetGraphicsEntity creates a new ProfileItemGraphics in the shared graphicsEntity field and fills
 * it by calling the item generators in a fixed order. The two mesh generators read solids that
 * earlier generators already placed in graphicsEntity, so that order matters. The section, contour
 * and tooling helpers all build axis-aligned rectangles from the item's Length along X, its Width
 * along Y and the profile thickness along Z.
 */
using Jalvavel.Graphics;
using Jalvavel.Graphics.Metadata;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using ValvoNia.Cad.Cam3D.Graphics;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ObjectType = Jalvavel.Graphics.ObjectType;
using EntityType = Jalvavel.Graphics.EntityType;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    /// <summary>
    /// Graphics manager for plate items: it works only on the inherited profileItem and profile
    /// fields and the graphicsEntity field, which GetGraphicsEntity recreates on each call and the
    /// mesh generators read back.
    /// </summary>
    internal sealed class PlateProfileItemGraphicsManager : ProfileItemGraphicsManager
    {
        #region Constructors

        /// <summary>
        /// PlateProfileItemGraphicsManager constructor.
        /// </summary>
        /// <param name="profileItem">Plate profile item</param>
        internal PlateProfileItemGraphicsManager (ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem profileItem): base (profileItem)
        {
            // The base constructor has already run with the same argument, so this check rejects a
            // null item or a non-plate item after construction began; both cases throw with the
            // same message.
            if (profileItem == null || profileItem.ProfileType != ProfileType.Plate)
            {
                throw new InvalidOperationException (StringTable.PlateProfileItemGraphicsManagerExceptions);
            }
            // The inherited profileItem field is tested separately from the argument, so the
            // profile lookup below runs only when that field is set.
            if (this.profileItem != null)
            {
                if (this.profileItem.ItemCam3D != null) 
                {
                    // When ItemCam3D is null, no lookup happens and profile stays unset; the later
                    // generators then see a null profile and return null instead of throwing.
                    this.profile = this.profileItem.ItemCam3D.BaseData.Profiles.GetItemById (this.profileItem.ProfileId);
                    // A ProfileId that matches no entry in the profiles collection is a hard error
                    // here, while the same miss in GetToolingSolids only makes that method return
                    // null.
                    if (this.profile == null)
                    {
                        throw new InvalidOperationException (StringTable.PlateProfileItemGraphicsManagerExceptions);
                    }
                }
            }
        }
        #endregion

        #region Virtual methods

        /// <summary>
        /// Get the profile item graphics.
        /// </summary>
        /// <returns>Profile item graphics</returns>
        internal override Jalvavel.Graphics.EntityGraphics GetGraphicsEntity()
        {
            // Returns null, with no entity, when either the item or its profile is missing; every
            // other path returns an entity, which may carry an error type instead of items.
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    // A fresh entity replaces any earlier one, so items from a previous call never
                    // mix in; GetProfileItemMesh and GetProfileItemMeshCollection read from this
                    // new instance.
                    this.graphicsEntity = new ProfileItemGraphics ();
                    // A profile whose Type is still the default value is reported as
                    // ProfileNotManaged, and its dimensions are not checked.
                    if (this.profile.Type != default)
                    {
                        // All three sizes must be strictly positive: for example Width 200, Length
                        // 1000 and thickness 0 fail here and give InvalidDimensions with no items.
                        if (this.profileItem.Width > 0 && this.profileItem.Length > 0 && this.profile.GetThickness () > 0)
                        {
                            // The calls run in a fixed order: the single fast solid and the fast
                            // solid collection must be in the entity before the mesh and the mesh
                            // collection are made from them.
                            try
                            {
                                GraphicsItem graphicsItem_fastProfileItemSolid = this.GetFastProfileItemSolid ();
                                // Each generator may return null; a null result is skipped, so the
                                // entity holds only the items that could be built.
                                if (graphicsItem_fastProfileItemSolid != null) graphicsEntity.AddItem (graphicsItem_fastProfileItemSolid);
                                GraphicsItem graphicsItem_fastProfileItemSolidCollection = this.GetFastProfileItemSolidCollection ();
                                if (graphicsItem_fastProfileItemSolidCollection != null) graphicsEntity.AddItem (graphicsItem_fastProfileItemSolidCollection);
                                GraphicsItem graphicsItem_profileItemExtrusion = this.GetProfileItemExtrusion ();
                                if (graphicsItem_profileItemExtrusion != null) graphicsEntity.AddItem (graphicsItem_profileItemExtrusion);
                                // Depends on the FastProfileItemSolid item added above; without it
                                // this returns null and the entity has no single mesh.
                                GraphicsItem graphicsItem_profileItemMesh = this.GetProfileItemMesh ();
                                if (graphicsItem_profileItemMesh != null) graphicsEntity.AddItem (graphicsItem_profileItemMesh);
                                GraphicsItem graphicsItem_profileItemMeshCollection = this.GetProfileItemMeshCollection ();
                                if (graphicsItem_profileItemMeshCollection != null) graphicsEntity.AddItem (graphicsItem_profileItemMeshCollection);
                            }
                            catch (Exception exc)
                            {
                                // Items added before the exception stay in the entity, so a caller
                                // can get partial graphics together with ModelingError.
                                graphicsEntity.ErrorType = EntityErrorType.ModelingError;
                                // The details text is the exception's type name, a space and its
                                // message.
                                graphicsEntity.ErrorDetails = exc.GetType () + " " + exc.Message;
                            }
                        }
                        else
                        {
                            // Reached when Width, Length or thickness is zero or negative.
                            graphicsEntity.ErrorType = EntityErrorType.InvalidDimensions;
                        }
                    }
                    else
                    {
                        // Reached only when the profile exists but its Type equals the default
                        // value.
                        graphicsEntity.ErrorType = EntityErrorType.ProfileNotManaged;
                    }
                    // The entity is returned on the success and the error paths alike; callers
                    // must check ErrorType to tell them apart.
                    return graphicsEntity;
                }
            }
            // Null means the item or its profile is missing.
            return null;
        }

        /// <summary>
        /// Get section path.
        /// </summary>
        /// <returns>Plate section path</returns>
        internal ValvoNia.Cad.Geometry.Geometry3D.Path3D GetSectionPath ()
        {
            // Stays null unless the item and profile pass the size checks below.
            ValvoNia.Cad.Geometry.Geometry3D.Path3D path = null;
            if (this.profileItem != null)
            {
                // Same positive-size rule as GetGraphicsEntity, with an extra null check on
                // profile because this method can be called on its own.
                if (this.profileItem.Width > 0 && this.profileItem.Length > 0 && this.profile != null && this.profile.GetThickness () > 0)
                {
                    // The section path is taken from the profile item itself; this manager only
                    // decides whether it is requested.
                    return this.profileItem.GetDefaultSection (true);
                }
            }
            return path;
        }

        /// <summary>
        /// Get section face.
        /// </summary>
        /// <returns>Plate section face</returns>
        internal ValvoNia.Cad.Geometry.Geometry3D.Face3D GetSectionFace ()
        {
            // A null path from GetSectionPath passes through as a null face.
            ValvoNia.Cad.Geometry.Geometry3D.Path3D path = this.GetSectionPath ();
            if (path != null)
            {
                // The path is rounded to 0.01 before the face is built, so the face uses the
                // rounded coordinates.
                path.Round (0.01);
                return new ValvoNia.Cad.Geometry.Geometry3D.Face3D (path);
            }
            return null;
        }

        /// <summary>
        /// Get default contour path.
        /// </summary>
        /// <param name="precision">Precision</param>
        /// <returns>Plate default contour path</returns>
        internal Path3D GetDefaultContourPath (Double precision = 0.01)
        {
            // Null is returned when the item, the profile or a positive size is missing.
            Path3D path = null;
            if (this.profileItem != null)
            {
                // Width, Length and thickness must all be greater than zero for a contour to be
                // built.
                if (this.profileItem.Width > 0 && this.profileItem.Length > 0 && this.profile != null && this.profile.GetThickness () > 0)
                {
                    // The four segments form a closed rectangle in the plane Z = thickness / 2:
                    // with Width 200, Length 1000 and thickness 10 the corners are (0,0), (0,200),
                    // (1000,200) and (1000,0), all at Z = 5.
                    path = new ValvoNia.Cad.Geometry.Geometry3D.Path3D (
                    new List<ICurve3D> ()
                    {
                        new Segment3D (0, 0, profile.GetThickness () / 2, 0, profileItem.Width, profile.GetThickness () / 2),
                        new Segment3D (0, profileItem.Width, profile.GetThickness () / 2, profileItem.Length, profileItem.Width, profile.GetThickness () / 2),
                        new Segment3D (profileItem.Length, profileItem.Width, profile.GetThickness () / 2, profileItem.Length, 0, profile.GetThickness () / 2),
                        new Segment3D (profileItem.Length, 0, profile.GetThickness () / 2, 0, 0, profile.GetThickness () / 2),
                    });
                    // Rounding uses the caller's precision, 0.01 when none is given.
                    path.Round (precision);
                }
            }
            return path;
        }

        /// <summary>
        /// Get default contour face.
        /// </summary>
        /// <param name="precision">Precision</param>
        /// <returns>Plate default contour face</returns>
        internal Face3D GetDefaultContourFace (Double precision = 0.01)
        {
            // The precision is handed on to the path, so the face is built from already rounded
            // coordinates.
            Path3D path = this.GetDefaultContourPath (precision);
            if (path != null)
            {
                return new Face3D (path);
            }
            return null;
        }

        /// <summary>
        /// Get cutter solids.
        /// </summary>
        /// <param name="precision">Precision.</param>
        /// <returns>Profile item cutter solids</returns>
        internal override List<ToolingSolid> GetToolingSolids (Double precision = 1e-06)
        {
            // Returns null when the item, its ItemCam3D or the profile cannot be found.
            if (this.profileItem != null)
            {
                if (this.profileItem.ItemCam3D != null) 
                {
                    // The profile is looked up again here and the field is overwritten, so these
                    // solids use the current profile even if it changed after construction.
                    this.profile = this.profileItem.ItemCam3D.BaseData.Profiles.GetItemById (this.profileItem.ProfileId);
                    if (this.profile != null)
                    {
                        // The list always holds two solids: the front-web cutter first and the
                        // back-web cutter second.
                        List<ToolingSolid> cutterSolidList = new List<ToolingSolid> ();

                        // Web thickness drives both the Z position of the rectangles and the
                        // extrusion depth; the item's Width and Length fix the rectangle in X and
                        // Y.
                        Double webThickness = this.profile.GetWebThickness (false);

                        //Front
                        ToolingSolid fCutterSolid = new ToolingSolid (PartPlane.FrontWeb);
                        // ToolingType All is set on both cutters.
                        fCutterSolid.ToolingType = ToolingSolidType.All;
                        ExtrudedSolid fCutterExtrudedSolid = new ExtrudedSolid ();
                        // The front face lies at Z = +webThickness / 2 and is pushed by
                        // -webThickness: with webThickness 10 the slab runs from Z = 5 down to Z =
                        // -5.
                        fCutterExtrudedSolid.Extrusion = new Vector3D (0, 0, - webThickness);
                        Path3D fPath = new Path3D ();
                        // The rectangle spans X from 0 to Length and Y from 0 to Width, the same
                        // footprint as the default contour.
                        fPath.Curves.Add (new Segment3D (0, profileItem.Width, webThickness / 2, profileItem.Length, profileItem.Width, webThickness / 2));
                        fPath.Curves.Add (new Segment3D (profileItem.Length, profileItem.Width, webThickness / 2, profileItem.Length, 0, webThickness / 2));
                        fPath.Curves.Add (new Segment3D (profileItem.Length, 0, webThickness / 2, 0, 0, webThickness / 2));
                        fPath.Curves.Add (new Segment3D (0, 0, webThickness / 2 , 0, profileItem.Width, webThickness / 2));
                        // Face and extrusion are rounded to the given precision, 1e-06 by default,
                        // once the face has been built.
                        fCutterExtrudedSolid.Face = new Face3D (fPath);
                        fCutterExtrudedSolid.Face.Round (precision);
                        fCutterExtrudedSolid.Extrusion.Round (precision);
                        fCutterSolid.Solid = fCutterExtrudedSolid;
                        cutterSolidList.Add (fCutterSolid);

                        //Back
                        ToolingSolid bCutterSolid = new ToolingSolid (PartPlane.BackWeb);
                        // The back cutter mirrors the front: its face lies at Z = -webThickness /
                        // 2 and it extrudes toward +Z.
                        bCutterSolid.ToolingType = ToolingSolidType.All;
                        ExtrudedSolid bCutterExtrudedSolid = new ExtrudedSolid ();
                        // With webThickness 10 the back slab runs from Z = -5 up to Z = 5, the
                        // same volume as the front slab but tagged with PartPlane.BackWeb.
                        bCutterExtrudedSolid.Extrusion = new Vector3D (0, 0, profile.GetWebThickness (false));
                        Path3D bPath = new Path3D ();
                        // Same rectangle as the front path, only at the negative Z offset.
                        bPath.Curves.Add (new Segment3D (0, profileItem.Width, - webThickness / 2, profileItem.Length, profileItem.Width, - webThickness / 2));
                        bPath.Curves.Add (new Segment3D (profileItem.Length, profileItem.Width, - webThickness / 2, profileItem.Length, 0, - webThickness / 2));
                        bPath.Curves.Add (new Segment3D (profileItem.Length, 0, - webThickness / 2, 0, 0, - webThickness / 2));
                        bPath.Curves.Add (new Segment3D (0, 0, - webThickness / 2, 0, profileItem.Width, - webThickness / 2));
                        bCutterExtrudedSolid.Face = new Face3D (bPath);
                        bCutterExtrudedSolid.Face.Round (precision);
                        bCutterExtrudedSolid.Extrusion.Round (precision);
                        bCutterSolid.Solid = bCutterExtrudedSolid;
                        cutterSolidList.Add (bCutterSolid);
 
                        // The front cutter comes first in the returned list and the back cutter
                        // second.
                        return cutterSolidList;
                    }
                }
            }
            // Null tells the caller that no profile could be resolved for the item.
            return null;
        }

        /// <summary>
        /// Get cutter solids.
        /// </summary>
        /// <param name="precision">Precision.</param>
        /// <param name="edgeGap">Edge gap.</param>
        /// <param name="wsGap">Web section gap.</param>
        /// <returns>Profile item cutter solids</returns>
        internal override List<ToolingSolid> GetToolingSolids (Double precision = 1e-06, Double edgeGap = 0, Double wsGap = 0)
        {
            if (this.profileItem != null)
            {
                if (this.profileItem.ItemCam3D != null) 
                {
                    // As in the other overload, the profile is fetched again and stored in the
                    // field before any geometry is built.
                    this.profile = this.profileItem.ItemCam3D.BaseData.Profiles.GetItemById (this.profileItem.ProfileId);
                    if (this.profile != null)
                    {
                        List<ToolingSolid> cutterSolidList = new List<ToolingSolid> ();

                        Double webThickness = this.profile.GetWebThickness (false);
                        // Only edgeGap shrinks the rectangle along X (Length); the larger of
                        // edgeGap and wsGap shrinks it along Y (Width).
                        Double gap = Math.Max (edgeGap, wsGap);

                        //Front
                        ToolingSolid fCutterSolid = new ToolingSolid (PartPlane.FrontWeb);
                        fCutterSolid.ToolingType = ToolingSolidType.All;
                        ExtrudedSolid fCutterExtrudedSolid = new ExtrudedSolid ();
                        // Same depth and direction as the front cutter without gaps: from Z =
                        // +webThickness / 2 down through the whole web.
                        fCutterExtrudedSolid.Extrusion = new Vector3D (0, 0, - webThickness);
                        Path3D fPath = new Path3D ();
                        // Example: Length 1000, Width 200, edgeGap 2 and wsGap 5 give gap 5, so
                        // the rectangle spans X 2 to 998 and Y 5 to 195.
                        fPath.Curves.Add (new Segment3D (0 + edgeGap, profileItem.Width - gap, webThickness / 2, profileItem.Length - edgeGap, profileItem.Width - gap, webThickness / 2));
                        // The four segments keep the same corner order as the overload without
                        // gaps, only moved inward by the gaps.
                        fPath.Curves.Add (new Segment3D (profileItem.Length - edgeGap, profileItem.Width - gap, webThickness / 2, profileItem.Length - edgeGap, 0 + gap, webThickness / 2));
                        fPath.Curves.Add (new Segment3D (profileItem.Length - edgeGap, 0 + gap, webThickness / 2, 0 + edgeGap, 0 + gap, webThickness / 2));
                        fPath.Curves.Add (new Segment3D (0 + edgeGap, 0 + gap, webThickness / 2 , 0 + edgeGap, profileItem.Width - gap, webThickness / 2));
                        fCutterExtrudedSolid.Face = new Face3D (fPath);
                        fCutterExtrudedSolid.Face.Round (precision);
                        fCutterExtrudedSolid.Extrusion.Round (precision);
                        fCutterSolid.Solid = fCutterExtrudedSolid;
                        cutterSolidList.Add (fCutterSolid);

                        //Back
                        ToolingSolid bCutterSolid = new ToolingSolid (PartPlane.BackWeb);
                        bCutterSolid.ToolingType = ToolingSolidType.All;
                        ExtrudedSolid bCutterExtrudedSolid = new ExtrudedSolid ();
                        // Back-web cutter extrudes toward +Z from Z = -webThickness / 2, matching
                        // the front slab's volume.
                        bCutterExtrudedSolid.Extrusion = new Vector3D (0, 0, profile.GetWebThickness (false));
                        Path3D bPath = new Path3D ();
                        // Same inset rectangle as the front path, at the negative Z offset.
                        bPath.Curves.Add (new Segment3D (0 + edgeGap, profileItem.Width - gap, - webThickness / 2, profileItem.Length - edgeGap, profileItem.Width - gap, - webThickness / 2));
                        bPath.Curves.Add (new Segment3D (profileItem.Length - edgeGap, profileItem.Width - gap, - webThickness / 2, profileItem.Length - edgeGap, 0 + gap, - webThickness / 2));
                        bPath.Curves.Add (new Segment3D (profileItem.Length - edgeGap, 0 + gap, - webThickness / 2, 0 + edgeGap, 0 + gap, - webThickness / 2));
                        bPath.Curves.Add (new Segment3D (0 + edgeGap, 0 + gap, - webThickness / 2 , 0 + edgeGap, profileItem.Width - gap, - webThickness / 2));
                        bCutterExtrudedSolid.Face = new Face3D (bPath);
                        bCutterExtrudedSolid.Face.Round (precision);
                        bCutterExtrudedSolid.Extrusion.Round (precision);
                        bCutterSolid.Solid = bCutterExtrudedSolid;
                        cutterSolidList.Add (bCutterSolid);

                        // As in the overload without gaps, the list holds the front cutter and
                        // then the back cutter.
                        return cutterSolidList;
                    }
                }
            }
            return null;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Get profile item solid from section face.
        /// </summary>
        /// <returns>Profile item real solid</returns>
        protected override GraphicsItem GetRealProfileItemSolid ()
        {
            // Plates supply no real solid; GetGraphicsEntity does not call this method.
            return null;
        }

        /// <summary>
        /// Get profile item solid from section face.
        /// </summary>
        /// <returns>Profile item fast solid</returns>
        protected override GraphicsItem GetFastProfileItemSolid ()
        {
            // Needs both the item and a resolved profile; otherwise no solid item is made.
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    //Create graphics item
                    GraphicsItem graphicsItem = new GraphicsItem (GraphicsType.FastProfileItemSolid);

                    //Create data
                    SolidData solidData = null;
                    // Only Width and Length are checked here; thickness is checked by
                    // GetGraphicsEntity before this method is called.
                    if (this.profileItem.Width > 0 && this.profileItem.Length > 0)
                    {
                        solidData = new SolidData ();
                        //Item data
                        solidData.ItemData = new ItemData (ObjectType.ProfileItem, EntityType.ProfileItem);
                        // Item data and element data both carry the item's Id; the element subtype
                        // marks the solid as a plate item.
                        solidData.ItemData.Id = this.profileItem.Id;
                        solidData.ItemData.Precision = PrecisionType.None;
                        //Element data
                        solidData.ElementData = new ElementData (ElementType.ProfileItem, ElementSubtype.PlateProfileItem);
                        solidData.ElementData.Id = this.profileItem.Id;
                        //Extruded solid
                        ExtrudedSolid extrudedSolid = new ExtrudedSolid ();
                        // The section face is extruded along +X by the item's Length, so a Length
                        // of 1000 yields a solid from X = 0 to X = 1000 from a section at X = 0.
                        extrudedSolid.Extrusion = new Vector3D (this.profileItem.Length, 0, 0);
                        // A null section face leaves Face null; the item is then accepted or
                        // refused by SetGraphicsData below.
                        extrudedSolid.Face = GetSectionFace ();
                        solidData.Solid = extrudedSolid;
                    }
                    else
                    {
                        // A zero or negative Width or Length gives no item instead of an empty
                        // one.
                        return null;
                    }
                    //Set data
                    if (graphicsItem.SetGraphicsData (solidData))
                    {
                        // The item is returned only when SetGraphicsData accepts the data; a
                        // refusal falls through to null.
                        return graphicsItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get profile item extrusion.
        /// </summary>
        /// <returns>Profile item extrusion</returns>
        protected override GraphicsItem GetProfileItemExtrusion ()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    //Create graphics item
                    GraphicsItem graphicsItem = new GraphicsItem (GraphicsType.ProfileItemExtrusion);
                    //Create data
                    ExtrusionData extrusionData = null;
                    // Only Length is checked; this item stores just the extrusion vector and no
                    // section.
                    if (this.profileItem.Length > 0)
                    {
                        extrusionData = new ExtrusionData ();
                        //Item data
                        extrusionData.ItemData = new ItemData (ObjectType.ProfileItem, EntityType.ProfileItem);
                        // The extrusion item carries the item's Id and no precision setting, like
                        // the solid items.
                        extrusionData.ItemData.Id = this.profileItem.Id;
                        extrusionData.ItemData.Precision = PrecisionType.None;
                        //Extrusion

                        extrusionData.Vector = new Vector3D (this.profileItem.Length, 0, 0);
                    }
                    else
                    {
                        // Zero or negative Length yields no extrusion item.
                        return null;
                    }
                    //Set data
                    if (graphicsItem.SetGraphicsData (extrusionData))
                    {
                        // A refused SetGraphicsData call falls through to null.
                        return graphicsItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get profile item mesh.
        /// </summary>
        /// <returns>Profile item mesh</returns>
        protected override GraphicsItem GetProfileItemMesh ()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    //Create graphics item
                    GraphicsItem graphicsItem = new GraphicsItem (GraphicsType.ProfileItemMesh);
                    //Create data
                    MeshData meshData = null;
                    //Get fast profile item solid
                    if (this.graphicsEntity != null)
                    {
                        // Reads the solid that GetFastProfileItemSolid produced and
                        // GetGraphicsEntity already added; called earlier, this lookup finds
                        // nothing and no mesh is made.
                        GraphicsItem graphicsItem_fastProfileItemSolid = this.graphicsEntity.GetItem (GraphicsType.FastProfileItemSolid);
                        if (graphicsItem_fastProfileItemSolid != null)
                        {
                            // Length is checked again so that no mesh is built for a zero-length
                            // extrusion.
                            if (profileItem.Length > 0)
                            {
                                //Get solid data
                                SolidData solidData = graphicsItem_fastProfileItemSolid.GetSolidData ();
                                // A solid data object whose Solid is null produces no mesh.
                                if (solidData.Solid != null)
                                {
                                    //Convert solid to mesh
                                    meshData = solidData.Solid.ConvertToMesh (0.5);
                                    // The mesh is made with a tolerance of 0.5; a null result
                                    // leaves meshData null and the method returns null.
                                    if (meshData != null)
                                    {
                                        //Update element data from solid data element data
                                        meshData.ElementData = (ElementData) solidData.ElementData.Clone ();
                                        //Item data
                                        meshData.ItemData = new ItemData (ObjectType.ProfileItem, EntityType.ProfileItem);
                                        // Item data is built new instead of copied, while element
                                        // data is a clone, so the mesh does not share that object
                                        // with the solid.
                                        meshData.ItemData.Id = this.profileItem.Id;
                                        meshData.ItemData.Precision = PrecisionType.None;
                                    }
                                }
                            }
                        }
                    }
                    //Set data
                    if (meshData != null)
                    {
                        // The mesh item is returned only when meshData exists and SetGraphicsData
                        // accepts it.
                        if (graphicsItem.SetGraphicsData (meshData))
                        {
                            return graphicsItem;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get profile item solid from section face.
        /// </summary>
        /// <returns>Profile item real solid collection</returns>
        protected override GraphicsItem GetRealProfileItemSolidCollection ()
        {
            // Plates supply no real solid collection; GetGraphicsEntity does not call this method.
            return null;
        }

        /// <summary>
        /// Get profile item solid from section face.
        /// </summary>
        /// <returns>Profile item fast solid collection</returns>
        protected override GraphicsItem GetFastProfileItemSolidCollection ()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    // Zero or negative Length gives no collection at all.
                    if (this.profileItem.Length > 0)
                    {
                        List<GraphicsItem> graphicsItemList = new List<GraphicsItem> ();
                        //Get contour
                        List<Face3D> faceList = profile.GetContours (false, 0.01);
                        // A null or empty contour list leaves the temporary list empty, and the
                        // method then returns null.
                        if (faceList != null)
                        {
                            if (faceList.Count > 0)
                            {
                                // One temporary graphics item is made for each contour face, so
                                // the collection has as many solids as there are non-null faces
                                // that SetGraphicsData accepts.
                                foreach (Face3D face in faceList)
                                {
                                    //Create graphics item
                                    GraphicsItem graphicsItem = new GraphicsItem (GraphicsType.FastProfileItemSolid);
                                    //Create data
                                    SolidData solidData = null;
                                    // A null face is skipped: its graphics item gets no data and
                                    // is not added to the list.
                                    if (face != null)
                                    {
                                        solidData = new SolidData ();
                                        //Item data
                                        solidData.ItemData.Id = this.profileItem.Id;
                                        solidData.ItemData.ObjectType = ObjectType.ProfileItem;
                                        solidData.ItemData.EntityType = EntityType.ProfileItem;
                                        solidData.ItemData.Precision = PrecisionType.None;
                                        //Element data
                                        solidData.ElementData = new ElementData (ElementType.ProfileItem, ElementSubtype.PlateProfileItem);
                                        solidData.ElementData.Id = this.profileItem.Id;
                                        //Extruded solid
                                        ExtrudedSolid extrudedSolid = new ExtrudedSolid ();
                                        // As in GetFastProfileItemSolid, the extrusion runs along
                                        // +X by the item's Length.
                                        extrudedSolid.Extrusion = new Vector3D (this.profileItem.Length, 0, 0);
                                        // Each solid extrudes the face from GetSectionFace; the
                                        // contour face from the loop only decides whether an entry
                                        // is made.
                                        extrudedSolid.Face = GetSectionFace ();
                                        solidData.Solid = extrudedSolid;
                                        //Metadata
                                        solidData.Solid.Metadata = this.profileItem.Cam3DMetadata;
                                    }
                                    //Set data
                                    if (solidData != null)
                                    {
                                        // Only data that SetGraphicsData accepts reaches the list;
                                        // refused items are left out.
                                        if (graphicsItem.SetGraphicsData (solidData))
                                        {
                                            // Items kept here are temporary: their solid data is
                                            // moved into the collection below and they are then
                                            // disposed.
                                            graphicsItemList.Add (graphicsItem);
                                        }
                                    }
                                }
                            }
                        }
                        //Create solid collection
                        if (graphicsItemList != null)
                        {
                            // With no accepted solids, the method returns null instead of an empty
                            // collection.
                            if (graphicsItemList.Count > 0)
                            {
                                // The collection item has type FastProfileItemSolids, which
                                // GetProfileItemMeshCollection later looks up in graphicsEntity.
                                GraphicsItem graphicsItem = new GraphicsItem (GraphicsType.FastProfileItemSolids);
                                SolidCollectionData solidCollectionData = new SolidCollectionData ();
                                //Item data
                                solidCollectionData.ItemData.ObjectType = ObjectType.ProfileItem;
                                solidCollectionData.ItemData.EntityType = EntityType.ProfileItem;
                                solidCollectionData.ItemData.Precision = PrecisionType.None;
                                //Add solid to collection
                                foreach (GraphicsItem gi in graphicsItemList)
                                {
                                    // The solid data is read from each temporary item before that
                                    // item is disposed on the next line.
                                    solidCollectionData.Solids.Add (gi.GetSolidData ());
                                    // Disposing the temporary items after copying their data
                                    // leaves the collection as the only holder of that solid data.
                                    gi.Dispose ();
                                }
                                // GraphicsData is assigned directly here, without SetGraphicsData,
                                // so no acceptance check is made for the collection.
                                graphicsItem.GraphicsData = solidCollectionData;
                                // Returned with no Id set on the collection's item data; each
                                // contained solid carries the item's Id.
                                return graphicsItem;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get profile item mesh.
        /// </summary>
        /// <returns>Profile item mesh collection</returns>
        protected override GraphicsItem GetProfileItemMeshCollection ()
        {
            if (this.profileItem != null)
            {
                if (this.profile != null)
                {
                    // Zero or negative Length gives no mesh collection.
                    if (this.profileItem.Length > 0)
                    {
                        List<GraphicsItem> graphicsItemList = new List<GraphicsItem> ();
                        //Get fast profile item solids
                        if (this.graphicsEntity != null)
                        {
                            // Reads the solid collection added by
                            // GetFastProfileItemSolidCollection; if that call returned null, no
                            // meshes are produced and the method returns null.
                            GraphicsItem graphicsItem_fastProfileItemSolids = this.graphicsEntity.GetItem (GraphicsType.FastProfileItemSolids);
                            if (graphicsItem_fastProfileItemSolids != null)
                            {
                                //Get solid collection data
                                SolidCollectionData solidCollectionData = graphicsItem_fastProfileItemSolids.GetSolidCollectionData ();
                                if (solidCollectionData != null)
                                {
                                    // The count check reads SolidList, and the null-conditional
                                    // makes a null list count as empty.
                                    if (solidCollectionData.SolidList?.Count > 0)
                                    {
                                        // One mesh item is attempted for each solid data entry in
                                        // the collection's Solids.
                                        foreach (SolidData solidData in solidCollectionData.Solids)
                                        {
                                            //Create graphics item
                                            GraphicsItem graphicsItem = new GraphicsItem (GraphicsType.ProfileItemMesh);
                                            //Create data
                                            MeshData meshData = null;
                                            if (solidData != null)
                                            {
                                                if (solidData.Solid != null)
                                                {
                                                    // Solids with no curves are skipped and give no
                                                    // mesh.
                                                    if (solidData.Solid.NbCurves > 0)
                                                    {
                                                        //Convert solid to mesh
                                                        meshData = solidData.Solid.ConvertToMesh (0.5);
                                                        if (meshData != null)
                                                        {
                                                            //Update element data from solid data element data
                                                            meshData.ElementData = (ElementData) solidData.ElementData.Clone ();
                                                            //Item data
                                                            meshData.ItemData.Id = this.profileItem.Id;
                                                            meshData.ItemData.ObjectType = ObjectType.ProfileItem;
                                                            meshData.ItemData.EntityType = EntityType.ProfileItem;
                                                            meshData.ItemData.Precision = PrecisionType.None;
                                                        }
                                                    }
                                                }
                                            }
                                            //Set data
                                            if (meshData != null)
                                            {
                                                // Only meshes accepted by SetGraphicsData go into
                                                // the list.
                                                if (graphicsItem.SetGraphicsData (meshData))
                                                {
                                                    graphicsItemList.Add (graphicsItem);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //Create mesh collection
                        if (graphicsItemList != null)
                        {
                            if (graphicsItemList.Count > 0)
                            {
                                // The collection item has type ProfileItemMeshes and holds one
                                // mesh per solid that produced a mesh.
                                GraphicsItem graphicsItem = new GraphicsItem (GraphicsType.ProfileItemMeshes);
                                MeshCollectionData meshCollectionData = new MeshCollectionData ();
                                //Item data
                                meshCollectionData.ItemData.ObjectType = ObjectType.ProfileItem;
                                meshCollectionData.ItemData.EntityType = EntityType.ProfileItem;
                                meshCollectionData.ItemData.Precision = PrecisionType.None;
                                //Add mesh to collection
                                foreach (GraphicsItem gi in graphicsItemList)
                                {
                                    // The mesh data is read from each temporary item before that
                                    // item is disposed.
                                    meshCollectionData.Meshes.Add (gi.GetMeshData ());
                                    gi.Dispose ();
                                }
                                // Assigned directly, like the solid collection, without
                                // SetGraphicsData.
                                graphicsItem.GraphicsData = meshCollectionData;
                                return graphicsItem;
                            }
                        }
                    }
                }
            }
            // Null means no solid collection was found, or none of its solids produced a mesh.
            return null;
        }

        #endregion
    }
}
