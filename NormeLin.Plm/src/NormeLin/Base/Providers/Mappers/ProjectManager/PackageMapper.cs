/*
 * Converts package rows and tables into IPackage objects. Text is trimmed, ids are converted with
 * 0 as the fallback, nullable columns stay nullable, and the status falls back to Pending.
 */
namespace NormeLin.Base.Providers.Mappers.ProjectManager
{
	using Jalvavel.Logic.Objects.Ship;

	using SpBase = NormeLin;
	using ValvoNia.Base.Extensions;

	internal static class PackageMapper
	{
		#region PackageRow

		internal static IPackage ToPoco(this SpBase.Plm.Ship.Package.Package_Row packageRow)
		{
			// A null row maps to null rather than to an empty package.
			IPackage package = null;
			if (packageRow != null)
			{
				package = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Ship.Package>(packageRow);
				package.Id = packageRow.PKG_ID.ToInt32(0);
				package.ProjectId = packageRow.PROJECT_COM_ID.ToInt32(0);
				package.Status = packageRow.PKG_STA.ToEnumType(ValvoNia.Base.Enums.PackageStatus.Pending);
				package.Number = packageRow.PKG_NUM.ToTrim();
				package.DrawingName = packageRow.DWG_NAM.ToTrimNullable();
				package.ProjectName = packageRow.PROJECT_COM_NAM.ToTrim();
				package.PreparationDate = packageRow.PKG_DAT_PREP.ToDateTimeNullable();
				package.DepartureForecastDate = packageRow.PKG_DEP_FCAST.ToDateTimeNullable();
				package.DrawingId = packageRow.DWG_ID.ToInt32Nullable();
			}

			return package;
		}

		internal static System.Collections.Generic.List<IPackage> ToPoco(this SpBase.Plm.Ship.Package.Package_Table packageTable)
		{
			// A null table gives null, but an empty table gives an empty list, because the list is
			// created before the count check.
			System.Collections.Generic.List<IPackage> result = null;
			if (packageTable != null)
			{
				result = new();
				if (packageTable.Count > 0)
				{
					foreach (SpBase.Plm.Ship.Package.Package_Row row in packageTable)
					{
						// Rows are mapped in table order, one entry per row.
						result.Add(row.ToPoco());
					}
				}
			}
			return result;
		}

		#endregion PackageRow
	}
}
