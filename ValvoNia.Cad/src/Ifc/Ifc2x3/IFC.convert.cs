/*
 * Loads the parts of a parsed IFC model into a Cam3D project by computing placement matrices and
 * attaching converted geometry to the matching project parts. GetPlacementAssembly builds the
 * local-to-global matrix of an assembly from the placement of its main part.
 * GetPlacementAssemblyRecursive uses that matrix to re-express an element's own placement relative
 * to its assembly. WriteParts walks every IFC part, finds the project part with the same name, and
 * adds each geometry returned by GetPartsGeometries. All three read the lookup tables held in
 * IfcData, keyed by GlobalId or entity label, so those tables must be filled before any of these
 * methods is called.
 */
using Xbim.IO;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.UtilityResource;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry.Array;

using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;


namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    /// <summary>
    /// It contains all methods to load IFC file into the CAD project.
    /// </summary>
    public static partial class IfcConverter
    {
        #region PRIVATE METHODS
        /// <summary>
        /// Returns the placement matrix of the assembly identified by guidObject, taken from the
        /// relative placement of its main part. It returns a 4x4 identity whenever any link in the
        /// lookup chain is missing or has an unexpected type.
        /// </summary>
        private static Matrix GetPlacementAssembly(
            IfcGloballyUniqueId guidObject,
            IfcFile file,
            IfcData data,
            IfcConverterOptions opts)
        {
            // Only assemblies registered with a main part can yield a placement; every other
            // assembly falls through to identity.
            if (data.AssemblyMainParts.ContainsKey(guidObject))
            {
                IfcGloballyUniqueId guidEle = data.AssemblyMainParts[guidObject];

                IfcElement ele;
                // The Count check short-circuits the lookup on an empty part table, and a main
                // part that is not among the parts also yields identity.
                if (data.Parts.Count > 0 && data.Parts.ContainsKey(guidEle))
                {
                    ele = data.Parts[guidEle];

                    // Every condition must hold. The main part's placement must be relative to
                    // another local placement, and the first object placed by that parent must be
                    // a product. The negated block accepts that product only if it is this
                    // assembly (an IfcElement whose GlobalId equals guidObject) or a site,
                    // building, storey or space. For example, a storey passes because the inner
                    // conjunction becomes false, while an element with a different GlobalId fails
                    // because every inner term is true. The main part must also be aggregated into
                    // this assembly and have a 3D axis placement the helper can convert at
                    // opts.Precision.
                    if (ele.ObjectPlacement != null &&
                        ele.ObjectPlacement is IfcLocalPlacement ifcLocalPlacement &&
                        ifcLocalPlacement.PlacementRelTo is IfcLocalPlacement ifcObjectPlacement &&
                        ifcObjectPlacement.PlacesObject != null &&
                        data.PlacesObjects.ContainsKey(ifcObjectPlacement.EntityLabel) &&
                        data.PlacesObjects[ifcObjectPlacement.EntityLabel].Count > 0 &&
                        data.Objects.ContainsKey(data.PlacesObjects[ifcObjectPlacement.EntityLabel][0]) &&

                        data.Objects[data.PlacesObjects[ifcObjectPlacement.EntityLabel][0]] is IfcProduct ifcProduct &&
                        !((ifcProduct is IfcElement == false || ifcProduct.GlobalId != guidObject) &&
                        (ifcProduct is IfcSite == false) &&
                        (ifcProduct is IfcBuilding == false) &&
                        (ifcProduct is IfcBuildingStorey == false) &&
                        (ifcProduct is IfcSpace == false)) &&

                        data.PartsRelAggregates.Count > 0 &&
                        data.PartsRelAggregates.ContainsKey(guidEle) &&
                        data.PartsRelAggregates[guidEle] == guidObject &&
                        ifcLocalPlacement.RelativePlacement != null &&
                        ifcLocalPlacement.RelativePlacement is IfcAxis2Placement3D axis2Placement3D &&
                        IfcHelper.GetCoordinateSystem3D(axis2Placement3D, data, opts.Precision) is CoordinateSystem3D distanceCS)
                    {
                        var identity = Matrix.Identity(4);
                        Matrix componentMatrix = distanceCS.FromLocalToGlobal().Matrix;

                        // Multiplying by identity leaves the component matrix unchanged, so the
                        // result is the main part's local-to-global transform.
                        return identity * componentMatrix;
                    }
                }
            }
            // Identity serves as the "no assembly offset" result that callers test against.
            return Matrix.Identity(4);
        }
        /// <summary>
        /// Returns the placement of an element that belongs to an assembly, expressed in the
        /// assembly's coordinate system when the assembly has a non-identity placement. Elements
        /// that are not aggregated into an assembly get identity.
        /// </summary>
        private static Matrix GetPlacementAssemblyRecursive(
            IfcGloballyUniqueId guidDistributionElement,
            IfcFile file,
            IfcData data,
            IfcConverterOptions opts)
        {
            IfcRepresentationItem itemRep = null;

            if (data.PartsRelAggregates.Count > 0 &&
                data.PartsRelAggregates.ContainsKey(guidDistributionElement))
            {
                var guidAssembly = data.PartsRelAggregates[guidDistributionElement];

                // The indexer and cast assume the element has an entry in Geometries that is an
                // IfcRepresentation; otherwise an exception leaves this method. Only the first
                // item is kept, and it is used only to exclude faceted B-rep elements below.
                itemRep = ((IfcRepresentation)data.Geometries[guidDistributionElement]).Items.First;

                if (data.Placements.ContainsKey(guidDistributionElement))
                {
                    var localplacement = data.Placements[guidDistributionElement];

                    // A placement that is registered but null returns identity immediately.
                    if (localplacement != null)
                    {
                        // Handles placements nested in another local placement. The non-nested
                        // case continues to the spatial-structure lookup below.
                        if (localplacement.PlacementRelTo != null &&
                            localplacement.PlacementRelTo is IfcLocalPlacement ifcLocalPlacement)
                        {
                            // Applies the same acceptance test as GetPlacementAssembly to the
                            // object placed by the parent placement, comparing it with the owning
                            // assembly's GlobalId. It adds the rule that the first representation
                            // item must not be an IfcFacetedBrep.
                            if (ifcLocalPlacement.PlacesObject != null &&
                                data.PlacesObjects.ContainsKey(ifcLocalPlacement.EntityLabel) &&
                                data.PlacesObjects[ifcLocalPlacement.EntityLabel].Count > 0 &&
                                data.Objects.ContainsKey(data.PlacesObjects[ifcLocalPlacement.EntityLabel][0]) &&

                                data.Objects[data.PlacesObjects[ifcLocalPlacement.EntityLabel][0]] is IfcProduct ifcProduct &&
                                itemRep is IfcFacetedBrep == false &&
                                !((ifcProduct is IfcElement == false || ifcProduct.GlobalId != guidAssembly) &&
                                (ifcProduct is IfcSite == false) &&
                                (ifcProduct is IfcBuilding == false) &&
                                (ifcProduct is IfcBuildingStorey == false) &&
                                (ifcProduct is IfcSpace == false)) &&
                                localplacement.RelativePlacement != null &&
                                localplacement.RelativePlacement is IfcAxis2Placement3D axis2P3D &&
                                IfcHelper.GetCoordinateSystem3D(axis2P3D, data, opts.Precision) is CoordinateSystem3D distance)
                            {
                                Matrix distanceMatrix = distance.FromLocalToGlobal().Matrix;

                                Matrix globalMatrix = GetPlacementAssembly(guidAssembly, file, data, opts);

                                // When the assembly placement is not null and compares unequal to
                                // identity, the element placement is converted into the assembly's
                                // coordinate system instead of being used as is.
                                if (globalMatrix != null && globalMatrix != Matrix.Identity(4))
                                {
                                    var zeroCs = new CoordinateSystem3D(globalMatrix);
                                    distanceMatrix = distance.ToAnotherCS(zeroCs).Matrix;
                                }
                                return distanceMatrix;
                            }

                            // Inside the nested branch, any failed condition ends here, so the
                            // storey lookup is never tried for nested placements.
                            return Matrix.Identity(4);
                        }

                        // Used when the element placement has no local-placement parent; the
                        // assembly's containing spatial structure then supplies the object to
                        // test.
                        if (data.AssembliesRelContainedInSpatialStructure.ContainsKey(guidAssembly))
                        {
                            var guidAssemblyStorey = data.AssembliesRelContainedInSpatialStructure[guidAssembly];
                            // The indexer assumes the containing structure has a registered
                            // placement, and a missing key raises an exception.
                            var storeyPlacement = data.Placements[guidAssemblyStorey];

                            // The placed-object test runs on the storey placement, while the
                            // relative placement used to build the matrix is still the element's
                            // own.
                            if (storeyPlacement != null &&
                                data.PlacesObjects.ContainsKey(storeyPlacement.EntityLabel) &&
                                data.PlacesObjects[storeyPlacement.EntityLabel].Count > 0 &&
                                data.Objects.ContainsKey(data.PlacesObjects[storeyPlacement.EntityLabel][0]) &&

                                data.Objects[data.PlacesObjects[storeyPlacement.EntityLabel][0]] is IfcProduct ifcProduct &&

                                !((ifcProduct is IfcElement == false || ifcProduct.GlobalId != guidAssembly) &&
                                (ifcProduct is IfcSite == false) &&
                                (ifcProduct is IfcBuilding == false) &&
                                (ifcProduct is IfcBuildingStorey == false) &&
                                (ifcProduct is IfcSpace == false)) &&
                                localplacement.RelativePlacement != null &&
                                localplacement.RelativePlacement is IfcAxis2Placement3D axis2P3D &&
                                IfcHelper.GetCoordinateSystem3D(axis2P3D, data, opts.Precision) is CoordinateSystem3D distance)
                            {
                                Matrix distanceMatrix = distance.FromLocalToGlobal().Matrix;

                                Matrix globalMatrix = GetPlacementAssembly(guidAssembly, file, data, opts);

                                if (globalMatrix != null && globalMatrix != Matrix.Identity(4))
                                {
                                    var zeroCs = new CoordinateSystem3D(globalMatrix);
                                    distanceMatrix = distance.ToAnotherCS(zeroCs).Matrix;
                                }
                                return distanceMatrix;
                            }
                        }
                    }
                    else
                        return Matrix.Identity(4);
                }
            }

            // Reached when the element is not aggregated, has no registered placement, or fails
            // the storey branch.
            return Matrix.Identity(4);
        }
        /// <summary>
        /// Copies converted geometry onto project parts. Null arguments throw before the try block
        /// and reach the caller, while every later failure is written to the file log and to Log
        /// instead of being thrown.
        /// </summary>
        private static void WriteParts(
            ref Cam3D.Cam3D cam,
            IfcFile file,
            IfcData data,
            IfcConverterOptions opts)
        {
            if ((cam == null))
                throw new ArgumentNullException("Cam3D or Cam3D.ProjectStructure is null / data request geometries");

            if ((data == null))
                throw new ArgumentNullException("Data is null / data request geometries");

            try
            {
                Dictionary<IfcGloballyUniqueId, IfcElement> parts = data.Parts;

                // An empty part table throws ConvertIFCException, which the outer catch logs, so
                // nothing is added.
                if (parts.Count > 0)
                {
                    var names = new List<string>();

                    // Parts without an entry in PartNames are skipped silently.
                    foreach (IfcGloballyUniqueId guidObject in parts.Keys)
                    {
                        try
                        {
                            if (data.PartNames.ContainsKey(guidObject))
                            {
                                // The lookup is by name, so several IFC parts with the same name
                                // map to one project part.
                                var part = cam.ProjectStructure.Parts.FindByName(data.PartNames[guidObject]);

                                if (part != null)
                                {
                                    // The names list ensures each project part receives geometry
                                    // only once, even when several IFC parts resolve to it.
                                    if (names.Contains(part.Name) == false)
                                    {
                                        names.Add(part.Name);

                                        // The dictionary keys become the geometry GUIDs and are
                                        // also the keys passed to AddGeometry.
                                        var dic = GetPartsGeometries(part, file, data, opts);
                                        if (dic != null && dic.Count > 0)
                                        {
                                            foreach (string key in dic.Keys)
                                            {
                                                var geometries = dic[key];

                                                if (geometries != null)
                                                {
                                                    var allGeom = geometries.GetAllGeometries();

                                                    if (allGeom != null && allGeom.Count > 0)
                                                    {
                                                        foreach (var geom in allGeom)
                                                        {
                                                            // Each geometry takes the Id of the part's CAD file
                                                            // and the dictionary key as its Guid before it is
                                                            // added as CAD-sourced geometry.
                                                            geom.Id = part.GetCadFile().Id;
                                                            geom.Guid = key;

                                                            part.AddGeometry(
                                                                GeometrySource.CAD,
                                                                key, geom);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                    throw new ConvertIFCException("Find material for ObjectType / Part [" + guidObject + "]");
                            }
                        }
                        catch (Exception ex)
                        {
                            // The inner catch keeps one failing part, including one whose name has
                            // no matching project part, from stopping the rest of the loop.
                            file.AppendLog(ex.GetType()?.ToString() + "::" + ex.Message);
                            Log.WriteLog(ex, "Error loading geometry [GlobalId]: " + guidObject, Consts.Debug.Msg.INFO);
                        }
                    }
                }
                else
                    throw new ConvertIFCException("File [" + data.Project.GlobalId + "] not contains geometry / 'IfcShapeRepresentation / IfcGeometricRepresentationItem / IfcManifoldSolidBrep'");
            }
            catch (Exception ex)
            {
                // Catches the empty-model exception and any error raised outside the per-part
                // handler.
                file.AppendLog(ex.GetType()?.ToString() + "::" + ex.Message);
                Log.WriteLog(ex, Consts.Debug.Msg.AfterInImportParts, Consts.Debug.Msg.INFO);
            }
        }
        #endregion
    }
}
