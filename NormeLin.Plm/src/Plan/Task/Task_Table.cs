/*
 * Holds the task rows of a plan, declares their columns and key, and builds the SQL that
 * Task_Factory.Save runs when the table is saved. After LinkRows has run, inserting or removing a
 * row also updates the Links list of every other row, adding or dropping a zero-lag link to that
 * task. Insert and update commands are wrapped in extra SQL that records the change in
 * PLM_UPDATEDROW. MoveUp and MoveDown change a row's TSK_ORD and then re-sort the list by TaskOrd.
 */
using NormeLin.Plm.WorkResource.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text;

using ValvoNia.Base.Extensions;


namespace NormeLin.Plm.Plan.Task
{
	public class Task_Table : Table<Task_Row>
	{
		#region Attributes
		/// <summary>
		/// Stays false until LinkRows runs, so rows inserted or removed before then get no link
		/// updates.
		/// </summary>
		bool mbHasParentLinks;
		#endregion

		private Resource_Table _RscTable;
		public Resource_Table RscTable
		{
			get	{ return _RscTable; }
			set { _RscTable = value; }
		}

		public  Task_Table(SP_DataTable dt)
			: base(dt)
        {
        }

        public Task_Table()
		{
		}

        protected override void SetDescription()
		{
			nomTable = "Task";

			// TaskId is both the key and sChampId, and the delete and update SQL binds it as
			// @TaskId or @RscTK_TaskId.
			base.CreateStandardColumn("TaskId", "RscCode", "TaskName", "IsMaster");
			this.CreateKey("TaskId");
            sChampId = "TaskId";

			this.CreateColumn("PLP_ID","RscRT_Id",	"TSK_INDEX", "TSK_Level","TSK_ORDERED",
								"TSK_BEFOR", "TSK_START", "TSK_UPDATEDDATE", "TSK_OPEN", "TSK_INFOS",
								"TSK_CPTEXPENS","TSK_CPTPROGRESS", "TSK_CPTTERMDATE", "TSK_CPTSTATUS", "TSK_CPTWEIGHT", "TSK_CSTITEMS");
			this.AllowNew = true;


		}

		protected override void GoFactorySave()
		{
			Task_Factory.Save(this);
		}

		
		/// <summary>
		/// The base insert runs first so the row is already in the list; AddTaskToLinks then skips
		/// it by reference, so it gets no link to itself.
		/// </summary>
		protected override void InsertItem(int index, Task_Row item)
		{
			base.InsertItem(index, item);
			if (mbHasParentLinks)
			{
				item.LinkRow();
				AddTaskToLinks(item);
			}
		}

		/// <summary>
		/// Links are removed while the row is still in the table. The Select also runs before the
		/// base removal, so the removed row can appear in its result, and the loop skips it.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			if (mbHasParentLinks)
				RemoveTaskFromLinks(this[index]);

			int plmId = this[index].PLP_ID.ToInt32(0);
			Task_Row[] rows = Select(String.Format("PARENT_TASK_ID = {0}",plmId), "TaskOrd");
			Task_Row removed = this[index];

			base.RemoveItem(index);
			// The selected rows, whose PARENT_TASK_ID equals the removed row's PLP_ID (0 when
			// empty), are renumbered from 0 in TaskOrd order; for example 0,1,2 with the row at 1
			// removed become 0,1.
			int n = 0;
			foreach (Task_Row row in rows)
			{
				if (row != removed)
					row.TSK_ORD = n++;
			}
		}
		

