/*
 * Turns the file's raw buffer into a populated Cam3D model and, in the other direction, turns a
 * Cam3D model back into a buffer. ReadBuffer builds a fresh model and copies the buffer's type
 * onto it. Depending on that type, it calls a fixed sequence of domain readers, each gated by a
 * domain flag in the options, then by the buffer section being non-null, and finally by an entity
 * flag. All readers share the same buffer and model instance, so the model is filled in place step
 * by step. WriteBuffer replaces the buffer with a new CncPart buffer, copies the model type, and
 * writes content only for part models.
 */
using System;

namespace ValvoNia.Cad.Cam3D.File
{
    #region Cam3DFile

    public sealed partial class Cam3DFile : ICam3DFile
    {
        /// <summary>
        /// Rebuilds cam3D from the buffer, reading only what options select. Each reader call sits
        /// behind three tests in a row: the domain bit in options.Domains, a non-null section on
        /// Cam3DBuffer, and the entity bit in that domain's own entity mask. For example, with
        /// Domains = BaseData | PartData and BaseDataEntities = Profile | Material on a Part
        /// buffer, the base data block runs only ReadProfiles and ReadMaterials, and the part data
        /// block runs whichever PartData readers are selected. Every other domain is skipped even
        /// if its section is present.
        /// </summary>
        private void ReadBuffer(Cam3DFileOptions options)
        {
            // With no buffer, nothing happens, and whatever model an earlier read or assignment
            // left in cam3D stays as it was.
            if (this.buffer != null)
            {
                this.cam3D = null;
                // A new model is created on every read, so entities from an earlier read are never
                // merged with the new ones, and the first reader starts from an empty model.
                this.cam3D = new Cam3D();
                // The model takes its type from the buffer before any reader runs, and the switch
                // below chooses the reading plan from that copied type.
                this.cam3D.Type = this.Cam3DBuffer.Type;
                var cam3DType = this.cam3D.Type;
                // A type with no matching case does nothing inside the switch, leaving the model
                // holding only its Type.
                switch (cam3DType)
                {
                    #region Part

                    // Part, assembly and nesting-part buffers share one plan, the widest here. It
                    // reads base data, company data, profile items, project structure, part data,
                    // toolings, lotting, fabrication and optimizing, in that order.
                    case Cam3DType.Part:
                    case Cam3DType.Assembly:
                    case Cam3DType.NestingPart:
                        #region Required to Read

                        // The test (Domains & flag) == flag is true only when every bit of the
                        // flag is set in Domains. Extra bits in Domains do no harm, and a missing
                        // bit skips the whole block.
                        if ((options.Domains & Cam3DFileDomain.BaseData) == Cam3DFileDomain.BaseData)
                        {
                            // A domain selected in the options but absent from the buffer is
                            // skipped without error, so callers may ask for more than a given file
                            // holds.
                            if (this.Cam3DBuffer.BaseData != null)
                            {
                                // The base data readers run in a fixed order against the same
                                // model: profiles, material types, materials, treatments,
                                // paintings, countries, addresses, customers. Because all of them
                                // write into one model, a later reader runs after earlier ones
                                // have added their items, so keep this sequence when inserting new
                                // entities.
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Profile) == Cam3DFileBaseDataEntity.Profile) Default.BaseData.DomainReader.ReadProfiles(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.MaterialType) == Cam3DFileBaseDataEntity.MaterialType) Default.BaseData.DomainReader.ReadMaterialTypes(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Material) == Cam3DFileBaseDataEntity.Material) Default.BaseData.DomainReader.ReadMaterials(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Treatment) == Cam3DFileBaseDataEntity.Treatment) Default.BaseData.DomainReader.ReadTreatments(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Painting) == Cam3DFileBaseDataEntity.Painting) Default.BaseData.DomainReader.ReadPaintings(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Country) == Cam3DFileBaseDataEntity.Country) Default.BaseData.DomainReader.ReadCountries(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Address) == Cam3DFileBaseDataEntity.Address) Default.BaseData.DomainReader.ReadAddresses(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Customer) == Cam3DFileBaseDataEntity.Customer) Default.BaseData.DomainReader.ReadCustomers(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // For these types company data contributes only folding parameters.
                        // Feedback types are read only in the production export case further down.
                        if ((options.Domains & Cam3DFileDomain.CompanyData) == Cam3DFileDomain.CompanyData)
                        {
                            if (this.Cam3DBuffer.CompanyData != null)
                            {
                                // A CompanyData section present in the buffer is still ignored
                                // unless the FoldingParameter bit is set in CompanyDataEntities.
                                if ((options.CompanyDataEntities & Cam3DFileCompanyDataEntity.FoldingParameter) == Cam3DFileCompanyDataEntity.FoldingParameter) Default.CompanyData.DomainReader.ReadFoldingParameters(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Profile items are read as three separate lists, part, stock and cutting,
                        // each switched by its own bit in ProfileItemsEntities.
                        if ((options.Domains & Cam3DFileDomain.ProfileItems) == Cam3DFileDomain.ProfileItems)
                        {
                            if (this.Cam3DBuffer.ProfileItems != null)
                            {
                                if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.PartProfileItem) == Cam3DFileProfileItemsEntity.PartProfileItem) Default.ProfileItems.DomainReader.ReadPartProfileItems(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.StockProfileItem) == Cam3DFileProfileItemsEntity.StockProfileItem) Default.ProfileItems.DomainReader.ReadStockProfileItems(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.CuttingProfileItem) == Cam3DFileProfileItemsEntity.CuttingProfileItem) Default.ProfileItems.DomainReader.ReadCuttingProfileItems(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Project structure is read in the order contracts, projects, drawings,
                        // assemblies, parts. The production export case calls the same readers but
                        // without contracts.
                        if ((options.Domains & Cam3DFileDomain.ProjectStructure) == Cam3DFileDomain.ProjectStructure)
                        {
                            if (this.Cam3DBuffer.ProjectStructure != null)
                            {
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Contract) == Cam3DFileProjectStructureEntity.Contract) Default.ProjectStructure.DomainReader.ReadContracts(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Project) == Cam3DFileProjectStructureEntity.Project) Default.ProjectStructure.DomainReader.ReadProjects(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Drawing) == Cam3DFileProjectStructureEntity.Drawing) Default.ProjectStructure.DomainReader.ReadDrawings(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Assembly) == Cam3DFileProjectStructureEntity.Assembly) Default.ProjectStructure.DomainReader.ReadAssemblies(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Part) == Cam3DFileProjectStructureEntity.Part) Default.ProjectStructure.DomainReader.ReadParts(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Part data covers CAD files, deformations, geometries and errors. Each
                        // has its own bit in PartDataEntities, so geometry can be loaded without
                        // the others.
                        if ((options.Domains & Cam3DFileDomain.PartData) == Cam3DFileDomain.PartData)
                        {
                            if (this.Cam3DBuffer.PartData != null)
                            {
                                if ((options.PartDataEntities & Cam3DFilePartDataEntity.CadFile) == Cam3DFilePartDataEntity.CadFile) Default.PartData.DomainReader.ReadCadFiles(this.Cam3DBuffer, this.cam3D);
                                if ((options.PartDataEntities & Cam3DFilePartDataEntity.Deformation) == Cam3DFilePartDataEntity.Deformation) Default.PartData.DomainReader.ReadDeformations(this.Cam3DBuffer, this.cam3D);
                                if ((options.PartDataEntities & Cam3DFilePartDataEntity.Geometry) == Cam3DFilePartDataEntity.Geometry) Default.PartData.DomainReader.ReadGeometries(this.Cam3DBuffer, this.cam3D);
                                if ((options.PartDataEntities & Cam3DFilePartDataEntity.Error) == Cam3DFilePartDataEntity.Error) Default.PartData.DomainReader.ReadErrors(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Toolings are split into part toolings and assembly toolings. Selecting
                        // the Toolings domain with neither entity bit set reads nothing from this
                        // section.
                        if ((options.Domains & Cam3DFileDomain.Toolings) == Cam3DFileDomain.Toolings)
                        {
                            if (this.Cam3DBuffer.Toolings != null)
                            {
                                if ((options.ToolingsEntities & Cam3DFileToolingsEntity.PartTooling) == Cam3DFileToolingsEntity.PartTooling) Default.Toolings.DomainReader.ReadPartToolings(this.Cam3DBuffer, this.cam3D);
                                if ((options.ToolingsEntities & Cam3DFileToolingsEntity.AssemblyTooling) == Cam3DFileToolingsEntity.AssemblyTooling) Default.Toolings.DomainReader.ReadAssemblyToolings(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Lotting is read here after part data and toolings, while the model
                        // export case below reads it before them.
                        if ((options.Domains & Cam3DFileDomain.Lotting) == Cam3DFileDomain.Lotting)
                        {
                            if (this.Cam3DBuffer.Lotting != null)
                            {
                                if ((options.LottingEntities & Cam3DFileLottingEntity.Phase) == Cam3DFileLottingEntity.Phase) Default.Lotting.DomainReader.ReadPhases(this.Cam3DBuffer, this.cam3D);
                                if ((options.LottingEntities & Cam3DFileLottingEntity.Job) == Cam3DFileLottingEntity.Job) Default.Lotting.DomainReader.ReadJobs(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Fabrication and optimizing are read only for these three types. Other
                        // types ignore these domains even when the options select them and the
                        // buffer holds them.
                        if ((options.Domains & Cam3DFileDomain.Fabrication) == Cam3DFileDomain.Fabrication)
                        {
                            if (this.Cam3DBuffer.Fabrication != null)
                            {
                                // This Job bit belongs to FabricationEntities and is separate from
                                // the Job bit in LottingEntities, so lotting jobs and fabrication
                                // jobs are chosen independently.
                                if ((options.FabricationEntities & Cam3DFileFabricationEntity.Job) == Cam3DFileFabricationEntity.Job) Default.Fabrication.DomainReader.ReadFabricationJobs(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Like every block, this reads nothing when the Optimizing section of the
                        // buffer is null, even if the options ask for it.
                        if ((options.Domains & Cam3DFileDomain.Optimizing) == Cam3DFileDomain.Optimizing)
                        {
                            if (this.Cam3DBuffer.Optimizing != null)
                            {
                                // Optimizing results are read as nestings, stocks, parts, remains
                                // and cuttings, each behind its own bit in OptimizingEntities.
                                if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Nesting) == Cam3DFileOptimizingEntity.Nesting) Default.Optimizing.DomainReader.ReadNestings(this.Cam3DBuffer, this.cam3D);
                                if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Stock) == Cam3DFileOptimizingEntity.Stock) Default.Optimizing.DomainReader.ReadStocks(this.Cam3DBuffer, this.cam3D);
                                if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Part) == Cam3DFileOptimizingEntity.Part) Default.Optimizing.DomainReader.ReadParts(this.Cam3DBuffer, this.cam3D);
                                if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Remain) == Cam3DFileOptimizingEntity.Remain) Default.Optimizing.DomainReader.ReadRemains(this.Cam3DBuffer, this.cam3D);
                                if ((options.OptimizingEntities & Cam3DFileOptimizingEntity.Cutting) == Cam3DFileOptimizingEntity.Cutting) Default.Optimizing.DomainReader.ReadCuttings(this.Cam3DBuffer, this.cam3D);
                            }
                        }

                        #endregion
                        break;

                    #endregion

                    #region Tekla Model

                    // The model export plan reads base data, company data, profile items, project
                    // structure, lotting, part data and toolings. It reads no fabrication or
                    // optimizing data, whatever the options say.
                    case Cam3DType.TeklaModelExport:
                        #region Required to Read

                        // Same three-level gate as in the part plan, but the base data list here
                        // ends with two extra entities.
                        if ((options.Domains & Cam3DFileDomain.BaseData) == Cam3DFileDomain.BaseData)
                        {
                            if (this.Cam3DBuffer.BaseData != null)
                            {
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Profile) == Cam3DFileBaseDataEntity.Profile) Default.BaseData.DomainReader.ReadProfiles(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.MaterialType) == Cam3DFileBaseDataEntity.MaterialType) Default.BaseData.DomainReader.ReadMaterialTypes(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Material) == Cam3DFileBaseDataEntity.Material) Default.BaseData.DomainReader.ReadMaterials(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Treatment) == Cam3DFileBaseDataEntity.Treatment) Default.BaseData.DomainReader.ReadTreatments(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Painting) == Cam3DFileBaseDataEntity.Painting) Default.BaseData.DomainReader.ReadPaintings(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Country) == Cam3DFileBaseDataEntity.Country) Default.BaseData.DomainReader.ReadCountries(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Address) == Cam3DFileBaseDataEntity.Address) Default.BaseData.DomainReader.ReadAddresses(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Customer) == Cam3DFileBaseDataEntity.Customer) Default.BaseData.DomainReader.ReadCustomers(this.Cam3DBuffer, this.cam3D);
                                // Products and product families are read only in this case. The
                                // part plan and the base data export plan ignore these two bits
                                // even when they are set.
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Product) == Cam3DFileBaseDataEntity.Product) Default.BaseData.DomainReader.ReadProducts(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.ProductFamily) == Cam3DFileBaseDataEntity.ProductFamily) Default.BaseData.DomainReader.ReadProductFamilies(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        if ((options.Domains & Cam3DFileDomain.CompanyData) == Cam3DFileDomain.CompanyData)
                        {
                            if (this.Cam3DBuffer.CompanyData != null)
                            {
                                if ((options.CompanyDataEntities & Cam3DFileCompanyDataEntity.FoldingParameter) == Cam3DFileCompanyDataEntity.FoldingParameter) Default.CompanyData.DomainReader.ReadFoldingParameters(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Profile items are read exactly as in the part plan, with the same three
                        // entity bits.
                        if ((options.Domains & Cam3DFileDomain.ProfileItems) == Cam3DFileDomain.ProfileItems)
                        {
                            if (this.Cam3DBuffer.ProfileItems != null)
                            {
                                if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.PartProfileItem) == Cam3DFileProfileItemsEntity.PartProfileItem) Default.ProfileItems.DomainReader.ReadPartProfileItems(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.StockProfileItem) == Cam3DFileProfileItemsEntity.StockProfileItem) Default.ProfileItems.DomainReader.ReadStockProfileItems(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProfileItemsEntities & Cam3DFileProfileItemsEntity.CuttingProfileItem) == Cam3DFileProfileItemsEntity.CuttingProfileItem) Default.ProfileItems.DomainReader.ReadCuttingProfileItems(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // All five project structure levels are read here, contracts included.
                        if ((options.Domains & Cam3DFileDomain.ProjectStructure) == Cam3DFileDomain.ProjectStructure)
                        {
                            if (this.Cam3DBuffer.ProjectStructure != null)
                            {
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Contract) == Cam3DFileProjectStructureEntity.Contract) Default.ProjectStructure.DomainReader.ReadContracts(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Project) == Cam3DFileProjectStructureEntity.Project) Default.ProjectStructure.DomainReader.ReadProjects(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Drawing) == Cam3DFileProjectStructureEntity.Drawing) Default.ProjectStructure.DomainReader.ReadDrawings(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Assembly) == Cam3DFileProjectStructureEntity.Assembly) Default.ProjectStructure.DomainReader.ReadAssemblies(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Part) == Cam3DFileProjectStructureEntity.Part) Default.ProjectStructure.DomainReader.ReadParts(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Lotting comes before part data here, the reverse of the part plan. The
                        // reader calls themselves are the same.
                        if ((options.Domains & Cam3DFileDomain.Lotting) == Cam3DFileDomain.Lotting)
                        {
                            if (this.Cam3DBuffer.Lotting != null)
                            {
                                if ((options.LottingEntities & Cam3DFileLottingEntity.Phase) == Cam3DFileLottingEntity.Phase) Default.Lotting.DomainReader.ReadPhases(this.Cam3DBuffer, this.cam3D);
                                if ((options.LottingEntities & Cam3DFileLottingEntity.Job) == Cam3DFileLottingEntity.Job) Default.Lotting.DomainReader.ReadJobs(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Part data readers and their bits match the part plan.
                        if ((options.Domains & Cam3DFileDomain.PartData) == Cam3DFileDomain.PartData)
                        {
                            if (this.Cam3DBuffer.PartData != null)
                            {
                                if ((options.PartDataEntities & Cam3DFilePartDataEntity.CadFile) == Cam3DFilePartDataEntity.CadFile) Default.PartData.DomainReader.ReadCadFiles(this.Cam3DBuffer, this.cam3D);
                                if ((options.PartDataEntities & Cam3DFilePartDataEntity.Deformation) == Cam3DFilePartDataEntity.Deformation) Default.PartData.DomainReader.ReadDeformations(this.Cam3DBuffer, this.cam3D);
                                if ((options.PartDataEntities & Cam3DFilePartDataEntity.Geometry) == Cam3DFilePartDataEntity.Geometry) Default.PartData.DomainReader.ReadGeometries(this.Cam3DBuffer, this.cam3D);
                                if ((options.PartDataEntities & Cam3DFilePartDataEntity.Error) == Cam3DFilePartDataEntity.Error) Default.PartData.DomainReader.ReadErrors(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Toolings are the last domain read for this type, so this block closes
                        // the model export plan.
                        if ((options.Domains & Cam3DFileDomain.Toolings) == Cam3DFileDomain.Toolings)
                        {
                            if (this.Cam3DBuffer.Toolings != null)
                            {
                                if ((options.ToolingsEntities & Cam3DFileToolingsEntity.PartTooling) == Cam3DFileToolingsEntity.PartTooling) Default.Toolings.DomainReader.ReadPartToolings(this.Cam3DBuffer, this.cam3D);
                                if ((options.ToolingsEntities & Cam3DFileToolingsEntity.AssemblyTooling) == Cam3DFileToolingsEntity.AssemblyTooling) Default.Toolings.DomainReader.ReadAssemblyToolings(this.Cam3DBuffer, this.cam3D);
                            }
                        }

                        #endregion
                        break;

                    #endregion

                    #region Tekla Base Data

                    // The base data export plan reads only profiles, material types, materials and
                    // folding parameters. Every other bit in options is ignored for this type.
                    case Cam3DType.TeklaBaseDataExport:
                        #region Required to Read

                        // Only the first three base data entities are honoured here. Treatment,
                        // painting, country, address and customer bits have no effect for this
                        // type.
                        if ((options.Domains & Cam3DFileDomain.BaseData) == Cam3DFileDomain.BaseData)
                        {
                            if (this.Cam3DBuffer.BaseData != null)
                            {
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Profile) == Cam3DFileBaseDataEntity.Profile) Default.BaseData.DomainReader.ReadProfiles(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.MaterialType) == Cam3DFileBaseDataEntity.MaterialType) Default.BaseData.DomainReader.ReadMaterialTypes(this.Cam3DBuffer, this.cam3D);
                                if ((options.BaseDataEntities & Cam3DFileBaseDataEntity.Material) == Cam3DFileBaseDataEntity.Material) Default.BaseData.DomainReader.ReadMaterials(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // Folding parameters are the only company data read here, as in the two
                        // plans above.
                        if ((options.Domains & Cam3DFileDomain.CompanyData) == Cam3DFileDomain.CompanyData)
                        {
                            if (this.Cam3DBuffer.CompanyData != null)
                            {
                                if ((options.CompanyDataEntities & Cam3DFileCompanyDataEntity.FoldingParameter) == Cam3DFileCompanyDataEntity.FoldingParameter) Default.CompanyData.DomainReader.ReadFoldingParameters(this.Cam3DBuffer, this.cam3D);
                            }
                        }

                        #endregion
                        break;

                    #endregion

                    #region Production

                    // The production export plan reads feedback types, project structure without
                    // contracts, and production feedbacks. No base data is read, so after this
                    // read the model holds no profiles or materials.
                    case Cam3DType.Tekla4DExport:
                        #region Required to Read

                        // FeedbackType is the only company data entity read for this type, and the
                        // FoldingParameter bit is ignored here.
                        if ((options.Domains & Cam3DFileDomain.CompanyData) == Cam3DFileDomain.CompanyData)
                        {
                            if (this.Cam3DBuffer.CompanyData != null)
                            {
                                if ((options.CompanyDataEntities & Cam3DFileCompanyDataEntity.FeedbackType) == Cam3DFileCompanyDataEntity.FeedbackType) Default.CompanyData.DomainReader.ReadFeedbackTypes(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // The same ProjectEntities mask drives this block as in the other plans,
                        // so one options object selects the levels for every type.
                        if ((options.Domains & Cam3DFileDomain.ProjectStructure) == Cam3DFileDomain.ProjectStructure)
                        {
                            if (this.Cam3DBuffer.ProjectStructure != null)
                            {
                                // Contracts are not read for this type even when the Contract bit
                                // is set.
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Project) == Cam3DFileProjectStructureEntity.Project) Default.ProjectStructure.DomainReader.ReadProjects(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Drawing) == Cam3DFileProjectStructureEntity.Drawing) Default.ProjectStructure.DomainReader.ReadDrawings(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Assembly) == Cam3DFileProjectStructureEntity.Assembly) Default.ProjectStructure.DomainReader.ReadAssemblies(this.Cam3DBuffer, this.cam3D);
                                if ((options.ProjectEntities & Cam3DFileProjectStructureEntity.Part) == Cam3DFileProjectStructureEntity.Part) Default.ProjectStructure.DomainReader.ReadParts(this.Cam3DBuffer, this.cam3D);
                            }
                        }
                        // The Production domain is consulted only in this case, so a production
                        // section in any other type of buffer is never read.
                        if ((options.Domains & Cam3DFileDomain.Production) == Cam3DFileDomain.Production)
                        {
                            if (this.Cam3DBuffer.Production != null)
                            {
                                // The test compares against All, so if All combines several bits,
                                // every one of them must be set in ProductionEntities. A mask
                                // holding only some of them reads nothing.
                                if ((options.ProductionEntities & Cam3DFileProductionEntity.All) == Cam3DFileProductionEntity.All) Default.Production.DomainReader.ReadProductionFeedbacks(this.Cam3DBuffer, this.cam3D);
                            }
                        }

                        #endregion
                        break;

                    #endregion

                    #region Nesting

                    // Cutting-nesting and nesting-stock buffers are recognised but run no readers.
                    // For these two types the model ends with only its Type.
                    case Cam3DType.CuttingNesting:
                    case Cam3DType.NestingStock:
                        break;

                    #endregion
                }
            }
        }
        /// <summary>
        /// Builds a fresh buffer from cam3D, the reverse direction of ReadBuffer. Content is
        /// written only for part models, and every other type yields a buffer that carries just the
        /// type.
        /// </summary>
        private void WriteBuffer()
        {
            // With no model, the existing buffer is left unchanged.
            if (this.cam3D != null)
            {
                this.buffer = null;
                // Within this branch the buffer is replaced by a new CncPart._CncPart, so nothing
                // from a previously read buffer carries into the written one.
                this.buffer = new CncPart._CncPart();
                // The type is copied for every model type, including the ones whose content is not
                // written below.
                this.CncPartBuffer.Type = this.cam3D.Type;
                // Only Part models get content. Assemblies, nesting parts and the export types,
                // which ReadBuffer can read, produce a buffer with only its type set.
                if (this.cam3D.Type == Cam3DType.Part)
                {
                    // WritePart takes the model as its source and the new buffer as its target,
                    // filling the buffer in place.
                    CncPart.DomainWriter.WritePart(this.cam3D, this.CncPartBuffer);
                }
            }
        }
    }
    #endregion
}
