/*
 * Resolves a cutting material record for a grade name and plate thickness, creating missing
 * records along the way through the context's entity manager. The public lookup first finds or
 * creates the quality for the grade. It then searches material-thickness entities by quality id
 * and exact thickness, and only when none exists does it create one and add a matching thickness
 * dictionary entry under the grade's material set. Generated names combine the grade or quality
 * value, the thickness and the unit label of a length converter built in the constructor. The
 * context must be assigned before any lookup runs.
 */
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
	using System.Linq;

	internal class SolrozoCamMaterialManager : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamMaterialManager
	{
		/// <summary>
		/// Every lookup dereferences its Context, so it must be set through the constructor or the
		/// property before use.
		/// </summary>
		private Interface.ISolrozoCamContext m_solrozoCamContext;

		private const string c_sQuality = "_QUALITY";
		private const string c_sQualitySet = "_QUALITY_SET";
		private const string c_sName = "_NAME";
		private const string c_sMaterialName = "_MATERIAL";
		private const string c_sMaterialSet = "_MATERIAL_SET";
		private const string c_sMaterialThickness = "_THICKNESS";
		private const string c_sMaterialName2 = "_MATERIAL\\_THICKNESS";
		/// <summary>
		/// Configured once in the constructor; only its unit label is used, as a suffix in
		/// generated thickness names.
		/// </summary>
		private ValvoNia.Base.Tools.UnitConverter Converter = null;
		#region ISolrozoCamMaterialManager Members

		public Interface.ISolrozoCamContext SolrozoCamContext
		{
			get
			{
				return m_solrozoCamContext;
			}
			set
			{
				m_solrozoCamContext = value;
			}
		}
		public SolrozoCamMaterialManager()
			: base()
		{
			Converter = new ValvoNia.Base.Tools.UnitConverter();
			Converter.SP_Nb_Decimale = 2;
			Converter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
			Converter.SP_Unite = ValvoNia.Base.Param.Unite;
		}
		/// <summary>
		/// Chains to the parameterless constructor so the converter is configured before the
		/// context is stored.
		/// </summary>
		public SolrozoCamMaterialManager(Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext solrozoCamContext)
			: this()
		{
			m_solrozoCamContext = solrozoCamContext;
		}

		public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity FindMaterialFromGradeAndThickness(string gradeName, double pceThickNess,bool create=true,bool approx=false)
		{
			// A null here means neither a quality nor a quality set named after the grade exists,
			// so nothing is created.
			var qualityEntity = FindOrCreateQuality(gradeName);
			if (qualityEntity == null)
			{
				return null;
			}
			// Matching is by exact equality of the thickness value, so 10 and 10.0001 count as
			// different thicknesses.
			var materialEntity = FindMaterialFromThickness(qualityEntity.Id, pceThickNess);
			if (materialEntity == null)
			{
				if (gradeName != null)
				{
					// Only reached when no record exists for this quality and thickness; the
					// helper creates and saves a new one on each call.
					materialEntity = FindMaterialFromQualityAndThickness(qualityEntity, pceThickNess);
                    if (materialEntity != null)
					{
						// Adds the dictionary entry for the new thickness; nothing is added when
						// the grade has no material set or the entry name already exists.
						UpdateMaterialThicknessRange(gradeName, pceThickNess);
					}
				}
			}
			return new ImplementationSolrozoCam.Entity(materialEntity);
		}

        private IEntity FindMaterialFromThickness(long qualityId, double pceThickNess)
        {
            var context = SolrozoCamHelper.ToContext(m_solrozoCamContext.Context);
            var mateialsList = context.EntityManager.GetEntityList("[_ALMACAM_MATERIAL_THICKNESS]", LogicOperator.And, "[SP__ALMACAM_QUALITY_ID] "
                , ConditionOperator.Equal, qualityId, "[SP__ALMACAM_THICKNESS]", ConditionOperator.Equal, pceThickNess);
            if (mateialsList == null)
            {
                return null;
            }
            var commandQueryType = context.Kernel.GetEntityType("[_ALMACAM_MATERIAL_THICKNESS]");
            // The sort is added before Fill, so when several records match, the one with the
            // latest status date comes first.
            mateialsList.QueryType.Sort.AddSort(commandQueryType.ExtendedEntityType.GetExtendedField("[SP__STATUS_DATE]"), FieldSortType.Desc);
            mateialsList.Fill();
            if (mateialsList.Count == 0)
            {
                return null;
            }
            return mateialsList.FirstOrDefault();
        }

        public IEntity FindOrCreateQuality(string gradeName)
        {
            var context = SolrozoCamHelper.ToContext(m_solrozoCamContext.Context);
            var qualityEntityList = context.EntityManager.GetEntityList("[_ALMACAM_QUALITY]", "[_NAME]"
                , ConditionOperator.Equal, gradeName);
            qualityEntityList.Fill();
            if(qualityEntityList == null)
            {
                return null;
            }
            // A quality is created only when a quality set with the same name as the grade exists;
            // the new quality is linked to the first such set and saved immediately.
            if(qualityEntityList.Count == 0)// Quality creation
            {
                var qualitySet = context.EntityManager.GetEntityList("[_ALMACAM_QUALITY_SET]", "[_NAME]"
                , ConditionOperator.Equal, gradeName);
                qualitySet.Fill();
                if(qualitySet == null || qualitySet.Count == 0)
                {
                    return null;
                }
                var qualityEntity = context.EntityManager.CreateEntity("[_ALMACAM_QUALITY]");
                qualityEntity.SetFieldValue("[_NAME]", gradeName);
                qualityEntity.SetFieldValue("[_ALMACAM_QUALITY_SET]", qualitySet.First().Id);
                qualityEntity.SetFieldValue("[_MACROSCRIPT]", "IsoPlasma");
                qualityEntity.Save();
                return qualityEntity;
            }
            return qualityEntityList.First();
        }

        /// <summary>
        /// Despite its name this does not search: it builds and saves a new material-thickness
        /// record on every call.
        /// </summary>
        private IEntity FindMaterialFromQualityAndThickness(IEntity quality,double thickness)
		{
			var newEntity = SolrozoCamHelper.ToContext(m_solrozoCamContext.Context).EntityManager.CreateEntity("_ALMACAM_MATERIAL_THICKNESS");
			newEntity.SetFieldValue("[SP__ALMACAM_QUALITY_ID]", quality.Id);
			newEntity.SetFieldValue("[SP__ALMACAM_THICKNESS]", thickness);
			newEntity.SetFieldValue("[_CUT_FREQUENCY]", "All");
            // For example, a quality default value of S235 and thickness 10 give S235_10mm, then
            // the converter's unit label, then _Centered; the thickness is formatted with the
            // current culture, so 2.5 may appear as 2,5.
            newEntity.SetFieldValue("[_PIERCING_CENTER_NAME]", string.Format("{0}_{1}mm{2}_Centered", quality.DefaultValue, thickness, Converter.sLibUnit()));
			newEntity.Save();
			return newEntity;
        }

        private IEntity UpdateMaterialThicknessRange(string gradeOrQualityName, double value)
        {
            //Grade
            var context = SolrozoCamHelper.ToContext(m_solrozoCamContext.Context);
            var materialSets = context.EntityManager.GetEntityList("[SP_ALMACAM_MATERIAL_SET]", "[_NAME]"
                    , ConditionOperator.Equal, gradeOrQualityName);
            materialSets.Fill();
            if (materialSets == null || materialSets.Count == 0)
            {
                return null;
            }

            // Uses the same pattern as the piercing center name but with the grade name, so the
            // two match only when the quality's default value equals the grade name.
            var newThicknessName = string.Format("{0}_{1}mm{2}_Centered", gradeOrQualityName, value, Converter.sLibUnit());
            var materialThicknessDictList = context.EntityManager.GetEntityList("_DICT_MATERIAL\\_THICKNESS", "[_NAME]"
                    , ConditionOperator.Equal, newThicknessName);
			materialThicknessDictList.Fill();
            // An existing entry with this name stops the method, which keeps one dictionary entry
            // per grade and thickness.
            if (materialThicknessDictList != null && materialThicknessDictList.Count > 0)
			{
				return null;
			}
			var materialThicknessValue = context.EntityManager.CreateEntity("_DICT_MATERIAL\\_THICKNESS");
            materialThicknessValue.SetFieldValue("[SP_ALMACAM_MATERIAL_SET]", materialSets.First().Id);
			materialThicknessValue.SetFieldValue("[_THICKNESS]", value);
            materialThicknessValue.SetFieldValue("[_MACROSCRIPT]", "IsoPlasma");
            materialThicknessValue.SetFieldValue("[_NAME]", newThicknessName);
            materialThicknessValue.Save();
            return materialThicknessValue;
        }
        #endregion
    }
}
