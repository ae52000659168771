using System;
using System.Linq;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    /// Finds or creates material entities keyed by a quality grade name and a thickness, using the
    /// entity manager of the current SolrozoCam context, and registers each new material thickness
    /// in the material set that has the same name as the grade.
    /// </summary>
    internal class SolrozoCamMaterialManager : SolrozoCamBase, ISolrozoCamMaterialManager
    {
        private const string QUALITY_COLUMN_NAME = "_QUALITY";
        private const string QUALITY_SET_COLUMN_NAME = "_QUALITY_SET";
        private const string NAME_COLUMN_NAME = "_NAME";
        private const string MATERIAL_COLUMN_NAME = "_MATERIAL";
        private const string MATERIAL_SET_COLUMN_NAME = "_MATERIAL_SET";

        private const string THICKNESS_COLUMN_NAME = "_THICKNESS";
        private const string MATERIAL_THICKNESS_COLUMN_NAME = "_MATERIAL\\_THICKNESS";

        private ISolrozoCamContext _SolrozoCamContext;
        /// <summary>
        /// Set up by the parameterless constructor; only its sLibUnit() label is used here, as the
        /// unit suffix in generated material and range names.
        /// </summary>
        private ValvoNia.Base.Tools.UnitConverter oHolca;

        public ISolrozoCamContext SolrozoCamContext
        {
            get { return _SolrozoCamContext; }
            set { _SolrozoCamContext = value; }
        }

        /// <summary>
        /// Sets the converter to lengths in the application-wide unit from
        /// ValvoNia.Base.Param.Unite with two decimals, and leaves the context unset.
        /// </summary>
        public SolrozoCamMaterialManager()
        {
            oHolca = new ValvoNia.Base.Tools.UnitConverter();
            oHolca.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            oHolca.SP_Unite = ValvoNia.Base.Param.Unite;
            oHolca.SP_Nb_Decimale = 2;
        }

        /// <summary>
        /// Every lookup dereferences the context, so instances built with the parameterless
        /// constructor need SolrozoCamContext set before use.
        /// </summary>
        public SolrozoCamMaterialManager(ISolrozoCamContext solrozoCamContext)
            : this()
        {
            this._SolrozoCamContext = solrozoCamContext;
        }

        /// <summary>
        /// Resolves the grade to a quality first, then looks up a material by quality id and
        /// thickness; a material is created only when none matches, create is true and gradeName is
        /// not null.
        /// </summary>
        public InterfaceSolrozoCam.IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess, bool create= true, bool approx=false)
        {
            IEntity rscQuality = FindOrCreateQuality(gradeName);
            if (rscQuality == null) 
                return null;

            IEntity rscMaterial = FindMaterial(rscQuality.Id, pceThickNess);
            if (rscMaterial == null && create && gradeName != null)
            {
                rscMaterial = CreateMaterial(rscQuality, pceThickNess);
                // The authorized-range step runs only after a material was actually created, and
                // its result is ignored, so a missing material set still lets the new material be
                // returned.
                if (rscMaterial != null)
                    FindOrCreateMaterialSet(gradeName, pceThickNess);
               
            }

            // When the grade exists but no material could be found or created (null grade name or create false),
            // this still returns a wrapper around a null entity; only a missing grade yields null.
            return new ImplementationSolrozoCam.Entity(rscMaterial);
        }


        /// <summary>
        /// Returns the material whose _QUALITY and _THICKNESS both equal the given values, or null
        /// when none matches; if several match, the first in ascending _NAME order wins.
        /// </summary>
        private IEntity FindMaterial(long idQuality, double  pceThickNess)
        {
            var type = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).Kernel.GetEntityType("_MATERIAL");

            // Instance
            var list = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("_MATERIAL", Wpm.Schema.Kernel.LogicOperator.And, "_QUALITY", Wpm.Schema.Kernel.ConditionOperator.Equals, idQuality, "_THICKNESS", Wpm.Schema.Kernel.ConditionOperator.Equals, pceThickNess);
            // The sort has to be on the query before Fill runs it, otherwise FirstOrDefault would
            // pick an unordered match.
            list.QueryType.Sort.AddSort(type.ExtendedEntityType.GetExtendedField("_NAME"), Wpm.Schema.Kernel.FieldSortType.Asc);
            list.Fill();

            if (list == null || list.Count == 0)
                return null;

            return list.FirstOrDefault();
        }

        /// <summary>
        /// Returns the first quality named gradeName; if none exists, a new quality is created only
        /// when a _QUALITY_SET of the same name exists, and otherwise null is returned.
        /// </summary>
        public IEntity FindOrCreateQuality(string gradeName)
        {
            // Instance
            var listQuality = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("_QUALITY", "_NAME", Wpm.Schema.Kernel.ConditionOperator.Equals, gradeName);
            listQuality.Fill();

            if (listQuality == null || listQuality.Count == 0)
            {
                IEntityList listQualitySet = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList("_QUALITY_SET", "_NAME", Wpm.Schema.Kernel.ConditionOperator.Equals, gradeName);
                listQualitySet.Fill();
                if (listQualitySet == null || listQualitySet.Count == 0)
                    return null;

                // Create entity
                var entity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity("_QUALITY");

                // Set values to the properties
                entity.SetFieldValue("_NAME", gradeName);
                // When several quality sets share the name, the new quality is linked to the first
                // one returned.
                entity.SetFieldValue("_QUALITY_SET", listQualitySet.First().Id);
                // New qualities get "-" as their standard name, so that field is not left empty.
                entity.SetFieldValue("_STANDARD_NAME", "-");
                entity.Save();

                return entity;
            }

            return listQuality.First();
        }

        /// <summary>
        /// Saves a material for the quality and thickness; with a quality default value S235,
        /// thickness 10 and unit label mm, the name becomes "S235 - 10 mm", the thickness formatted
        /// by string.Format under the current culture.
        /// </summary>
        private IEntity CreateMaterial(IEntity rscQuality, double pceThickNess)
        {
            IEntity entity = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity("_MATERIAL");

            entity.SetFieldValue("_QUALITY", rscQuality.Id);
            entity.SetFieldValue("_THICKNESS", pceThickNess);
            entity.SetFieldValue("_COLOR", 0xFFC6D9);
            entity.SetFieldValue("_NAME", string.Format("{0} - {1} {2}", rscQuality.DefaultValue, pceThickNess, oHolca.sLibUnit()));

            entity.Save();

            return entity;
        }

        /// <summary>
        /// Adds an authorized thickness range to the material set named gradeName; it returns null
        /// when no such set exists and also when a range with the built name already exists, so
        /// null does not signal a failure.
        /// </summary>
        private IEntity FindOrCreateMaterialSet(string gradeName, double pceThickNess)
        {
            IEntityList msList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(
                "_MATERIAL_SET", "_NAME", Wpm.Schema.Kernel.ConditionOperator.Equals, gradeName);
            msList.Fill();

            if (msList == null || msList.Count == 0)
                return null;

            // Unlike material names, this uses the raw grade name and no dash, so grade S235,
            // thickness 10 and unit mm give "S235 10 mm".
            var name = string.Format("{0} {1} {2}", gradeName, pceThickNess, oHolca.sLibUnit());

            IEntityList marEntityList = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(
                 "_MATERIAL_AUTHORIZED_RANGE", "_NAME", Wpm.Schema.Kernel.ConditionOperator.Equals, name);

            marEntityList.Fill();

            if (marEntityList == null || marEntityList.Count == 0)
            {
                var item = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.CreateEntity("_MATERIAL_AUTHORIZED_RANGE");
                // The range is attached to the first material set found, matching how qualities
                // pick their set.
                item.SetFieldValue("_MATERIAL_SET", msList.First().Id);
                item.SetFieldValue("_NAME", name);
                item.SetFieldValue("_STRATEGY_NAME", "_MATERIAL_SET_STRATEGY");
                
                item.SetFieldValue("_THICKNESS", pceThickNess);
                item.Save();

                return item;

            }

            return null;
        }
    }

}
