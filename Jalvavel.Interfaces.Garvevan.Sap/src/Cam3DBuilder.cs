/*
 * Converts ERP-side lists of projects, customers, profiles and materials into one Cam3D model.
 * Build copies every customer into the model's base data first, then gives each project one
 * Project and one Drawing. For each part with a complete profile, it creates or reuses an assembly
 * per OdP entry and a part per part mark, and links the two with quantities and part items. A new
 * part also gets a shared profile and material with their metadata, filtered and derived toolings,
 * and a profile item. Messages, exceptions and progress leave only through events, which Dispose
 * clears.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Metadata;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using BaseData = ValvoNia.Cad.Cam3D.BaseData;
using ProjectStructure = ValvoNia.Cad.Cam3D.ProjectStructure;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Holds the model under construction and the source lists of the latest Build call; all
    /// private methods read and write resultingCam3D directly.
    /// </summary>
    internal class Cam3DBuilder : IDisposable
    {
        /// <summary>
        /// Each Build call replaces this with a fresh instance, so a caller keeps earlier results
        /// only through references it already holds.
        /// </summary>
        private Cam3D resultingCam3D;
        /// <summary>
        /// Set from the Build arguments; the build itself walks the arguments and project children,
        /// not these fields.
        /// </summary>
        private List<SpProject> allProjects;
        private List<SpCustomer> allCustomers;
        private List<SpProfile> allProfiles;
        private List<SpMaterial> allGrades;
        internal delegate void MessageLogger(string m);
        /// <summary>
        /// Any of these events may have no subscribers; the do* helpers below invoke them
        /// null-conditionally, so an unsubscribed event simply drops the call.
        /// </summary>
        internal event MessageLogger LogMessage;
        internal delegate void ExceptionLogger(Exception ex);
        internal event ExceptionLogger LogException;
        internal delegate void UpdateProgress(int pct);
        internal event UpdateProgress ProgressUpdate;
        public Cam3D ResultingCam3D { get => resultingCam3D; set => resultingCam3D = value; }

        /// <summary>
        /// Customers must be in the model before projects are processed, because
        /// BuildProjectStructure finds a project's customer by code among the model's customers. A
        /// null list argument throws before or during this loop.
        /// </summary>
        internal void Build(List<SpProject> allProjects, List<SpCustomer> allCustomers, List<SpProfile> allProfiles, List<SpMaterial> allGrades)
        {
            this.allProjects = allProjects;
            resultingCam3D = new Cam3D();
            this.allGrades = allGrades;
            this.allCustomers = allCustomers;
            this.allProfiles = allProfiles;
            // Each source customer becomes a model customer with the same code, name and
            // description; nothing is deduplicated, so repeated codes give repeated customers and
            // the lookup later takes the first one.
            foreach (var c in allCustomers.Select(c => new BaseData.Customer() { Code = c.ClientCode, Name = c.ClientName, Description = c.ClientDescription }))
            {
                resultingCam3D.BaseData.Customers.Add(c);
            }
            // Projects are processed in list order; each one adds exactly one Project and one
            // Drawing, plus whatever its parts produce.
            foreach (var p in allProjects)
            {
                BuildProjectStructure(p);
            }
        }

        private void BuildProjectStructure(SpProject project)
        {
            // The end date must be exactly in the form four-digit year, two-digit month, two-digit
            // day, parsed with the invariant culture. Any other form throws a FormatException that
            // nothing here catches, so Build stops at that project. Comment3 keeps the raw string.
            var nuProject = new ProjectStructure.Project() { Name = project.ProjectName, Description = project.ProjectDescription, Origin = ProjectOrigin.ERP, EndDate = System.DateTime.ParseExact(project.ProjectEndDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), Comment1 = project.Workshops, Comment3 = project.ProjectEndDate };
            // Takes the first model customer whose Code equals the project's client code; the
            // null-conditional chain yields null when none matches, and CustomerId is then left at
            // its default.
            var nuCustId = resultingCam3D.BaseData.Customers?.Where(c3dc => c3dc.Code == project.Customer.ClientCode)?.FirstOrDefault()?.Id;
            if (nuCustId != null)
                nuProject.CustomerId = (int)nuCustId;
            // Every project gets a single drawing with quantity 1, named from
            // Constants.SapDrawingName and tied to the project through the Id read at this point.
            var drawing = new ValvoNia.Cad.Cam3D.ProjectStructure.Drawing() { Name = Constants.SapDrawingName, Quantity = 1, ProjectId = nuProject.Id };
            resultingCam3D.ProjectStructure.Projects.Add(nuProject);
            resultingCam3D.ProjectStructure.Drawings.Add(drawing);
            // All assemblies and parts of the project hang off this project and its single
            // drawing.
            BuildAssyParts(project.Parts, nuProject, drawing);
        }

        /// <summary>
        /// For each part, then each of its OdP entries, gets or creates the assembly named after
        /// the OdP and the project part named after the part mark. It then adds one PartAssembly
        /// link and one PartItem per unit of quantity.
        /// </summary>
        private void BuildAssyParts(List<SpPart> parts, ProjectStructure.Project parentProject, ValvoNia.Cad.Cam3D.ProjectStructure.Drawing parentDrawing)
        {
            foreach (var p in parts)
            {
                var partOdPs = p.OdPs.Sum(o => o.OdpQty);
                // A part without a profile, or with a profile whose IsComplete is false, only
                // produces a log message; no assembly, part or link is created for any of its OdP
                // entries.
                if (p.Profile == null)
                    doLogMessage($"Project {parentProject.Name},Part {p.PartMark}: Nessun profilato.");
                else if (!p.Profile.IsComplete)
                    doLogMessage($"Unknown profile {p.Profile.Name}, Project {parentProject.Name},Part {p.PartMark}.");
                else
                    foreach (SpPartOdP odp in p.OdPs)
                    {
                        //prephase on assembly

                        var nuAssembly = parentDrawing.GetAssembly(odp.Odp);
                        // Only when the drawing returns no assembly for this OdP is a new one
                        // built. It gets one AssemblyDrawing to the parent drawing with quantity 1
                        // and a single AssemblyItem with Order 0 and no matrix.
                        if (nuAssembly == null)
                        {
                            nuAssembly = new ValvoNia.Cad.Cam3D.ProjectStructure.Assembly { Name = odp.Odp };
                            var nuDrawings = new AssemblyDrawing() { DrawingId = parentDrawing.Id, Quantity = 1 };
                            nuAssembly.Drawings.Add(nuDrawings);
                            resultingCam3D.ProjectStructure.Assemblies.Add(nuAssembly);
                            // The item refers to the AssemblyDrawing by the Id it has after being
                            // added to the assembly.
                            nuAssembly.AssemblyItems.Add(new AssemblyItem() { AssemblyDrawingId = nuDrawings.Id, Order = 0, Matrix = null });
                        }
                        // Parts are reused by PartMark within the project. A second source part or
                        // OdP with the same mark gets only a new assembly link: its own code,
                        // dimensions, profile and material are not applied.
                        var nuPart = parentProject.GetParts()?.FirstOrDefault(x => x.Name == p.PartMark);
                        if (nuPart == null)
                        {
                            // Uses Unite.Metric for every part; the code is the string form of
                            // PartCode and the three comments are copied unchanged.
                            nuPart = new ValvoNia.Cad.Cam3D.ProjectStructure.Part() { Name = p.PartMark, Code = p.PartCode.ToString(), Description = p.PartDescription, Unit = Unite.Metric, Comment1 = p.Comment1, Comment2 = p.Comment2, Comment3 = p.Comment3 };
                            resultingCam3D.ProjectStructure.Parts.Add(nuPart);
                            // Profile, material, toolings and profile item are attached before
                            // CreateUndeformedState runs, so that call sees the completed part.
                            BuildPartProfileAndLength(p, nuPart);
                            // A failure in CreateUndeformedState goes to LogException only; the
                            // part stays in the model and the OdP loop carries on linking it.
                            try
                            {
                                nuPart.CreateUndeformedState();
                            }
                            catch (Exception e)
                            {
                                doLogException(e);
                            }

                        }
                        // link part and assemblies
                        var nuPartAssembly = new ValvoNia.Cad.Cam3D.ProjectStructure.PartAssembly() { AssemblyId = nuAssembly.Id, Quantity = (int)odp.OdpQty + (int)odp.ChildrenInheritedQty };
                        nuPart.Assemblies.Add(nuPartAssembly);
                        // One PartItem per unit of the link quantity, all with Order 0 and no
                        // matrix; a quantity of zero or less adds none. With the quantity of 5
                        // above, five items are added.
                        for (int i = 0; i < nuPartAssembly.Quantity; i++)
                            nuPart.PartItems.Add(new PartItem() { PartAssemblyId = nuPartAssembly.Id, Order = 0, Matrix = null });
                        // Each part linked to this assembly overwrites MainPartId, so the part
                        // processed last for a given OdP name ends up as the main part.
                        nuAssembly.MainPartId = nuPart.Id;

                    }
            }
        }

        /// <summary>
        /// Called once per newly created part. It resolves or creates the profile and material by
        /// name and adds their metadata, copies existing toolings by profile class, and adds breaks
        /// or circular contours from the dimensions. Finally it stores a new profile item and links
        /// it to the part.
        /// </summary>
        private void BuildPartProfileAndLength(SpPart sapPart, ValvoNia.Cad.Cam3D.ProjectStructure.Part p)
        {
            // Profiles are shared by name across the whole model, so a profile already present
            // keeps the dimensions of the part that first created it.
            BaseData.Profile p3DProfile = resultingCam3D.BaseData.Profiles.FindByName(sapPart.Profile.Name);
            if (p3DProfile == null)
            {
                p3DProfile = BuildProfile(sapPart);

                resultingCam3D.BaseData.Profiles.Add(p3DProfile);
            }
            // Profile metadata is built for every new part, including parts whose profile was
            // found rather than created.
            var profileMeta = BuildProfileMetadata(sapPart, p3DProfile);
            if (profileMeta != null)
                resultingCam3D.Metadata.AddDistinctRange(profileMeta);
            PartProfileItem nuProfileItem = null;
            ValvoNia.Cad.Cam3D.ProfileType profileType = default;
            // Only Plate_Profile maps to Plate; every other profile class, UnknownProfile
            // included, maps to Profile. These two values select the two arms of the switch below.
            profileType = (p3DProfile is Plate_Profile) ? ProfileType.Plate : ProfileType.Profile;

            // A missing Material passes a null name to the lookup. A new material is created only
            // for a non-blank name, so a blank or missing name leaves MaterialId unset and adds no
            // material metadata.
            BaseData.Material p3DMaterial = resultingCam3D.BaseData.Materials.FindByName(sapPart.Material?.Name);
            if (p3DMaterial == null)
            {
                if (!string.IsNullOrWhiteSpace(sapPart.Material?.Name))
                {
                    p3DMaterial = new BaseData.Material() { Name = sapPart.Material.Name };
                    resultingCam3D.BaseData.Materials.Add(p3DMaterial);
                }
            }
            if (p3DMaterial != null)
            {
                p.MaterialId = p3DMaterial.Id;
                var materialMeta = BuildMaterialMetadata(sapPart, p3DMaterial);
                resultingCam3D.Metadata.AddDistinctRange(materialMeta);
            }
            // MSLA parts copy their existing toolings, contours included, only when the plate
            // shape is Sagoma or the enum default; any other shape gets none. Other profile
            // classes copy every tooling except breaks and contours.
            if (sapPart.Profile.ProfileClass == SapProfileClass.MSLA)
            {
                if (sapPart.ExistingToolings != null)
                    if (sapPart.Dimensions.PlateShape == SapPlateShapes.Sagoma || sapPart.Dimensions.PlateShape == default(SapPlateShapes))
                        foreach (var tool in sapPart.ExistingToolings)
                            p.AddTooling(tool);  // these should be contours
            }
            else
            {
                if (sapPart.ExistingToolings != null)
                    foreach (var tool in sapPart.ExistingToolings)
                    {
                        if (tool is PartBreak)
                            continue;
                        if (tool is PartContour)
                            continue;
                        p.AddTooling(tool);
                    }
            }
            // Toolings already on the part are checked below so that breaks, contours and unmapped
            // toolings are not added twice.
            var toolings = p.GetToolings();
            switch (profileType)
            {
                // A dimension break is added only if the part has no Break tooling on the same
                // side. The casts assume every Break tooling is a PartBreak.
                case ProfileType.Profile:
                    nuProfileItem = null;
                    if (sapPart.Dimensions.FrontBreak != null)
                        if (toolings.Where(t => (t.ToolingType == ToolingType.Break && (t as PartBreak).Side == PartBreakSide.Front)).FirstOrDefault() == null)
                            p.AddTooling(sapPart.Dimensions.FrontBreak);
                    if (sapPart.Dimensions.BackBreak != null)
                        if (toolings.Where(t => (t.ToolingType == ToolingType.Break && (t as PartBreak).Side == PartBreakSide.Back)).FirstOrDefault() == null)
                            p.AddTooling(sapPart.Dimensions.BackBreak);
                    p.Analysis = PartAnalysis.Plane;
                    // Width is clamped at zero, so a width of -5 gives 0; the length is taken as
                    // given.
                    nuProfileItem = new PartProfileItem()
                    {
                        Length = sapPart.Dimensions.Lenght,
                        Width = (sapPart.Dimensions.Width > 0 ? sapPart.Dimensions.Width : 0),
                        ProfileType = profileType,
                        ProfileId = p3DProfile.Id
                    };
                    break;
                // Plate parts: length and width are each the larger of the outer diameter and the
                // plain dimension. For example, OuterDiameter 300, length 250 and width 400 give
                // 300 and 400.
                default:
                    p.Analysis = PartAnalysis.Solid;
                    var nuLength = sapPart.Dimensions.OuterDiameter;
                    var nuwidth = sapPart.Dimensions.OuterDiameter;
                    if (nuLength < sapPart.Dimensions.Lenght)
                        nuLength = sapPart.Dimensions.Lenght;
                    if (nuwidth < sapPart.Dimensions.Width)
                        nuwidth = sapPart.Dimensions.Width;
                    nuProfileItem = new PartProfileItem()
                    {
                        Length = nuLength,
                        Width = nuwidth,
                        ProfileType = profileType,
                        ProfileId = p3DProfile.Id
                    };
                    // The outline is a circle centred at half length, half width and half of
                    // profile A, with a radius of half the length. With the numbers above that is
                    // centre (150, 200, A/2) and radius 150. An existing outline contour has its
                    // path replaced rather than getting a second one.
                    if (sapPart.Dimensions.OuterDiameter > 0)
                    {
                        var contourOuter = toolings.Where(t => t.ToolingType == ToolingType.Contour && (t as PartContour).Type == PartContourType.Outline).FirstOrDefault();
                        if (contourOuter == null)
                        {
                            var nuOuterContour = new PartContour()
                            {
                                Type = PartContourType.Outline,
                                Contour = new Path3D(
                                    new Circle3D(
                                        new Point3D(nuLength / 2, nuwidth / 2, sapPart.Profile.A / 2),
                                        nuLength / 2))
                            };
                            p.AddTooling(nuOuterContour);
                        }
                        else
                            (contourOuter as PartContour).Contour = new Path3D(
                                    new Circle3D(
                                        new Point3D(nuLength / 2, nuwidth / 2, sapPart.Profile.A / 2),
                                        nuLength / 2));
                    }
                    // The inner contour shares the outline's centre and has a radius of half the
                    // inner diameter; an inner diameter of 100 gives radius 50. An existing
                    // internal contour is reshaped instead of duplicated.
                    if (sapPart.Dimensions.InnerDiameter > 0)
                    {
                        var contourInner = toolings.Where(t => t.ToolingType == ToolingType.Contour && (t as PartContour).Type == PartContourType.Internal).FirstOrDefault();
                        if (contourInner == null)
                        {
                            var nuInnerContour = new PartContour()
                            {
                                Type = PartContourType.Internal,
                                Contour = new Path3D(
                                    new Circle3D(
                                        new Point3D(nuLength / 2, nuwidth / 2, sapPart.Profile.A / 2),
                                        sapPart.Dimensions.InnerDiameter / 2))
                            };
                            p.AddTooling(nuInnerContour);
                        }
                        else
                            (contourInner as PartContour).Contour = new Path3D(
                                    new Circle3D(
                                        new Point3D(nuLength / 2, nuwidth / 2, sapPart.Profile.A / 2),
                                        sapPart.Dimensions.InnerDiameter / 2));
                    }
                    break;

            }
            // An unmapped tooling is added only if the part has no unmapped tooling of the same
            // name. Its quantity is truncated to int.
            if (sapPart.UnmappedToolings != null)
                foreach (var tooling in sapPart.UnmappedToolings)
                    if (toolings.Where(t => t.ToolingType == ToolingType.Unmapped && (t as PartUnmappedTooling).Name == tooling.Name).FirstOrDefault() == null)
                        p.AddTooling(new PartUnmappedTooling(tooling.Name, (int)tooling.Quantity, tooling.Description));
            // Both switch arms set nuProfileItem, so one profile item is stored per new part, and
            // the part keeps its Id.
            resultingCam3D.ProfileItems.PartProfileItems.Add(nuProfileItem);
            p.ProfileItemId = nuProfileItem.Id;
            return;

        }
        /// <summary>
        /// Maps section type and subtype to a concrete profile class and copies the matching
        /// dimensions. Section types not listed become UnknownProfile. A listed type with an
        /// unlisted subtype leaves the result null, and the name is then not set.
        /// </summary>
        private BaseData.Profile BuildProfile(SpPart sapPart)
        {
            BaseData.Profile profile = null;
            switch (sapPart.Profile.SectionType)
            {
                case SectionType.Plate:
                    profile = new BaseData.Plate_Profile() { A = sapPart.Profile.A };
                    break;
                case SectionType.L:
                    switch (sapPart.Profile.SectionSubType)
                    {
                        case SectionSubType.L1:
                            // Values wrapped as x > 0 ? x : 0 clamp negatives to zero, so R = -1
                            // becomes 0; unwrapped values such as H and B pass through unchanged.
                            profile = new BaseData.L1_Profile() { H = sapPart.Profile.H, B = sapPart.Profile.B, A =( sapPart.Profile.A > 0 ? sapPart.Profile.A : 0 ), R = (sapPart.Profile.R > 0 ? sapPart.Profile.R : 0) };
                            break;
                        case SectionSubType.L2:
                            profile = new BaseData.L2_Profile() { H = sapPart.Profile.H, B = sapPart.Profile.B, A = (sapPart.Profile.A > 0 ? sapPart.Profile.A : 0), R = (sapPart.Profile.R > 0 ? sapPart.Profile.R : 0) };
                            break;
                    }
                    break;
                case SectionType.IPE:
                    switch (sapPart.Profile.SectionSubType)
                    {
                        case SectionSubType.I1:
                            profile = new BaseData.I1_Profile() { B = sapPart.Profile.B, H = sapPart.Profile.H, A = sapPart.Profile.A, E = sapPart.Profile.E , R = (sapPart.Profile.R > 0 ? sapPart.Profile.R : 0)};
                            break;
                        case SectionSubType.I2:
                            profile = new BaseData.I2_Profile() { B = sapPart.Profile.B, H = sapPart.Profile.H, A = sapPart.Profile.A, E = sapPart.Profile.E, R = (sapPart.Profile.R > 0 ? sapPart.Profile.R : 0) };
                            break;
                        case SectionSubType.I3:
                            profile = new BaseData.I3_Profile() { B = sapPart.Profile.B, H = sapPart.Profile.H, A = sapPart.Profile.A, E = sapPart.Profile.E, E1 = sapPart.Profile.E1, C = sapPart.Profile.C };
                            break;
                    }
                    break;
                case SectionType.UPN:
                    switch (sapPart.Profile.SectionSubType)
                    {
                        // In the UPN group, R is copied without clamping, unlike the other groups.
                        case SectionSubType.UPE:
                            profile = new BaseData.U1_Profile() { B = sapPart.Profile.B, H = sapPart.Profile.H, A = sapPart.Profile.A, E = sapPart.Profile.E, R = sapPart.Profile.R };
                            break;
                        case SectionSubType.U2:
                            profile = new BaseData.U2_Profile() { B = sapPart.Profile.B, H = sapPart.Profile.H, A = sapPart.Profile.A, E = sapPart.Profile.E, R = sapPart.Profile.R };
                            break;
                        case SectionSubType.U3:
                            profile = new BaseData.U3_Profile() { B = sapPart.Profile.B, H = sapPart.Profile.H, A = sapPart.Profile.A, E = sapPart.Profile.E, R = sapPart.Profile.R };
                            break;
                    }
                    break;
                case SectionType.RO:
                    profile = new BaseData.RO_Profile() { H = sapPart.Profile.H, A = sapPart.Profile.A };
                    break;
                case SectionType.M:
                    profile = new BaseData.M_Profile() { H = sapPart.Profile.H, B = sapPart.Profile.B, A = sapPart.Profile.A, R = ( sapPart.Profile.R > 0 ? sapPart.Profile.R : 0) };
                    break;
                case SectionType.RU:
                    profile = new BaseData.RU_Profile() { H = sapPart.Profile.H };
                    break;
                case SectionType.B:
                    profile = new BaseData.B_Profile() { H = sapPart.Profile.H, A = sapPart.Profile.A };
                    break;
                case SectionType.T:
                    if(sapPart.Profile.SectionSubType==SectionSubType.T1)
                        profile = new BaseData.T1_Profile() { H = sapPart.Profile.H, B = sapPart.Profile.B, A = ( sapPart.Profile.A > 0 ? sapPart.Profile.A : 0), E = (sapPart.Profile.E > 0 ? sapPart.Profile.E : 0) , R = (sapPart.Profile.R > 0 ? sapPart.Profile.R : 0) };
                    break;
                case SectionType.C:
                    if(sapPart.Profile.SectionSubType==SectionSubType.C2)
                        profile = new BaseData.C2_Profile() { B = sapPart.Profile.B, H = sapPart.Profile.H, A = sapPart.Profile.A, R = (sapPart.Profile.R > 0 ? sapPart.Profile.R : 0), C = sapPart.Profile.C };
                    break;
                case SectionType.W:
                    profile = new BaseData.W_Profile() { C = sapPart.Profile.C, H = sapPart.Profile.H, B = sapPart.Profile.B, A = sapPart.Profile.A, R = (sapPart.Profile.R > 0 ? sapPart.Profile.R : 0) };
                    break;
                case SectionType.Z:
                    if (sapPart.Profile.SectionSubType == SectionSubType.Z2)
                        profile = new BaseData.Z2_Profile() { C = sapPart.Profile.C, H = sapPart.Profile.H, B = sapPart.Profile.B, A = sapPart.Profile.A, R = (sapPart.Profile.R > 0 ? sapPart.Profile.R : 0) };
                    break;
                default:
                    profile = new BaseData.UnknownProfile();
                    break;
            }
            if (profile != null)
                profile.Name = sapPart.Profile.Name;
            return profile;
        }

        /// <summary>
        /// Turns each Alpha or Numeric characteristic of the part's profile into a Merge-mode
        /// metadata item linked to the model profile's Id. Other characteristic types are skipped.
        /// A null profile returns null, which the caller checks before adding.
        /// </summary>
        private IEnumerable<MetadataItem> BuildProfileMetadata(SpPart sapPart, BaseData.Profile p3DProfile)
        {
            if (p3DProfile == null)
                return null;
            List<MetadataItem> metadata = new List<MetadataItem>();
            foreach (var c in sapPart.Profile.Characteristics)
            {
                switch (c.Type)
                {
                    case CharacteristicDataType.Alpha:
                        metadata.Add(new MetadataItem()
                        {
                            AddOrMerge = MetadataHandlingMode.Merge,
                            ValueType = MetadataValueType.String,
                            LinkedEntityType = ItemType.Profile,
                            MetaCodeName = c.Name,
                            StringValue = c.StringValue,
                            LinkedEntityId = p3DProfile.Id
                        });
                        break;
                    case CharacteristicDataType.Numeric:
                        metadata.Add(new MetadataItem()
                        {
                            AddOrMerge = MetadataHandlingMode.Merge,
                            ValueType = MetadataValueType.Numeric,
                            LinkedEntityType = ItemType.Profile,
                            MetaCodeName = c.Name,
                            NumericValue = c.NumericValue,
                            LinkedEntityId = p3DProfile.Id
                        });
                        break;
                }
            }
            return metadata;
        }

        /// <summary>
        /// Same mapping as for profiles, linked to the material's Id. The caller passes only a
        /// non-null material, and this method reads the source part's Material characteristics
        /// directly.
        /// </summary>
        private IEnumerable<MetadataItem> BuildMaterialMetadata(SpPart sapPart, BaseData.Material p3DMaterial)
        {
            List<MetadataItem> metadata = new List<MetadataItem>();
            foreach (var c in sapPart.Material.Characteristics)
            {
                switch (c.Type)
                {
                    case CharacteristicDataType.Alpha:
                        metadata.Add(new MetadataItem()
                        {
                            AddOrMerge = MetadataHandlingMode.Merge,
                            ValueType = MetadataValueType.String,
                            LinkedEntityType = ItemType.Material,
                            MetaCodeName = c.Name,
                            StringValue = c.StringValue,
                            LinkedEntityId = p3DMaterial.Id
                        });
                        break;
                    case CharacteristicDataType.Numeric:
                        metadata.Add(new MetadataItem()
                        {
                            AddOrMerge = MetadataHandlingMode.Merge,
                            ValueType = MetadataValueType.Numeric,
                            LinkedEntityType = ItemType.Material,
                            MetaCodeName = c.Name,
                            NumericValue = c.NumericValue,
                            LinkedEntityId = p3DMaterial.Id
                        });
                        break;
                }
            }
            return metadata;
        }

        /// <summary>
        /// Same mapping again, linked by Id to a treatment and reading the source part's Treatment
        /// characteristics.
        /// </summary>
        private IEnumerable<MetadataItem> BuildTreatmentMetadata(SpPart sapPart, BaseData.Treatment p3DTreatment)
        {
            List<MetadataItem> metadata = new List<MetadataItem>();
            foreach (var c in sapPart.Treatment.Characteristics)
            {
                switch (c.Type)
                {
                    case CharacteristicDataType.Alpha:
                        metadata.Add(new MetadataItem()
                        {
                            AddOrMerge = MetadataHandlingMode.Merge,
                            ValueType = MetadataValueType.String,
                            LinkedEntityType = ItemType.Treatment,
                            MetaCodeName = c.Name,
                            StringValue = c.StringValue,
                            LinkedEntityId = p3DTreatment.Id
                        });
                        break;
                    case CharacteristicDataType.Numeric:
                        metadata.Add(new MetadataItem()
                        {
                            AddOrMerge = MetadataHandlingMode.Merge,
                            ValueType = MetadataValueType.Numeric,
                            LinkedEntityType = ItemType.Treatment,
                            MetaCodeName = c.Name,
                            NumericValue = c.NumericValue,
                            LinkedEntityId = p3DTreatment.Id
                        });
                        break;
                }
            }
            return metadata;
        }

        #region util  
        /// <summary>
        /// These wrappers keep the null check in one place, so raising an event with no subscribers
        /// is a no-op.
        /// </summary>
        private void doLogMessage(string m)
        {
            LogMessage?.Invoke(m);
        }

        private void doLogException(Exception ex)
        {
            LogException?.Invoke(ex);
        }

        private void doProgressUpdate(int pct)
        {
            ProgressUpdate?.Invoke(pct);
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Set by the first Dispose so that later calls do nothing.
        /// </summary>
        private bool disposedValue = false; // Per rilevare chiamate ridondanti

        /// <summary>
        /// With disposing true, drops every event subscriber, so the builder no longer references
        /// the caller's handlers. The built model and the stored lists are left untouched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    LogMessage = null;
                    LogException = null;
                    ProgressUpdate = null;
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Disposing only detaches the events; ResultingCam3D stays readable afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
