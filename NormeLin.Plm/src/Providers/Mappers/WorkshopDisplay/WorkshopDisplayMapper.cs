/*
 * Converts workshop display rows into logic objects and writes them back. ToWorkshopDisplay builds
 * one object from a row and can attach its company, depending on the expand flags. It also
 * rebuilds the options from the serialized WKD_OPT text. ToWorkshopDisplaysList applies it to each
 * row of a table, and the write side copies only the company id and name back to a row.
 */
using System.Collections.Generic;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Providers.Mappers;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.WorkshopDisplay;
using Jalvavel.Logic.Objects.WorkshopDisplay.Items;
using ZalneBex.Enums.WorkshopDisplay;
using NormeLin.Plm.WorkshopDisplay;
using NormeLin.Plm.WorkshopDisplay.Options;

namespace NormeLin.Plm.Providers.Mappers.WorkshopDisplay
{
	internal static class WorkshopDisplayMapper
	{
		internal static Jalvavel.Logic.Objects.WorkshopDisplay.WorkshopDisplay ToWorkshopDisplay(this WorkshopDisplay_Row workshopDisplayRow, WorkshopDisplayExpandMode expand)
		{
			Jalvavel.Logic.Objects.WorkshopDisplay.WorkshopDisplay workshopDisplay = null;
			if (null != workshopDisplayRow)
			{
				workshopDisplay = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.WorkshopDisplay.WorkshopDisplay>(workshopDisplayRow);
				workshopDisplay.Id = workshopDisplayRow.WKD_ID.ToInt32();
				workshopDisplay.CompanyId = workshopDisplayRow.CPY_ID.ToInt32();
				// The company is attached only when expand includes Company and CPY_ID is
				// positive. For example, a request with Company and CPY_ID 0 leaves Company as it
				// was.
				if (expand.HasFlag(WorkshopDisplayExpandMode.Company))
				{
					if (workshopDisplay.CompanyId > 0)
					{
						workshopDisplay.Company = new Company
						{
							Id = workshopDisplayRow.CPY_ID.ToInt32(),
							Name = workshopDisplayRow.CPY_NAM.ToTrimNullable(),
							Description = workshopDisplayRow.CPY_DES.ToTrimNullable()
						};
					}
				}
				workshopDisplay.Name = workshopDisplayRow.WKD_NAM.ToTrim();
				// Options are rebuilt only when WKD_OPT deserializes to a Param whose list has at
				// least one item. Otherwise Options keeps the value the object already had.
				NormeLin.Plm.WorkshopDisplay.Options.Param p = NormeLin.Plm.WorkshopDisplay.Options.Param.Deserialize(workshopDisplayRow.WKD_OPT.ToString());
				if (p != null)
				{
					if (p.List != null)
					{
						if (p.List.Count > 0)
						{
							workshopDisplay.Options = new WorkshopDisplayItems();
							workshopDisplay.Options.List = new List<WorkshopDisplayItem>();
							foreach (var item in p.List)
							{
								// Only WorkshopDocument entries are copied, each as a
								// WorkshopDisplayDocument with its path, comment and time. Items
								// of any other type are dropped, so a list without documents
								// yields an empty Options.List.
								if (item is WorkshopDocument doc)
								{
									var d = new WorkshopDisplayDocument();
									d.Path = doc.Path;
									d.Comment = doc.Comment;
									d.Time = doc.Time;
									workshopDisplay.Options.List.Add(d);
								}
							}
						}
					}
				}
			}
			return workshopDisplay;
		}

		/// <summary>
		/// Produces one entry per row in table order, using the same expand flags for each row. A
		/// null or empty table gives an empty list.
		/// </summary>
		internal static List<IWorkshopDisplay> ToWorkshopDisplaysList(this WorkshopDisplay_Table workshopDisplayTable, WorkshopDisplayExpandMode expand)
		{
			var workshopDisplays = new List<IWorkshopDisplay>();
			if (null != workshopDisplayTable && workshopDisplayTable.Count > 0)
			{
				foreach (WorkshopDisplay_Row workshopDisplayRow in workshopDisplayTable)
				{
					workshopDisplays.Add(item: ToWorkshopDisplay(workshopDisplayRow, expand));
				}
			}
			return workshopDisplays;
		}

		/// <summary>
		/// Options and company details are not written back to the row. LogicObject points the row
		/// at this display object.
		/// </summary>
		internal static void FillWorkshopDisplayRow(this IWorkshopDisplay workshopDisplay, WorkshopDisplay_Row workshopDisplayRow)
		{
			workshopDisplayRow.LogicObject = workshopDisplay;
			workshopDisplayRow.CPY_ID = workshopDisplay.CompanyId;
			workshopDisplayRow.WKD_NAM = workshopDisplay.Name;
		}

		/// <summary>
		/// Builds the row against the table returned by GetTable(), then fills it through
		/// FillWorkshopDisplayRow.
		/// </summary>
		internal static WorkshopDisplay_Row ToNewWorkshopDisplayRow(this IWorkshopDisplay workshopDisplay, WorkshopDisplay_Table workshopDisplayTable)
		{
			var workshopDisplayRow = new WorkshopDisplay_Row(workshopDisplayTable.GetTable());
			workshopDisplay.FillWorkshopDisplayRow(workshopDisplayRow: workshopDisplayRow);
			return workshopDisplayRow;
		}

	}
}
