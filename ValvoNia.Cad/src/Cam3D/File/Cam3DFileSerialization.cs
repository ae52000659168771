/*
 * Builds a fresh _Cam3D buffer from the in-memory cam3D object, filling only the domains and
 * entities that a Cam3DFileOptions selects. OnSerialize reads the object's Cam3DType and records
 * it on the buffer. A switch then decides which domains that type may carry. Inside each case, a
 * domain flag in options.Domains creates that domain's container, and per-entity flags call the
 * matching static DomainWriter method with the source object and the buffer. The set and order of
 * domains differ from case to case, so a flag honoured for one type can be ignored for another.
 * When cam3D is null nothing runs and the existing buffer is kept.
 */
namespace ValvoNia.Cad.Cam3D.File
{
    using ValvoNia.Cad.Cam3D.File.Default;
    using ValvoNia.Cad.Cam3D.File.Default.BaseData;
    using ValvoNia.Cad.Cam3D.File.Default.CompanyData;
    using ValvoNia.Cad.Cam3D.File.Default.Fabrication;
    using ValvoNia.Cad.Cam3D.File.Default.Lotting;
    using ValvoNia.Cad.Cam3D.File.Default.Optimizing;
    using ValvoNia.Cad.Cam3D.File.Default.PartData;
    using ValvoNia.Cad.Cam3D.File.Default.ProfileItems;
    using ValvoNia.Cad.Cam3D.File.Default.Production;
    using ValvoNia.Cad.Cam3D.File.Default.ProjectStructure;
    using ValvoNia.Cad.Cam3D.File.Default.Toolings;

