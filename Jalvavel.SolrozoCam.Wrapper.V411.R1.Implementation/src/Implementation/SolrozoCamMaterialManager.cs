/*
 * Resolves a material record for a grade name and a thickness through the SolrozoCam entity
 * manager, creating records when allowed. FindMaterialFromGradeAndThickness first resolves the
 * quality with FindOrCreateQuality, which reuses a quality of that name or creates one only when a
 * quality set of the same name exists. It then looks for a material with exactly that thickness.
 * If none is found and creation is allowed, CreateJunction adds the material and CreateEquivalence
 * adds a compatibility record. If creation is disabled and approx is set, it falls back to the
 * nearest thickness. Every query goes through solrozoCamContext, so the context must be set
 * through the constructor or the property before any lookup, and unitConverter supplies the unit
 * label written into generated names.
 */
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    internal class SolrozoCamMaterialManager : SolrozoCamBase, ISolrozoCamMaterialManager
    {
        /// <summary>
        /// Qualité
        /// </summary>
        private const string QUALITY_ENTITY_TYPE = "_QUALITY";
        /// <summary>
        /// Set de qualité
        /// </summary>
        private const string QUALITY_SET = "_QUALITY_SET";
        /// <summary>
        /// Nom
        /// </summary>
        private const string QUALITY_FIELD_NAME = "_NAME";
        /// <summary>
        /// Materiau
        /// </summary>
        private const string MATERIAL_ENTITY_TYPE = "_MATERIAL";
        /// <summary>
        /// Set de matériau
        /// </summary>
        private const string MATERIAL_SET = "_MATERIAL_SET";
        /// <summary>
        /// Epaisseur
        /// </summary>
        private const string THICKNESS_FIELD_NAME = "_THICKNESS";
        /// <summary>
        /// jointure matériaux/épaisseur
        /// </summary>
        private const string JUNCTION_ENTITY = "_MATERIAL\\_THICKNESS";

        /// <summary>
        /// Le contect SolrozoCam
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;

        /// <summary>
        /// Convertisseur des unité
        /// </summary>
        private ValvoNia.Base.Tools.UnitConverter unitConverter;


        /// <summary>
        /// Le contect SolrozoCam
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return solrozoCamContext; }
            set { solrozoCamContext = value; }
        }

        /// <summary>
        /// initialise le mangager
        /// </summary>
        public SolrozoCamMaterialManager()
        {
            // Configured for lengths in the unit held by ValvoNia.Base.Param.Unite with two
            // decimals; only its sLibUnit label is used here, appended to the text built by
            // CreateJunction and CreateEquivalence.
            unitConverter = new ValvoNia.Base.Tools.UnitConverter()
            {
                SP_Type = MeasurementType.Length,
                SP_Unite = ValvoNia.Base.Param.Unite,
                SP_Nb_Decimale = 2
            };
        }

        /// <summary>
        /// initialise le mangager
        /// </summary>
        public SolrozoCamMaterialManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            // Chains to the parameterless constructor so the unit converter exists before the
            // context is stored.
            this.solrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// recherche un matériau depuis son nom et son épaisseur
        /// </summary>
        /// <param name="gradeName"></param>
        /// <param name="pceThickNess"></param>
        /// <param name="create"></param>
        /// <param name="approx"></param>
        /// <returns></returns>
        public InterfaceSolrozoCam.IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess, bool create = true, bool approx = false)
        {
            // When neither a quality nor a quality set of this name exists, nothing can be
            // created, so the method returns null before touching materials.
            IEntity quality = FindOrCreateQuality(gradeName);
            if (quality == null)
            {
                return null;
            }
            // Matching uses double equality on thickness, so a request for 2.0 finds only a stored
            // 2.0, not 1.999.
            var IEntity = FindMaterialByQualityIdAndThickness(quality.Id, pceThickNess);
            if (create && IEntity == null && gradeName != null)
            {
                // Jointure non trouvée la créée
                IEntity = CreateJunction(quality, pceThickNess);
                // The equivalence is attempted only after a material was created; its result is
                // not used, and it may create nothing.
                if (IEntity != null)
                {
                    // matériau creé, on lui ajoute une équivalence
                    CreateEquivalence(gradeName, pceThickNess);
                }
            }
            // The nearest-thickness fallback runs only when creation is disabled; with create left
            // at true, a failed creation gives no fallback.
            if (!create && approx && IEntity == null && gradeName != null)
            {
                IEntity = FindMaterialByQualityIdPrevElBiggest(quality.Id, pceThickNess);
            }
            // Whatever was found, including null, is wrapped in the interface-side Entity, so this
            // path returns a wrapper object rather than null.
            return new ImplementationSolrozoCam.Entity(IEntity);
        }

        /// <summary>
        /// cherche un matériau avec une qualité exacte
        /// </summary>
        /// <param name="idQuality"></param>
        /// <param name="pceThickNess"></param>
        /// <returns></returns>
        private IEntity FindMaterialByQualityIdAndThickness(long idQuality, double pceThickNess)
        {
            // Filters materials on both the quality id in the junction field and the exact
            // thickness, combined with And.
            IEntityList materialEntity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(
                MATERIAL_ENTITY_TYPE,
                LogicOperator.And,
                JUNCTION_ENTITY,
                ConditionOperator.Equal,
                idQuality,
                THICKNESS_FIELD_NAME,
                ConditionOperator.Equal,
                pceThickNess);
            IEntityType materialEntityType = SolrozoCamHelper.ToContext(solrozoCamContext.Context).Kernel.GetEntityType(MATERIAL_ENTITY_TYPE);
            // Sorting must be added before Fill runs the query; since the filter fixes the
            // thickness, the order matters only among duplicates of the same thickness.
            materialEntity.QueryType.Sort.AddSort(materialEntityType.ExtendedEntityType.GetExtendedField(THICKNESS_FIELD_NAME), FieldSortType.Descending);
            materialEntity.Fill(false);
            if ((materialEntity == null) || (materialEntity.Count == 0))
                return null;
            // With several matching materials the first row of the sorted result is returned.
            return materialEntity.FirstOrDefault();
        }

        /// <summary>
        /// Recherche le matériau épais le plus proche
        /// </summary>
        /// <param name="idQuality"></param>
        /// <param name="pceThickNess"></param>
        /// <returns>le matériau</returns>
        private IEntity FindMaterialByQualityIdPrevElBiggest(long idQuality, double pceThickNess)
        {
            // Unlike the exact search, this takes every material of the quality whatever its
            // thickness.
            IEntityList materialEntity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(
                MATERIAL_ENTITY_TYPE,
                JUNCTION_ENTITY,
                ConditionOperator.Equal,
                idQuality);
            IEntityType materialEntityType = SolrozoCamHelper.ToContext(solrozoCamContext.Context).Kernel.GetEntityType(MATERIAL_ENTITY_TYPE);
            // The loop below depends on this ascending order to stop at the first material at or
            // above the target.
            materialEntity.QueryType.Sort.AddSort(materialEntityType.ExtendedEntityType.GetExtendedField(THICKNESS_FIELD_NAME), FieldSortType.Ascending);
            materialEntity.Fill(false);
            if ((materialEntity != null) && (materialEntity.Count > 0))
            {
                IEntity materialEntityTemp = null;
                foreach (IEntity item in materialEntity)
                {
                    // The list is sorted by ascending thickness, so every item below the target
                    // is kept as the latest candidate until the first one at or above it.
                    if (item.GetFieldValueAsDouble(THICKNESS_FIELD_NAME) < pceThickNess)
                    {
                        materialEntityTemp = item;
                    }
                    else
                    {
                        // No thinner material was seen, so the target is below every stored
                        // thickness and the thinnest is returned: stored 3 and 5, target 2, gives
                        // 3.
                        if (materialEntityTemp == null)
                        {
                            return item;
                        }
                        else
                        {
                            // Compares the nearest thinner and nearest thicker candidates, and a
                            // tie goes to the thicker one: stored 4 and 6, target 5, returns 6;
                            // target 4.8 gives distances 1.2 and 0.8, so 4 is returned.
                            if (System.Math.Abs((item.GetFieldValueAsDouble(THICKNESS_FIELD_NAME) - pceThickNess)) <= System.Math.Abs((materialEntityTemp.GetFieldValueAsDouble(THICKNESS_FIELD_NAME) - pceThickNess)))
                                return item;
                            else
                                return materialEntityTemp;
                        }
                    }
                }
                // Every item is thinner than the target, so the last one kept is the nearest.
                return materialEntityTemp;
            }
            // The quality has no materials at all.
            return null;
        }

        /// <summary>
        /// Recherche une qualité, la crée si un set de qualité du même nom existe
        /// </summary>
        /// <param name="gradeName"></param>
        /// <returns>la qualité ou null</returns>
        public IEntity FindOrCreateQuality(string gradeName)
        {

            //on recherche une qualité existante
            IEntityList qualityEntity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(
                QUALITY_ENTITY_TYPE,
                QUALITY_FIELD_NAME,
                ConditionOperator.Equal,
                gradeName);
            // Fill runs the query by exact name; if several qualities share the name, the first is
            // returned below.
            qualityEntity.Fill(false);
            if ((qualityEntity == null) || (qualityEntity.Count == 0))
            {
                // A quality set with the same name is required before a quality may be created.
                IEntityList qualitySetEntity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(
                   QUALITY_SET,
                   QUALITY_FIELD_NAME,
                   ConditionOperator.Equal,
                   gradeName);
                qualitySetEntity.Fill(false);
                if ((qualitySetEntity != null) && (qualitySetEntity.Count > 0))
                {
                    // On le créé
                    IEntity quality = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.CreateEntity(QUALITY_ENTITY_TYPE);
                    quality.SetFieldValue(QUALITY_FIELD_NAME, gradeName);
                    // The new quality is linked to the first matching quality set.
                    quality.SetFieldValue(QUALITY_SET, qualitySetEntity.First().Id);
                    quality.SetFieldValue(Wpm_COMMON_FIELD_DEF_V0000.sFIELD_UPDATE, Wpm_COMMON_FIELD_DEF_V0000.FIELD_UPDATE_DEFAULT_VALUE_CREATE);
                    // Save persists the quality so later lookups by name find it instead of
                    // creating another.
                    quality.Save();
                    return quality;

                }
                else
                {
                    return null;
                }
            }
            else
            {
                return qualityEntity.First();
            }

        }

        /// <summary>
        /// Creation du matériau
        /// </summary>
        /// <param name="quality"></param>
        /// <param name="pceThickNess"></param>
        private IEntity CreateJunction(IEntity quality, double pceThickNess)
        {
            // Creates the material linked to the quality id with the requested thickness.
            IEntity IEntity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.CreateEntity(MATERIAL_ENTITY_TYPE);
            IEntity.SetFieldValue(QUALITY_ENTITY_TYPE, quality.Id);
            IEntity.SetFieldValue(THICKNESS_FIELD_NAME, pceThickNess);
            IEntity.SetFieldValue(Wpm_COMMON_FIELD_DEF_V0000.sFIELD_UPDATE, Wpm_COMMON_FIELD_DEF_V0000.FIELD_UPDATE_DEFAULT_VALUE_CREATE);
            // The comment reads quality default value, thickness and unit label, for example "X -
            // 5 - label"; string.Format uses the current culture, so 2.5 may be written as "2,5".
            IEntity.SetFieldValue(Wpm_COMMON_FIELD_DEF_V0000.sFIELD_COMMENT, string.Format("{0} - {1} - {2}", quality.DefaultValue, pceThickNess, unitConverter.sLibUnit()));
            IEntity.Save();
            return IEntity;
        }

        /// <summary>
        /// Creation d'une equivalence
        /// </summary>
        /// <param name="gradeName"></param>
        /// <param name="pceThickNess"></param>
        /// <returns> l'equivalence créée ou null</returns>
        private IEntity CreateEquivalence(string gradeName, double pceThickNess)
        {
            //on recherche l'équivalence de la qualité
            IEntityList materialEquivalenceEntity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(
                "_MATERIAL_EQUIVALENCE",
                "_CUSTOMER_MATERIAL_NAME",
                ConditionOperator.Equal,
                gradeName);
            // An equivalence whose customer material name equals the grade name must already
            // exist, otherwise nothing is created and null is returned.
            materialEquivalenceEntity.Fill(false);
            if ((materialEquivalenceEntity == null) || (materialEquivalenceEntity.Count == 0))
            {
                return null;
            }
            // Built with the same pattern as the material comment, but from the grade name rather
            // than the quality default value.
            string customerMaterialName = string.Format("{0} - {1} - {2}", gradeName, pceThickNess, unitConverter.sLibUnit());
            IEntityList equivalenceCompatibility = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(
                "_MATERIAL_EQUIVALENCE_COMPATIBILITY",
                "_CUSTOMER_MATERIAL_NAME",
                ConditionOperator.Equal,
                customerMaterialName);
            equivalenceCompatibility.Fill(false);
            IEntity materialEquivalenceValidity = null;
            // A compatibility record with this name is never duplicated; when one already exists
            // the method returns null rather than the existing record.
            if ((equivalenceCompatibility == null) || (equivalenceCompatibility.Count == 0))
            {
                materialEquivalenceValidity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.CreateEntity("_MATERIAL_EQUIVALENCE_COMPATIBILITY");
                // Links the compatibility to the first equivalence found for the grade name.
                materialEquivalenceValidity.SetFieldValue("_MATERIAL_EQUIVALENCE", materialEquivalenceEntity.First().Id);
                materialEquivalenceValidity.SetFieldValue(Wpm_COMMON_FIELD_DEF_V0000.sFIELD_UPDATE, Wpm_COMMON_FIELD_DEF_V0000.FIELD_UPDATE_DEFAULT_VALUE_CREATE);
                materialEquivalenceValidity.SetFieldValue("_CUSTOMER_MATERIAL_NAME", customerMaterialName);
                // The requested thickness is stored as the maximum thickness of this
                // compatibility.
                materialEquivalenceValidity.SetFieldValue("_MATERIAL_THICKNESS_MAX", pceThickNess);
                materialEquivalenceValidity.Save();
            }
            return materialEquivalenceValidity;
        }
    }
}
