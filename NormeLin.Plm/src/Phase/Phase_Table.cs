/*
 * Wraps the LIB_PHASE table. SetDescription declares its columns and key, saves go through
 * Phase_Factory, and FindName looks up a phase by company and name. Before each save, OnBeforeSave
 * gathers the IDs that JobDet_Factory returns for every deleted phase. Once the database reports a
 * successful save, Table_OnSaveOK hands that list to NeedUpdateSelection subscribers and then
 * unsubscribes itself. ListUpdateData carries the list between those two steps and is rebuilt on
 * every save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NormeLin;
using NormeLin.Base.Enums;
using ValvoNia.Base.Enums ;
using NormeLin.Base.EventClass;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Phase
{
    /// <summary>
    /// Description resume de Lib_PhaseTravaux_Table.
    /// </summary>
    public class Phase_Table : Table<Phase_Row>
    {
        
        #region Field

        /// <summary>
        /// Backing delegate for NeedUpdateSelection; while it is null, OnBeforeSave skips the
        /// lookup entirely.
        /// </summary>
        private NormeLin.Base.EventClass.NeedSelectionUpdateHandler NeedSelectionUpdate;
        /// <summary>
        /// Filled in OnBeforeSave and read in Table_OnSaveOK, so it carries the removals from one
        /// save to its success notification.
        /// </summary>
        private List<NormeLin.Base.EventClass.UpdateData> ListUpdateData;

        #endregion
        #region Property
        public event NormeLin.Base.EventClass.NeedSelectionUpdateHandler NeedUpdateSelection
        {
            add { this.NeedSelectionUpdate += value; }
            remove { this.NeedSelectionUpdate -= value; }
        }

        
        public int FAS_NAM_LENGTH
        {
            get { return 15; }
        }

        public int FAS_DES_LENGTH
        {
            get { return 31; }
        }

        
        #endregion
        #region Constructor
        public Phase_Table(SP_DataTable dt) : base(dt)
        {}

        public Phase_Table()
            : base()
        { }

        #endregion

        protected override void SetDescription()
        {
            nomTable="LIB_PHASE";

            CreateColumn("ID","MOA_ID","COM_ID","EQT_ID","FAS_ORD","FAS_DTE");

            //STD
            CreateStandardColumn("FAS_NAM","FAS_DES","DSC_ID","IS_DELETED");

            //champstructureles
            sChampId ="ID";
            CreateKey("ID");
        }

        protected override void GoFactorySave()
        {
            Phase_Factory.Save(this);
        }


        protected override void OnBeforeSave()
        {
            // Reset on each save so a later success never reports rows deleted during an earlier
            // save.
            ListUpdateData = new List<UpdateData>();
            if (NeedSelectionUpdate != null && Database != null)
            {
                DataRow[] lsBind = null;
                lsBind = SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Deleted);



                for (int i = 0; i < lsBind.Length; i++)
                {
                    // A deleted DataRow has no current version, so the phase ID is read from its
                    // original values, with 0 as the ToInt32 fallback.
                    var dr = NormeLin.Plm.JobDet.JobDet_Factory.drDistinctLanIdForPhase(lsBind[i]["FAS_ID", System.Data.DataRowVersion.Original].ToInt32(0));
                    try
                    {
                        while (dr.Read())
                        {
                            UpdateData ud = new UpdateData();
                            ud.ID = dr["ID"].ToInt32(0);
                            ud.Level = ValvoNia.Base.Enums.Level.Phase;
                            // Each ID from the reader becomes one entry, reported at phase level
                            // as a removal.
                            ud.Remove = true;
                            ListUpdateData.Add(ud);
                        }
                    }
                    finally
                    {
                        // Closing in finally keeps an exception during Read from leaving the
                        // reader open before the next deleted row is queried.
                        dr.Close();
                        dr.Dispose();
                    }
                }
            }


            // The handler is added only when there is something to report and removes itself after
            // running; one left by a failed save is removed first, so repeated saves do not stack
            // handlers.
            if (ListUpdateData != null && ListUpdateData.Count > 0)
            {
                Database.OnSaveOK -= Table_OnSaveOK;
                Database.OnSaveOK += new SP_Database.SaveOK(Table_OnSaveOK);
            }

            base.OnBeforeSave();

        }

        void Table_OnSaveOK(object sender, EventArgs e)
        {
            if (ListUpdateData != null && ListUpdateData.Count > 0)
            {
                NeedUpdate(ListUpdateData);
            }
            // Unsubscribing here limits this handler to a single run per save.
            Database.OnSaveOK -= Table_OnSaveOK;
        }


        private void NeedUpdate(List<UpdateData> ListUpdateData)
        {
            if (NeedSelectionUpdate != null)
            {
                // Subscribers get the table as sender and the whole list in one event.
                NeedSelectionUpdate(this , new NeedSelectionUpdateEventArgs(ListUpdateData));
            }
        }



        public Phase_Row FindName(int COM_ID, string FAS_NAM)
        {

            // The name goes through StringToRowFilter before being placed in the quoted filter;
            // COM_ID is an int, so it needs no quoting.
            DataRow[] lsBind = SelectDataRows("[COM_ID]=" + COM_ID.ToString() + " AND " + "[FAS_NAM] like '" + StringFunctions.StringToRowFilter(FAS_NAM) + "'");
            // Only the first match is returned; with no match the result is null.
            if (lsBind.Length != 0)
                return lsBind[0].ToSpRow() as Phase_Row;

            return null;

        }

    }
}
