/*
 * Holds one domain selection plus one entity selection for each of ten entity types, each kept in
 * a plain field behind a get/set property with no checks. Every constructor first runs the
 * parameterless one, which sets all eleven fields to their type's All value. It then overwrites
 * only the fields it takes, so any selection a caller does not pass stays All. The single-argument
 * typed constructors also set the domain to the member that matches the argument's type, pairing
 * it with that entity selection.
 */
namespace ValvoNia.Cad.Cam3D.File
{
    public sealed class Cam3DFileOptions
    {
        /// <summary>
        /// Domain selection. The constructors pair it with the matching entity field, but its
        /// setter changes it alone and leaves every entity field as it was.
        /// </summary>
        private Cam3DFileDomain domains;
        private Cam3DFileBaseDataEntity baseDataEntities;
        private Cam3DFileCompanyDataEntity companyDataEntities;
        private Cam3DFileProjectStructureEntity projectEntities;
        private Cam3DFileToolingsEntity toolingsEntities;
        private Cam3DFileLottingEntity lottingEntities;
        private Cam3DFileFabricationEntity fabricationEntities;
        private Cam3DFileOptimizingEntity optimizingEntities;
        private Cam3DFileProductionEntity productionEntities;
        private Cam3DFileProfileItemsEntity profileItemsEntities;
        private Cam3DFilePartDataEntity partDataEntities;
        /// <summary>
        /// Each property reads and writes its field directly with no validation. A value set here
        /// replaces whatever a constructor chose, and the domain and entity values are never kept
        /// in step with each other after construction.
        /// </summary>
        public Cam3DFileDomain Domains
        {
            get { return this.domains; }
            set { this.domains = value; }
        }
        public Cam3DFileBaseDataEntity BaseDataEntities
        {
            get { return this.baseDataEntities; }
            set { this.baseDataEntities = value; }
        }
        public Cam3DFileCompanyDataEntity CompanyDataEntities
        {
            get { return this.companyDataEntities; }
            set { this.companyDataEntities = value; }
        }
        public Cam3DFileProjectStructureEntity ProjectEntities
        {
            get { return this.projectEntities; }
            set { this.projectEntities = value; }
        }
        public Cam3DFileToolingsEntity ToolingsEntities
        {
            get { return this.toolingsEntities; }
            set { this.toolingsEntities = value; }
        }
        public Cam3DFileLottingEntity LottingEntities
        {
            get { return this.lottingEntities; }
            set { this.lottingEntities = value; }
        }
        public Cam3DFileFabricationEntity FabricationEntities
        {
            get { return this.fabricationEntities; }
            set { this.fabricationEntities = value; }
        }
        public Cam3DFileOptimizingEntity OptimizingEntities
        {
            get { return this.optimizingEntities; }
            set { this.optimizingEntities = value; }
        }
        public Cam3DFileProductionEntity ProductionEntities
        {
            get { return this.productionEntities; }
            set { this.productionEntities = value; }
        }
        public Cam3DFileProfileItemsEntity ProfileItemsEntities
        {
            get { return this.profileItemsEntities; }
            set { this.profileItemsEntities = value; }
        }
        public Cam3DFilePartDataEntity PartDataEntities
        {
            get { return this.partDataEntities; }
            set { this.partDataEntities = value; }
        }
        /// <summary>
        /// Baseline for every other constructor through the this() chain. Any field that a later
        /// constructor does not assign keeps the All value set here.
        /// </summary>
        public Cam3DFileOptions()
        {
            this.domains = Cam3DFileDomain.All;
            this.toolingsEntities = Cam3DFileToolingsEntity.All;
            this.lottingEntities = Cam3DFileLottingEntity.All;
            this.baseDataEntities = Cam3DFileBaseDataEntity.All;
            this.productionEntities = Cam3DFileProductionEntity.All;
            this.partDataEntities = Cam3DFilePartDataEntity.All;
            this.optimizingEntities = Cam3DFileOptimizingEntity.All;
            this.fabricationEntities = Cam3DFileFabricationEntity.All;
            this.projectEntities = Cam3DFileProjectStructureEntity.All;
            this.companyDataEntities = Cam3DFileCompanyDataEntity.All;
            this.profileItemsEntities = Cam3DFileProfileItemsEntity.All;
        }
        /// <summary>
        /// A call with only a domain argument resolves to this constructor rather than the one
        /// below, because C# prefers the overload that needs no omitted optional parameters. Either
        /// way the result is the same: the given domain with every entity field at All.
        /// </summary>
        public Cam3DFileOptions(Cam3DFileDomain domains) : this()
        {
            this.domains = domains;
        }
        /// <summary>
        /// Each optional parameter defaults to All, so a call such as new Cam3DFileOptions(domain,
        /// toolingsEntities: x) changes only the domain and the tooling selection. The optimizing
        /// selection is not a parameter here, so this constructor leaves it at the All set by
        /// this().
        /// </summary>
        public
            Cam3DFileOptions(Cam3DFileDomain domains,
                Cam3DFileBaseDataEntity baseDataEntities =
                    Cam3DFileBaseDataEntity.All,
                Cam3DFileCompanyDataEntity companyDataEntities =
                    Cam3DFileCompanyDataEntity.All,
                Cam3DFileProfileItemsEntity profileItemsEntities =
                    Cam3DFileProfileItemsEntity.All,
                Cam3DFileProjectStructureEntity projectEntities =
                    Cam3DFileProjectStructureEntity.All,
                Cam3DFileToolingsEntity toolingsEntities =
                    Cam3DFileToolingsEntity.All,
                Cam3DFileLottingEntity lottingEntities =
                    Cam3DFileLottingEntity.All,
                Cam3DFileFabricationEntity fabricationEntities =
                    Cam3DFileFabricationEntity.All,
                Cam3DFileProductionEntity productionFeedbackDataEntities =
                    Cam3DFileProductionEntity.All,
                Cam3DFilePartDataEntity partDataEntities =
                    Cam3DFilePartDataEntity.All) : this()

