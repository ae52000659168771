/*
 * Builds the list of report module entries offered for selection, each an integer value with a
 * text and, for some, filter fields. GetAll checks a set of active features and two Param flags,
 * adding entries in a fixed order through AddReportModule or directly through AddNewItem. A null
 * feature set passes every feature check, but the Param checks still apply. GetTradTextById
 * rebuilds that unfiltered list on every call to look an id up.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace ValvoNia.Base.TradCombos
{
	public class ReportModuleTypeCollection : TradComboList<ReportModuleType>
	{
		/// <summary>
		/// Uses the ReportModule enum value cast to int as the item value and appends any given
		/// filter fields; with none, FilterFields is left as created.
		/// </summary>
		private ReportModuleType AddReportModule(ReportModule module, string text, params ReportModuleFilterField[] filterFields)
		{
			ReportModuleType item = this.AddNewItem((int)module, text);
			item.FilterFields.AddRange(filterFields);
			return item;
		}


		public static ReportModuleTypeCollection GetAll() => ReportModuleTypeCollection.GetAll((HashSet<Feature>)null);

		public static ReportModuleTypeCollection GetAll(HashSet<Feature> activeModuleList)
		{
			ReportModuleTypeCollection all = new ReportModuleTypeCollection();
			// The -1 entry is added before any check, so it is in every result, even for an empty
			// feature set.
			all.AddNewItem(-1, cd.caa(31348));

			if (activeModuleList == null || activeModuleList.Contains(Features.ProjectManager) || activeModuleList.Contains(Features.PartManager) || activeModuleList.Contains(Features.ProductionManager))
				all.AddReportModule(ReportModule.ProjectManager, cd.caa(31296),
					new ReportModuleFilterField(cd.caa(32039), cd.caa(32103))
					);

			// Same condition as the entry above, so ProjectManager and Project always appear
			// together.
			if (activeModuleList == null || activeModuleList.Contains(Features.ProjectManager) || activeModuleList.Contains(Features.PartManager) || activeModuleList.Contains(Features.ProductionManager))
				all.AddReportModule(ReportModule.Project, cd.caa(32091));

			if (activeModuleList == null || activeModuleList.Contains(Features.ProductionManager))
				all.AddReportModule(ReportModule.ProductionManager, cd.caa(32436),
					new ReportModuleFilterField(cd.caa(32386), cd.caa(32506))
					);

			if (activeModuleList == null || activeModuleList.Contains(Features.ProductionManager) || activeModuleList.Contains(Features.ProductionViewer))
			{
				// These two entries are added through AddNewItem directly, so they carry no filter
				// fields.
				all.AddNewItem(1000, cd.caa(28969));
				all.AddNewItem(4000, cd.caa(28961));
			}

			if (activeModuleList == null || activeModuleList.Contains(Features.SectionNesting) || activeModuleList.Contains(Features.ManualSectionNesting) || activeModuleList.Contains(Features.SectionNestingLight))
				all.AddReportModule(ReportModule.LinearNesting, cd.caa(28991),
					new ReportModuleFilterField(cd.caa(28941), cd.caa(28933))
					);

			if (activeModuleList == null || activeModuleList.Contains(Features.PlateNesting))
				all.AddReportModule(ReportModule.PlateNesting, cd.caa(29054),
					new ReportModuleFilterField(cd.caa(28941), cd.caa(28933))
					);

			if (activeModuleList == null || activeModuleList.Contains(Features.ShippingManagement))
			{
				all.AddReportModule(ReportModule.Shipping, cd.caa(29016));
				all.AddReportModule(ReportModule.Packaging, cd.caa(29011),
					new ReportModuleFilterField(cd.caa(29108), cd.caa(30106)),
					new ReportModuleFilterField(cd.caa(32386), cd.caa(32506))
					);
			}

			if (activeModuleList == null || activeModuleList.Contains(Features.ProductionScheduling))
				all.AddReportModule(ReportModule.Planification, cd.caa(30178));

			if (activeModuleList == null || activeModuleList.Contains(Features.ProductionFeedback))
				all.AddReportModule(ReportModule.PartLabel, cd.caa(30169),
					new ReportModuleFilterField(cd.caa(29738), cd.caa(29701))
					);

			if (activeModuleList == null || activeModuleList.Contains(Features.ProductionFeedback))
				all.AddReportModule(ReportModule.RemainLabel, cd.caa(29712),
					new ReportModuleFilterField(cd.caa(29738), cd.caa(29701))
					);

			// Gated on Param alone: the feature set, even a null one, has no effect on this entry
			// or on SubContracting below.
			if (Param.BlueprintManagement)
				all.AddReportModule(ReportModule.Transmittal, cd.caa(29793),
					new ReportModuleFilterField(cd.caa(29767), cd.caa(29787))
					);

			if (activeModuleList == null || activeModuleList.Contains(Features.SuppliesManagement))
				all.AddReportModule(ReportModule.Stock, cd.caa(29863));

			if (Param.SubContracting)
				all.AddReportModule(ReportModule.SubContracting, cd.caa(29885));


			return all;
		}

		public static string GetTradTextById(int id)
		{
			// Because GetAll() passes no feature set, only the Param flags can leave an id out;
			// with Param.SubContracting false, for example, the SubContracting id finds no entry
			// and an empty string is returned.
			ReportModuleType reportModuleType = ReportModuleTypeCollection.GetAll().FirstOrDefault<ReportModuleType>(m => m.Value == id);
			if (reportModuleType == null)
				return string.Empty;

			reportModuleType.DoTrad();
			return reportModuleType.TradText;
		}
	}
}
