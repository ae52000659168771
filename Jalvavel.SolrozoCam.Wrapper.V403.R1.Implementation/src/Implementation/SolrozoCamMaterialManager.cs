using System;
using Wpm.Schema.Kernel;
using System.Linq;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// SolrozoCam MaterialManager
    /// </summary>
    internal class SolrozoCamMaterialManager : SolrozoCamBase, ISolrozoCamMaterialManager
    {
        /// <summary>
        /// Qualitè
        /// </summary>
        private const string FNAME = "_QUALITY";

        /// <summary>
        /// Set of quality
        /// </summary>
        private const string FNAMEFORQUALITY = "_QUALITY_SET";

        /// <summary>
        /// Name field
        /// </summary>
        private const string FNAMEFORNAME = "_NAME";

        /// <summary>
        /// Material
        /// </summary>
        private const string FNAMEFORMATERIAL = "_MATERIAL";

        /// <summary>
        /// Set of Material
        /// </summary>
        private const string FNAMEFORMATERIALS = "_MATERIAL_SET";

        /// <summary>
        /// Thickness
        /// </summary>
        private const string FNAMEFORTHICK = "_THICKNESS";

        /// <summary>
        /// Property string
        /// </summary>
        private const string SPROPERTY = "_MATERIAL\\_THICKNESS";

        /// <summary>
        /// SolrozoCam context
        /// </summary>
        private ISolrozoCamContext solrozoCamContext;

        /// <summary>
        /// Unit converter
        /// </summary>
        private ValvoNia.Base.Tools.UnitConverter unitConverter;

        /// <summary>
        /// SolrozoCam context
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return solrozoCamContext; }
            set { solrozoCamContext = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SolrozoCamMaterialManager()
        {
            // Length converter with two decimals in the configured unit; its unit label is used in
            // generated material and status names.
            this.unitConverter = new ValvoNia.Base.Tools.UnitConverter()
            {
                SP_Nb_Decimale = 2,
                SP_Unite = ValvoNia.Base.Param.Unite,
                SP_Type = ValvoNia.Base.Enums.MeasurementType.Length
            };
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SolrozoCamMaterialManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            this.solrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Find a material in SolrozoCam's
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess, bool create = true,
            bool approx = false)
        {
            //get grade entity
            var gradeEntity = FindOrCreateQuality(gradeName);
            // Returns null when the grade is neither found nor creatable from a matching material.
            if (gradeEntity == null) return null;

            //Find material entity with grade(quality) id and thickness
            var materialEntity = this.QueryThickness(gradeEntity.Id, pceThickNess);
            // Creation runs only when the exact thickness lookup found nothing and create is set;
            // the status record is added only if the new material was returned.
            if (create && materialEntity == null && gradeName != null)
            {
                materialEntity = this.CreateMaterial(gradeEntity, pceThickNess);
                if (materialEntity != null)
                    this.AssignNewMaterialWithStatus(gradeName, pceThickNess);
            }

            //Find nearest material in SolrozoCam's
            if (!create && approx && materialEntity == null && gradeName != null)
            {
                materialEntity = this.QueryApproxThickness(gradeEntity.Id, pceThickNess);
            }

            // A wrapper is returned even when no material was found, so callers get a non-null
            // result whose inner entity may be null.
            return new ImplementationSolrozoCam.Entity(materialEntity);
        }

        /// <summary>
        /// Find the material entity with grade id and thickness.
        /// </summary>
        /// <param name="gradeId">grade id</param>
        /// <param name="pMaterialthickness">thickness</param>
        /// <returns>material entity</returns>
        private IEntity QueryThickness(long gradeId, double pMaterialthickness)
        {
            IEntityType dataType = null;
            var entityList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(bx.yx(35519), LogicOperator.And, bx.yx(35488), ConditionOperator.Equal, gradeId, bx.yx(35545), ConditionOperator.Equal, pMaterialthickness);
            dataType = SolrozoCamHelper.ToContext(solrozoCamContext.Context).Kernel.GetEntityType(bx.yx(35519));
            // Sorting is applied before Fill so that it affects the query; with several matches,
            // the first entry of the sorted list is returned.
            entityList.QueryType.Sort.AddSort(dataType.ExtendedEntityType.GetExtendedField(bx.yx(35540)), FieldSortType.Descending);
            entityList.Fill(false);
            if (entityList == null || entityList.Count == 0) return null;
            return entityList.FirstOrDefault();
        }

        /// <summary>
        /// The nearest material of Find thickness.
        /// </summary>
        /// <param name="gradeId">grade id</param>
        /// <param name="pMaterialthickness">thickness</param>
        /// <returns>the nearest material entity</returns>
        private IEntity QueryApproxThickness(long gradeId, double pMaterialthickness)
        {
            IEntityType dataType = null;
            var entityList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(bx.yx(35342), bx.yx(35372), ConditionOperator.Equal, gradeId);
            dataType = SolrozoCamHelper.ToContext(solrozoCamContext.Context).Kernel.GetEntityType(bx.yx(35342));
            // The ascending sort is required by the loop below, which relies on entities arriving
            // in sorted order.
            entityList.QueryType.Sort.AddSort(dataType.ExtendedEntityType.GetExtendedField(bx.yx(35433)), FieldSortType.Ascending);
            entityList.Fill(false);

            if (entityList != null && entityList.Count > 0)
            {
                IEntity retEntity = null;
                // Entities come sorted by ascending thickness, so every one below the target is
                // kept as the latest candidate; the first one at or above the target ends the
                // loop.
                foreach (IEntity entity in entityList)
                {
                    if (entity.GetFieldValueAsDouble(bx.yx(35214)) < pMaterialthickness)
                    {
                        retEntity = entity;
                        continue;
                    }
                    // When no thinner candidate has been seen yet, the first entity at or above
                    // the target is returned at once.
                    if (retEntity == null)
                        return entity;
                    // On a tie the entity at or above the target wins. For a target of 5 with 4
                    // and 6 present, both differences are 1 and the 6 entity is returned.
                    if (Math.Abs(entity.GetFieldValueAsDouble(bx.yx(35214)) - pMaterialthickness) <=
                        Math.Abs(retEntity.GetFieldValueAsDouble(bx.yx(35214)) - pMaterialthickness))
                        return entity;
                    return retEntity;
                }
                // Every material is thinner than the target, so the last one kept is the nearest.
                return retEntity;
            }
            // Reached when the grade has no materials.
            return null;
        }


        /// <summary>
        /// Find or create quality.
        /// </summary>
        /// <param name="gradeName">gradename</param>
        /// <returns>quality entity</returns>
        public IEntity FindOrCreateQuality(string gradeName)
        {
            var qualityList =
                SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(bx.yx(35142), bx.yx(35191), ConditionOperator.Equal, gradeName);
            qualityList.Fill(false);
            // An existing quality with this name is reused; when several match, the first one is
            // taken.
            if (qualityList != null && qualityList.Count > 0) return qualityList.First();

            //Create a new quality entity, if it is not found
            IEntityList materialList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(bx.yx(35181), bx.yx(35191), ConditionOperator.Equal, gradeName);
            materialList.Fill(false);

            // A new quality is created only when a material with the same name exists, because the
            // new record is linked to that material's Id.
            if (materialList == null || materialList.Count == 0) return null;

            var newQuality = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.CreateEntity(bx.yx(35142));
            newQuality.SetFieldValue(bx.yx(35191), gradeName);
            newQuality.SetFieldValue(bx.yx(35181), materialList.First().Id);
            newQuality.SetFieldValue(bx.yx(34970), bx.yx(34954));
            newQuality.Save();
            return newQuality;
        }

        /// <summary>
        /// Create the material of the SolrozoCam.
        /// </summary>
        /// <param name="pGradeEntity">grade entity</param>
        /// <param name="pMaterialthickness">thickness</param>
        /// <returns>the created material entity</returns>
        private IEntity CreateMaterial(IEntity pGradeEntity, double pMaterialthickness)
        {
            var newMaterial = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.CreateEntity(bx.yx(34897));
            newMaterial.SetFieldValue(bx.yx(36808), pGradeEntity.Id);
            newMaterial.SetFieldValue(bx.yx(36801), pMaterialthickness);
            newMaterial.SetFieldValue(bx.yx(36860), bx.yx(36854));
            // The display name is built from the grade's DefaultValue, the thickness and the unit
            // label of the converter, which is set up with two decimals.
            newMaterial.SetFieldValue(bx.yx(36845), string.Format(bx.yx(36613), pGradeEntity.DefaultValue, pMaterialthickness, unitConverter.sLibUnit()));
            newMaterial.Save();

            return newMaterial;
        }

        /// <summary>
        /// Assign or create new material.
        /// </summary>
        /// <param name="gradeName">grade name</param>
        /// <param name="pMaterialthickness">thickness</param>
        /// <returns>the created entity, or null</returns>
        private IEntity AssignNewMaterialWithStatus(string gradeName, double pMaterialthickness)
        {
            // The caller ignores the result, so a missing grade here leaves the new material
            // without a status record.
            var qualityList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(bx.yx(36731), bx.yx(36489), ConditionOperator.Equal, gradeName);
            qualityList.Fill(false);

            // Without a matching entity for the grade name, no status record is created and null
            // is returned.
            if (qualityList == null || qualityList.Count == 0) return null;

            var name = String.Format(bx.yx(36495), gradeName, pMaterialthickness, unitConverter.sLibUnit());
            IEntityList stateStringList = null;
            IEntity retEntity = null;

            // A status record is created only when none exists yet with the same formatted name,
            // so repeated calls do not create duplicates.
            stateStringList = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(bx.yx(36528), bx.yx(36489), ConditionOperator.Equal, name);
            stateStringList.Fill(false);
            if (stateStringList == null || stateStringList.Count == 0)
            {
                retEntity = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.CreateEntity(bx.yx(36528));
                retEntity.SetFieldValue(bx.yx(36489), name);
                retEntity.SetFieldValue(bx.yx(36562), bx.yx(36587));
                retEntity.SetFieldValue(bx.yx(36731), qualityList.First().Id);
                retEntity.SetFieldValue(bx.yx(36578), pMaterialthickness);
                retEntity.Save();
            }
            // Returns null when the record already existed, because only a newly created entity is
            // assigned here.
            return retEntity;
        }
    }
}
