/*
 * Holds the state read from an IFC 2x3 model: header entities (person, organization, application,
 * project), unit data with length and angle scale factors, the geometric context and project
 * coordinate system, and many dictionaries keyed by GlobalId that index spatial structure,
 * assemblies, parts, welds, products, placements, properties and geometry. Most lookups come in
 * pairs: a string-to-list index for finding every object with a given name, and a
 * GlobalId-to-string map for the reverse direction. Callers read everything through internal
 * getters. The header helpers turn missing data into empty strings. GetPropertySingleValue and the
 * two Convert methods are the only members here that compute rather than return stored state.
 */
using Xbim.IO;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.PresentationOrganizationResource;
using Xbim.XbimExtensions.SelectTypes;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.Ifc2x3.PropertyResource;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Dstv;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcData : Ifc.IfcData
    {
        private IfcPerson person;
        internal IfcPerson Person
        {
            get { return this.person; }
        }

        internal string PersonId
        {
            get
            {
                // Both the person reference and its Id must be present; a missing person or an Id
                // without a value gives an empty string rather than null.
                if (this.person != null)
                {
                    if (this.person.Id.HasValue)
                    {
                        return this.person.Id.ToString();
                    }
                }

                return string.Empty;
            }
        }

        private IfcOrganization organization;
        internal IfcOrganization Organization
        {
            get { return this.organization; }
        }

        internal string OrganizationName
        {
            get
            {
                // Gives an empty string when there is no organization or no name.
                if (this.organization != null)
                {
                    if (this.organization.Name != null)
                    {
                        return this.organization.Name.ToString();
                    }
                }

                return string.Empty;
            }
        }

        private IfcApplication application;
        internal IfcApplication Application
        {
            get { return this.application; }
        }

        /// <summary>
        /// Unlike the other header helpers, this one falls back to OrganizationName instead of an
        /// empty string. With neither an application full name nor an organization name, the result
        /// is still empty.
        /// </summary>
        internal string ApplicationName
        {
            get
            {
                if (this.application != null)
                {
                    if (this.application.ApplicationFullName != null)
                    {
                        return this.application.ApplicationFullName.ToString();
                    }
                }

                return this.OrganizationName;
            }
        }

        internal string ApplicationVersion
        {
            // Gives an empty string when there is no application or no version.
            get
            {
                if (this.application != null)
                {
                    if (this.application.Version != null)
                    {
                        return this.application.Version.ToString();
                    }
                }

                return string.Empty;
            }
        }

        private IfcProject project;
        internal IfcProject Project
        {
            get { return this.project; }
        }

        internal string ProjectName
        {
            // Name is tested with HasValue, so a project whose Name holds no value gives an empty
            // string, the same as a missing project.
            get
            {
                if (this.project != null)
                {
                    if (this.project.Name.HasValue)
                    {
                        return this.project.Name.ToString();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Keyed by unit type, so at most one named unit is stored per IfcUnitEnum value; a second
        /// unit of the same type cannot be added under the same key.
        /// </summary>
        private Dictionary<IfcUnitEnum, IfcNamedUnit> units;
        internal Dictionary<IfcUnitEnum, IfcNamedUnit> Units
        {
            get { return this.units; }
        }

        private IfcSIUnit lengthUnit;
        internal IfcSIUnit LengthUnit
        {
            get { return this.lengthUnit; }
        }

        /// <summary>
        /// Stored alongside LengthUnit so callers can branch on metric versus non-metric lengths
        /// without inspecting the SI unit themselves.
        /// </summary>
        private bool isLengthUnitMetric;
        internal bool IsLengthUnitMetric
        {
            get { return this.isLengthUnitMetric; }
        }

        /// <summary>
        /// Has no getter; angles are used only through ConvertPlaneAngleMeasure together with
        /// angleFactor.
        /// </summary>
        private IfcSIUnit angleUnit;
        /// <summary>
        /// Multiplier applied by ConvertLengthMeasure. A value of zero means no scaling: values
        /// pass through unchanged.
        /// </summary>
        private double lengthFactor;
        /// <summary>
        /// Multiplier applied by ConvertPlaneAngleMeasure, with the same rule that zero disables
        /// scaling.
        /// </summary>
        private double angleFactor;
        private IfcGeometricRepresentationContext context;
        internal IfcGeometricRepresentationContext Context
        {
            get { return this.context; }
        }

        private CoordinateSystem3D projectCS;
        internal CoordinateSystem3D ProjectCS
        {
            get { return this.projectCS; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcActor> actors;
        internal Dictionary<IfcGloballyUniqueId, IfcActor> Actors
        {
            get { return this.actors; }
        }

        /// <summary>
        /// Each actor GlobalId can carry several roles, hence a list per key rather than a single
        /// role.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, List<IfcRole>> roles;
        internal Dictionary<IfcGloballyUniqueId, List<IfcRole>> Roles
        {
            get { return this.roles; }
        }

        /// <summary>
        /// Both error maps store a flag per entry: one is keyed by GlobalId and the other by name,
        /// so an error can be checked for either an object or a name.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, bool> errors;
        internal Dictionary<IfcGloballyUniqueId, bool> Errors
        {
            get { return this.errors; }
        }

        private Dictionary<string, bool> errorNames;
        internal Dictionary<string, bool> ErrorNames
        {
            get { return this.errorNames; }
        }

        /// <summary>
        /// General GlobalId index of IfcObject instances, separate from the typed dictionaries
        /// below.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, IfcObject> objects;
        internal Dictionary<IfcGloballyUniqueId, IfcObject> Objects
        {
            get { return this.objects; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcSite> sites;
        internal Dictionary<IfcGloballyUniqueId, IfcSite> Sites
        {
            get { return this.sites; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcBuilding> buildings;
        internal Dictionary<IfcGloballyUniqueId, IfcBuilding> Buildings
        {
            get { return this.buildings; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcBuildingStorey> buildingStoreys;
        internal Dictionary<IfcGloballyUniqueId, IfcBuildingStorey> BuildingStoreys
        {
            get { return this.buildingStoreys; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcSpace> spaces;
        internal Dictionary<IfcGloballyUniqueId, IfcSpace> Spaces
        {
            get { return this.spaces; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcElement> assemblies;
        internal Dictionary<IfcGloballyUniqueId, IfcElement> Assemblies
        {
            get { return this.assemblies; }
        }

        /// <summary>
        /// Assemblies and parts are both stored as IfcElement, so the dictionary an element sits in
        /// tells which of the two it is, not its type.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, IfcElement> parts;
        internal Dictionary<IfcGloballyUniqueId, IfcElement> Parts
        {
            get { return this.parts; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcBuildingElement> buildingParts;
        internal Dictionary<IfcGloballyUniqueId, IfcBuildingElement> BuildingParts
        {
            get { return this.buildingParts; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcLocalPlacement> placements;
        internal Dictionary<IfcGloballyUniqueId, IfcLocalPlacement> Placements
        {
            get { return this.placements; }
        }

        /// <summary>
        /// Keyed by an int rather than a GlobalId; each key maps to a list of GlobalIds.
        /// </summary>
        private Dictionary<int, List<IfcGloballyUniqueId>> placesObjects;
        internal Dictionary<int, List<IfcGloballyUniqueId>> PlacesObjects
        {
            get { return this.placesObjects; }
        }

        /// <summary>
        /// Three levels: object GlobalId, then property set name, then property name, then the
        /// value. GetPropertySingleValue walks these levels in that order.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, Dictionary<string, Dictionary<string, IfcValue>>> properties;
        internal Dictionary<IfcGloballyUniqueId, Dictionary<string, Dictionary<string, IfcValue>>> Properties
        {
            get { return this.properties; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcMaterial> materials;
        internal Dictionary<IfcGloballyUniqueId, IfcMaterial> Materials
        {
            get { return this.materials; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcElementType> elementTypes;
        internal Dictionary<IfcGloballyUniqueId, IfcElementType> ElementTypes
        {
            get { return this.elementTypes; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcPresentationLayerAssignment> layers;
        internal Dictionary<IfcGloballyUniqueId, IfcPresentationLayerAssignment> Layers
        {
            get { return this.layers; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcShapeRepresentation> geometries;
        internal Dictionary<IfcGloballyUniqueId, IfcShapeRepresentation> Geometries
        {
            get { return this.geometries; }
        }

        /// <summary>
        /// Holds geometry already converted to this program's own Part type, kept apart from the
        /// raw IFC shape representations in Geometries.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, Part> otherGeometries;
        internal Dictionary<IfcGloballyUniqueId, Part> OtherGeometries
        {
            get { return this.otherGeometries; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcProfileDef> profiles;
        internal Dictionary<IfcGloballyUniqueId, IfcProfileDef> Profiles
        {
            get { return this.profiles; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcCovering> coverings;
        internal Dictionary<IfcGloballyUniqueId, IfcCovering> Coverings
        {
            get { return this.coverings; }
        }

        /// <summary>
        /// Keyed by a string rather than a GlobalId, holding DSTV data objects.
        /// </summary>
        private Dictionary<string, ValvoNia.Cad.Dstv.Dstv> dstvs;
        internal Dictionary<string, ValvoNia.Cad.Dstv.Dstv> Dstvs
        {
            get { return this.dstvs; }
        }

        /// <summary>
        /// Each of these relation maps links one GlobalId to exactly one other GlobalId, so a key
        /// can point to only one related object.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> sitesRelAggregates;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> SitesRelAggregates
        {
            get { return this.sitesRelAggregates; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> buildingsRelAggregates;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> BuildingsRelAggregates
        {
            get { return this.buildingsRelAggregates; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> buildingStoreysRelAggregates;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> BuildingStoreysRelAggregates
        {
            get { return this.buildingStoreysRelAggregates; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> spacesRelAggregates;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> SpacesRelAggregates
        {
            get { return this.spacesRelAggregates; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> assembliesRelContainedInSpatialStructure;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> AssembliesRelContainedInSpatialStructure
        {
            get { return this.assembliesRelContainedInSpatialStructure; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> partsRelAggregates;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> PartsRelAggregates
        {
            get { return this.partsRelAggregates; }
        }

        /// <summary>
        /// One assembly maps to many part GlobalIds here, while AssemblyMainParts keeps a single
        /// part per assembly.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>> assemblyParts;
        internal Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>> AssemblyParts
        {
            get { return this.assemblyParts; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> assemblyMainParts;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> AssemblyMainParts
        {
            get { return this.assemblyMainParts; }
        }

        /// <summary>
        /// Name-to-list index paired with assemblyNames below. Several assemblies can share one
        /// name, which is why the value is a list while the reverse map holds a single string.
        /// </summary>
        private Dictionary<string, List<IfcGloballyUniqueId>> assemblyByNames;
        internal Dictionary<string, List<IfcGloballyUniqueId>> AssemblyByNames
        {
            get { return this.assemblyByNames; }
        }

        /// <summary>
        /// Number-to-list index, paired with assemblyNumbers for the reverse direction.
        /// </summary>
        private Dictionary<string, List<IfcGloballyUniqueId>> assemblyByNumbers;
        private Dictionary<IfcGloballyUniqueId, string> assemblyNames;
        internal Dictionary<IfcGloballyUniqueId, string> AssemblyNames
        {
            get { return this.assemblyNames; }
        }

        private Dictionary<IfcGloballyUniqueId, string> assemblyNumbers;
        internal Dictionary<IfcGloballyUniqueId, string> AssemblyNumbers
        {
            get { return this.assemblyNumbers; }
        }

        /// <summary>
        /// Same paired layout as the assembly indexes: partByNames with partNames, and
        /// partByNumbers with partNumbers.
        /// </summary>
        private Dictionary<string, List<IfcGloballyUniqueId>> partByNames;
        internal Dictionary<string, List<IfcGloballyUniqueId>> PartByNames
        {
            get { return this.partByNames; }
        }

        private Dictionary<string, List<IfcGloballyUniqueId>> partByNumbers;
        private Dictionary<IfcGloballyUniqueId, string> partNames;
        internal Dictionary<IfcGloballyUniqueId, string> PartNames
        {
            get { return this.partNames; }
        }

        private Dictionary<IfcGloballyUniqueId, string> partNumbers;
        internal Dictionary<IfcGloballyUniqueId, string> PartNumbers
        {
            get { return this.partNumbers; }
        }

        /// <summary>
        /// Drawing-name index paired with assemblyDrawingNames; drawingDescriptions below is keyed
        /// by a drawing name string.
        /// </summary>
        private Dictionary<string, List<IfcGloballyUniqueId>> assemblyByDrawingNames;
        internal Dictionary<string, List<IfcGloballyUniqueId>> AssemblyByDrawingNames
        {
            get { return this.assemblyByDrawingNames; }
        }

        private Dictionary<IfcGloballyUniqueId, string> assemblyDrawingNames;
        internal Dictionary<IfcGloballyUniqueId, string> AssemblyDrawingNames
        {
            get { return this.assemblyDrawingNames; }
        }

        /// <summary>
        /// Groups parts under an assembly name string, with partAssemblyNames giving the reverse
        /// lookup from one part.
        /// </summary>
        private Dictionary<string, List<IfcGloballyUniqueId>> partByAssemblyNames;
        internal Dictionary<string, List<IfcGloballyUniqueId>> PartByAssemblyNames
        {
            get { return this.partByAssemblyNames; }
        }

        private Dictionary<IfcGloballyUniqueId, string> partAssemblyNames;
        internal Dictionary<IfcGloballyUniqueId, string> PartAssemblyNames
        {
            get { return this.partAssemblyNames; }
        }

        private Dictionary<string, string> drawingDescriptions;
        internal Dictionary<string, string> DrawingDescriptions
        {
            get { return this.drawingDescriptions; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcFastener> welds;
        internal Dictionary<IfcGloballyUniqueId, IfcFastener> Welds
        {
            get { return this.welds; }
        }

        /// <summary>
        /// One assembly GlobalId maps to a list of weld GlobalIds; assemblyWelds keeps a single
        /// GlobalId per key.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>> weldsByAssembly;
        internal Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>> WeldsByAssembly
        {
            get { return this.weldsByAssembly; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> assemblyWelds;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> AssemblyWelds
        {
            get { return this.assemblyWelds; }
        }

        /// <summary>
        /// Each weld key maps to one main-part GlobalId here and one secondary-part GlobalId in
        /// weldSecondaryPart.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> weldMainPart;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> WeldMainPart
        {
            get { return this.weldMainPart; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> weldSecondaryPart;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> WeldSecondaryPart
        {
            get { return this.weldSecondaryPart; }
        }

        /// <summary>
        /// Products use the same paired layout as assemblies and parts: a name-to-list index with
        /// its reverse map, an assembly-name grouping, a single-link relation map and a list of
        /// products per assembly.
        /// </summary>
        private Dictionary<IfcGloballyUniqueId, IfcElement> products;
        internal Dictionary<IfcGloballyUniqueId, IfcElement> Products
        {
            get { return this.products; }
        }

        private Dictionary<string, List<IfcGloballyUniqueId>> productsByNames;
        internal Dictionary<string, List<IfcGloballyUniqueId>> ProductsByNames
        {
            get { return this.productsByNames; }
        }

        private Dictionary<IfcGloballyUniqueId, string> productNames;
        internal Dictionary<IfcGloballyUniqueId, string> ProductNames
        {
            get { return this.productNames; }
        }

        private Dictionary<string, List<IfcGloballyUniqueId>> productByAssemblyNames;
        internal Dictionary<string, List<IfcGloballyUniqueId>> ProductByAssemblyNames
        {
            get { return this.productByAssemblyNames; }
        }

        private Dictionary<IfcGloballyUniqueId, string> productAssemblyNames;
        internal Dictionary<IfcGloballyUniqueId, string> ProductAssemblyNames
        {
            get { return this.productAssemblyNames; }
        }

        private Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> productsRelAggregates;
        internal Dictionary<IfcGloballyUniqueId, IfcGloballyUniqueId> ProductsRelAggregates
        {
            get { return this.productsRelAggregates; }
        }

        private Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>> assemblyProducts;
        internal Dictionary<IfcGloballyUniqueId, List<IfcGloballyUniqueId>> AssemblyProducts
        {
            get { return this.assemblyProducts; }
        }

        /// <summary>
        /// Only forwards the model, file name and options to the base class; no dictionary or
        /// header field is set here.
        /// </summary>
        internal IfcData(XbimModel model, string fileName, IfcConverterOptions options)
            : base(model, fileName, options)
        {
        }

        /// <summary>
        /// Walks properties by object GlobalId, then set name, then key, checking each level with
        /// ContainsKey so a missing level gives null instead of throwing. A null object or a null
        /// or empty key also gives null. With the default set argument, only the set stored under
        /// that same default key is searched, not every set of the object.
        /// </summary>
        internal IfcValue GetPropertySingleValue(IfcObject obj, string key, string set = "")
        {
            if (obj != null)
            {
                if (!string.IsNullOrEmpty(key))
                {
                    // The properties dictionary itself must already exist, since ContainsKey is
                    // called on it directly.
                    if (this.properties.ContainsKey(obj.GlobalId))
                    {
                        if (this.properties[obj.GlobalId].ContainsKey(set))
                        {
                            if (this.properties[obj.GlobalId][set].ContainsKey(key))
                            {
                                return this.properties[obj.GlobalId][set][key];
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Scales only when GetLengthUnit(null) returns a unit and lengthFactor is non-zero;
        /// otherwise the value is returned unchanged. For example, with lengthFactor 1000, an input
        /// of 0.25 becomes 250.
        /// </summary>
        internal double ConvertLengthMeasure(double value)
        {
            if (this.GetLengthUnit(null) != null)
            {
                // A zero factor would turn every length into 0, so zero is treated as "no
                // conversion".
                if (this.lengthFactor != 0)
                {
                    return value * this.lengthFactor;
                }
            }

            return value;
        }

        /// <summary>
        /// Mirrors ConvertLengthMeasure, using GetAngleUnit(null) and angleFactor. For example,
        /// with angleFactor 2 an input of 1.5 becomes 3; with no angle unit or a zero factor, 1.5
        /// stays 1.5.
        /// </summary>
        internal double ConvertPlaneAngleMeasure(double value)
        {
            if (this.GetAngleUnit(null) != null)
            {
                if (this.angleFactor != 0)
                {
                    return value * this.angleFactor;
                }
            }

            return value;
        }
    }
}