		protected override System.Data.Common.DbCommand BuildDeleteCommand(SP_DataRow row)
		{
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendLine("DELETE FP");
			sbSql.AppendLine("FROM PLM_PLAN_TASKPRED FP");
			sbSql.AppendLine("WHERE FP.TSP_TID2 =@TaskId");

			sbSql.AppendLine("DELETE TD");
			sbSql.AppendLine("FROM PLM_PLAN_TASKDELIVER_QPA TD");
			sbSql.AppendLine("WHERE TD.TDL_TSKID =@TaskId");

			sbSql.AppendLine("DELETE FW");
			sbSql.AppendLine("FROM PLM_PLAN_TASKWEEKLY FW");
			sbSql.AppendLine("WHERE FW.TSKY_TID =@TaskId");

			sbSql.AppendLine("DELETE TS");
			sbSql.AppendLine("FROM PLM_PLAN_TASKSERIES TS");
			sbSql.AppendLine("WHERE TS.TSES_TID =@TaskId");

			sbSql.AppendLine("DELETE TR");
			sbSql.AppendLine("FROM PLM_PLAN_TASKRESOURCE TR");
			sbSql.AppendLine("WHERE TR.RST_TID =@TaskId");
			DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sbSql.ToString());
			ConnexionManager.PlmMain.AddInputParameter(cmd, "@TaskId","RscTK_TaskId", GetColumnValue(row,"RscTK_TaskId", DataRowVersion.Original), DataRowVersion.Original);
			return cmd;
		}

		protected override DbCommand BuildInsertCommand(SP_DataRow row)
		{
			DbCommand insertCommand = base.BuildInsertCommand(row);
			StringBuilder sSql = new StringBuilder();
			sSql.AppendLine("DECLARE @NewTaskUpdatedDate TIMESTAMP = @@DBTS");
			sSql.AppendLine("INSERT INTO PLM_UPDATEDROW (TABLENAME, UPR_MODIF, UPR_INSERT)");
			sSql.AppendLine("VALUES ('PLM_PLAN_TASK', @NewTaskUpdatedDate, 1)");
			sSql.AppendLine(insertCommand.CommandText);
			insertCommand.CommandText = sSql.ToString();
			return insertCommand;
		}

		protected override DbCommand BuildUpdateCommand(SP_DataRow row)
		{
			DbCommand cmdUpdate = base.BuildUpdateCommand(row);
			// A null command from the base means there is nothing to update and is returned as it
			// is.
			if (cmdUpdate != null)
			{
				StringBuilder sSql = new StringBuilder();
                bool bProjSengHere = false;
				foreach (DbParameter p in cmdUpdate.Parameters)
				{
					if (p.SourceColumn == "RscTK_CheckSum")
					{
						bProjSengHere = true;
						break;
					}
				}

                // The project stamp is set only when the update writes RscTK_CheckSum. Otherwise
                // the base update text is used with nothing added.
                if (bProjSengHere)
                {
                    sSql.AppendLine("DECLARE @NewTaskUpdatedDate TIMESTAMP = NULL");
                    sSql.AppendLine("DECLARE @ProjStamp TABLE (STAMP BINARY(8))");

                    sSql.AppendLine("DECLARE @PROJ_ID AS INT"); 
                    sSql.AppendLine("SELECT @PROJ_ID = PROJ_ID FROM PLM_CLASS_TASK WHERE PLP_ID =@RscTK_TaskId");
                    sSql.AppendLine("UPDATE PLM_PLAN_PROJECT");
                    sSql.AppendLine("SET PROJ_PLP_ID = @@DBTS");
                    // The new project timestamp is read back through the @ProjStamp table
                    // variable; @NewTaskUpdatedDate stays NULL if no project row matched.
                    sSql.AppendLine("OUTPUT INSERTED.PROJ_PLP_ID INTO @ProjStamp");
                    sSql.AppendLine("WHERE PROJ_ID = @PROJ_ID");
                    sSql.AppendLine("SELECT @NewTaskUpdatedDate = STAMP FROM @ProjStamp");
                }

				sSql.AppendLine(cmdUpdate.CommandText);

				if (bProjSengHere)
				{ 
					sSql.AppendLine("INSERT INTO PLM_UPDATEDROW (TABLENAME, UPR_ID, UPR_MODIF)");
					sSql.AppendLine("VALUES ('PLM_PLAN_TASK', @RscTK_TaskId, CONVERT(TIMESTAMP,@NewTaskUpdatedDate))");

					sSql.AppendLine("UPDATE PLM_PLAN_TASK");
					sSql.AppendLine("SET TSK_INDEX = @Index");
					sSql.AppendLine("WHERE PLP_ID = @RscTK_TaskId");

					// @Index is added only in this branch because only this branch's SQL uses it,
					// and it takes the current, not the original, RscTK_Index.
					ConnexionManager.PlmMain.AddInputParameter(cmdUpdate, "@Index", "RscTK_Index", row["RscTK_Index", DataRowVersion.Current], DataRowVersion.Current);
				}
				cmdUpdate.CommandText = sSql.ToString();
			}
			return cmdUpdate;
		}

		/// <summary>
		/// Each existing row is linked before the flag is set; from then on InsertItem and
		/// RemoveItem keep the links up to date.
		/// </summary>
		public void LinkRows()
		{
			foreach (Task_Row p in this)
			{
				p.LinkRow();
			}
			mbHasParentLinks = true;
		}
		public void MoveUp(Task_Row row)
		{
			if (row.Table == this)
			{
				// The position comes from TSK_ORD, not from the list index. The TSK_ORD setter gives
				// this row's order to the row of the same plan just above, if any, before the list is
				// re-sorted by TaskOrd.
				int index = row.TSK_ORD.ToInt32(0);
				// A TSK_ORD of 0 is already at the top, and an empty value reads as 0, so the row
				// does not move.
				if (index > 0) 	
				{
					row.TSK_ORD = index - 1;

					PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(Task_Row))["TaskOrd"];
					this.Sort(prop, ListSortDirection.Ascending);
				}
                
            }
            else throw new InvalidOperationException();
        }

		public void MoveDown(Task_Row row)
		{
			if (row.Table == this)
			{
				int index = row.TSK_ORD.ToInt32(0);
				// The upper bound is the table's whole Count; for example, with 5 rows a TSK_ORD
				// of 4 stays where it is.
				if (index < this.Count - 1) 
				{
					row.TSK_ORD = index + 1;

					PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(Task_Row))["TaskOrd"];
					this.Sort(prop, ListSortDirection.Ascending);
				}
			}
			else throw new InvalidOperationException();
		}

		/// <summary>
		/// Each other row gets a new TaskPred that points at the task, with IsPred false and Lag
		/// and PredType both 0.
		/// </summary>
		private void AddTaskToLinks(Task_Row task)
		{
			foreach (Task_Row row in this)
			{
				if (row != task)
				{
					TaskPred link = new TaskPred();
                    link.IsPred = false;
                    link.Predecessor = task;
					link.Lag = 0;
					link.PredType = 0;
					row.Links.Add(link);
				}
			}
		}

		private void RemoveTaskFromLinks(Task_Row task)
		{
			TaskPred link;
			foreach (Task_Row row in this)
			{
				if (row != task)
				{
					// Only a result that is a TaskPred is removed; a null or other link type
					// leaves the row's Links as it is.
					link = row.Links.GetByTaskRow(task) as TaskPred;
					if (link != null)
						row.Links.Remove(link);
				}
			}
		}
    }

}
