/*
 * Looks up, and where allowed creates, material records in the entity store reached through the
 * injected context, keyed by a grade name and a thickness. FindMaterialFromGradeAndThickness
 * drives the flow. It resolves the quality for the grade, creating one from a quality set of the
 * same name if needed. It then searches for an exact thickness match and either creates a
 * thickness record plus a named material-thickness record or, when creation is off and
 * approximation on, picks the nearest thickness. Every query goes through
 * SolrozoCamHelper.ToContext on the stored context, so SolrozoCamContext must be set before any
 * lookup method runs.
 */
using System;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using ValvoNia.Base.Tools;
using Jalvavel.SolrozoCam.Wrapper.V410.R1;
using Jalvavel.Solrozo.Base;


using Math = System.Math;
using Entity = Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam.Entity;
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    internal class SolrozoCamMaterialManager : SolrozoCamBase, ISolrozoCamMaterialManager
    {
        #region Constantes ==================================================================================================

        /// <summary>
        /// Entity type names passed to the entity manager; _QUALITY_SET is also used as the field
        /// name that links a new quality to its quality set.
        /// </summary>
        private const string _QUALITY = "_QUALITY";
        private const string _QUALITY_SET = "_QUALITY_SET";

        private const string _NAME = "_NAME";
        private const string _MATERIAL = "_MATERIAL";
        private const string _MATERIAL_SET = "_MATERIAL_SET";
        private const string _THICKNESS = "_THICKNESS";
        private const string _MATERIAL_THICKNESS = "_MATERIAL\\_THICKNESS";


        #endregion

        #region Variables de travail ========================================================================================
        private ISolrozoCamContext _solrozoCamContext;
        /// <summary>
        /// Configured once in the parameterless constructor; its sLibUnit() text becomes the unit
        /// suffix of the names built by CreateThickness and FindOrCreateMaterial.
        /// </summary>
        private UnitConverter unitConverter;
        #endregion

        #region Property ==================================================================================================== 
        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _solrozoCamContext; }
            set { _solrozoCamContext = value; }
        }
        #endregion

        #region Constructeur ================================================================================================
        /// <summary>
        /// Sets the converter to dimensionless values with two decimals, taking its unit from
        /// ValvoNia.Base.Param.Unite at construction.
        /// </summary>
        public SolrozoCamMaterialManager()
        {
            unitConverter = new UnitConverter();
            unitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.NoDimension;
            unitConverter.SP_Nb_Decimale = 2;
            unitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the converter is configured before the
        /// context is stored.
        /// </summary>
        public SolrozoCamMaterialManager(ISolrozoCamContext solrozoCamContext) : this()
        {
            _solrozoCamContext = solrozoCamContext;

        }
        #endregion

        #region Méthodes ====================================================================================================
        /// <summary>
        /// Returns null only when no quality can be found or created; otherwise it returns a new
        /// Entity built from the thickness variable, which is still null when no step found or
        /// created a thickness.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess, bool create = true, bool approx = false)
        {
            IEntity quality = FindOrCreateQuality(gradeName);
            if (quality == null) return null;
            IEntity thickness = FindThickness(quality.Id, pceThickNess);
            // With create on, a missing exact match produces a thickness record, and the
            // material-thickness record is ensured only when that creation returns an entity.
            if (create && thickness == null && gradeName != null)
            {
                thickness = CreateThickness(quality, pceThickNess);
                if (thickness != null)
                    FindOrCreateMaterial(gradeName, pceThickNess);
            }
            // Approximation runs only when creation is off, so create true with approx true never
            // approximates.
            if (!create && approx && thickness == null && gradeName != null)
            {
                thickness = FindThicknessAprox(quality.Id, pceThickNess);
            }
            
            return new Entity(thickness);
        }

        private IEntity FindThickness(long idQuality, double pce)
        {
            // An exact match needs both the quality id and the thickness to be equal; sorting by
            // NameKey ascending makes the first result the one with the lowest key.
            IEntityType entityTypeMaterial = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).Kernel.GetEntityType(_MATERIAL);

            IEntityList matList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(_MATERIAL, LogicOperator.AND, "Quality", ConditionOperator.EQUAL, idQuality, "Thickness", ConditionOperator.EQUAL, pce);
            matList.QueryType.Sort.AddSort(entityTypeMaterial.ExtendedEntityType.GetExtendedField("NameKey"), FieldSortType.SQL_ASC);
            matList.Fill(false);
            if (matList == null || matList.Count == 0) return null;
            return matList.FirstOrDefault();
        }

        private IEntity FindThicknessAprox(long idQuality, double pce)
        {
            IEntityType entityTypeMaterial = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).Kernel.GetEntityType(_MATERIAL);
            // Loads every material of the quality sorted by Thickness ascending, which the
            // nearest-value walk below depends on.
            IEntityList matList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(_MATERIAL, "Quality", ConditionOperator.EQUAL, idQuality );
            matList.QueryType.Sort.AddSort(entityTypeMaterial.ExtendedEntityType.GetExtendedField("Thickness"), FieldSortType.SQL_ASC);
            matList.Fill(false);
            if (matList != null && matList.Count > 0)
            {
                IEntity best = null,
                        second = null;
                // The walk follows Thickness order and keeps the last entry thinner than pce. At the
                // first entry at least pce thick, the closer of the two wins, and a tie goes to
                // the thicker one. For example, with entries 2, 3 and 5 and pce 4, best is 3 and p
                // is 5. Both are 1 away, so 5 is returned.
                foreach(var p in matList)
                {
                    if (p.GetFieldValueAsDouble("Thickness") < pce)
                    {
                        best = p;
                        continue;
                    }
                    // The first entry is already at least pce thick, so nothing thinner exists and
                    // it is the nearest.
                    if (best == null) {
                        second = p;
                        break;
                    }
                    if (Math.Abs(p.GetFieldValueAsDouble("Thickness") - pce) <= Math.Abs(best.GetFieldValueAsDouble("Thickness") - pce)) second = p;
                    else second = best;
                    break;
                }
                // When every entry is thinner than pce, the last one kept is the nearest.
                return second ?? best;
            }
            return null;
        }


        public IEntity FindOrCreateQuality(string gradeName)
        {
            // The quality is matched on NameKey equal to gradeName; when several match, the first
            // in the list is used.
            IEntityList qualityList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(_QUALITY, "NameKey", ConditionOperator.EQUAL, gradeName);
            qualityList.Fill(false);
            if (qualityList == null || qualityList.Count == 0)
            {
                // A new quality is created only when a quality set with the same NameKey exists;
                // otherwise null is returned and the caller stops.
                IEntityList defaultQualitySet = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(_QUALITY_SET, "NameKey", ConditionOperator.EQUAL, gradeName);
                defaultQualitySet.Fill(false);
                if (defaultQualitySet == null || defaultQualitySet.Count == 0) return null;
                IEntity newQuality = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity(_QUALITY);
                newQuality.SetFieldValue("NameKey", gradeName);
                newQuality.SetFieldValue(_QUALITY_SET, defaultQualitySet.First().Id);
                newQuality.SetFieldValue("DimensionPS", "DIMENSIONLESS");
                // Saved before it is returned, because the caller immediately uses its Id to query
                // and link thickness records.
                newQuality.Save();
                return newQuality;
            }
            return qualityList.First();

        }

        private IEntity CreateThickness(IEntity quality, double pce)
        {
            IEntity thickness = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity(_THICKNESS);
            thickness.SetFieldValue("Quality_Thickness", quality.Id);
            thickness.SetFieldValue("Thickness", pce);
            thickness.SetFieldValue("NameKey_Type", "COMPARE");
            // The name joins the quality's DefaultValue, the thickness and the unit text, so with
            // DefaultValue A, pce 2.5 and unit text U it reads A-2.5-U, the number formatted with
            // the current culture.
            thickness.SetFieldValue("Name",$"{ quality.DefaultValue}-{pce}-{unitConverter.sLibUnit()}");
            thickness.Save();
            return thickness;
        }

        private IEntity FindOrCreateMaterial(string gradeName, double thickness)
        {
            // Requires a material record whose NameKey equals the grade name; without one nothing
            // is created and null is returned.
            IEntityList materials = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(_MATERIAL, "NameKey", ConditionOperator.EQUAL, gradeName);
            materials.Fill(false);
            if (materials == null || materials.Count == 0) return null;

            // Same pattern as the thickness name but built from gradeName instead of the quality's
            // DefaultValue; it is the lookup key that keeps a second record with the same name
            // from being created.
            string name = $"{gradeName}-{thickness }-{unitConverter.sLibUnit()}";

            IEntityList thicknessMaterials = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(_MATERIAL_THICKNESS, "NameKey", ConditionOperator.EQUAL, name);
            thicknessMaterials.Fill(false);
            IEntity newMaterial = null;
            // A record is created only when none with that name exists; when one already exists,
            // null is returned rather than the existing record.
            if ((thicknessMaterials == null || thicknessMaterials.Count == 0))
            {
                newMaterial = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.CreateEntity(_MATERIAL_THICKNESS);
                newMaterial.SetFieldValue(_MATERIAL, materials.First().Id);
                newMaterial.SetFieldValue("NameKey", name);
                newMaterial.SetFieldValue(_THICKNESS ,thickness);
                newMaterial.SetFieldValue("NameKey_Type", "COMPARE");
                newMaterial.Save();
            }
            return newMaterial;
        }
        #endregion
    }
}
