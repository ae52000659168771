/*
 * Describes the JOB table on top of Table<Job_Row>, giving its column list, key, fixed text
 * lengths and a lookup by company and name, and hands saving to Job_Factory. Before a save, when a
 * NeedUpdateSelection handler and a Database are present, it builds one UpdateData per LAN_ID
 * linked to each modified row whose JOB_NAM or JOB_NUM changed, and to each deleted row. If that
 * list is not empty it subscribes to Database.OnSaveOK. The handler raises the event with the list
 * only after the save succeeds, then unsubscribes itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base.Tools;
using NormeLin.Base.EventClass;
using NormeLin.Plm.JobDet;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Job
{
    public class Job_Table : Table<Job_Row>
    {
        #region UpDateData event
        /// <summary>
        /// Backing delegate for the custom event accessors; a null value means no subscriber, which
        /// NeedUpdateSelectionEvent reports and which makes OnBeforeSave skip all lookups.
        /// </summary>
        private NeedSelectionUpdateHandler NeedSelectionUpdate;
        /// <summary>
        /// Rebuilt on every OnBeforeSave and read later by Database_OnSaveOK, so the two calls
        /// share this state across the save.
        /// </summary>
        private List<UpdateData> updatedatas;

        public bool NeedUpdateSelectionEvent
        {
            get { return NeedSelectionUpdate != null; }
        }

        public event NeedSelectionUpdateHandler NeedUpdateSelection
        {
            add { NeedSelectionUpdate += value; }
            remove { NeedSelectionUpdate -= value; }
        }

        #endregion


        public Job_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        #region ColumnLength

        /// <summary>
        /// Constant maximum lengths for the name, description and command texts, returned as
        /// literals rather than read from the data schema.
        /// </summary>
        public int JOB_NAM_LENGTH
        {
            get { return 15; }
        }
        public int JOB_DES_LENGTH
        {
            get { return 128; }
        }
        public int JOB_CMD_LENGTH
        {
            get { return 59; }
        }
        #endregion


        public Job_Table()
        {
        }

        /// <summary>
        /// These column names must match the strings in Description.Fields; JOB_ID is the only key
        /// column.
        /// </summary>
        protected override void SetDescription()
        {

            nomTable = "JOB";

            sChampId = "JOB_ID";

            // Standard columns
            CreateColumn(new String[] { "JOB_ID",
                                        "COM_ID",
                                        "FAS_ID",
                                        "JOB_NAM",
                                        "JOB_DES",
                                        "JOB_EXP",
                                        "JOB_LIV",
                                        "JOB_NUM",
                                        "JOB_PRE",
                                        "JOB_FLG",
                                        "JOB_CMT",
                                        "JOB_CMT2",
                                        "JOB_CMT3",
                                        "JOB_STATUS",
                                        "JOB_DAT_PROD",
                                        "SCE_ID"});

            // Keys
            CreateKey(new String[] { sChampId });
        }


        protected override void GoFactorySave()
        {
            Job_Factory.Save(this);
        }

        #region UpdateData when the name of the Job has changed

       
        /// <summary>
        /// Work done here is only reported once the save succeeds, through Database_OnSaveOK; if no
        /// handler or no Database is set, the list stays empty and nothing is subscribed.
        /// </summary>
        protected override void OnBeforeSave()
        {
            updatedatas = new System.Collections.Generic.List<NormeLin.Base.EventClass.UpdateData>();
            for (int i = 0; i < Items.Count; i++)
            {
                if (NeedSelectionUpdate != null // the event must be handled
                    && Database != null &&
                     this[i].State == DataRowState.Modified)
                {
                    bool nameChanged = IsFieldUpdate(this[i].DataRow, "JOB_NAM");
                    bool numChanged = IsFieldUpdate(this[i].DataRow, "JOB_NUM");
                    // Example: a rename alone gives each linked LAN an entry with NeedExport false
                    // and the new JOB_NAM; a changed JOB_NUM sets NeedExport true, and the current
                    // JOB_NAM is still added.
                    if (nameChanged || numChanged)
                    {
                        // One entry is added per LAN_ID row the reader returns for this job; the
                        // using block disposes the reader even if a conversion throws.
                        using (var dr = JobDet_Factory.drDistinctLanIdForJob(this[i].JOB_ID.ToInt32()))
                        {
                            while (dr.Read())
                            {
                                UpdateData data = new UpdateData();
                                data.ID = dr["LAN_ID"].ToInt32();
                                data.Level = Level.LAN;
                                data.NeedExport = numChanged;
                                data.AddPropertyUpdate("JOB_NAM", this[i].JOB_NAM);
                                updatedatas.Add(data);
                            }
                        }
                    }
                }
            }
            // Check for deleted rows
            if (NeedSelectionUpdate != null // the event must be handled
                && Database != null)
            {
                
                // Deleted rows are picked out by row state, since their current values are no
                // longer available.
                DataRow[] drs = this.SelectDataRows("", "", DataViewRowState.Deleted);
                for (int i = 0; i < drs.Length; i++)
                {
                    // The key is read from the Original version because reading the current
                    // version of a deleted DataRow throws in ADO.NET.
                    using (var dr = JobDet_Factory.drDistinctLanIdForJob(drs[i]["JOB_ID", DataRowVersion.Original].ToInt32()))
                    {
                        while (dr.Read())
                        {
                            UpdateData data = new UpdateData();

                            data.ID = dr["LAN_ID"].ToInt32();
                            data.Level = Level.LAN;
                            // Removal entries carry only the LAN id and the Remove flag, with no
                            // property updates.
                            data.Remove = true;
                            updatedatas.Add(data);
                        }
                    }
                }
            }
            if (updatedatas != null && updatedatas.Count > 0)
            {
                // Removing before adding keeps a single subscription when OnBeforeSave runs again
                // before OnSaveOK has fired.
                Database.OnSaveOK -= Database_OnSaveOK;
                Database.OnSaveOK += Database_OnSaveOK;
            }

            base.OnBeforeSave();
        }

        void Database_OnSaveOK(object sender, EventArgs e)
        {
            if (updatedatas != null && updatedatas.Count > 0)
            {
                RaiseNeedSelectionUpdate(updatedatas);
            }

            // One-shot handler: it unsubscribes so a later save does not raise this list again.
            Database.OnSaveOK -= Database_OnSaveOK;

        }

        private void RaiseNeedSelectionUpdate(List<UpdateData> updateData)
        {
            if (NeedSelectionUpdate != null)
            {
                NeedSelectionUpdate(this, new NeedSelectionUpdateEventArgs(updateData));
            }
        }

        /// <summary>
        /// Raises the event at once with the caller's list, bypassing the save-time collection;
        /// nothing happens when there is no subscriber.
        /// </summary>
        public void SetUpdateDataToEvent(List<UpdateData> updateData)
        {
            
            RaiseNeedSelectionUpdate(updateData);
        }

        #endregion

       


        /// <summary>
        /// Returns the first row matching company and name, or null; the name is quoted in the
        /// filter expression.
        /// </summary>
        public Job_Row FindName(int COM_ID, string JOB_NAM)
        {
            // COM_ID is a number, so it is placed in the filter without quotes.
            DataRow[] drs = this.SelectDataRows("COM_ID=" + COM_ID.ToString() + " and JOB_NAM = '" + StringFunctions.StringToRowFilter(JOB_NAM) + "'");
            if (drs.Length > 0) return drs[0].ToSpRow() as Job_Row; else return null;
        }

        /// <summary>
        /// Constant table and field names for use outside this class, with the same strings as
        /// SetDescription.
        /// </summary>
        public static class Description
        {
            public const String Name = "JOB";

            public static class Fields
            {
                public const String JOB_ID = "JOB_ID";
                public const String COM_ID = "COM_ID";
                public const String FAS_ID = "FAS_ID";
                public const String JOB_NAM = "JOB_NAM";
                public const String JOB_DES = "JOB_DES";
                public const String JOB_EXP = "JOB_EXP";
                public const String JOB_LIV = "JOB_LIV";
                public const String JOB_NUM = "JOB_NUM";
                public const String JOB_PRE = "JOB_PRE";
                public const String JOB_FLG = "JOB_FLG";                
                public const String JOB_CMT = "JOB_CMT";
                public const String JOB_CMT2 = "JOB_CMT2";
                public const String JOB_CMT3 = "JOB_CMT3";
                public const String JOB_STATUS = "JOB_STATUS";
                public const String JOB_DAT_PROD = "JOB_DAT_PROD";
                public const String SCE_ID = "SCE_ID";
            }
        }

    }
}
