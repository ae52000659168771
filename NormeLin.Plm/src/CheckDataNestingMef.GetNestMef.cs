/*
 * Walks the rows held in fabdetTable, nestdetTable and nestItemTable by following id links from
 * row to row, each level selecting its children with a filter string plus the current id.
 * GetNestMef lazily loads the status evolution table for mefId and registers it with Database. The
 * SolveQty methods set a column to 2 down a chain of fabdet rows and add child values onto a
 * matching nestdet row. The integrity checks walk nested items, compare each reached fabdet row
 * against assId or prfId, and share one id list passed by ref across every recursion level.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nesting_Status_Evol;
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm
{
	public partial class CheckDataNestingMef
	{
        private Nesting_Status_Evol_Table GetNestMef()
        {
            // Loading, adding and dependency registration happen only on the first call, so
            // nestingTable is linked as it stands then; later calls return the cached table.
            if (nestingStatusEvolTable == null)
            {
                nestingStatusEvolTable = Nesting_Status_Evol_Factory.GetByMefId(mefId);
                Database.Add(nestingStatusEvolTable);
                Database.AddDependency(nestingStatusEvolTable, new string[] { lm.iwe(141595) }, nestingTable, new string[] { lm.iwe(141595) }, lm.iwe(141546));
            }
            return nestingStatusEvolTable;
        }

        private void ChangeSubAssSolveQty(int partTable)
		{
			// No cycle check is made, so recursion ends only when a level selects no rows; a null
			// result also stops it.
			DataRow[] fabdetRows = fabdetTable.SelectDataRows(lm.iwe(141527) + partTable.ToString());
            if (fabdetRows != null)
            {
				DataRow[] array = fabdetRows;
				foreach(DataRow dr in array)
                {
					dr[lm.iwe(193858)] = 2;
					// Each matched row passes its own id on, so every descendant reached through
					// this link gets the value 2.
					ChangeSubAssSolveQty(ObjectExtensions.ToInt32(dr[lm.iwe(141500)]));
				}
			}
		}

		private void AddSubAssSolveQty(DataRow fabdetRow)
		{
			// These start at -1 on every call, so the test below is true unless all three ids are
			// -1 and both FAS_ID and LAN_ID are DBNull; for example PCE_ID 5 gives 5 != -1 and the
			// branch runs.
			int dwgId = -1;
			int assId = -1;
			int pceId = -1;
            string filter = string.Empty;
			DataRow[] nestdetRows = null;
			// Selects the child rows of fabdetRow; with no children nothing is changed and the
			// recursion stops here.
			var fabdetRow2 = fabdetTable.SelectDataRows(lm.iwe(193773) + ObjectExtensions.ToInt32(fabdetRow[lm.iwe(193778)]).ToString());
            if (fabdetRow2 != null && fabdetRow2.Length != 0)
            {
				var fabdetRow3 = fabdetRow.ToSpRow<Fabdet_Row>();
				if (ObjectExtensions.ToInt32(fabdetRow3.PCE_ID) != pceId
					|| ObjectExtensions.ToInt32(fabdetRow3.ASS_ID) != assId
					|| ObjectExtensions.ToInt32(fabdetRow3.DWG_ID) != dwgId
					|| fabdetRow3.FAS_ID != DBNull.Value
					|| fabdetRow3.LAN_ID != DBNull.Value)
				{
					dwgId = ObjectExtensions.ToInt32(fabdetRow3.DWG_ID);
					assId = ObjectExtensions.ToInt32(fabdetRow3.ASS_ID);
					pceId = ObjectExtensions.ToInt32(fabdetRow3.PCE_ID);
					// Only the first nestdet row for the piece id is used to build the grouping
					// filter.
					nestdetRows = nestdetTable.SelectDataRows(lm.iwe(193737) + pceId.ToString());
                    if (nestdetRows != null && nestdetRows.Length != 0)
                    {
						var nestdetRow = nestdetRows[0].ToSpRow<Nestdet_Row>();
						filter = BuildGroupingFilter(nestdetRow, fabdetRow3);
					}
					// If no nestdet row matched the piece id, filter stays empty and no
					// selection is made.
					nestdetRows = string.IsNullOrEmpty(filter) ? null : nestdetTable.SelectDataRows(filter);
				}
				foreach(var dr in fabdetRow2)
                {
					if (nestdetRows != null && nestdetRows.Length != 0)
					{
						// The same first grouped nestdet row, chosen from the parent, accumulates
						// every child's value: a current 3 plus a child value of 2 gives 5.
						nestdetRows[0][lm.iwe(193731)] = ObjectExtensions.ToInt32(nestdetRows[0][lm.iwe(193731)]) + ObjectExtensions.ToInt32(dr[lm.iwe(193755)]);
					}
					dr[lm.iwe(193747)] = 2;
					ChangeSubAssSolveQty(ObjectExtensions.ToInt32(dr[lm.iwe(193778)]));
					// Recursing on each child repeats the grouping for the child's own
					// descendants.
					AddSubAssSolveQty(dr);
				}
			}
		}

		/// <summary>
		/// Returns ids in depth-first order, each child followed by all of its descendants; for
		/// parent 1 with children 2 and 3, where 2 has child 4, the result is 2, 4, 3. Ids are not
		/// deduplicated.
		/// </summary>
		private List<int> RecursivelyGetFabdetRowId(int parentFabdetRowId)
		{
			List<int> bradavanFabdetRowId = new List<int>();
			DataRow[] array = fabdetTable.SelectDataRows(lm.iwe(194490) + parentFabdetRowId.ToString());
            foreach (DataRow item in array)
			{
				bradavanFabdetRowId.Add(ObjectExtensions.ToInt32(item[lm.iwe(194384)]));
				foreach (int item2 in RecursivelyGetFabdetRowId(ObjectExtensions.ToInt32(item[lm.iwe(194384)])))
				{
					bradavanFabdetRowId.Add(item2);
				}
			}
			return bradavanFabdetRowId;
		}

        /// <summary>
        /// True when every fabdet row reached from nestItemId, directly or through nested items,
        /// belongs to assId; rows of kind 1 or 4 are exempt and only their ids are collected once
        /// in bradavanFabdetRowId.
        /// </summary>
        private bool RecursivelyCheckAssyIntegrity(int nestItemId, int assId, ref List<int> bradavanFabdetRowId)
        {
            bool result = true;
            DataRow[] array = nestItemTable.SelectDataRows(lm.iwe(194339) + nestItemId.ToString());
            if (array != null)
            {
                DataRow[] array2 = array;
                foreach (DataRow dataRow in array2)
                {
					// A non-null value means the item points at a fabdet row; otherwise it is a
					// nested item and is checked recursively.
					if (dataRow[lm.iwe(194278)] != DBNull.Value)
					{
						var rows = fabdetTable.SelectDataRows(lm.iwe(195017) + ((dataRow[lm.iwe(194278)] == null) ? null : dataRow[lm.iwe(194278)].ToString()));
                        if (rows != null)
                        {
                            if (rows.Length != 0)
                            {
                                // Kind 1 or 4 rows only add their id to the list and never fail
                                // the check.
                                if (rows[0][lm.iwe(195034)].ToInt32() == 1 || ObjectExtensions.ToInt32(rows[0][lm.iwe(195034)], 0) == 4)
                                {
                                    if (bradavanFabdetRowId.IndexOf(ObjectExtensions.ToInt32(rows[0][lm.iwe(195026)], -1)) == -1)
                                    {
                                        bradavanFabdetRowId.Add(ObjectExtensions.ToInt32(rows[0][lm.iwe(195026)], -1));
                                    }
                                    continue;
                                }
                                // The same column that is collected for exempt rows is what must
                                // equal assId.
                                if (assId == ObjectExtensions.ToInt32(rows[0][lm.iwe(195026)], -1))
                                {
                                    continue;
                                }
                                result = false;
                                // Stops at the first mismatch; ids added before it stay in the
                                // shared list.
                                break;
                            }
                        }
					}
					else
					{
						// A failed nested check makes the whole check fail and ends the loop.
						result = RecursivelyCheckAssyIntegrity(ObjectExtensions.ToInt32(dataRow[lm.iwe(195700)]), assId, ref bradavanFabdetRowId);
						if(!result)
						{
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same walk as RecursivelyCheckAssyIntegrity, but non-exempt fabdet rows must match prfId;
        /// items whose fabdet filter selects nothing pass.
        /// </summary>
        private bool RecursivelyCheckRawIntegrity(int nestItemId, int prfId, ref List<int> bradavanFabdetRowId)
        {
            bool result = true;
            DataRow[] array = nestItemTable.SelectDataRows(lm.iwe(196357) + nestItemId.ToString());
            if (array != null)
            {
                DataRow[] array2 = array;
                foreach (DataRow dataRow in array2)
                {
					if (dataRow[lm.iwe(196323)] != DBNull.Value)
					{
						var rows = fabdetTable.SelectDataRows(lm.iwe(196346) + ((dataRow[lm.iwe(196323)] == null) ? null : dataRow[lm.iwe(196323)].ToString()));
                        if (rows != null)
                        {
                            if (rows.Length != 0)
                            {
                                if (rows[0][lm.iwe(164058)].ToInt32() == 1 || ObjectExtensions.ToInt32(rows[0][lm.iwe(164058)], 0) == 4)
                                {
                                    if (bradavanFabdetRowId.IndexOf(ObjectExtensions.ToInt32(rows[0][lm.iwe(164015)], -1)) == -1)
                                    {
										bradavanFabdetRowId.Add(ObjectExtensions.ToInt32(rows[0][lm.iwe(164015)], -1));
									}
								}
								else if (prfId != ObjectExtensions.ToInt32(rows[0][lm.iwe(164015)], -1))
								{
									result = false;
									break;
								}
                            }
                        }
                    }else
					{
						// The shared list keeps growing through nested calls, even when a later
						// item makes the result false.
						result = RecursivelyCheckRawIntegrity(ObjectExtensions.ToInt32(dataRow[lm.iwe(164904)]), prfId, ref bradavanFabdetRowId);
						if (!result)
						{
							break;
						}
					}
                }
            }
			return result;
        }
	}
}
