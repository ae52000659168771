/*
 * Maps a material grade name and a plate thickness onto records of the CAM material database,
 * reusing existing records and creating missing ones. FindMaterialFromGradeAndThickness drives the
 * main flow. It resolves the grade's quality record through FindOrCreateQuality and looks for a
 * thickness record with exactly that thickness. If none is found, it either creates one together
 * with a matching material-type thickness record, or, when creation is off, falls back to the
 * nearest stored thickness. CheckMappingGradeItem separately ties the grade name passed as
 * plmGradeName to a quality record inside a quality mapping. Every query resolves its kernel
 * context from SolrozoCamContext, so that property must be set before any call.
 */
using System;
using System.Linq;
using Wpm.Implement.Manager;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base.Tools;

using Math = System.Math;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    internal class SolrozoCamMaterialManager : SolrozoCamBase, ISolrozoCamMaterialManager
    {
        #region Properties

        private const string MaterialQuality = "_QUALITY";
        private const string MaterialQuality_NAME = "_NAME";
        private const string MaterialQuality_QUALITY_SET = "_QUALITY_SET";

        private const string MaterialMaterial = "_MATERIAL";
        private const string MaterialMaterial_MATERIAL_SET = "_MATERIAL_SET";

        private const string MaterialThickness = "_THICKNESS";
        private const string MaterialMaterialThickness = "_MATERIAL\\_THICKNESS";
        private const string MaterialQualityMapping   = "_QUALITY_MAP";
        private const string MaterialQualityMappingItem = "_QUALITY_MAP_ITEM";
        #endregion Properties

        /// <summary>
        /// Length converter used only for its unit label, which is appended to the names of created
        /// thickness records; its two-decimal setting does not shape those names because the raw
        /// thickness double is formatted directly.
        /// </summary>
        private UnitConverter converter;

        /// <summary>
        /// Must be assigned before any lookup or creation method runs, since each one converts this
        /// context through SolrozoCamHelper.ToContext on every query.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }

        /// <summary>
        /// Sets the converter to lengths in the unit held by Param.Unite with two decimals; the
        /// context stays unset on this path.
        /// </summary>
        public SolrozoCamMaterialManager() : base()
        {
            converter = new UnitConverter();
            converter.SP_Type = MeasurementType.Length;
            converter.SP_Unite = Param.Unite;
            converter.SP_Nb_Decimale = 2;
        }

        public SolrozoCamMaterialManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            SolrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Returns null only when no quality record exists or can be created for the grade; in
        /// every other case a wrapper is returned, even if no thickness record was found or
        /// created.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess, bool create = true, bool approx = false)
        {
            IEntity materialQualityItem = FindOrCreateQuality(gradeName);

            if (materialQualityItem == null)
                return null;

            IEntity qualityThicknessEntity = GetThicknessForGradeExact(materialQualityItem.Id, pceThickNess);

            // With create on, a missing exact thickness leads to a new quality-thickness record;
            // the null check on gradeName keeps records from being named after a null grade.
            if (create && qualityThicknessEntity == null && gradeName != null)
            {
                qualityThicknessEntity = CreateThicknessEntityForGrade(materialQualityItem, pceThickNess);

                // The material-type thickness record is attempted only after the quality-thickness
                // record exists; its result is not used, and it may be null when no material
                // matches the grade.
                if (qualityThicknessEntity != null)
                    CreateMaterialTypeForGrade(gradeName, pceThickNess);
            }

            // The nearest-thickness fallback applies only when create is false, so passing
            // create=true together with approx=true never approximates.
            if (!create && approx && qualityThicknessEntity == null && gradeName != null)
            {
                qualityThicknessEntity = GetThickNessForGradeApprox(materialQualityItem.Id, pceThickNess);
            }

            // The wrapper is built around qualityThicknessEntity as it stands, so it wraps null
            // when neither the exact, created nor approximate lookup produced a record.
            return new Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.Entity(qualityThicknessEntity);
        }

        //--Get the thickness entity for a grade for an exact match
        private IEntity GetThicknessForGradeExact(long gradeId, double pceThickNess)
        {
            // Filters by both the quality id and the thickness, so the thickness must match the
            // stored double exactly.
            IEntityList materialThicknessEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_THICKNESS", Wpm.Schema.Kernel.LogicOperator.And, "SP_MATERIAL_QUALITY", Wpm.Schema.Kernel.ConditionOperator.Equal, gradeId, "SP_THICKNESS", Wpm.Schema.Kernel.ConditionOperator.Equal, pceThickNess);
            Wpm.Schema.Kernel.IEntityType thicknessEntityType = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).Kernel.GetEntityType("SP_THICKNESS");
            materialThicknessEntityList.QueryType.Sort.AddSort(thicknessEntityType.ExtendedEntityType.GetExtendedField("SP_THICKNESS"), Wpm.Schema.Kernel.FieldSortType.Ascending);
            // Fill(false) executes the query, so the sort is attached to the query type before it.
            materialThicknessEntityList.Fill(false);

            if (materialThicknessEntityList != null && materialThicknessEntityList.Count > 0)
                return materialThicknessEntityList.FirstOrDefault();
            else
                return null;
        }

        //--Get the thickness entity for a grade for an approximate match
        private IEntity GetThickNessForGradeApprox(long gradeId, double pceThickNess)
        {
            IEntityList materialThicknessEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("SP_QUALITY_THICKNESS", "SP_MATERIAL_QUALITY", Wpm.Schema.Kernel.ConditionOperator.Equal, gradeId);
            Wpm.Schema.Kernel.IEntityType thicknessEntityType = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).Kernel.GetEntityType("SP_QUALITY_THICKNESS");
            // The ascending sort on SP_MTH_THICKNESS is what the loop below relies on to find the
            // neighbours of the requested thickness.
            materialThicknessEntityList.QueryType.Sort.AddSort(thicknessEntityType.ExtendedEntityType.GetExtendedField("SP_MTH_THICKNESS"), Wpm.Schema.Kernel.FieldSortType.Ascending);
            materialThicknessEntityList.Fill(false);

            if (materialThicknessEntityList != null && materialThicknessEntityList.Count > 0)
            {
                IEntity nearestMaterialThicknessEntity = null;

                // Walks upward, remembering the last thickness below the target, and stops at the
                // first one at or above it. For stored 2, 4, 6 and target 4.5, it compares 6
                // (distance 1.5) with 4 (distance 0.5) and returns 4. For target 1 it returns 2,
                // for target 10 it returns 6, and an empty list yields null.
                foreach (IEntity currentMaterialEntity in materialThicknessEntityList)
                {
                    if (currentMaterialEntity.GetFieldValueAsDouble("SP_MTH_THICKNESS") < pceThickNess)
                    {
                        nearestMaterialThicknessEntity = currentMaterialEntity;
                        continue;
                    }

                    if (nearestMaterialThicknessEntity == null)
                        return currentMaterialEntity;

                    // Ties go to the thicker record: for stored 4 and 6 and target 5, both
                    // distances are 1, so 6 is returned.
                    if (Math.Abs(currentMaterialEntity.GetFieldValueAsDouble("SP_MTH_THICKNESS") - pceThickNess) <= Math.Abs(nearestMaterialThicknessEntity.GetFieldValueAsDouble("SP_MTH_THICKNESS") - pceThickNess))
                        return currentMaterialEntity;
                    else
                        return nearestMaterialThicknessEntity;
                }

                return nearestMaterialThicknessEntity;
            }
            return null;
        }

        /// <summary>
        /// Find or Create a Quality entity for the given grade Name.
        /// </summary>
        /// <param name="gradeName">The Material Grade which i search for</param>
        /// <returns></returns>
        public IEntity FindOrCreateQuality(string gradeName)
        {
            // Looks up quality records by exact name; when several share the name, the first
            // returned one is used.
            IEntityList materialQualityEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(
"SP_MATERIAL_QUALITY",
"SP_NAME",
Wpm.Schema.Kernel.ConditionOperator.Equal, gradeName);
            materialQualityEntityList.Fill(false);


            if (materialQualityEntityList == null || materialQualityEntityList.Count == 0)
            {
                IEntityList materialsetEntityList =
                    SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(
                     "SP_QUALITY_SET"
,
"SP_NAME",
Wpm.Schema.Kernel.ConditionOperator.Equal,
 gradeName);
                materialsetEntityList.Fill(false);

                // A new quality is created only when a quality set with the same name as the grade
                // exists. It is linked to the first such set and its material is fixed to STEEL,
                // so an unknown grade yields null instead of a new record.
                if (materialsetEntityList != null && materialsetEntityList.Count > 0)
                {
                    IEntity materialQualityEntity =
                        SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity("SP_MATERIAL_QUALITY");

                    materialQualityEntity.SetFieldValue(
"SP_NAME"
,
gradeName);

                    materialQualityEntity.SetFieldValue(
"SP_QUALITY_SET"
,
materialsetEntityList.First().Id);

                    materialQualityEntity.SetFieldValue(
"SP_MATERIAL"
,
"STEEL");

                    materialQualityEntity.Save();

                    return materialQualityEntity;
                }

                return null;
            }
            else
                return materialQualityEntityList.First();
        }

        //--Create a new entity in the SP_QUALITY_THICKNESS arboFile
        private IEntity CreateThicknessEntityForGrade(IEntity pMaterialQuality, double pceThickNess)
        {
            // Creates the quality-thickness record linked to the quality by id, with the material
            // field set to Auto.
            IEntity materialThicknessEntity =
                SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity(
                "SP_QUALITY_THICKNESS"
                );

            materialThicknessEntity.SetFieldValue(
"SP_MATERIAL_QUALITY"
,
pMaterialQuality.Id);

            materialThicknessEntity.SetFieldValue(
"SP_THICKNESS"
,
pceThickNess);

            materialThicknessEntity.SetFieldValue(
"SP_MATERIAL"
,
"Auto");

            // For a quality whose default value is S235 and a thickness of 10, the name reads
            // "S235 - 10 " followed by the converter's unit label.
            materialThicknessEntity.SetFieldValue(
"SP_NAME"
,
string.Format("{0} - {1} {2}", pMaterialQuality.DefaultValue,
                            pceThickNess, converter.sLibUnit()));

            materialThicknessEntity.Save();
            return materialThicknessEntity;
        }

        /// <summary>
        /// Create MaterialType For Grade
        /// </summary>
        /// <param name="gradeName"></param>
        /// <param name="pceThickNess"></param>
        /// <returns></returns>
        private IEntity CreateMaterialTypeForGrade(string gradeName, double pceThickNess)
        {
            // Stays null unless a new record is created, so the method also returns null when a
            // record with the computed name already exists.
            IEntity materialEntity = null;

            //--First, we must Check if the grade already exist in Solrozo (by name)
            IEntityList materialEntityList =
                SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(
                "SP_MATERIAL"
                ,
"SP_MATERIAL_SET",
Wpm.Schema.Kernel.ConditionOperator.Equal, gradeName);
            materialEntityList.Fill(false);

            // Without a material whose SP_MATERIAL_SET equals the grade name, no material-type
            // thickness record is made.
            if (materialEntityList == null || materialEntityList.Count == 0)
                return null;

            // Built from the grade name rather than the quality's default value, so it can differ
            // from the name given to the quality-thickness record. This name is both the lookup
            // key and the stored value, which keeps repeated calls from creating duplicates.
            string materialThicknessName = string.Format("{0} - {1} {2}", gradeName, pceThickNess, converter.sLibUnit());

            IEntityList materialThicknessEntityList =
                SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(
                "SP_TYPE_THICKNESS",
                "SP_MATERIAL_SET",
                Wpm.Schema.Kernel.ConditionOperator.Equal, materialThicknessName);
            materialThicknessEntityList.Fill(false);

            //--The thickness entry of the material type is only created when none with that name exists yet.
            if (materialThicknessEntityList == null || materialThicknessEntityList.Count == 0)
            {
                materialEntity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity("SP_TYPE_THICKNESS");

                // Links the new record to the first matching material when several share the grade
                // name.
                materialEntity.SetFieldValue("SP_MATERIAL", materialEntityList.First().Id);
                materialEntity.SetFieldValue("SP_MATERIAL_SET", materialThicknessName);
                materialEntity.SetFieldValue("SP_MATERIAL_THICKNESS", pceThickNess);
                materialEntity.SetFieldValue("SP_MATERIAL_TYPE", "Auto");

                materialEntity.Save();
            }

            return materialEntity;
        }

        public bool CheckMappingGradeItem(string plmGradeName, long solrozoCamMaterialId)
        {
            // Any existing mapping item with this grade name counts as success, whichever quality
            // id it points to; solrozoCamMaterialId is not compared.
            IEntityList qualityMappingEntities = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(
                "SP_QUALITY_MAPPING_ITEM", "PRIROBEX_NAME", Wpm.Schema.Kernel.ConditionOperator.Equal,
                plmGradeName);
            qualityMappingEntities.Fill(false);

            if (qualityMappingEntities != null && qualityMappingEntities.Count > 0)
            {
                return true;
            }

            // Prefers the mapping named MATERIAL_QUALITY_MAPPING; when it is missing, the
            // unfiltered list of all quality mappings is loaded instead.
            IEntityList qualityMappings = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(
                "SP_QUALITY_MAPPING",
                "SP_QUALITY_MAPPING_NAME", Wpm.Schema.Kernel.ConditionOperator.Equal,
                "MATERIAL_QUALITY_MAPPING"
                   );

            qualityMappings.Fill(false);

            if (qualityMappings is null || qualityMappings.Count == 0)
            {
                qualityMappings = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(
                "SP_QUALITY_MAPPING"
                    );

                qualityMappings.Fill(false);
            }

            // Returns false only when no quality mapping of any name exists, in which case nothing
            // is created.
            if (qualityMappings is null || qualityMappings.Count == 0)
            {
                return false;
            }

            // The new item is attached to the first mapping found, storing the grade name and the
            // given quality id.
            IEntity entity = qualityMappings.First();
            IEntity mappingItem = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity("SP_QUALITY_MAPPING_ITEM");

            mappingItem.SetFieldValue("PRIROBEX_NAME", plmGradeName);
            mappingItem.SetFieldValue("SP_MATERIAL_QUALITY", solrozoCamMaterialId);
            mappingItem.SetFieldValue("SP_QUALITY_MAPPING", entity);
            mappingItem.Save();

            return true;
        }
    }
}
