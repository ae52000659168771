/*
 * Refreshes a part-view row from the database and checks whether it is stale. IsOutOfDate reads
 * the stored version and date of the row's sub-assembly or assembly and compares them with the
 * in-memory values through RoughlyEquals, using a 10-second tolerance. When asked, it then calls
 * ReloadPartRow or a parent reload for whichever value differs. ReloadPartRow refetches the part,
 * copies matching columns into the cached row with read-only flags lifted, optionally refreshes
 * the listed sub-assembly part rows, then restores the flags.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using ValvoNia.Base.Data;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using Core = ValvoNia;
using Base = NormeLin.Base;
using Logic = Jalvavel.Logic;

namespace NormeLin.Plm.PartView
{
	public partial class PartView_Row		:System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IDataErrorInfo, ValvoNia.Base.Collections.IExpandChildObject, ValvoNia.Base.Collections.IExpandObject, ValvoNia.Base.Collections.IExpandParentObject<PartView_Row>, ValvoNia.Base.Collections.IExpandParentObject, ValvoNia.Base.Data.IReadOnlyPropertyObject, System.IDisposable, ValvoNia.Base.Data.IMandatoryPropertyObject, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow , SOLVEVAN_LateLoading
	{
		public void ReloadPartRow(bool WithSubassembly)
		{
			// Only persisted rows with no pending local changes are reloaded, so this method never
			// overwrites edits already made to the part row.
			if (RowIsVirtuelle==false && GetPartRow().DataRow.RowState==DataRowState.Unchanged)
			{
				DataRow tmpPartRow = null;
				int l_size = GetPartRow().DataRow.ItemArray.Length;
				// Holds the original read-only flags, indexed by column ordinal, so they can be
				// restored after the write.
				bool[] ReadOnly = new bool[l_size];
				object[] fromArray = new object[l_size];
				List< DataRow> neededData = null;
				
				// neededData receives the sub-assembly part rows and is read only when
				// WithSubassembly is true.
				tmpPartRow = Part.Part_Factory.GetByPceNamAndComIdForPartView((string) this.PCE_NAM, this.PartViewTable.GetComId(),out neededData, WithSubassembly);
				
				foreach (System.Data.DataColumn item in GetPartRow().DataRow.Table.Columns)
				{
					ReadOnly[item.Ordinal] = item.ReadOnly;
					// Columns are matched by name, not position. A column missing from the fetched
					// table keeps a null entry in fromArray, and its read-only flag is not lifted.
					if (tmpPartRow.Table.Columns.Contains((string) item.ColumnName))
					{
						item.ReadOnly = false;
						fromArray[item.Ordinal] = tmpPartRow.ItemArray[tmpPartRow.Table.Columns[item.ColumnName].Ordinal];
					}
				}
				
				// Manager updating is suspended while the whole array is assigned in one step.
				GetPartRow().SuspendManagerUpdating=true;
				GetPartRow().DataRow.ItemArray = fromArray;
				GetPartRow().SuspendManagerUpdating=false;
				if (WithSubassembly)
				{
					foreach (var neededdataset in neededData)
					{
						object[] toArray = new object[l_size];
						// Each returned row is matched to a cached part row by using its
						// DELETEDPCEID value as the primary key.
						Part_Row savepart  = this.PartViewTable.GetPartTable().FindPrimaryKey(neededdataset[ DbHelper.DELETEDPCEID]);
						
						foreach (System.Data.DataColumn item in savepart.DataRow.Table.Columns)
						{
							if (neededdataset.Table.Columns.Contains((string) item.ColumnName))
							{
								toArray[item.Ordinal] = neededdataset.ItemArray[neededdataset.Table.Columns[item.ColumnName].Ordinal];
							}
						}
						savepart.SuspendManagerUpdating=true;
						savepart.DataRow.ItemArray = toArray;
						savepart.SuspendManagerUpdating=false;
					}
				}
				// Restores every column's saved flag, whether or not it was lifted.
				foreach (System.Data.DataColumn item in GetPartRow().DataRow.Table.Columns)
				{
					item.ReadOnly = ReadOnly[item.Ordinal];
				}
				GetPartRow().BeginEdit();
			}
		}

		public bool IsOutOfDate(bool ReloadAuto)
		{
			string sql = "";
			
			// A sub-assembly row is checked against its Part record and any other row against its
			// Assembly. Either record counts only if it is not virtual, not deleted, and linked to
			// this part through production order, assembly and CPU.
			if (RowIsPartOfSubAssembly)
			{
				sql += @"select PRE_VER,PRE_DAT from 
"+DbHelper.DbObjectPrefix+@"Part PRE 
where 
PRE.PRE_ID=@PRE_ID and (PRE_ISVIRTUELLE<>1 AND PRE_ISDELETED<>1) and PCE_ID in ( select  DISTINCT PCE.PCE_ID FROM " + DbHelper.DbObjectPrefix + @"Part PCE
	INNER JOIN " + DbHelper.DbObjectPrefix + @"ProductionOrder PRO ON PRO.PRO_ID = PCE.PRO_ID 
	INNER JOIN " + DbHelper.DbObjectPrefix + @"Assembly ASS ON ASS.ASS_ID = PRO.ASS_ID 
	INNER JOIN " + DbHelper.DbObjectPrefix + @"Cpu CPU ON CPU.CPU_ID = PCE.CPU_ID and ASS.ASS_ID=CPU.ASS_ID
	LEFT OUTER JOIN "+DbHelper.DbObjectPrefix+@"Machining MAC ON MAC.MAC_ID=CPU.MAC_ID
			   Where PCE.PCE_ID=@PCE_ID ) ";
				
			}
			else
			{
				sql += @"select ASS_VER,ASS_DAT from 
"+DbHelper.DbObjectPrefix+@"Assembly ASS
 where 
ASS_ID=@ASS_ID and (ASS_ISVIRTUELLE<>1 AND ASS_ISDELETED<>1)
and ASS_ID in ( select  DISTINCT ASS.ASS_ID FROM " + DbHelper.DbObjectPrefix + @"Part PCE 
               INNER JOIN Sp_ProductionOrder PRO ON PRO.PRO_ID = PCE.PRO_ID  
               INNER JOIN Sp_Assembly ASS ON ASS.ASS_ID = PRO.ASS_ID 
               INNER JOIN Sp_Cpu CPU ON CPU.CPU_ID = PCE.CPU_ID and ASS.ASS_ID=CPU.ASS_ID
               LEFT OUTER JOIN Sp_Machining MAC ON MAC.MAC_ID=CPU.MAC_ID
where PCE.PCE_ID=@PCE_ID ) ";
			}
			
			System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
			
			ConnexionManager.PlmMain.AddParameter(cmd,"PCE_ID",DbType.Int32,GetPartRow().PCE_ID);
			if (RowIsPartOfSubAssembly)
			{
				ConnexionManager.PlmMain.AddParameter(cmd,"PRE_ID",DbType.Int32,GetSubAssemblyRow().PRE_ID);
			}
			else
			{
				ConnexionManager.PlmMain.AddParameter(cmd,"ASS_ID",DbType.Int32,GetKeyAssRow().ASS_ID);
			}
			
			var rd = ConnexionManager.PlmMain.GetReader(cmd);
			bool m_isOutOfDate = false;
			try {
				
				// When no record matches, the method reports not out of date and reloads nothing.
				if (rd.Read())
				{
					DateTime		ver = Row.GetRowDate(rd[0]);
					DateTime		dat = Row.GetRowDate(rd[1]);
					DateTime		row_ver = this.GetPartRow().GetDate(GetDateType.VER);
					DateTime		row_dat;
					if (RowIsPartOfSubAssembly)
					{
						 row_dat = this.GetSubAssemblyRow().GetDate(GetDateType.VER);
					}
					else
					{
						row_dat = this.GetKeyAssRow().GetDate(GetDateType.VER);
					}
					
					// A window of 10 with frequency int.MaxValue acts as a plain tolerance, so
					// values 7 seconds apart match and values 12 seconds apart do not.
					bool isReloaded1 = RoughlyEquals(ver, row_ver, 10, int.MaxValue);
					bool isReloaded2 = RoughlyEquals(dat, row_dat, 10, int.MaxValue);
					
					if (ReloadAuto)
					{
						if (isReloaded1==false)
						{
							this.ReloadPartRow(false);
						}
						if (isReloaded2==false)
						{
							if (RowIsPartOfSubAssembly)
							{
								this.ReloadParentPartOfSubAssemblyRow();
							}
							else
							{
								this.ReloadParentPartRow();
							}
						}
					}
					
					// This returns false only when both dates match within the window.
					m_isOutOfDate = !(isReloaded1 && isReloaded2);
					
					
				}
			} finally {
				// The reader is closed even if a reload throws.
				rd.Close();
				rd.Dispose();
			}
			
			return	m_isOutOfDate;
		}


		public static bool RoughlyEquals(DateTime time, DateTime timeWithWindow, int windowInSeconds, int frequencyInSeconds)
		{
			// TotalSeconds is truncated to whole seconds before the modulo, so a gap of 9.9
			// seconds counts as 9.
			long diff = (long)(timeWithWindow-time).TotalSeconds % frequencyInSeconds;
			// A positive gap above the window becomes frequency minus gap, so 12 turns into
			// int.MaxValue - 12 and fails. Negative gaps pass through unchanged and are judged by
			// absolute value, so -8 matches and -15 does not. An exact 10 fails because the
			// comparison is strict.
			diff = diff > windowInSeconds ? frequencyInSeconds - diff : diff;
			return System.Math.Abs(diff) < windowInSeconds;
		}
	}
}
