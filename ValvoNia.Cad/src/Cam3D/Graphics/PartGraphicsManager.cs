/*
 * Builds the displayable graphics for one part by gathering items from the part, its cam data, its
 * profile item and its toolings into a PartGraphics entity, which is then wrapped in a PartObject.
 * GetGraphicsObject is the entry point. It first refreshes the profileItem field, and
 * GetGraphicsEntity then reads that field to build the entity, adding every helper result that is
 * not null. Failures are not passed to the caller; they are recorded on the entity as an error
 * type and details, and later stages check that error before adding more.
 * GetDifferentialGraphicsObject starts from an earlier PartObject and overlays tooling changes, so
 * removed, updated and added solids can be shown apart. Dispose releases the graphics objects the
 * manager created and drops its references.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Base.Enums;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;

namespace ValvoNia.Cad.Cam3D.Graphics
{
    using GraphicsType = Jalvavel.Graphics.GraphicsType;
    /// <summary>
    /// Class PartGraphicsManager. This class cannot be inherited.
    /// Implements the <see cref="ValvoNia.Cad.Cam3D.Graphics.GraphicsManager" />
    /// </summary>
    /// <seealso cref="ValvoNia.Cad.Cam3D.Graphics.GraphicsManager" />
    internal sealed partial class PartGraphicsManager : GraphicsManager
    {
        #region Fields

        /// <summary>
        /// The part whose graphics are built. It is set once in the constructor, and the public
        /// entry points do nothing and return null while it is null.
        /// </summary>
        private ValvoNia.Cad.Cam3D.ProjectStructure.Part part = null;

        /// <summary>
        /// Profile item of the part. GetGraphicsObject and GetDifferentialGraphicsObject refresh it
        /// before building, and GetGraphicsEntity returns null without building anything while it
        /// is still null.
        /// </summary>
        private ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem profileItem = null;

        private ValvoNia.Cad.Cam3D.BaseData.Profile profile = null;

        private ValvoNia.Cad.Cam3D.Toolings.PartToolings partToolings = null;

        private List<ValvoNia.Cad.Cam3D.Toolings.PartHoleProperties> partHolePropertiesList = null;

        /// <summary>
        /// Graphics of the profile item, fetched by GetGraphicsEntity. Their error state decides
        /// whether the part's own solids are built or the profile item's error is copied onto the
        /// part.
        /// </summary>
        private ProfileItemObject profileItemGraphics = null;

        /// <summary>
        /// Result of GetGraphicsObject. It wraps the entity that GetGraphicsEntity returns, so both
        /// fields refer to the same graphics after a build.
        /// </summary>
        private PartObject partGraphics = null;

        /// <summary>
        /// Entity that GetGraphicsEntity fills item by item. It is replaced with a new instance on
        /// each build.
        /// </summary>
        private PartGraphics partGraphicsEntity = null;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PartGraphicsManager" /> class.
        /// </summary>
        /// <param name="part">The part.</param>
        internal PartGraphicsManager(ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            // Only the part is stored here; no graphics are built until GetGraphicsObject or
            // GetDifferentialGraphicsObject is called.
            this.part = part;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // Data references are only dropped, while the three graphics objects below are
            // disposed first, each guarded so a manager that never built graphics can still be
            // disposed.
            part = null;
            profileItem = null;
            profile = null;
            partToolings = null;
            partHolePropertiesList = null;

            if (profileItemGraphics != null)
            {
                profileItemGraphics.Dispose();
            }

            profileItemGraphics = null;

            if (partGraphics != null)
            {
                partGraphics.Dispose();
            }

            partGraphics = null;

            if (partGraphicsEntity != null)
            {
                partGraphicsEntity.Dispose();
            }

            partGraphicsEntity = null;

            // The base cleanup runs last, after this class has released its own objects.
            base.Dispose();
        }

        /// <summary>
        /// Gets the graphics object.
        /// </summary>
        /// <returns>GraphicsObject.</returns>
        internal override GraphicsObject GetGraphicsObject()
        {
            // Graphics are built only for a part that has an ItemCam3D; otherwise null is returned
            // and no field is touched.
            if ((part != null) && (part.ItemCam3D != null))
            {
                // This must run before GetGraphicsEntity, which reads the profileItem field and
                // returns null while it is null.
                profileItem = part.GetProfileItem();

                if (profileItem != null)
                {
                    partGraphics = new PartObject(GetGraphicsEntity() as PartGraphics);

                    // A part that built without error but has neither a complete fast solid with
                    // mesh nor a brep is marked EmptyGraphics. For example, with a fast solid
                    // present, Mesh null and no brep, the error type becomes EmptyGraphics; with a
                    // brep present it stays None.
                    if (partGraphics.Part != null)
                    {
                        if ((partGraphics.Part.ErrorType == EntityErrorType.None) && (partGraphics.Part.FastPartProfileSolid == null || partGraphics.Part.Mesh == null) && partGraphics.Part.PartProfileBrep == null)
                        {
                            partGraphics.Part.ErrorType = EntityErrorType.EmptyGraphics;
                        }
                    }

                    // The item from GetWithToolings is added after the empty check, so that check
                    // sees only the items GetGraphicsEntity added.
                    var graphicsItem = GetWithToolings();

                    if (graphicsItem != null)
                    {
#pragma warning disable CS0618
                        // CS0618 is the compiler's obsolete-member warning, suppressed around this
                        // AddItem overload on the part graphics.
                        partGraphics.Part.AddItem(graphicsItem);
#pragma warning restore CS0618
                    }

                    return partGraphics;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the graphics entity.
        /// </summary>
        /// <returns>EntityGraphics.</returns>
        internal override EntityGraphics GetGraphicsEntity()
        {
            // This needs both the part and the profileItem field set beforehand; without them it
            // returns null and leaves the other fields unchanged.
            if (part != null)
            {
                if (profileItem != null)
                {
                    // These fields are filled before anything is built because the item helpers
                    // called below read them from the fields rather than from parameters.
                    profile = profileItem.GetProfile();

                    profileItemGraphics = profileItem.GetGraphics(false);
                    partToolings = part.GetToolings();
                    partGraphicsEntity = new PartGraphics();

                    try
                    {
                        // First stage: cam data that reports errors sets CamConversionError, and
                        // then the origin, cam 3D and cam items are skipped. Any exception here is
                        // turned into ModelingError.
                        Cad.Cam3D.PartData.PartCam camData = part.GetCam();

                        if (camData != null)
                        {
                            if (camData.HasErrors)
                            {
                                partGraphicsEntity.ErrorType = EntityErrorType.CamConversionError;
                            }
                        }

                        if (partGraphicsEntity.ErrorType == EntityErrorType.None)
                        {
                            var positionGraphicsItem = GetOriginGraphics();

                            if (positionGraphicsItem != null)
                            {
                                partGraphicsEntity.AddItem(positionGraphicsItem);
                            }

                            var slopeGraphicsItem = GetCam3DGraphics();

                            if (slopeGraphicsItem != null)
                            {
                                partGraphicsEntity.AddItem(slopeGraphicsItem);
                            }

                            var highGraphicsItem = GetCam();

                            if (highGraphicsItem != null)
                            {
                                partGraphicsEntity.AddItem(highGraphicsItem);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        partGraphicsEntity.ErrorType = EntityErrorType.ModelingError;
                        // The details combine the exception type and message, for example
                        // "System.NullReferenceException : Object reference not set to an instance
                        // of an object."
                        partGraphicsEntity.ErrorDetails = e.GetType() + " : " + e.Message;
                    }

                    // Second stage: the part's own solids are built only when the first stage left
                    // no error and the profile item graphics exist without an error of their own.
                    if (profileItemGraphics != null)
                    {
                        if (profileItemGraphics.ProfileItem != null)
                        {
                            if (partGraphicsEntity.ErrorType == EntityErrorType.None)
                            {
                                if (profileItemGraphics.ProfileItem.ErrorType == EntityErrorType.None)
                                {
                                    try
                                    {
                                        // These two items are added whether or not the analysis is
                                        // still Pending.
                                        var profileItemPartGraphicsItem = GetPartFastProfileItemSolid();

                                        if (profileItemPartGraphicsItem != null)
                                        {
                                            partGraphicsEntity.AddItem(profileItemPartGraphicsItem);
                                        }

                                        var profileItemBrepPartGraphicsItem = GetGeometriesGraphics();

                                        if (profileItemBrepPartGraphicsItem != null)
                                        {
                                            partGraphicsEntity.AddItem(profileItemBrepPartGraphicsItem);
                                        }

                                        // The remaining profile, tooling, mesh and legend items are
                                        // added only when the part analysis is something other
                                        // than Pending. While Pending, the part shows only the
                                        // profile item part and brep items.
                                        if (part.Analysis != PartAnalysis.Pending)
                                        {
                                            var weldingGraphicsItem = GetPartRealProfileItemSolids();

                                            if (weldingGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(weldingGraphicsItem);
                                            }

                                            var profileItemSolidGraphicsItem = GetProfileItemSolidGraphicsItem();

                                            if (profileItemSolidGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(profileItemSolidGraphicsItem);
                                            }

                                            var finishingGraphicsItem = GetPartFastProfileItemSolids();

                                            if (finishingGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(finishingGraphicsItem);
                                            }

                                            var markingGraphicsItem = GetPartExtrusion();

                                            if (markingGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(markingGraphicsItem);
                                            }

                                            var ncConfigurationGraphicsItem = GetCadFileGraphics();

                                            if (ncConfigurationGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(ncConfigurationGraphicsItem);
                                            }

                                            var lineUpGraphicsItem = GetImageEMFGraphics();

                                            if (lineUpGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(lineUpGraphicsItem);
                                            }

                                            // In the non-Pending path this is the first of two
                                            // CreatePartErrorItem calls, because the call after
                                            // the branches runs as well.
                                            var undefinedSolidDataToolingGraphicsItem = CreatePartErrorItem();

                                            if (undefinedSolidDataToolingGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(undefinedSolidDataToolingGraphicsItem);
                                            }

                                            // Passing true with no modification map collects
                                            // tooling items as a plain list; each item is added on
                                            // its own.
                                            var toolingGraphicsItems = CollectToolingItems(true, null);

                                            if (toolingGraphicsItems != null)
                                            {
                                                foreach (var item in toolingGraphicsItems)
                                                {
                                                    partGraphicsEntity.AddItem(item);
                                                }
                                            }

                                            var pointsIndexGraphicsItem = GetPartRealProfileItemSolid();

                                            if (pointsIndexGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(pointsIndexGraphicsItem);
                                            }

                                            var endingIndexGraphicsItem = GetPartFastDeformedProfileSolid();

                                            if (endingIndexGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(endingIndexGraphicsItem);
                                            }

                                            var startingIndexGraphicsItem = GetPartDeformedExtrusion();

                                            if (startingIndexGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(startingIndexGraphicsItem);
                                            }

                                            // Like the tooling list, the deformed items are added
                                            // one by one, and a null list adds nothing.
                                            var troughHoleGraphicsItems = CollectDeformedItems();

                                            if (troughHoleGraphicsItems != null)
                                            {
                                                foreach (var item in troughHoleGraphicsItems)
                                                {
                                                    partGraphicsEntity.AddItem(item);
                                                }
                                            }

                                            var counterBoreGraphicsItem = GetPartMesh();

                                            if (counterBoreGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(counterBoreGraphicsItem);
                                            }

                                            var knockOutGraphicsItem = GetDeformedWithToolings();

                                            if (knockOutGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(knockOutGraphicsItem);
                                            }

                                            var partToolingsGraphicsItem = GetDeformedWithToolingsCollection();

                                            if (partToolingsGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(partToolingsGraphicsItem);
                                            }

                                            var partHolePropertiesGraphicsItem = DoCreateHoleLegendsItem();

                                            if (partHolePropertiesGraphicsItem != null)
                                            {
                                                partGraphicsEntity.AddItem(partHolePropertiesGraphicsItem);
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // An exception anywhere in this block keeps the items
                                        // already added before the throw and sets ModelingError
                                        // with "type : message" details, overwriting None.
                                        partGraphicsEntity.ErrorType = EntityErrorType.ModelingError;
                                        partGraphicsEntity.ErrorDetails = e.GetType() + " : " + e.Message;
                                    }
                                }
                                else
                                {
                                    // When the profile item itself has an error, only its geometry
                                    // item is shown, and its error type and details are copied
                                    // onto the part so the part reports the same failure.
                                    var profileItemError = GetGeometriesGraphics();

                                    if (profileItemError != null)
                                    {
                                        partGraphicsEntity.AddItem(profileItemError);
                                    }

                                    partGraphicsEntity.ErrorType = profileItemGraphics.ProfileItem.ErrorType;
                                    partGraphicsEntity.ErrorDetails = profileItemGraphics.ProfileItem.ErrorDetails;
                                }
                            }

                            // This runs after either branch and also when the first stage already
                            // set an error, as long as the profile item graphics and their
                            // ProfileItem exist.
                            var undefinedSolidDataGraphicsItem = CreatePartErrorItem();

                            if (undefinedSolidDataGraphicsItem != null)
                            {
                                partGraphicsEntity.AddItem(undefinedSolidDataGraphicsItem);
                            }
                        }
                    }

                    // The entity is returned even when it carries an error; callers read ErrorType
                    // rather than expecting null.
                    return partGraphicsEntity;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a copy of baseGraphic in which tooling solids whose ids are listed for removal or
        /// update are flagged Removed, and solids marked Added by CollectToolingItems are merged
        /// in. baseGraphic needs PartGraphics with its solid collections, and modifiedToolings maps
        /// each tooling type to the ids and operations changed under it.
        /// </summary>
        internal GraphicsObject GetDifferentialGraphicsObject(PartObject baseGraphic, Dictionary<ToolingType, Dictionary<int, GraphicsItemOperation>> modifiedToolings)
        {
            // profileItem is refreshed because CollectToolingItems and the other helpers read
            // it from the field.
            profileItem = part.GetProfileItem();

            PartObject differentialGraphicsObject = null;
            List<GraphicsItem> differentialToolings = null;

            Dictionary<Tuple<int, GraphicsItemOperation>, ToolingType> reverseModifiedToolings
                = new Dictionary<Tuple<int, GraphicsItemOperation>, ToolingType>();

            // basegraphic: original refinement
            differentialGraphicsObject = baseGraphic.Clone() as PartObject;
            // Setting the content type on the clone marks it as a differential view rather than a
            // full refinement.
            differentialGraphicsObject.ContentType = GraphicContentType.Differential;

            // Passing false with the modification map makes CollectToolingItems return items whose
            // solids carry differential types; only solids marked Added are merged into existing
            // items below.
            differentialToolings = CollectToolingItems(false, modifiedToolings);

            // We create a dictionary where the keys are the integer ids, so we can search the model differences directly.
            foreach (var key in modifiedToolings.Keys)
            {
                foreach (var id in modifiedToolings[key].Keys)
                {
                    // Only the (id, operation) pair is looked up later. Tuple compares by value,
                    // so a freshly built key matches. An id listed with the same operation under
                    // two tooling types makes Dictionary.Add throw ArgumentException. For example,
                    // {Hole: {7: Remove}} yields the key (7, Remove).
                    reverseModifiedToolings.Add(new Tuple<int, GraphicsItemOperation>(id, modifiedToolings[key][id]), key);
                }
            }

            var partGraphic = differentialGraphicsObject.PartGraphics.GetItems(GraphicsDataType.SolidCollection);
            if (partGraphic != null)
            {
                // mark the toolings that are listed as removed or updated.
                foreach (var graphicsItem in partGraphic)
                {
                    var solidCollection = graphicsItem.GetSolidCollectionData();
                    for (int index = 0; index < solidCollection.Solids.Count; index++)
                    {
                        // Inside this loop the local name part is the solid's ElementData, which
                        // shadows the part field.
                        ElementData part = solidCollection.Solids[index].ElementData;
                        if (part.Type == ElementType.Tooling)
                        {
                            // Update counts as removal here, so an updated tooling's solid from
                            // baseGraphic is flagged Removed. For example, id 7 with Update flags
                            // the solid with id 7, while an id listed only with Add is left as it
                            // is.
                            if  (reverseModifiedToolings.ContainsKey(new Tuple<int, GraphicsItemOperation>(part.Id, GraphicsItemOperation.Remove))
                                || reverseModifiedToolings.ContainsKey(new Tuple<int, GraphicsItemOperation>(part.Id, GraphicsItemOperation.Update)))
                            {
                                part.DifferentialType = DifferentialType.Removed;
                            }
                        }
                    }
                }
            }

            // add the new graphics items, or append the added solids to the existing ones.
            foreach (var graphicsItem in differentialToolings)
            {
                // A graphics type the copy does not have yet is added whole, with all its solids,
                // whatever their differential type.
                if (!differentialGraphicsObject.PartGraphics.GraphicsItems.ContainsKey(graphicsItem.GraphicsType))
                {
                    differentialGraphicsObject.PartGraphics.AddItem(graphicsItem);
                }
                else
                {
                    // contains the same graphics type
                    foreach (var element in graphicsItem.GetSolidCollectionData().Solids)
                    {
                        // For a type the copy already has, only solids marked Added are appended.
                        // Other solids of that item are skipped, because the copy already holds
                        // the base versions.
                        if (element.ElementData.DifferentialType == DifferentialType.Added)
                        {
                            differentialGraphicsObject.PartGraphics.GraphicsItems[graphicsItem.GraphicsType].GetSolidCollectionData().Solids.Add(element);
                        }
                    }
                }
            }

            return differentialGraphicsObject;
        }

        /// <summary>
        /// Builds a part-level solid from the profile item's RealProfileItemSolid item. The solid
        /// data is retagged as a Part object and entity with the part's id, coloured gray, and
        /// placed in a new RealPartProfileSolid item. Returns null when any field is missing, the
        /// source item is absent, or SetGraphicsData rejects the data.
        /// </summary>
        private GraphicsItem GetProfileItemSolidGraphicsItem()
        {
            if (part != null)
            {
                if (profileItem != null)
                {
                    if (profileItemGraphics != null)
                    {
                        if (profileItemGraphics.ProfileItem.GetItem(GraphicsType.RealProfileItemSolid) != null)
                        {
                            // The source item is looked up again and cloned here, and the
                            // retagging below is done on the clone's data.
                            var profileItemSolids = profileItemGraphics.ProfileItem.GetItem(GraphicsType.RealProfileItemSolid).Clone() as GraphicsItem;

                            if (profileItemSolids != null)
                            {
                                GraphicsItem profileItemGraphicsItem = new GraphicsItem(GraphicsType.RealPartProfileSolid);

                                SolidData solidData = (SolidData)profileItemSolids.GetGraphicsData();
                                // The solid is retagged with the part's identity and entity types,
                                // so later lookups or picks on this item refer to the part and not
                                // the profile item.
                                solidData.ItemData.ObjectType = ObjectType.Part;
                                solidData.ItemData.EntityType = EntityType.Part;
                                solidData.ItemData.Id = part.Id;
                                solidData.ElementData.Color = System.Drawing.Color.Gray;

                                if (solidData != null)
                                {
                                    if (profileItemGraphicsItem.SetGraphicsData(solidData))
                                    {
                                        return profileItemGraphicsItem;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        #endregion Methods
    }
}
