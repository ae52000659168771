/*
 * Gives the JOB_DET table its column layout and changes how its rows are saved. When UpdateLmfMod
 * is set, extra SQL is placed before the base statement in two cases: the update command for a row
 * whose quantity went down, and every delete command. The TBAT_GESTLOT and SP_CTL changes then run
 * in the same command as the row write. Before each save, OnBeforeSave collects one UpdateData per
 * modified or deleted row into al_UpdPrice and, if any were collected, hooks the database's
 * OnSaveOK. Once the save succeeds, Database_OnSaveOK raises NeedUpdateSelection with that list
 * and unhooks itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ValvoNia.Base;
using NormeLin.Base.EventClass;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.JobDet
{
    public class JobDet_Table : Table<JobDet_Row>
    {
        /// <summary>
        /// Raised after a successful save with the changed rows; when nothing is subscribed,
        /// OnBeforeSave collects no entries and hooks nothing, so no notification is prepared.
        /// </summary>
        public event NeedSelectionUpdateHandler NeedUpdateSelection;

        #region constructor
        public JobDet_Table(SP_DataTable dt) : base(dt)
        { }
        public JobDet_Table()
        { }
        #endregion

        public int LAN_CMT_LENGTH
        {
            // DataColumn.MaxLength is -1 when no length limit is set on the column, so callers get
            // -1 rather than a size in that case.
            get { return this.GetTable().Columns[cs.Col_lanomen_LAN_CMT].MaxLength; }
        }

        /// <summary>
        /// Replaced by each OnBeforeSave and read later by Database_OnSaveOK, so it holds only the
        /// changes of the latest save.
        /// </summary>
        List<UpdateData> al_UpdPrice;

        /// <summary>
        /// Off by default; when on, both the update and the delete command paths prepend the
        /// TBAT_GESTLOT and SP_CTL statements.
        /// </summary>
        bool updateLmfMod;
        internal bool UpdateLmfMod
        {
            get { return updateLmfMod; }
            set { updateLmfMod = value; }
        }

        protected override System.Data.Common.DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            System.Data.Common.DbCommand cmd = base.BuildUpdateCommand(row);

            if (this.UpdateLmfMod)
            {
                JobDet_Row dRow = row.ToSpRow<JobDet_Row>();
                // The current quantity is compared with the row's Original value from when it was
                // loaded or last accepted; e.g. 8 lowered to 5 adds the extra SQL, while 8 kept or
                // raised to 10 leaves the base command unchanged.
                int newQtyRes = dRow.LAN_QTY.ToInt32(0);
                int oldQtyRes = row[cs.Col_job_det_quant, DataRowVersion.Original].ToInt32(0);

                if (newQtyRes < oldQtyRes)
                {
                    string sCommand = string.Empty;
                    sCommand += "update TBAT_GESTLOT" + System.Environment.NewLine;
                    // The prepended text refers to @job_det#0, #1 and #2 but adds no parameters
                    // itself, so it relies on the command built by the base class binding them.
                    sCommand += "set LBAT_MOD = To_Lmf(To_Score(LBAT_MOD)-To_Score(@job_det#2))" + System.Environment.NewLine;
                    sCommand += "where LBAT_ID in (select LBAT_ID from lanomen where LAN_ID=@job_det#0)" + System.Environment.NewLine;
                    // The first update subtracts the row's score from LBAT_MOD; this second one
                    // runs after it, so its threshold test on lots in the NORMAL or WARNING state
                    // sees the reduced LBAT_MOD.
                    sCommand += "update TBAT_GESTLOT t" + System.Environment.NewLine;
                    sCommand += "set LBAS_STATUS = " + 3.ToString() + System.Environment.NewLine;
                    sCommand += "where LBAS_STATUS in (" + ((int)ST.NORMAL).ToString() + "," + ((int)ST.WARNING).ToString() + ") AND FC_ID=@job_det#1 " +
                        "AND (To_Score(To_Lmf(LBAT_MOD))-To_Score(To_Lmf(LBAT_USED)) + (Select NVL(sum(q.LQUT_WEIGHT + q.LQUT_PRICE+q.LQUT_NOM),0) from SP_CTL q where q.lquu_type in (0,1) and q.QUT_ID=2 and " +
                        "q.lquu_status in (2,3) and q.FC_ID = t.FC_ID and q.LAN_ID = lanomen.LAN_ID and q.LQUU_CHILDTYPE=0)) >= @job_det#2" + System.Environment.NewLine;
                    // This delete comes after the status update, whose subquery sums SP_CTL rows
                    // of the same QUT_ID, type and child type; in the reverse order those rows
                    // would already be gone from the sum.
                    sCommand += "delete from SP_CTL where QUT_ID = 2 and (LQUU_TYPE = 0 or LQUU_TYPE=1) and LAN_ID = @job_det#0 and FC_ID = @job_det#1 and LQUU_CHILDTYPE = 0" + System.Environment.NewLine;

                    // Prepending makes these statements run before the base UPDATE within the same
                    // command.
                    cmd.CommandText = sCommand + System.Environment.NewLine + cmd.CommandText;

                }

            }
            return cmd;
        }


        protected override System.Data.Common.DbCommand BuildDeleteCommand(SP_DataRow row)
        {

            // Unlike the update path, deletes get the extra SQL with no quantity test, and the
            // status written is 2 rather than 3.
            if (this.UpdateLmfMod)
            {
                string sCommand = string.Empty;
                sCommand += "update TBAT_GESTLOT" + System.Environment.NewLine;
                sCommand += "set LBAT_MOD = To_Lmf(To_Score(LBAT_MOD)-To_Score(@job_det#2))" + System.Environment.NewLine;
                sCommand += "where LBAT_ID in (select LBAT_ID from lanomen where LAN_ID=@job_det#0)" + System.Environment.NewLine;
                sCommand += "update TBAT_GESTLOT t" + System.Environment.NewLine;
                sCommand += "set LBAS_STATUS = " + 2.ToString() + System.Environment.NewLine;
                sCommand += "where LBAS_STATUS in (" + ((int)ST.NORMAL).ToString() + "," + ((int)ST.WARNING).ToString() + ") AND FC_ID=@job_det#1 " +
                    "AND (To_Score(To_Lmf(LBAT_MOD))-To_Score(To_Lmf(LBAT_USED)) + (Select NVL(sum(q.LQUT_WEIGHT + q.LQUT_PRICE+q.LQUT_NOM),0) from SP_CTL q where q.lquu_type in (0,1) and q.QUT_ID=2 and " +
                    "q.lquu_status in (2,3) and q.FC_ID = t.FC_ID and q.LAN_ID = lanomen.LAN_ID and q.LQUU_CHILDTYPE=0)) >= @job_det#2" + System.Environment.NewLine;
                sCommand += "delete from SP_CTL where QUT_ID = 2 and (LQUU_TYPE = 0 or LQUU_TYPE=1) and LAN_ID = @job_det#0 and FC_ID = @job_det#1 and LQUU_CHILDTYPE = 0" + System.Environment.NewLine;

                // The base command is built after the prefix text is ready and also gets a
                // job_det#3 parameter holding the current local time.
                System.Data.Common.DbCommand cmd = base.BuildDeleteCommand(row);
                cmd.CommandText = sCommand + System.Environment.NewLine + cmd.CommandText;
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddDateTimeParameter(cmd, "job_det#3", DateTime.Now);
                return cmd;
            }
            return base.BuildDeleteCommand(row);
        }

        protected override void SetDescription()
        {
            base.nomTable = "JOB_DET";
            base.sChampId = "LAN_ID";

            CreateColumn(new string[]{"JOB_ID", "DWG_ID", "ASS_ID", "PCE_ID", "FAC_ID", "LAN_QTY"});
            CreateKey(new string[] { "LAN_ID" });
            CreateStandardColumn(new string[] {"JOB_CMT", "JOB_STS", "JOB_LAN_ID", "LBAT_STS" });
        }

        protected override void GoFactorySave()
        {
            JobDet_Factory.Save(this);
        }
        protected override void OnBeforeSave()
        {
            // A fresh list per save keeps entries from an earlier save from being reported again.
            al_UpdPrice = new System.Collections.Generic.List<UpdateData>();

            for (int i = 0; i < this.Items.Count; i++)
            {
                if (NeedUpdateSelection != null && base.Database != null)
                {
                    // Only rows in the Modified state get an entry here; added rows are not
                    // reported.
                    if (this[i].State == DataRowState.Modified)
                    {
                        UpdateData ud = new UpdateData();
                        ud.ID = this[i].LAN_ID.ToInt32(0);
                        ud.NeedExport = true;
                        ud.Level = Level.Selection;
                        al_UpdPrice.Add(ud);
                    }
                }
            }

            if (NeedUpdateSelection != null && base.Database != null)
            {
                DataRow[] drs_delete = base.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                for (int i = 0; i < drs_delete.Length; i++)
                {
                    UpdateData ud = new UpdateData();
                    // LAN_ID is read from the Original version because a deleted DataRow has no
                    // Current version, and reading that would throw.
                    ud.ID = drs_delete[i]["LAN_ID",DataRowVersion.Original].ToInt32(0);
                    ud.Remove = true;
                    ud.Level = Level.Selection;
                    al_UpdPrice.Add(ud);
                }
            }
            // The handler is attached only when there is something to report, and it detaches
            // itself after firing; an attachment left by a failed save is removed first, so each
            // save notifies once.
            if (al_UpdPrice != null && al_UpdPrice.Count > 0)
            {
               base.Database.OnSaveOK -= new SP_Database.SaveOK(Database_OnSaveOK);
               base.Database.OnSaveOK += new SP_Database.SaveOK(Database_OnSaveOK);
            }

            base.OnBeforeSave();       
        }

        void Database_OnSaveOK(object sender, EventArgs e)
        {
            if (al_UpdPrice != null && al_UpdPrice.Count > 0)
            {
                OnUpdateDatas(al_UpdPrice);
            }
            // Unhooking here makes the handler one-shot; the next OnBeforeSave attaches it again
            // only if it has entries to report.
            base.Database.OnSaveOK -= new SP_Database.SaveOK(Database_OnSaveOK);          

        }


        private void OnUpdateDatas(System.Collections.Generic.List<UpdateData> bradavan)
        {
            if (this.NeedUpdateSelection != null)
            {
                // Subscribers receive the same list instance that OnBeforeSave filled.
                NeedUpdateSelection(this, new NeedSelectionUpdateEventArgs(bradavan));
            }
        }

        public JobDet_Row Find(int DWG_ID, int ASS_ID, int PCE_ID)
        {
            // The filter is the cs column fragments joined with the three IDs in the order DWG_ID,
            // ASS_ID, PCE_ID; with several matches the first row returned by SelectDataRows wins,
            // and no match yields null.
            DataRow[] drs = SelectDataRows(cs.Col_job_det_DWG_ID + cs.Colsub_job_det_DWG_ID + DWG_ID.ToString() +
                cs.Colsub_job_det_ASS_ID + ASS_ID.ToString() +
                cs.Colsub_job_det_PCE_ID + PCE_ID.ToString());
            if (drs.Length > 0)
                return drs[0].ToSpRow() as JobDet_Row;
            return null;
        }

        public JobDet_Row FindComJob(int iJOB_ID, int DWG_ID, int ASS_ID, int PCE_ID)
        {
            // Same lookup with JOB_ID as the leading criterion, so a piece matching only under
            // another job is not returned.
            DataRow[] drs = SelectDataRows(cs.Col_job_det_JOB_ID + cs.Colsub_job_det_JOB_ID + iJOB_ID.ToString() +
                cs.Colsub_job_det_DWG_ID + DWG_ID.ToString() +
                cs.Colsub_job_det_ASS_ID + ASS_ID.ToString() +
                cs.Colsub_job_det_PCE_ID + PCE_ID.ToString());
            if (drs.Length > 0)
                return drs[0].ToSpRow() as JobDet_Row;
            return null;
        }
    }
}