    public sealed partial class Cam3DFile : ICam3DFile
    {
        /// <summary>
        /// The result is left in the buffer fields rather than returned. The options are read only
        /// inside handled cases, so an unhandled type never touches them. Example: type Part with
        /// Domains = BaseData | ProjectStructure and BaseDataEntities = Profile | Material creates
        /// BaseData and calls WriteProfiles, then WriteMaterials. It then creates ProjectStructure
        /// and runs whichever project writers ProjectEntities allows. ProfileItems, PartData,
        /// Toolings, Lotting and Fabrication are not assigned by this call.
        /// </summary>
        private void OnSerialize(Cam3DFileOptions options)
        {
            // A null source ends the call before buffer is replaced, so whatever buffer held from
            // an earlier call stays as it was.
            if (this.cam3D == null)
            {
                // Returning here also skips setting the type, so the type recorded on Cam3DBuffer
                // still belongs to the last call that had a source object.
                return;
            }
            // The type is read once into a local for the switch. The import case further down
            // reads this.cam3D.Type again instead of using this local.
            Cam3DType type = this.cam3D.Type;
            // Every call that gets past the null check starts from a new _Cam3D, so domains
            // assigned by an earlier call with other options do not carry over into this one.
            this.buffer = new _Cam3D();
            // The type is stored before the switch, so even the default case, which writes no
            // domain, leaves a buffer that records which type it was built for.
            Cam3DBuffer.Type = this.cam3D.Type;
            // Each case lists the domains its type may carry. A domain flag set in options but
            // absent from the chosen case is ignored without notice, for example Optimizing for a
            // Part or PartData for CuttingNesting.
            switch (type)
            {
                // Part, Assembly and NestingPart share one body through stacked labels, so any
                // change in this block applies to all three types.
                case Cam3DType.Part:
                case Cam3DType.Assembly:
                case Cam3DType.NestingPart:
                    // The test (Domains & Flag) == Flag is true only when every bit of Flag is
                    // also set in Domains. For a single-bit flag that simply means it was
                    // selected; for a combined flag, a partial selection counts as off.
                    if ((options.Domains & Cam3DFileDomain.BaseData) == Cam3DFileDomain.BaseData)
                    {
                        // The container is created as soon as the domain is selected, before any
                        // entity flag is checked. A domain chosen with no entity flags therefore
                        // ends up as an empty container rather than unassigned.
                        this.Cam3DBuffer.BaseData = new _BaseData();
                        // Entity flags are tested one by one against options.BaseDataEntities.
                        // Each selected entity produces one writer call, and an unselected one is
                        // skipped with no other effect on the buffer.
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Profile) == Cam3DFileBaseDataEntity.Profile)
                        {
                            // Each writer is handed the source object and the buffer. The calls
                            // run in the fixed order written here: profiles, material types,
                            // materials, treatments, paintings, countries, addresses, customers.
                            // That order holds however the flags were combined in options.
                            Default.BaseData.DomainWriter.WriteProfiles(this.cam3D, this.Cam3DBuffer);
                        }
                        // Material types are checked before materials in every case that offers
                        // both, so this sequence is kept across the whole switch.
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.MaterialType) == Cam3DFileBaseDataEntity.MaterialType)
                        {
                            Default.BaseData.DomainWriter.WriteMaterialTypes(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Material) == Cam3DFileBaseDataEntity.Material)
                        {
                            Default.BaseData.DomainWriter.WriteMaterials(this.cam3D, this.Cam3DBuffer);
                        }
                        // Treatments and paintings follow the three material-related entities
                        // here. The same two also appear in CuttingNesting, the model-export case,
                        // IfcModelExport and the import case, but not in the base-data-only case.
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Treatment) == Cam3DFileBaseDataEntity.Treatment)
                        {
                            Default.BaseData.DomainWriter.WriteTreatments(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Painting) == Cam3DFileBaseDataEntity.Painting)
                        {
                            Default.BaseData.DomainWriter.WritePaintings(this.cam3D, this.Cam3DBuffer);
                        }
                        // Country, Address and Customer are offered in this group, CuttingNesting,
                        // the model-export case and IfcModelExport. The base-data-only case and
                        // the import case never check them.
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Country) == Cam3DFileBaseDataEntity.Country)
                        {
                            Default.BaseData.DomainWriter.WriteCountries(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Address) == Cam3DFileBaseDataEntity.Address)
                        {
                            Default.BaseData.DomainWriter.WriteAddresses(this.cam3D, this.Cam3DBuffer);
                        }
                        // Customers are the last BaseData entity for this group. Products and
                        // product families are never written for these three types, even when
                        // their flags are set.
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Customer) == Cam3DFileBaseDataEntity.Customer)
                        {
                            Default.BaseData.DomainWriter.WriteCustomers(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // ProfileItems here carries only part profile items. Stock and cutting profile
                    // items are written by one later case only, so their flags have no effect for
                    // these types.
                    if ((options.Domains & Cam3DFileDomain.ProfileItems) == Cam3DFileDomain.ProfileItems)
                    {
                        this.Cam3DBuffer.ProfileItems = new _ProfileItems();
                        if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.PartProfileItem) == Cam3DFileProfileItemsEntity.PartProfileItem)
                        {
                            Default.ProfileItems.DomainWriter.WritePartProfileItems(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // ProjectStructure is filled after ProfileItems. It offers five entities,
                    // checked from contracts down to parts.
                    if ((options.Domains & Cam3DFileDomain.ProjectStructure) == Cam3DFileDomain.ProjectStructure)
                    {
                        this.Cam3DBuffer.ProjectStructure = new _ProjectStructure();
                        // Contracts are checked first and parts last. This top-down order repeats
                        // in every case that fills ProjectStructure.
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Contract) == Cam3DFileProjectStructureEntity.Contract)
                        {
                            Default.ProjectStructure.DomainWriter.WriteContracts(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Project) == Cam3DFileProjectStructureEntity.Project)
                        {
                            Default.ProjectStructure.DomainWriter.WriteProjects(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Drawing) == Cam3DFileProjectStructureEntity.Drawing)
                        {
                            Default.ProjectStructure.DomainWriter.WriteDrawings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Assembly) == Cam3DFileProjectStructureEntity.Assembly)
                        {
                            Default.ProjectStructure.DomainWriter.WriteAssemblies(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Part) == Cam3DFileProjectStructureEntity.Part)
                        {
                            // This WriteParts belongs to Default.ProjectStructure.DomainWriter.
                            // The Optimizing domain has its own WriteParts, which is reached
                            // through a different prefix and a different flag.
                            Default.ProjectStructure.DomainWriter.WriteParts(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // PartData comes after ProjectStructure here. The model-export case writes
                    // Lotting before PartData, so the order of domain writes is not the same for
                    // every type.
                    if ((options.Domains & Cam3DFileDomain.PartData) == Cam3DFileDomain.PartData)
                    {
                        this.Cam3DBuffer.PartData = new _PartData();
                        // PartData offers four entities, checked in the order CAD files,
                        // deformations, geometries, errors. That order is the same in each case
                        // that fills this domain.
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.CadFile) == Cam3DFilePartDataEntity.CadFile)
                        {
                            Default.PartData.DomainWriter.WriteCadFiles(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Deformation) == Cam3DFilePartDataEntity.Deformation)
                        {
                            Default.PartData.DomainWriter.WriteDeformations(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Geometry) == Cam3DFilePartDataEntity.Geometry)
                        {
                            Default.PartData.DomainWriter.WriteGeometries(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Error) == Cam3DFilePartDataEntity.Error)
                        {
                            // Errors are the last PartData entity. Choosing PartData with only the
                            // Error flag still creates the container and calls just this writer.
                            Default.PartData.DomainWriter.WriteErrors(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Toolings offers two entities, part and assembly toolings, each with its own
                    // flag. Both may run in the same call.
                    if ((options.Domains & Cam3DFileDomain.Toolings) == Cam3DFileDomain.Toolings)
                    {
                        this.Cam3DBuffer.Toolings = new _Toolings();
                        if ((options.ToolingsEntities & Cam3DFileToolingsEntity.PartTooling) == Cam3DFileToolingsEntity.PartTooling)
                        {
                            // Part toolings are written before assembly toolings whenever both
                            // flags are set.
                            Default.Toolings.DomainWriter.WritePartToolings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ToolingsEntities & Cam3DFileToolingsEntity.AssemblyTooling) == Cam3DFileToolingsEntity.AssemblyTooling)
                        {
                            Default.Toolings.DomainWriter.WriteAssemblyToolings(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Lotting covers phases and jobs. Its Job flag belongs to
                    // Cam3DFileLottingEntity and is separate from the fabrication Job flag checked
                    // below, so selecting one does not select the other.
                    if ((options.Domains & Cam3DFileDomain.Lotting) == Cam3DFileDomain.Lotting)
                    {
                        this.Cam3DBuffer.Lotting = new _Lotting();
                        if ((options.LottingEntities & Cam3DFileLottingEntity.Phase) == Cam3DFileLottingEntity.Phase)
                        {
                            // Phases are checked before jobs in every Lotting block of the switch.
                            Default.Lotting.DomainWriter.WritePhases(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.LottingEntities & Cam3DFileLottingEntity.Job) == Cam3DFileLottingEntity.Job)
                        {
                            Default.Lotting.DomainWriter.WriteJobs(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Fabrication is the last domain for this group and offers a single entity
                    // flag.
                    if ((options.Domains & Cam3DFileDomain.Fabrication) == Cam3DFileDomain.Fabrication)
                    {
                        this.Cam3DBuffer.Fabrication = new _Fabrication();
                        if ((options.FabricationEntities & Cam3DFileFabricationEntity.Job) == Cam3DFileFabricationEntity.Job)
                        {
                            // The fabrication writer is named WriteFabricationJobs, unlike the
                            // Lotting WriteJobs above, and it lives under Default.Fabrication.
                            Default.Fabrication.DomainWriter.WriteFabricationJobs(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // The break keeps this group from running into the CuttingNesting body, so
                    // Optimizing is never written for Part, Assembly or NestingPart.
                    break;
                // CuttingNesting repeats the BaseData, ProfileItems, ProjectStructure, Toolings,
                // Lotting and Fabrication steps of the first group. It leaves out PartData and
                // adds Optimizing at the end.
                case Cam3DType.CuttingNesting:
                    // This BaseData block is a copy of the first group's block. An entity added to
                    // one copy must also be added to the other to keep the two type groups writing
                    // the same base data.
                    if ((options.Domains & Cam3DFileDomain.BaseData) == Cam3DFileDomain.BaseData)
                    {
                        this.Cam3DBuffer.BaseData = new _BaseData();
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Profile) == Cam3DFileBaseDataEntity.Profile)
                        {
                            Default.BaseData.DomainWriter.WriteProfiles(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.MaterialType) == Cam3DFileBaseDataEntity.MaterialType)
                        {
                            Default.BaseData.DomainWriter.WriteMaterialTypes(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Material) == Cam3DFileBaseDataEntity.Material)
                        {
                            Default.BaseData.DomainWriter.WriteMaterials(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Treatment) == Cam3DFileBaseDataEntity.Treatment)
                        {
                            Default.BaseData.DomainWriter.WriteTreatments(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Painting) == Cam3DFileBaseDataEntity.Painting)
                        {
                            Default.BaseData.DomainWriter.WritePaintings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Country) == Cam3DFileBaseDataEntity.Country)
                        {
                            Default.BaseData.DomainWriter.WriteCountries(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Address) == Cam3DFileBaseDataEntity.Address)
                        {
                            Default.BaseData.DomainWriter.WriteAddresses(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Customer) == Cam3DFileBaseDataEntity.Customer)
                        {
                            Default.BaseData.DomainWriter.WriteCustomers(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // As in the first group, only part profile items are offered for cutting
                    // nestings.
                    if ((options.Domains & Cam3DFileDomain.ProfileItems) == Cam3DFileDomain.ProfileItems)
                    {
                        this.Cam3DBuffer.ProfileItems = new _ProfileItems();
                        if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.PartProfileItem) == Cam3DFileProfileItemsEntity.PartProfileItem)
                        {
                            Default.ProfileItems.DomainWriter.WritePartProfileItems(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // The full five-entity project structure is offered for this type as well.
                    if ((options.Domains & Cam3DFileDomain.ProjectStructure) == Cam3DFileDomain.ProjectStructure)
                    {
                        this.Cam3DBuffer.ProjectStructure = new _ProjectStructure();
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Contract) == Cam3DFileProjectStructureEntity.Contract)
                        {
                            Default.ProjectStructure.DomainWriter.WriteContracts(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Project) == Cam3DFileProjectStructureEntity.Project)
                        {
                            Default.ProjectStructure.DomainWriter.WriteProjects(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Drawing) == Cam3DFileProjectStructureEntity.Drawing)
                        {
                            Default.ProjectStructure.DomainWriter.WriteDrawings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Assembly) == Cam3DFileProjectStructureEntity.Assembly)
                        {
                            Default.ProjectStructure.DomainWriter.WriteAssemblies(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Part) == Cam3DFileProjectStructureEntity.Part)
                        {
                            Default.ProjectStructure.DomainWriter.WriteParts(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // With PartData absent from this case, Toolings follows ProjectStructure
                    // directly. A PartData flag in options has no effect for CuttingNesting.
                    if ((options.Domains & Cam3DFileDomain.Toolings) == Cam3DFileDomain.Toolings)
                    {
                        this.Cam3DBuffer.Toolings = new _Toolings();
                        if ((options.ToolingsEntities & Cam3DFileToolingsEntity.PartTooling) == Cam3DFileToolingsEntity.PartTooling)
                        {
                            Default.Toolings.DomainWriter.WritePartToolings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ToolingsEntities & Cam3DFileToolingsEntity.AssemblyTooling) == Cam3DFileToolingsEntity.AssemblyTooling)
                        {
                            Default.Toolings.DomainWriter.WriteAssemblyToolings(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Lotting and Fabrication keep the same relative order as in the first group,
                    // after Toolings.
                    if ((options.Domains & Cam3DFileDomain.Lotting) == Cam3DFileDomain.Lotting)
                    {
                        this.Cam3DBuffer.Lotting = new _Lotting();
                        if ((options.LottingEntities & Cam3DFileLottingEntity.Phase) == Cam3DFileLottingEntity.Phase)
                        {
                            Default.Lotting.DomainWriter.WritePhases(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.LottingEntities & Cam3DFileLottingEntity.Job) == Cam3DFileLottingEntity.Job)
                        {
                            Default.Lotting.DomainWriter.WriteJobs(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    if ((options.Domains & Cam3DFileDomain.Fabrication) == Cam3DFileDomain.Fabrication)
                    {
                        this.Cam3DBuffer.Fabrication = new _Fabrication();
                        if ((options.FabricationEntities & Cam3DFileFabricationEntity.Job) == Cam3DFileFabricationEntity.Job)
                        {
                            Default.Fabrication.DomainWriter.WriteFabricationJobs(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Optimizing is reached only through this case. It creates the container and
                    // then checks five entity flags in the order nesting, stock, part, remain,
                    // cutting.
                    if ((options.Domains & Cam3DFileDomain.Optimizing) == Cam3DFileDomain.Optimizing)
                    {
                        this.Cam3DBuffer.Optimizing = new _Optimizing();
                        // Nestings are written first among the optimizing entities. Selecting
                        // Optimizing with an empty OptimizingEntities leaves an empty _Optimizing
                        // container.
                        if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Nesting) == Cam3DFileOptimizingEntity.Nesting)
                        {
                            Default.Optimizing.DomainWriter.WriteNestings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Stock) == Cam3DFileOptimizingEntity.Stock)
                        {
                            Default.Optimizing.DomainWriter.WriteStocks(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Part) == Cam3DFileOptimizingEntity.Part)
                        {
                            // This is Default.Optimizing.DomainWriter.WriteParts, a different
                            // method from the ProjectStructure WriteParts. It is guarded by
                            // Cam3DFileOptimizingEntity.Part rather than the project-structure
                            // Part flag, so either can be set without the other.
                            Default.Optimizing.DomainWriter.WriteParts(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Remain) == Cam3DFileOptimizingEntity.Remain)
                        {
                            Default.Optimizing.DomainWriter.WriteRemains(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Cutting) == Cam3DFileOptimizingEntity.Cutting)
                        {
                            // Cuttings are the last optimizing entity and the last write for
                            // CuttingNesting.
                            Default.Optimizing.DomainWriter.WriteCuttings(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    break;
                // This case has the widest BaseData selection in the switch, adding products and
                // product families. It also brings in CompanyData and the stock and cutting
                // profile items, and it writes no Fabrication or Optimizing.
                case Cam3DType.TeklaModelExport:
                    if ((options.Domains & Cam3DFileDomain.BaseData) == Cam3DFileDomain.BaseData)
                    {
                        // The first eight BaseData checks match the earlier cases in both entities
                        // and order. The two extra entities come after customers.
                        this.Cam3DBuffer.BaseData = new _BaseData();
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Profile) == Cam3DFileBaseDataEntity.Profile)
                        {
                            Default.BaseData.DomainWriter.WriteProfiles(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.MaterialType) == Cam3DFileBaseDataEntity.MaterialType)
                        {
                            Default.BaseData.DomainWriter.WriteMaterialTypes(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Material) == Cam3DFileBaseDataEntity.Material)
                        {
                            Default.BaseData.DomainWriter.WriteMaterials(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Treatment) == Cam3DFileBaseDataEntity.Treatment)
                        {
                            Default.BaseData.DomainWriter.WriteTreatments(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Painting) == Cam3DFileBaseDataEntity.Painting)
                        {
                            Default.BaseData.DomainWriter.WritePaintings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Country) == Cam3DFileBaseDataEntity.Country)
                        {
                            Default.BaseData.DomainWriter.WriteCountries(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Address) == Cam3DFileBaseDataEntity.Address)
                        {
                            Default.BaseData.DomainWriter.WriteAddresses(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Customer) == Cam3DFileBaseDataEntity.Customer)
                        {
                            Default.BaseData.DomainWriter.WriteCustomers(this.cam3D, this.Cam3DBuffer);
                        }
                        // Product and ProductFamily are checked only in this case. Setting them
                        // for any other type writes nothing.
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Product) == Cam3DFileBaseDataEntity.Product)
                        {
                            Default.BaseData.DomainWriter.WriteProducts(this.cam3D, this.Cam3DBuffer);
                        }
                        // Product families are written after products whenever both flags are set.
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.ProductFamily) == Cam3DFileBaseDataEntity.ProductFamily)
                        {
                            Default.BaseData.DomainWriter.WriteProductFamilies(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // CompanyData comes right after BaseData here, making it the second domain
                    // filled. In this case it holds folding parameters only.
                    if ((options.Domains & Cam3DFileDomain.CompanyData) == Cam3DFileDomain.CompanyData)
                    {
                        this.Cam3DBuffer.CompanyData = new _CompanyData();
                        if ((options.CompanyDataEntities & Cam3DFileCompanyDataEntity.FoldingParameter) == Cam3DFileCompanyDataEntity.FoldingParameter)
                        {
                            // Folding parameters are written by this case and by the
                            // base-data-only case. The 4D export case checks feedback types
                            // instead.
                            Default.CompanyData.DomainWriter.WriteFoldingParameters(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // This ProfileItems block is the only one that offers more than part profile
                    // items.
                    if ((options.Domains & Cam3DFileDomain.ProfileItems) == Cam3DFileDomain.ProfileItems)
                    {
                        this.Cam3DBuffer.ProfileItems = new _ProfileItems();
                        if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.PartProfileItem) == Cam3DFileProfileItemsEntity.PartProfileItem)
                        {
                            Default.ProfileItems.DomainWriter.WritePartProfileItems(this.cam3D, this.Cam3DBuffer);
                        }
                        // Stock and cutting profile items are written only by this case, after the
                        // part profile items and inside the same container.
                        if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.StockProfileItem) == Cam3DFileProfileItemsEntity.StockProfileItem)
                        {
                            Default.ProfileItems.DomainWriter.WriteStockProfileItems(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.CuttingProfileItem) == Cam3DFileProfileItemsEntity.CuttingProfileItem)
                        {
                            Default.ProfileItems.DomainWriter.WriteCuttingProfileItems(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // The project structure here offers all five entities, contracts included.
                    if ((options.Domains & Cam3DFileDomain.ProjectStructure) == Cam3DFileDomain.ProjectStructure)
                    {
                        this.Cam3DBuffer.ProjectStructure = new _ProjectStructure();
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Contract) == Cam3DFileProjectStructureEntity.Contract)
                        {
                            Default.ProjectStructure.DomainWriter.WriteContracts(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Project) == Cam3DFileProjectStructureEntity.Project)
                        {
                            Default.ProjectStructure.DomainWriter.WriteProjects(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Drawing) == Cam3DFileProjectStructureEntity.Drawing)
                        {
                            Default.ProjectStructure.DomainWriter.WriteDrawings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Assembly) == Cam3DFileProjectStructureEntity.Assembly)
                        {
                            Default.ProjectStructure.DomainWriter.WriteAssemblies(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Part) == Cam3DFileProjectStructureEntity.Part)
                        {
                            Default.ProjectStructure.DomainWriter.WriteParts(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Here Lotting runs before PartData and Toolings, whereas the first group
                    // writes PartData and Toolings before Lotting.
                    if ((options.Domains & Cam3DFileDomain.Lotting) == Cam3DFileDomain.Lotting)
                    {
                        this.Cam3DBuffer.Lotting = new _Lotting();
                        if ((options.LottingEntities & Cam3DFileLottingEntity.Phase) == Cam3DFileLottingEntity.Phase)
                        {
                            Default.Lotting.DomainWriter.WritePhases(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.LottingEntities & Cam3DFileLottingEntity.Job) == Cam3DFileLottingEntity.Job)
                        {
                            Default.Lotting.DomainWriter.WriteJobs(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // PartData for this type sits between Lotting and Toolings, with the usual
                    // four entities in the usual order.
                    if ((options.Domains & Cam3DFileDomain.PartData) == Cam3DFileDomain.PartData)
                    {
                        this.Cam3DBuffer.PartData = new _PartData();
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.CadFile) == Cam3DFilePartDataEntity.CadFile)
                        {
                            Default.PartData.DomainWriter.WriteCadFiles(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Deformation) == Cam3DFilePartDataEntity.Deformation)
                        {
                            Default.PartData.DomainWriter.WriteDeformations(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Geometry) == Cam3DFilePartDataEntity.Geometry)
                        {
                            Default.PartData.DomainWriter.WriteGeometries(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Error) == Cam3DFilePartDataEntity.Error)
                        {
                            Default.PartData.DomainWriter.WriteErrors(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Toolings closes this case. No Fabrication block follows, so the fabrication
                    // flag is ignored for model exports.
                    if ((options.Domains & Cam3DFileDomain.Toolings) == Cam3DFileDomain.Toolings)
                    {
                        this.Cam3DBuffer.Toolings = new _Toolings();
                        if ((options.ToolingsEntities & Cam3DFileToolingsEntity.PartTooling) == Cam3DFileToolingsEntity.PartTooling)
                        {
                            Default.Toolings.DomainWriter.WritePartToolings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ToolingsEntities & Cam3DFileToolingsEntity.AssemblyTooling) == Cam3DFileToolingsEntity.AssemblyTooling)
                        {
                            Default.Toolings.DomainWriter.WriteAssemblyToolings(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // The break ends the model export after Toolings.
                    break;
                // This case is limited to three BaseData entities and the folding parameters.
                // Every other domain and entity flag in options is ignored for it.
                case Cam3DType.TeklaBaseDataExport:
                    // Only profiles, material types and materials are checked. A treatment,
                    // painting or customer flag does not create any extra write here.
                    if ((options.Domains & Cam3DFileDomain.BaseData) == Cam3DFileDomain.BaseData)
                    {
                        this.Cam3DBuffer.BaseData = new _BaseData();
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Profile) == Cam3DFileBaseDataEntity.Profile)
                        {
                            Default.BaseData.DomainWriter.WriteProfiles(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.MaterialType) == Cam3DFileBaseDataEntity.MaterialType)
                        {
                            Default.BaseData.DomainWriter.WriteMaterialTypes(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Material) == Cam3DFileBaseDataEntity.Material)
                        {
                            Default.BaseData.DomainWriter.WriteMaterials(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // CompanyData follows BaseData as its own domain, so selecting only
                    // CompanyData still produces a buffer with no BaseData container.
                    if ((options.Domains & Cam3DFileDomain.CompanyData) == Cam3DFileDomain.CompanyData)
                    {
                        this.Cam3DBuffer.CompanyData = new _CompanyData();
                        if ((options.CompanyDataEntities & Cam3DFileCompanyDataEntity.FoldingParameter) == Cam3DFileCompanyDataEntity.FoldingParameter)
                        {
                            Default.CompanyData.DomainWriter.WriteFoldingParameters(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    break;
                // This case writes neither BaseData nor PartData. It combines feedback types, a
                // project structure without contracts, and the production domain.
                case Cam3DType.Tekla4DExport:
                    if ((options.Domains & Cam3DFileDomain.CompanyData) == Cam3DFileDomain.CompanyData)
                    {
                        this.Cam3DBuffer.CompanyData = new _CompanyData();
                        // FeedbackType is checked only in this case, while the two cases that fill
                        // CompanyData with folding parameters never check it. Each CompanyData
                        // flag therefore triggers only its own writer.
                        if ((options.CompanyDataEntities & Cam3DFileCompanyDataEntity.FeedbackType) == Cam3DFileCompanyDataEntity.FeedbackType)
                        {
                            Default.CompanyData.DomainWriter.WriteFeedbackTypes(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Contract is not checked in this ProjectStructure block, so contracts are
                    // left out even when their flag is set. The remaining four entities keep the
                    // usual order.
                    if ((options.Domains & Cam3DFileDomain.ProjectStructure) == Cam3DFileDomain.ProjectStructure)
                    {
                        this.Cam3DBuffer.ProjectStructure = new _ProjectStructure();
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Project) == Cam3DFileProjectStructureEntity.Project)
                        {
                            Default.ProjectStructure.DomainWriter.WriteProjects(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Drawing) == Cam3DFileProjectStructureEntity.Drawing)
                        {
                            Default.ProjectStructure.DomainWriter.WriteDrawings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Assembly) == Cam3DFileProjectStructureEntity.Assembly)
                        {
                            Default.ProjectStructure.DomainWriter.WriteAssemblies(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Part) == Cam3DFileProjectStructureEntity.Part)
                        {
                            Default.ProjectStructure.DomainWriter.WriteParts(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Production is written only for this type, and it is the last domain of the
                    // case.
                    if ((options.Domains & Cam3DFileDomain.Production) == Cam3DFileDomain.Production)
                    {
                        this.Cam3DBuffer.Production = new _Production();
                        // The test compares against All, so feedback is written only when every
                        // bit that All stands for is present in ProductionEntities. If All
                        // combines several flags, selecting just some of them writes nothing.
                        if ((options.ProductionEntities & Cam3DFileProductionEntity.All) == Cam3DFileProductionEntity.All)
                        {
                            Default.Production.DomainWriter.WriteProductionFeedbacks(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    break;
                // IfcModelExport carries the same eight BaseData entities as the first group, part
                // profile items, the full project structure and PartData. It has no Toolings,
                // Lotting, Fabrication or Optimizing.
                case Cam3DType.IfcModelExport:
                    if ((options.Domains & Cam3DFileDomain.BaseData) == Cam3DFileDomain.BaseData)
                    {
                        // The BaseData selection here stops at customers, like the first group and
                        // CuttingNesting.
                        this.Cam3DBuffer.BaseData = new _BaseData();
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Profile) == Cam3DFileBaseDataEntity.Profile)
                        {
                            Default.BaseData.DomainWriter.WriteProfiles(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.MaterialType) == Cam3DFileBaseDataEntity.MaterialType)
                        {
                            Default.BaseData.DomainWriter.WriteMaterialTypes(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Material) == Cam3DFileBaseDataEntity.Material)
                        {
                            Default.BaseData.DomainWriter.WriteMaterials(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Treatment) == Cam3DFileBaseDataEntity.Treatment)
                        {
                            Default.BaseData.DomainWriter.WriteTreatments(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Painting) == Cam3DFileBaseDataEntity.Painting)
                        {
                            Default.BaseData.DomainWriter.WritePaintings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Country) == Cam3DFileBaseDataEntity.Country)
                        {
                            Default.BaseData.DomainWriter.WriteCountries(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Address) == Cam3DFileBaseDataEntity.Address)
                        {
                            Default.BaseData.DomainWriter.WriteAddresses(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Customer) == Cam3DFileBaseDataEntity.Customer)
                        {
                            Default.BaseData.DomainWriter.WriteCustomers(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Only part profile items are offered, as in the first group.
                    if ((options.Domains & Cam3DFileDomain.ProfileItems) == Cam3DFileDomain.ProfileItems)
                    {
                        this.Cam3DBuffer.ProfileItems = new _ProfileItems();
                        if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.PartProfileItem) == Cam3DFileProfileItemsEntity.PartProfileItem)
                        {
                            Default.ProfileItems.DomainWriter.WritePartProfileItems(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // All five project-structure entities are checked, contracts first.
                    if ((options.Domains & Cam3DFileDomain.ProjectStructure) == Cam3DFileDomain.ProjectStructure)
                    {
                        this.Cam3DBuffer.ProjectStructure = new _ProjectStructure();
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Contract) == Cam3DFileProjectStructureEntity.Contract)
                        {
                            Default.ProjectStructure.DomainWriter.WriteContracts(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Project) == Cam3DFileProjectStructureEntity.Project)
                        {
                            Default.ProjectStructure.DomainWriter.WriteProjects(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Drawing) == Cam3DFileProjectStructureEntity.Drawing)
                        {
                            Default.ProjectStructure.DomainWriter.WriteDrawings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Assembly) == Cam3DFileProjectStructureEntity.Assembly)
                        {
                            Default.ProjectStructure.DomainWriter.WriteAssemblies(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Part) == Cam3DFileProjectStructureEntity.Part)
                        {
                            Default.ProjectStructure.DomainWriter.WriteParts(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // PartData is the last domain of this case, with the same four entities in the
                    // same order as elsewhere.
                    if ((options.Domains & Cam3DFileDomain.PartData) == Cam3DFileDomain.PartData)
                    {
                        this.Cam3DBuffer.PartData = new _PartData();
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.CadFile) == Cam3DFilePartDataEntity.CadFile)
                        {
                            Default.PartData.DomainWriter.WriteCadFiles(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Deformation) == Cam3DFilePartDataEntity.Deformation)
                        {
                            Default.PartData.DomainWriter.WriteDeformations(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Geometry) == Cam3DFilePartDataEntity.Geometry)
                        {
                            Default.PartData.DomainWriter.WriteGeometries(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Error) == Cam3DFilePartDataEntity.Error)
                        {
                            Default.PartData.DomainWriter.WriteErrors(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // The break ends the case after PartData, so no later domain blocks run for
                    // this type.
                    break;
                // Import and PNIImport share this body. The only difference between them is the
                // profile-group check inside BaseData.
                case Cam3DType.Import:
                case Cam3DType.PNIImport:
                    // Only the first five BaseData entities are offered here, plus profile groups
                    // for one of the two types. Country, address and customer flags are ignored
                    // for imports.
                    if ((options.Domains & Cam3DFileDomain.BaseData) == Cam3DFileDomain.BaseData)
                    {
                        this.Cam3DBuffer.BaseData = new _BaseData();
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Profile) == Cam3DFileBaseDataEntity.Profile)
                        {
                            Default.BaseData.DomainWriter.WriteProfiles(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.MaterialType) == Cam3DFileBaseDataEntity.MaterialType)
                        {
                            Default.BaseData.DomainWriter.WriteMaterialTypes(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Material) == Cam3DFileBaseDataEntity.Material)
                        {
                            Default.BaseData.DomainWriter.WriteMaterials(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Treatment) == Cam3DFileBaseDataEntity.Treatment)
                        {
                            Default.BaseData.DomainWriter.WriteTreatments(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Painting) == Cam3DFileBaseDataEntity.Painting)
                        {
                            Default.BaseData.DomainWriter.WritePaintings(this.cam3D, this.Cam3DBuffer);
                        }
                        // Because the body is shared, the type is tested again here so that
                        // profile groups are written for PNIImport and never for Import. Example:
                        // Import with the ProfileGroup flag set skips WriteProfileGroups, while
                        // PNIImport with the same options calls it after WritePaintings.
                        if (this.cam3D.Type == Cam3DType.PNIImport && (options.BaseDataEntities & Cam3DFileBaseDataEntity.ProfileGroup) == Cam3DFileBaseDataEntity.ProfileGroup)
                        {
                            Default.BaseData.DomainWriter.WriteProfileGroups(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // Imports get part profile items only.
                    if ((options.Domains & Cam3DFileDomain.ProfileItems) == Cam3DFileDomain.ProfileItems)
                    {
                        this.Cam3DBuffer.ProfileItems = new _ProfileItems();
                        if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.PartProfileItem) == Cam3DFileProfileItemsEntity.PartProfileItem)
                        {
                            Default.ProfileItems.DomainWriter.WritePartProfileItems(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // The full project structure, contracts included, is offered for both import
                    // types.
                    if ((options.Domains & Cam3DFileDomain.ProjectStructure) == Cam3DFileDomain.ProjectStructure)
                    {
                        this.Cam3DBuffer.ProjectStructure = new _ProjectStructure();
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Contract) == Cam3DFileProjectStructureEntity.Contract)
                        {
                            Default.ProjectStructure.DomainWriter.WriteContracts(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Project) == Cam3DFileProjectStructureEntity.Project)
                        {
                            Default.ProjectStructure.DomainWriter.WriteProjects(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Drawing) == Cam3DFileProjectStructureEntity.Drawing)
                        {
                            Default.ProjectStructure.DomainWriter.WriteDrawings(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Assembly) == Cam3DFileProjectStructureEntity.Assembly)
                        {
                            Default.ProjectStructure.DomainWriter.WriteAssemblies(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Part) == Cam3DFileProjectStructureEntity.Part)
                        {
                            Default.ProjectStructure.DomainWriter.WriteParts(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    // PartData closes the import case. Toolings, Lotting, Fabrication, Optimizing,
                    // CompanyData and Production flags have no effect for imports.
                    if ((options.Domains & Cam3DFileDomain.PartData) == Cam3DFileDomain.PartData)
                    {
                        this.Cam3DBuffer.PartData = new _PartData();
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.CadFile) == Cam3DFilePartDataEntity.CadFile)
                        {
                            Default.PartData.DomainWriter.WriteCadFiles(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Deformation) == Cam3DFilePartDataEntity.Deformation)
                        {
                            Default.PartData.DomainWriter.WriteDeformations(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Geometry) == Cam3DFilePartDataEntity.Geometry)
                        {
                            Default.PartData.DomainWriter.WriteGeometries(this.cam3D, this.Cam3DBuffer);
                        }
                        if ((options.PartDataEntities & Cam3DFilePartDataEntity.Error) == Cam3DFilePartDataEntity.Error)
                        {
                            Default.PartData.DomainWriter.WriteErrors(this.cam3D, this.Cam3DBuffer);
                        }
                    }
                    break;
                // Any other Cam3DType value lands here and writes no domain, leaving the new
                // buffer with only its Type set.
                default:
                    break;
            }
        }
    }
}