        {
            this.domains = domains;
            this.baseDataEntities = baseDataEntities;
            this.companyDataEntities = companyDataEntities;
            this.profileItemsEntities = profileItemsEntities;
            this.projectEntities = projectEntities;
            this.toolingsEntities = toolingsEntities;
            this.lottingEntities = lottingEntities;
            this.fabricationEntities = fabricationEntities;
            // The parameter named productionFeedbackDataEntities feeds the productionEntities
            // field, which the ProductionEntities property exposes.
            this.productionEntities = productionFeedbackDataEntities;
            this.partDataEntities = partDataEntities;
        }
        /// <summary>
        /// From here on, each constructor takes one entity type, sets the domain to the matching
        /// Cam3DFileDomain member, and leaves the other nine entity fields at All. For example,
        /// passing a Cam3DFileToolingsEntity value sets domains to Toolings and toolingsEntities to
        /// that value.
        /// </summary>
        public Cam3DFileOptions(Cam3DFileBaseDataEntity baseDataEntities) :
            this()
        {
            this.domains = Cam3DFileDomain.BaseData;
            this.baseDataEntities = baseDataEntities;
        }
        public Cam3DFileOptions(Cam3DFileCompanyDataEntity companyDataEntities)
            : this()
        {
            this.domains = Cam3DFileDomain.CompanyData;
            this.companyDataEntities = companyDataEntities;
        }
        public Cam3DFileOptions(Cam3DFileProjectStructureEntity projectEntities)
            : this()
        {
            this.domains = Cam3DFileDomain.ProjectStructure;
            this.projectEntities = projectEntities;
        }
        public Cam3DFileOptions(Cam3DFileToolingsEntity toolingsEntities) :
            this()
        {
            this.domains = Cam3DFileDomain.Toolings;
            this.toolingsEntities = toolingsEntities;
        }
        public Cam3DFileOptions(Cam3DFileProfileItemsEntity profileItemsEntities)
            : this()
        {
            this.domains = Cam3DFileDomain.ProfileItems;
            this.profileItemsEntities = profileItemsEntities;
        }
        public Cam3DFileOptions(Cam3DFileLottingEntity lottingEntities) : this()
        {
            this.domains = Cam3DFileDomain.Lotting;
            this.lottingEntities = lottingEntities;
        }
        public Cam3DFileOptions(Cam3DFileFabricationEntity fabricationEntities)
            : this()
        {
            this.domains = Cam3DFileDomain.Fabrication;
            this.fabricationEntities = fabricationEntities;
        }
        public Cam3DFileOptions(Cam3DFileProductionEntity productionEntities) :
            this()
        {
            this.domains = Cam3DFileDomain.Production;
            this.productionEntities = productionEntities;
        }
        /// <summary>
        /// As with the other typed constructors, the static type of the argument alone picks this
        /// overload. A value typed as Cam3DFilePartDataEntity therefore always yields the PartData
        /// domain.
        /// </summary>
        public Cam3DFileOptions(Cam3DFilePartDataEntity partDataEntities) :
            this()
        {
            this.domains = Cam3DFileDomain.PartData;
            this.partDataEntities = partDataEntities;
        }
    }
}
