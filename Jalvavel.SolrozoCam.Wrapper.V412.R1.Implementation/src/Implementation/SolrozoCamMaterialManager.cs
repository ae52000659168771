/*
 * Looks up and creates material records in a CAM entity database: grades ("quality" entities),
 * materials defined by grade and thickness ("nuance" entities), grade mapping items, and links
 * from an external grade name to a material id. FindMaterialFromGradeAndThickness is the main
 * path: it resolves the grade through FindOrCreateQuality, looks for an exact thickness match,
 * then either creates the missing material plus its mapping item or, when creation is off and
 * approximation is on, picks the nearest stored thickness. Every query goes through the entity
 * manager of the context given to the constructor or the SolrozoCamContext property, so that
 * context must be set before any method is called. Created records are tagged with the origin
 * library "PLM" and carry labels that join a grade, a thickness and the unit label from the shared
 * unit converter.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad;
using Jalvavel.Solrozo.Base;
using ARsc40;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using Entity = Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam.Entity;

using Math = System.Math;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    class SolrozoCamMaterialManager : SolrozoCamBase, ISolrozoCamMaterialManager
    {
        private const string C_FIELD_QUALITY_QUALITY = "_QUALITY";
        private const string C_ENTITY_QUALITY = "_QUALITY_SET";
        private const string C_FIELD_QUALITY_NAME = "_NAME";
        private const string C_FIELD_NUANCE_QUALITY = "_MATERIAL";
        private const string C_ENTITY_NUANCE = "_MATERIAL_SET";
        private const string C_FIELD_NUANCE_THICKNESS = "_THICKNESS";
        /// <summary>
        /// Extended field used only as the sort key for material lists; the nearest-thickness
        /// search depends on this sort putting materials in ascending thickness order.
        /// </summary>
        private const string C_FIELD_NUANCE_MATERIAL_THICKNESS = "_MATERIAL\\_THICKNESS";
        /// <summary>
        /// Serves both as an entity type name in queries and as the name of the link field that
        /// quality and mapping-item records use to point at a mapping record.
        /// </summary>
        private const string C_ENTITY_QUALITY_MAPPING = "_QUALITY_MAP";
        private const string C_ENTITY_QUALITY_MAPPING_ITEM = "_QUALITY_MAP_ITEM";

        /// <summary>
        /// Stays null after the parameterless constructor; every lookup dereferences it, so calls
        /// made before it is assigned fail.
        /// </summary>
        private ISolrozoCamContext _Context;
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _Context; }
            set { _Context = value; }
        }
        //
        //Attributes
        //
        private UnitConverter unitConverter;

        //
        //Constructors
        //
        public SolrozoCamMaterialManager()
        {
            // The converter is used only for its unit label, which is appended to the material
            // origin string and to mapping item labels.
            unitConverter = new UnitConverter();
            unitConverter.SP_Unite = Param.Unite;
            unitConverter.SP_Nb_Decimale = 2;
            unitConverter.SP_Type = MeasurementType.None;
        }
        public SolrozoCamMaterialManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            _Context = solrozoCamContext;
        }

        //
        //Methods
        //
        #region public

        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess, bool create = true, bool approx = false)
        {
            // May create the grade record as a side effect; null means neither a grade nor a
            // mapping with this name exists, and in that case no material is searched for or
            // created.
            IEntity quality = this.FindOrCreateQuality(gradeName);

            if (quality == null)
                return null;

            IEntity nuance = FindNuanceEntityFromQualityThickness(quality.Id, pceThickNess);

            // Creation runs only after an exact-thickness miss, and a mapping item is added only
            // when a material record was actually created.
            if (create == true && nuance == null)
            {
                if (gradeName != null)
                {
                    nuance = CreateNuanceEntityFromQualityThickness(quality, pceThickNess);

                    if (nuance != null)
                        CreateQualityMappingEntityFromQualityThickness(gradeName, pceThickNess);
                }
            }


            //Rechercher l'épaisseur la plus proche de pceThickness pour la matière
            if (create == false && approx == true && nuance == null)
            {
                if (gradeName != null)
                    nuance = FindNuanceEntityFromQualityInfThickness(quality.Id, pceThickNess);
            }
            // A wrapper is returned even when no material was found, so the method returns null
            // only when the grade could not be resolved.
            return new Entity(nuance);
        }

        private IEntity FindNuanceEntityFromQualityThickness(long qualityId, double pceThickNess)
        {
            IEntityType nuanceEntityType;
            // Both conditions must hold: same quality id and the same thickness value.
            IEntityList nuanceEntities = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.GetEntityList(C_ENTITY_NUANCE,
                                                        LogicOperator.lopAnd,
                                                        C_FIELD_NUANCE_QUALITY,
                                                        ConditionOperator.copEqual,
                                                        qualityId,
                                                        C_FIELD_NUANCE_THICKNESS,
                                                        ConditionOperator.copEqual,
                                                        pceThickNess);

            nuanceEntityType = SolrozoCamHelper.ToContext(_Context.Context).Kernel.GetEntityType(C_ENTITY_NUANCE);
            // The sort has to be added before Fill, which runs the query with the conditions and
            // ordering set above.
            nuanceEntities.QueryType.Sort.AddSort(nuanceEntityType.ExtendedEntityType.GetExtendedField(C_FIELD_NUANCE_MATERIAL_THICKNESS), FieldSortType.fstAscending);
            nuanceEntities.Fill(false);

            if (nuanceEntities == null || nuanceEntities.Count <= 0)
                return null;

            // When several records match, the first one in ascending sort order wins.
            return nuanceEntities.FirstOrDefault();
        }


        private IEntity FindNuanceEntityFromQualityInfThickness(long qualityId, double pceThickNess)
        {
            IEntityType nuanceEntityType;
            // Unlike the exact lookup, this query filters only on the grade, so it returns every
            // thickness stored for it.
            IEntityList nuanceEntities = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.GetEntityList(C_ENTITY_NUANCE,
                                                        C_FIELD_NUANCE_QUALITY,                           
                                                        ConditionOperator.copEqual,
                                                        qualityId);

            nuanceEntityType = SolrozoCamHelper.ToContext(_Context.Context).Kernel.GetEntityType(C_ENTITY_NUANCE);
            nuanceEntities.QueryType.Sort.AddSort(nuanceEntityType.ExtendedEntityType.GetExtendedField(C_FIELD_NUANCE_MATERIAL_THICKNESS), FieldSortType.fstAscending);
            nuanceEntities.Fill(false);

            if (nuanceEntities == null)
                return null;

            if (nuanceEntities.Count == 0)
                return null;

            IEntity choice = null;
            // Thinner records are remembered until the first one at or above the target; that
            // record is then compared with the last thinner one. Example with thicknesses 2, 3, 5:
            // target 3.8 gives 3 (0.8 against 1.2), target 4 gives 5, and target 1 gives 2 because
            // nothing is thinner.
            foreach (var nuance in nuanceEntities)
            {
                if(nuance.GetFieldValueAsDouble(C_FIELD_NUANCE_THICKNESS)<pceThickNess)
                {
                    choice = nuance;
                    continue;
                }

                if(choice==null)
                     return nuance;

                // On equal distance the thicker record is returned; an exact match has distance
                // zero and is always returned here.
                if (Math.Abs(nuance.GetFieldValueAsDouble(C_FIELD_NUANCE_THICKNESS)- pceThickNess) <= Math.Abs(choice.GetFieldValueAsDouble(C_FIELD_NUANCE_THICKNESS) - pceThickNess))
                    return nuance;

                return choice;
            }

            // Reached only when every thickness is below the target; the last and closest one is
            // kept in choice.
            return choice;
        }

        public IEntity FindOrCreateQuality(string gradeName)
        {
            // Existing grades are matched by name only.
            IEntityList qualityList = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.GetEntityList(C_ENTITY_QUALITY, C_FIELD_QUALITY_NAME, ConditionOperator.copEqual, gradeName);
            qualityList.Fill(false);

            if (qualityList == null || qualityList.Count == 0)
            {
                IEntityList mappings = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.GetEntityList(C_ENTITY_QUALITY_MAPPING, C_FIELD_QUALITY_NAME, ConditionOperator.copEqual, gradeName);
                mappings.Fill(false);

                // A grade is created only when a mapping record with the same name exists;
                // otherwise the caller gets null.
                if (mappings == null || mappings.Count == 0)
                    return null;

                IEntity qualityEntity = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.CreateEntity(C_ENTITY_QUALITY);
                qualityEntity.SetFieldValue(C_FIELD_QUALITY_NAME, gradeName);
                // The new grade is linked to the first mapping found for the name.
                qualityEntity.SetFieldValue(C_ENTITY_QUALITY_MAPPING, mappings.First().Id);
                qualityEntity.SetFieldValue("_FORIGINE_LIB", "PLM");
                qualityEntity.Save();
                return qualityEntity;
            }
            // If several grades share the name, the first one returned is used.
            return qualityList.First();
        }

        private IEntity CreateNuanceEntityFromQualityThickness(IEntity quality, double pceThickness)
        {

            IEntity nuance = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.CreateEntity(C_ENTITY_NUANCE);
            nuance.SetFieldValue(C_FIELD_NUANCE_QUALITY, quality.Id);
            nuance.SetFieldValue(C_FIELD_NUANCE_THICKNESS, pceThickness);
            nuance.SetFieldValue("_FORIGINE_LIB", "PLM");
            // Origin label has the form "<quality default value>;<thickness>;<unit label>";
            // string.Format uses the current culture, so the decimal separator in the thickness
            // follows that culture.
            nuance.SetFieldValue("_FORIGINE", string.Format("{0};{1};{2}", quality.DefaultValue, pceThickness, unitConverter.sLibUnit()));
            nuance.Save();
            return nuance;
        }

        private IEntity CreateQualityMappingEntityFromQualityThickness(string gradeName, double pceThickness)
        {
            // Without a mapping record for the grade name no item is created and null is returned.
            IEntityList mappings = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.GetEntityList(C_ENTITY_QUALITY_MAPPING, C_FIELD_QUALITY_NAME, ConditionOperator.copEqual, gradeName);
            mappings.Fill(false);
            if (mappings == null || mappings.Count == 0)
                return null;

            // Same layout as the material origin label, but it starts with the grade name instead
            // of the quality default value.
            string mappingItemLabel = string.Format("{0};{1};{2}", gradeName, pceThickness, unitConverter.sLibUnit());

            IEntityList mappingItem = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.GetEntityList(C_ENTITY_QUALITY_MAPPING_ITEM, C_FIELD_QUALITY_NAME, ConditionOperator.copEqual, mappingItemLabel);
            mappingItem.Fill(false);

            IEntity mappingEntity = null;
            // An item with this label is never created twice; when one exists the method returns
            // null instead of the existing item.
            if (mappingItem == null || mappingItem.Count == 0)
            {
                mappingEntity = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.CreateEntity(C_ENTITY_QUALITY_MAPPING_ITEM);
                mappingEntity.SetFieldValue(C_FIELD_QUALITY_NAME, mappingItemLabel);
                mappingEntity.SetFieldValue(C_FIELD_NUANCE_THICKNESS, pceThickness);
                mappingEntity.SetFieldValue("_FORIGINE_LIB", "PLM");
                mappingEntity.SetFieldValue(C_ENTITY_QUALITY_MAPPING, mappings.First().Id);
                mappingEntity.Save();
            }
            return mappingEntity;
        }
        public bool CheckMappingGradeItem(string plmGradeName, long solrozoCamMaterialId)
        {
            IEntityList medList = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.GetEntityList("_MED_GRADE", "_PLM_GRADE", ConditionOperator.copEqual, plmGradeName);
            medList.Fill(false);
            // Any existing link for this grade name counts as success, whatever material id it
            // points to.
            if (medList != null && medList.Count > 0)
                return true;

            // Mapping items labelled "PLM" are preferred; if there are none, any mapping item is
            // accepted.
            IEntityList origGradeList = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.GetEntityList("_QUALITY_MAP_ITEM", "_FLABEL", ConditionOperator.copEqual, "PLM");
            origGradeList.Fill(false);
            if (origGradeList == null || origGradeList.Count <= 0)
            {
                origGradeList = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.GetEntityList("_QUALITY_MAP_ITEM");
                origGradeList.Fill(false);
            }
            // Returns false and creates nothing when the database holds no mapping item at all.
            if (origGradeList == null || origGradeList.Count <= 0)
                return false;

            IEntity origGrade = origGradeList.First();

            // The new link stores the external grade name, the given material id and the first
            // mapping item chosen above.
            IEntity medEntity = SolrozoCamHelper.ToContext(_Context.Context).EntityManager.CreateEntity("_MED_GRADE");
            medEntity.SetFieldValue("_PLM_GRADE", plmGradeName);
            medEntity.SetFieldValue("_ALMACAM_GRADE", solrozoCamMaterialId);
            medEntity.SetFieldValue("_QUALITY_MAP_ITEM", origGrade);
            medEntity.Save();

            return true;
        }
        #endregion
    }
}
