/*
 * Builds the 4×4 matrix that carries an assembly element's own placement into project coordinates,
 * using the lookup maps already collected in IfcData. The element's global id must appear in the
 * assembly, assembly part, assembly main part and placement maps and must have a spatial
 * container; if any of these is missing, identity is returned. From the container it walks up
 * through spaces, building storeys, buildings and sites to the project, following both the
 * aggregation maps and the PlacementRelTo chain, and records the placements that belong to the
 * level being visited. It then multiplies the recorded placements site first, then building,
 * storey and space, followed by the element's own placement and the matrix from
 * GetPlacementAssembly. A hierarchy that cannot be followed raises ConvertIFCException.
 */
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.UtilityResource;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using Entity = devDept.Eyeshot.Entities.Entity;
using IfcMaterial = Xbim.Ifc2x3.MaterialResource.IfcMaterial;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    /// <summary>
    /// Класс конвертирует объекты IFC 2x3 в объекты Eyeshot
    /// </summary>
    public static partial class IfcConverter
    {
        /// <summary>
        /// Сформировать общую матрицу перемещения
        /// </summary>
        private static Matrix
        GetTotalTransform(IfcGloballyUniqueId globalId, IfcFile file, IfcData data, IfcConverterOptions options)
        {
            // Every test in this nested chain must hold, or control drops straight to the identity
            // return at the end of the method. The id has to be registered in the assembly,
            // assembly part, assembly main part and placement maps. The Count > 0 tests only skip
            // ContainsKey on empty maps and never change the result.
            if (data.Assemblies.Count > 0)
                if (data.Assemblies.ContainsKey(globalId)
                    && data.AssemblyParts.Count > 0)
                    if (data.AssemblyParts.ContainsKey(globalId)
                        && data.AssemblyMainParts.Count > 0)
                        if (data.AssemblyMainParts.ContainsKey(globalId)
                            && data.Placements.Count > 0)
                            if (data.Placements.ContainsKey(globalId))
                            {
                                // The element's own placement starts the upward walk. Whenever a
                                // level is recorded, the walk reassigns this variable to that
                                // level's placement, so it always holds the most recently recorded
                                // placement, and its PlacementRelTo is what the next pass
                                // inspects.
                                var localPlacement = data.Placements[globalId];

                                // Without an entry here the element has no spatial container, so
                                // no chain is composed and the method returns identity.
                                if (data.AssembliesRelContainedInSpatialStructure.Count > 0)
                                    if (data.AssembliesRelContainedInSpatialStructure.ContainsKey(globalId))
                                    {
                                        // One list per spatial level. Each list is filled
                                        // bottom-up during the walk and is multiplied afterwards
                                        // in the order site, building, storey, space.
                                        var sitePlacements = new List<IfcLocalPlacement>();
                                        var buildingPlacements = new List<IfcLocalPlacement>();
                                        var storeyPlacements = new List<IfcLocalPlacement>();
                                        var spacePlacements = new List<IfcLocalPlacement>();

                                        // The walk starts at the container that directly holds the
                                        // element, which may be a space, storey, building or site.
                                        // id then moves at most one level up per pass of the outer
                                        // loop.
                                        var id = data.AssembliesRelContainedInSpatialStructure[globalId];

                                        // Set only when the project is reached, either by the
                                        // project check or by a site whose current placement has
                                        // no local parent; it ends the outer loop.
                                        var stopCheck = false;

                                        // Reset at the start of every pass. If the inner block is
                                        // left by a break while this is still false, the placement
                                        // chain pointed at an object the walk cannot use, and the
                                        // check after the inner block throws.
                                        var isFound = false;

                                        #region Основной блок (Find Project or Not Error)

                                        // Each pass handles one level: the first of the space,
                                        // storey, building, site and project blocks that matches
                                        // id either advances id and breaks, or throws. Example:
                                        // the element is placed relative to a storey, the storey
                                        // relative to a building, the building relative to a site,
                                        // and the site has no parent. The passes visit the storey,
                                        // building, site and project, record three placements and
                                        // stop on the fourth pass.
                                        do
                                        {
                                            isFound = false;

                                            // do … while (false) serves only as a block that break
                                            // can leave. Every break jumps to the isFound check
                                            // after it, and the block ends in a throw, so control
                                            // never runs off its end.
                                            do
                                            {
                                                // Space level: id must be a space that also has an
                                                // aggregate parent. If not, control falls through to
                                                // the storey block with id unchanged.
                                                if (data.SpacesRelAggregates.Count > 0)
                                                    if (data.SpacesRelAggregates.ContainsKey(id))
                                                        if (data.Spaces.ContainsKey(id))
                                                        {
                                                            // A space whose ObjectPlacement is null or not an
                                                            // IfcLocalPlacement cannot take part in the chain,
                                                            // and the conversion aborts with the exception that
                                                            // closes this block.
                                                            if (data.Spaces[id].ObjectPlacement != null)
                                                                if (data.Spaces[id].ObjectPlacement is IfcLocalPlacement)
                                                                {
                                                                    // If the current placement has no IfcLocalPlacement
                                                                    // parent, these tests fail, nothing is recorded at
                                                                    // this level, and the step after this block only
                                                                    // climbs the aggregation tree.
                                                                    if (localPlacement != null)
                                                                        if (localPlacement.PlacementRelTo != null)
                                                                            if (localPlacement.PlacementRelTo is IfcLocalPlacement)
                                                                            {
                                                                                // Resolves the product placed by the parent
                                                                                // placement. PlacesObjects maps the parent's
                                                                                // EntityLabel to a list of ids, and the first id
                                                                                // must name an IfcProduct in Objects. If any link is
                                                                                // missing, the break leaves the inner block with
                                                                                // isFound false, and the walk then throws "Can't
                                                                                // find Project".
                                                                                if (((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                    .PlacesObject == null ||
                                                                                    !data.PlacesObjects.ContainsKey(
                                                                                        ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                        .EntityLabel) ||
                                                                                    data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel]
                                                                                        .Count <= 0 ||
                                                                                    !data.Objects.ContainsKey(
                                                                                        data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel][0]) ||
                                                                                    !(data.Objects[
                                                                                        data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel][0]] is IfcProduct))
                                                                                    break;

                                                                                // Same lookup as in the guard above, which has now
                                                                                // succeeded. Only the first object placed by the
                                                                                // parent placement is considered, and any others in
                                                                                // the list are ignored.
                                                                                var product = (IfcProduct)data.Objects[
                                                                                    data.PlacesObjects[
                                                                                        ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                        .EntityLabel][0]];

                                                                                // The parent placement belongs to this same space,
                                                                                // so the space's placement is part of the chain. It
                                                                                // is recorded and becomes the current placement, and
                                                                                // id moves to the space's aggregate parent.
                                                                                if (product is IfcSpace &&
                                                                                    ((IfcSpace)product).GlobalId == id)
                                                                                {
                                                                                    // From here on, the PlacementRelTo examined on the
                                                                                    // next pass is the space's own parent link.
                                                                                    localPlacement = (IfcLocalPlacement)
                                                                                        data.Spaces[id]
                                                                                            .ObjectPlacement;

                                                                                    spacePlacements.Add(localPlacement);

                                                                                    // SpacesRelAggregates maps a space to the id of the
                                                                                    // element that aggregates it, which is usually a
                                                                                    // storey but can be another space.
                                                                                    id = data.SpacesRelAggregates[id];

                                                                                    isFound = true;

                                                                                    // isFound was set on the line before, so this break
                                                                                    // always leaves the inner block and the outer loop
                                                                                    // starts the next pass.
                                                                                    if (isFound)
                                                                                        break;
                                                                                }

                                                                                // The element's placement skips this space and
                                                                                // points at a storey. id jumps to that storey
                                                                                // without recording the space, and the current
                                                                                // placement is kept, so the storey block examines
                                                                                // the same PlacementRelTo on the next pass and
                                                                                // records the storey there.
                                                                                if (product is IfcBuildingStorey &&
                                                                                    ((IfcBuildingStorey)product).GlobalId != id &&
                                                                                    data.BuildingStoreys.ContainsKey(
                                                                                        ((IfcBuildingStorey)product)
                                                                                        .GlobalId))
                                                                                {
                                                                                    id = ((IfcBuildingStorey)product)
                                                                                        .GlobalId;

                                                                                    isFound = true;

                                                                                    if (isFound)
                                                                                        break;
                                                                                }

                                                                                // The chain may also skip straight to a registered
                                                                                // building. id jumps to it, and the building block
                                                                                // processes the same parent placement next.
                                                                                if (product is IfcBuilding &&
                                                                                    ((IfcBuilding)product).GlobalId != id &&
                                                                                    data.Buildings.ContainsKey(
                                                                                        ((IfcBuilding)product)
                                                                                        .GlobalId))
                                                                                {
                                                                                    id = ((IfcBuilding)product)
                                                                                        .GlobalId;

                                                                                    isFound = true;

                                                                                    if (isFound)
                                                                                        break;
                                                                                }

                                                                                // Here the only option left is a registered site
                                                                                // other than id. Any other product, or a site
                                                                                // missing from Sites, leaves the block with isFound
                                                                                // false, so the walk fails.
                                                                                if (!(product is IfcSite) ||
                                                                                    ((IfcSite)product).GlobalId == id ||
                                                                                    !data.Sites.ContainsKey(
                                                                                        ((IfcSite)product)
                                                                                        .GlobalId))
                                                                                    break;

                                                                                // Jump to the site that owns the parent placement.
                                                                                // The site block then finds that the same parent
                                                                                // placement belongs to it and records it.
                                                                                id = ((IfcSite)product)
                                                                                    .GlobalId;

                                                                                isFound = true;

                                                                                if (isFound)
                                                                                    break;
                                                                            }

                                                                    // Reached when the current placement has no
                                                                    // IfcLocalPlacement parent. The space adds no
                                                                    // matrix, and the walk only moves to the space's
                                                                    // aggregate parent.
                                                                    id = data.SpacesRelAggregates[id];

                                                                    isFound = true;

                                                                    if (isFound)
                                                                        break;
                                                                }

                                                            // Reached only when the space's ObjectPlacement is
                                                            // null or is not an IfcLocalPlacement.
                                                            throw new
                                                                ConvertIFCException("Invalid placement of space [Id = " +
                                                                                    (string)id + "]");
                                                        }

                                                // Storey level, built like the space block. A
                                                // matching storey is recorded in storeyPlacements,
                                                // and the parent placement may only skip ahead to a
                                                // building or a site.
                                                if (data.BuildingStoreysRelAggregates.Count > 0)
                                                    if (data.BuildingStoreysRelAggregates
                                                        .ContainsKey(id))
                                                        if (data.BuildingStoreys.ContainsKey(id))
                                                        {
                                                            // A storey without a local placement aborts the
                                                            // conversion with the storey-specific exception
                                                            // below.
                                                            if (data.BuildingStoreys[id].ObjectPlacement != null)
                                                                if (data.BuildingStoreys[id].ObjectPlacement is
                                                                    IfcLocalPlacement)
                                                                {
                                                                    // If the current placement has no local parent, the
                                                                    // storey is not recorded, and the step after this
                                                                    // block moves id to the storey's aggregate parent.
                                                                    if (localPlacement != null)
                                                                        if (localPlacement.PlacementRelTo != null)
                                                                            if (localPlacement.PlacementRelTo is IfcLocalPlacement)
                                                                            {
                                                                                // Same resolution of the parent placement's product
                                                                                // as in the space block. A failure at any link
                                                                                // leaves the block with isFound false, and the walk
                                                                                // then throws.
                                                                                if (((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                    .PlacesObject == null ||
                                                                                    !data.PlacesObjects.ContainsKey(
                                                                                        ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                        .EntityLabel) ||
                                                                                    data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel]
                                                                                        .Count <= 0 ||
                                                                                    !data.Objects.ContainsKey(
                                                                                        data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel][0]) ||
                                                                                    !(data.Objects[
                                                                                        data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel][0]] is IfcProduct))
                                                                                    break;

                                                                                var product = (IfcProduct)data.Objects[
                                                                                    data.PlacesObjects[
                                                                                        ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                        .EntityLabel][0]];

                                                                                // The parent placement belongs to this storey, so
                                                                                // the storey's placement is recorded, becomes
                                                                                // current, and id climbs to the storey's aggregate
                                                                                // parent, typically a building.
                                                                                if (product is IfcBuildingStorey &&
                                                                                    ((IfcBuildingStorey)product)
                                                                                    .GlobalId == id)
                                                                                {
                                                                                    localPlacement = (IfcLocalPlacement)
                                                                                        data.BuildingStoreys[id]
                                                                                            .ObjectPlacement;

                                                                                    storeyPlacements.Add(localPlacement);

                                                                                    // BuildingStoreysRelAggregates maps a storey to the
                                                                                    // id of its aggregating element. The next pass finds
                                                                                    // that id in the building, site or project block.
                                                                                    id = data.BuildingStoreysRelAggregates[
                                                                                        id];

                                                                                    isFound = true;

                                                                                    if (isFound)
                                                                                        break;
                                                                                }

                                                                                // The element or lower level is placed directly
                                                                                // relative to a building. id jumps there without
                                                                                // recording the storey, and the current placement is
                                                                                // kept for the building block.
                                                                                if (product is IfcBuilding &&
                                                                                    ((IfcBuilding)product).GlobalId != id &&
                                                                                    data.Buildings.ContainsKey(
                                                                                        ((IfcBuilding)product)
                                                                                        .GlobalId))
                                                                                {
                                                                                    id = ((IfcBuilding)product)
                                                                                        .GlobalId;

                                                                                    isFound = true;

                                                                                    if (isFound)
                                                                                        break;
                                                                                }

                                                                                // The remaining allowed jump is to a registered site
                                                                                // other than id. Anything else ends the walk with
                                                                                // isFound false.
                                                                                if (!(product is IfcSite) ||
                                                                                    ((IfcSite)product).GlobalId == id ||
                                                                                    !data.Sites.ContainsKey(
                                                                                        ((IfcSite)product)
                                                                                        .GlobalId))
                                                                                    break;

                                                                                id = ((IfcSite)product)
                                                                                    .GlobalId;

                                                                                isFound = true;

                                                                                if (isFound)
                                                                                    break;
                                                                            }

                                                                    // The storey adds no matrix because the current
                                                                    // placement has no local parent, but the walk still
                                                                    // climbs to the storey's aggregate parent.
                                                                    id = data.BuildingStoreysRelAggregates[id];

                                                                    isFound = true;

                                                                    if (isFound)
                                                                        break;
                                                                }

                                                            // Reached only when the storey's ObjectPlacement is
                                                            // null or not an IfcLocalPlacement.
                                                            throw new
                                                                ConvertIFCException("Invalid placement of building storey [Id = " +
                                                                                    (string)id + "]");
                                                        }

                                                // Building level. A building can only record itself
                                                // or hand over to a site, because the space and
                                                // storey blocks lie below it.
                                                if (data.BuildingsRelAggregates.Count > 0)
                                                    if (data.BuildingsRelAggregates.ContainsKey(id))
                                                        if (data.Buildings.ContainsKey(id))
                                                        {
                                                            // A building without a local placement stops the
                                                            // conversion with the building-specific exception.
                                                            if (data.Buildings[id].ObjectPlacement != null)
                                                                if (data.Buildings[id].ObjectPlacement is
                                                                    IfcLocalPlacement)
                                                                {
                                                                    // When the current placement has no local parent,
                                                                    // nothing is recorded here, and the walk moves to
                                                                    // the building's aggregate parent.
                                                                    if (localPlacement != null)
                                                                        if (localPlacement.PlacementRelTo != null)
                                                                            if (localPlacement.PlacementRelTo is IfcLocalPlacement)
                                                                            {
                                                                                // Same product lookup through PlacesObjects and
                                                                                // Objects as in the lower levels, with the same
                                                                                // failure path through isFound.
                                                                                if (((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                    .PlacesObject == null ||
                                                                                    !data.PlacesObjects.ContainsKey(
                                                                                        ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                        .EntityLabel) ||
                                                                                    data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel]
                                                                                        .Count <= 0 ||
                                                                                    !data.Objects.ContainsKey(
                                                                                        data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel][0]) ||
                                                                                    !(data.Objects[
                                                                                        data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel][0]] is IfcProduct))
                                                                                    break;

                                                                                var product = (IfcProduct)data.Objects[
                                                                                    data.PlacesObjects[
                                                                                        ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                        .EntityLabel][0]];

                                                                                // The parent placement belongs to this building. Its
                                                                                // placement is recorded and becomes current, and id
                                                                                // moves to the building's aggregate parent, usually
                                                                                // a site.
                                                                                if (product is IfcBuilding &&
                                                                                    ((IfcBuilding)product)
                                                                                    .GlobalId == id)
                                                                                {
                                                                                    localPlacement = (IfcLocalPlacement)
                                                                                        data.Buildings[id]
                                                                                            .ObjectPlacement;

                                                                                    buildingPlacements.Add(localPlacement);

                                                                                    // The next pass looks up the aggregating id in the
                                                                                    // site block, or in the project check when the
                                                                                    // building hangs directly under the project.
                                                                                    id = data.BuildingsRelAggregates[id];

                                                                                    isFound = true;

                                                                                    if (isFound)
                                                                                        break;
                                                                                }

                                                                                // Only a jump to a different registered site is
                                                                                // accepted here. Any other product leaves the block
                                                                                // with isFound false.
                                                                                if (!(product is IfcSite) ||
                                                                                    ((IfcSite)product).GlobalId == id ||
                                                                                    !data.Sites.ContainsKey(
                                                                                        ((IfcSite)product)
                                                                                        .GlobalId))
                                                                                    break;

                                                                                id = ((IfcSite)product)
                                                                                    .GlobalId;

                                                                                isFound = true;

                                                                                if (isFound)
                                                                                    break;
                                                                            }

                                                                    // No local parent to follow, so the building is
                                                                    // skipped and id climbs the aggregation tree.
                                                                    id = data.BuildingsRelAggregates[id];

                                                                    isFound = true;

                                                                    if (isFound)
                                                                        break;
                                                                }

                                                            // Reached only when the building's ObjectPlacement
                                                            // is null or not an IfcLocalPlacement.
                                                            throw new
                                                                ConvertIFCException("Invalid placement of building [Id = " +
                                                                                    (string)id + "]");
                                                        }

                                                // Site level. Above a site there is no spatial level
                                                // left to jump to, so the parent placement must
                                                // belong to this site or the walk fails.
                                                if (data.SitesRelAggregates.Count > 0)
                                                    if (data.SitesRelAggregates.ContainsKey(id))
                                                        if (data.Sites.ContainsKey(id))
                                                        {
                                                            // A site without a local placement stops the
                                                            // conversion with the site-specific exception.
                                                            if (data.Sites[id].ObjectPlacement != null)
                                                                if (data.Sites[id].ObjectPlacement is
                                                                    IfcLocalPlacement)
                                                                {
                                                                    // When the current placement has no local parent,
                                                                    // the site is the top of the chain. The step after
                                                                    // this block then ends the walk.
                                                                    if (localPlacement != null)
                                                                        if (localPlacement.PlacementRelTo != null)
                                                                            if (localPlacement.PlacementRelTo is IfcLocalPlacement)
                                                                            {
                                                                                // Same product lookup as in the other levels. A
                                                                                // missing link leaves the block with isFound false
                                                                                // and leads to the "Can't find Project" exception.
                                                                                if (((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                    .PlacesObject == null ||
                                                                                    !data.PlacesObjects.ContainsKey(
                                                                                        ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                        .EntityLabel) ||
                                                                                    data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel]
                                                                                        .Count <= 0 ||
                                                                                    !data.Objects.ContainsKey(
                                                                                        data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel][0]) ||
                                                                                    !(data.Objects[
                                                                                        data.PlacesObjects[
                                                                                            ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                            .EntityLabel][0]] is IfcProduct))
                                                                                    break;

                                                                                var product = (IfcProduct)data.Objects[
                                                                                    data.PlacesObjects[
                                                                                        ((IfcLocalPlacement)localPlacement.PlacementRelTo)
                                                                                        .EntityLabel][0]];

                                                                                // A product other than this site, including a
                                                                                // different site, ends the walk with isFound false.
                                                                                if (!(product is IfcSite) ||
                                                                                    ((IfcSite)product).GlobalId != id)
                                                                                    break;

                                                                                // The site's placement becomes current and is
                                                                                // recorded. Its own PlacementRelTo, if present, is
                                                                                // examined on the next pass.
                                                                                localPlacement = (IfcLocalPlacement)
                                                                                    data.Sites[id]
                                                                                        .ObjectPlacement;

                                                                                sitePlacements.Add(localPlacement);

                                                                                // id moves to the site's aggregate parent, normally
                                                                                // the project. stopCheck stays false, so the next
                                                                                // pass's project check ends the walk. If the parent
                                                                                // is another site, the site block runs again.
                                                                                id = data.SitesRelAggregates[id];

                                                                                isFound = true;

                                                                                if (isFound)
                                                                                    break;
                                                                            }

                                                                    // A site whose current placement has no local parent
                                                                    // adds no matrix. id is set to the project directly,
                                                                    // and stopCheck ends the outer loop after this pass.
                                                                    id = data.Project.GlobalId;

                                                                    isFound = true;

                                                                    stopCheck = true;

                                                                    if (isFound)
                                                                        break;
                                                                }

                                                            // Reached only when the site's ObjectPlacement is
                                                            // null or not an IfcLocalPlacement.
                                                            throw new
                                                                ConvertIFCException("Invalid placement of site [Id = " +
                                                                                    (string)id + "]");
                                                        }

                                                // Project level: reached when id matched none of the
                                                // level blocks. This counts as success only when id
                                                // is the project's own GlobalId.
                                                if (data.Project.GlobalId == id)
                                                {
                                                    isFound = true;

                                                    // The project contributes no placement. Stopping
                                                    // here leaves the four lists as they are.
                                                    stopCheck = true;

                                                    if (isFound)
                                                        break;
                                                }

                                                // Any other id means the hierarchy cannot be
                                                // followed up to the project, for example a
                                                // container that is in no aggregation map and is not
                                                // the project.
                                                throw new
                                                    ConvertIFCException("Can't find Project for object [Id = " +
                                                                        (string)globalId + "]");
                                            } while (false);

                                            // Catches every break taken while isFound is still
                                            // false, that is, a parent placement whose placed
                                            // object could not be resolved or had an unexpected
                                            // type or id.
                                            if (!isFound) throw new
                                                ConvertIFCException("Can't find Project for object [Id = " +
                                                                    (string)globalId + "]");
                                        } while (!stopCheck);

                                        #endregion

                                        // Accumulator for the composed transform. Each
                                        // local-to-global matrix is multiplied onto its right-hand
                                        // side.
                                        var total = Matrix.Identity(4);

                                        var _ = new CoordinateSystem3D();

                                        // Sites go first, then buildings, storeys and spaces, so
                                        // the outermost level ends up leftmost in the product.
                                        // Entries within one list keep the order in which the walk
                                        // found them, which is bottom-up. Only IfcAxis2Placement3D
                                        // relative placements contribute; others are skipped
                                        // silently.
                                        foreach (var item in sitePlacements)
                                            if (item.RelativePlacement != null)
                                                if (item.RelativePlacement is IfcAxis2Placement3D)
                                                {
                                                    // Builds the coordinate system of the axis
                                                    // placement, using the data maps and the converter
                                                    // precision.
                                                    var coordinateSystem = IfcHelper.GetCoordinateSystem3D(
                                                        (IfcAxis2Placement3D)item.RelativePlacement, data,
                                                        options.Precision);
                                                    // A placement that yields no coordinate system is
                                                    // skipped and does not stop the conversion.
                                                    if (coordinateSystem == null) continue;

                                                    // FromLocalToGlobal maps coordinates expressed in
                                                    // this level's local system into its parent's
                                                    // system.
                                                    var localMatrix = coordinateSystem.FromLocalToGlobal().Matrix;

                                                    // Right multiplication: total becomes total × local,
                                                    // so with the four recorded levels from the
                                                    // overview's example the product grows as
                                                    // I·Site·Building·Storey.
                                                    total *= localMatrix;
                                                }

                                        // Buildings follow the sites, with the same filtering of
                                        // missing, non-3D or unresolvable placements.
                                        foreach (var item in buildingPlacements)
                                            if (item.RelativePlacement != null)
                                                if (item.RelativePlacement is IfcAxis2Placement3D)
                                                {
                                                    var coordinateSystem = IfcHelper.GetCoordinateSystem3D(
                                                        (IfcAxis2Placement3D)item.RelativePlacement, data,
                                                        options.Precision);
                                                    if (coordinateSystem == null) continue;

                                                    var localMatrix = coordinateSystem.FromLocalToGlobal().Matrix;

                                                    total *= localMatrix;
                                                }

                                        // Storeys follow the buildings, so a storey matrix sits to
                                        // the right of its building's.
                                        foreach (var item in storeyPlacements)
                                            if (item.RelativePlacement != null)
                                                if (item.RelativePlacement is IfcAxis2Placement3D)
                                                {
                                                    var coordinateSystem = IfcHelper.GetCoordinateSystem3D(
                                                        (IfcAxis2Placement3D)item.RelativePlacement, data,
                                                        options.Precision);
                                                    if (coordinateSystem == null) continue;

                                                    var localMatrix = coordinateSystem.FromLocalToGlobal().Matrix;

                                                    total *= localMatrix;
                                                }

                                        // Spaces come last among the spatial levels, right before
                                        // the element's own placement.
                                        foreach (var item in spacePlacements)
                                            if (item.RelativePlacement != null)
                                                if (item.RelativePlacement is IfcAxis2Placement3D)
                                                {
                                                    var coordinateSystem = IfcHelper.GetCoordinateSystem3D(
                                                        (IfcAxis2Placement3D)item.RelativePlacement, data,
                                                        options.Precision);
                                                    if (coordinateSystem == null) continue;

                                                    var localMatrix = coordinateSystem.FromLocalToGlobal().Matrix;

                                                    total *= localMatrix;
                                                }

                                        // The walk overwrote localPlacement with the highest
                                        // recorded level, so the element's own placement is read
                                        // again from the map.
                                        localPlacement = data.Placements[globalId];

                                        // The element's own matrix is applied after every spatial
                                        // level, which makes it the innermost placement. A null
                                        // entry or a non-3D relative placement adds nothing.
                                        if (localPlacement != null && localPlacement.RelativePlacement is IfcAxis2Placement3D)
                                        {
                                            var coordinateSystem = IfcHelper.GetCoordinateSystem3D(
                                                (IfcAxis2Placement3D)localPlacement.RelativePlacement, data,
                                                options.Precision);

                                            // As with the spatial levels, a placement that yields
                                            // no coordinate system leaves total unchanged.
                                            if (coordinateSystem != null)
                                            {
                                                var localMatrix = coordinateSystem.FromLocalToGlobal().Matrix;

                                                total *= localMatrix;
                                            }
                                        }

                                        // Additional assembly matrix from GetPlacementAssembly.
                                        // When present, it is multiplied after all placements.
                                        var extraMatrix = GetPlacementAssembly(globalId, file, data, options);

                                        // Only a non-null result returns the composed matrix. When
                                        // it is null, control leaves all the nested blocks and the
                                        // identity at the end is returned instead of total.
                                        if (extraMatrix != null)
                                        {
                                            // Final product for the example: Site · Building ·
                                            // Storey · Element · Extra.
                                            total *= extraMatrix;

                                            return total;
                                        }
                                    }
                            }

            // Identity for every case where a guard failed, the element has no spatial container,
            // or GetPlacementAssembly returned null.
            return Matrix.Identity(4);
        }
    }
}
