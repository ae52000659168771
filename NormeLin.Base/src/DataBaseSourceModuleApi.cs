/*
 * Converts the rows loaded once in the constructor into a ModuleList, reading each row's SPM_VALUE
 * as an old numeric ID and keeping only rows whose feature is neither NoFeature nor HackedFeature.
 */
#region Usings

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.UsedModule;

#endregion

namespace NormeLin.Base
{
	public class DataBaseSourceModuleApi : ISourceModule
	{
		private readonly UsedModule_Table fm;

		public DataBaseSourceModuleApi(ConnectionFlavorBase cnxObject = null)
		{
			fm = UsedModule_Factory.GetAll(cnxObject);
		}

		public ModuleList GetModuleList()
		{
			int    oldModuleID;
			var    m = new ModuleList();
			Feature ft;
			foreach (UsedModule_Row row  in fm)
			{
				// A value that isn't an integer becomes -1, which skips the lookup and yields
				// NoFeature, so that row is dropped.
				if (!int.TryParse(row.SPM_VALUE.ToString(), out oldModuleID)) oldModuleID = -1;
				ft = oldModuleID != -1 ? Features.GetFeatureFromOldID(oldModuleID) : Features.NoFeature;	// on a récupéré l'id du module
				if (ft != Features.NoFeature && ft != Features.HackedFeature)
					m.Add(new ValvoNia.Base.Module.Module(ft, row.SPM_SEATS_NUM.ToInt32(0), row.SPM_EXPIRY_DATE.ToDateTimeNullable()));
			}
			return m;
		}

	}
}
