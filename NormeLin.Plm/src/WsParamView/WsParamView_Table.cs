/*
 * Wraps one workstation's parameter rows as a sortable binding list of view rows. The constructor
 * places the parameter, list, type and enum tables in a private DataSet and links the list table
 * by WPL_ID to the type table and to the parameter table. BuildParameters makes the parameter rows
 * match the workstation's WS_TYP: it drops rows the type does not allow, adds missing ones and
 * writes default values. FillBsParameters then rebuilds the visible list from those rows. Changes
 * to the workstation's WS_TYPint or WS_ID, and a cancel on the parameter table, re-run these steps
 * through event handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using NormeLin.Base.Param;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.WsParamView
{
    /// <summary>
    /// The items are never edited in place: FillBsParameters clears the list and re-adds view rows
    /// each time the parameters change.
    /// </summary>
    public class WsParamView_Table : SortableBindingList<WsParamView_Row>
    {
        /// <summary>
        /// Each table passed in must not already belong to another DataSet, because
        /// DataSet.Tables.Add throws for a table that already has one.
        /// </summary>
        internal WsParamView_Table(Ws_Row wsRow, WSPARAM_Table wsParamTable, SP_DataTable wsParamListDataTable, SP_DataTable wsParamTypDataTable, SP_DataTable wsParamEnumDataTable)
        {
            workstationRow = wsRow;
            // From here on the view follows the workstation row: a type change rebuilds the
            // parameters and a WS_ID change renumbers them (see Ws_Row_PropertyChanged).
            workstationRow.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Ws_Row_PropertyChanged);
            
            dataSet = new DataSet();
            paramTable = wsParamTable;
            paramDataTable = paramTable.GetTable();
            paramTable.AfterCancel += new System.EventHandler(WsParamLs_AfterCancel);
            
            dataSet.Tables.Add(paramDataTable);
            paramListDataTable = wsParamListDataTable;
            dataSet.Tables.Add(paramListDataTable);
            paramTypDataTable = wsParamTypDataTable;
            dataSet.Tables.Add(paramTypDataTable);
            paramEnumDataTable = wsParamEnumDataTable;
            dataSet.Tables.Add(paramEnumDataTable);

            // These relations are created with constraints, so WPL_ID must be unique in the list
            // table and every type and parameter row's WPL_ID must exist there, or Relations.Add
            // throws.
            paramListParamTypRelation = new DataRelation("DtrWsParamLIstWsParamTyp", paramListDataTable.Columns["WPL_ID"], paramTypDataTable.Columns["WPL_ID"]);
            dataSet.Relations.Add(paramListParamTypRelation);
            paramListParamRelation = new DataRelation("DtrWsParamLIstWsParam", paramListDataTable.Columns["WPL_ID"], paramDataTable.Columns["WPL_ID"]);
            dataSet.Relations.Add(paramListParamRelation);

            // Runs only after the relations exist, since filling walks paramListParamRelation to find each row's list
            // entry.
            this.FillBsParameters();
        }

        public Ws_Row WsRow
        {
            get { return workstationRow; }
        }

        public WSPARAM_Table WsParamTable
        {
            get { return paramTable; }
        }
        /// <summary>
        /// Read once and cached; -1 means not yet read. A positive company value is forced to 0
        /// when PLM_LNKID_EXPORT_OFF is 1, so for example a value of 12 with the switch at 1 gives
        /// 0.
        /// </summary>
        public int LnkIdExport
        {
            get

            {
                if (this.lnkIdExport == -1)
                {
                    this.lnkIdExport = NormeLin.Base.Param.Param_Factory.ValeurParam(ValvoNia.Base.CurrentCompany.ID, "PLM_LNKID_EXPORT", 0, null, null).ToInt32();
                    if (this.lnkIdExport > 0 && NormeLin.Base.Param.Param_Factory.ValeurParam("PLM_LNKID_EXPORT_OFF", 0).ToInt32() == 1)
                    {
                        this.lnkIdExport = 0;
                    }
                }
                return this.lnkIdExport;
            }
        }
        /// <summary>
        /// Cached WPL_ID of the list entry whose designation is CNC_UNI, taking the first match. If
        /// there is no such entry the field stays -1 and the lookup runs again on the next read.
        /// </summary>
        public int WplIdCncUni
        {
            get

            {
                if (this.wplIdCncUni == -1)
                {
                    if (this.paramListDataTable != null)
                    {
                        DataRow[] drx = this.paramListDataTable.Select("WPL_DSG='CNC_UNI'");
                        if (drx != null)
                        {
                            if (drx.Length > 0)
                            {
                                this.wplIdCncUni = drx[0]["WPL_ID"].ToInt32();
                            }
                        }
                    }
                }
                return this.wplIdCncUni;
            }
        }

        #region Get Properties

        internal SP_DataTable WsParamDataTable
        {
            get { return paramDataTable; }
        }

        internal SP_DataTable WsParamListDataTable
        {
            get { return paramListDataTable; }
        }

        internal SP_DataTable WsParamTypDataTable
        {
            get { return paramTypDataTable; }
        }

        internal SP_DataTable WsParamEnumDataTable
        {
            get { return paramEnumDataTable; }
        }

        internal DataRelation WsParamLIstWsParamTypWplId
        {
            get { return paramListParamTypRelation; }
        }

        internal DataRelation WsParamLIstWsParamWplId
        {
            get { return paramListParamRelation; }
        }
        #endregion Get Properties

        #region Public Property

        private WorkstationTypeCollection workstationTypes = WorkstationTypeCollection.GetAll();
        /// <summary>
        /// Raised after a WS_TYPint change, once the parameters have been rebuilt (unless
        /// canceling) and the view refilled.
        /// </summary>
        public event System.EventHandler BuildOnWstypChanged = null;
        /// <summary>
        /// -1 is the "not yet loaded" marker for the two lazy properties above.
        /// </summary>
        private int lnkIdExport = -1;
        private int wplIdCncUni = -1;
        #endregion Public Property

        #region Public Function

        /// <summary>
        /// Rebuilding must come before filling, because the view rows are made from the parameter
        /// rows that BuildParameters leaves behind.
        /// </summary>
        public void CreateParameters()
        {
            BuildParameters();
            FillBsParameters();
        }

        #endregion Public Function

        #region Private Function

        void Ws_Row_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "WS_TYPint")
            {
                // While the database is canceling, the rows are being restored, so only the view
                // is refreshed and nothing is rebuilt.
                if (workstationRow.Table.Database == null || (workstationRow.Table.Database != null && workstationRow.Table.Database.Canceling == false))
                {
                    BuildParameters();
                }
                FillBsParameters();
                OnWstypChanged();
                return;
            }

            if (e.PropertyName == "WS_ID")
            {
                // Keeps each parameter row's WS_ID part of its key equal to the workstation's new
                // id.
                for(int i = 0; i < paramTable.Count; i++)
                {
                    paramTable[i].WS_ID = workstationRow.WS_ID;
                }
            }
        }

        private void OnWstypChanged()
        {
            if (BuildOnWstypChanged != null)
            {
                BuildOnWstypChanged(this, new System.EventArgs());
            }
        }

        private void WsParamLs_AfterCancel(object sender, System.EventArgs e)
        {
            FillBsParameters();
        }

        /// <summary>
        /// Discards pending edits first, so the rows and values it works from are the last accepted
        /// ones.
        /// </summary>
        private void BuildParameters()
        {
            paramTable.RejectChanges();
            int wsId = Convert.ToInt32(workstationRow.WS_ID);
            int wplId;
            string wplDsg;
            string wpmN;
            // Runs backwards so that removing row i does not shift rows that are still to be
            // checked. Example: with WS_TYP 3 allowing WPL_ID 5 and 7, a row with WPL_ID 4 is
            // removed here.
            for (int i = paramTable.Count - 1; i >= 0; i--)
            {
                DataRow[] dsr = paramTypDataTable.Select("WS_TYP = " + Convert.ToInt32(workstationRow.WS_TYP) + " AND WPL_ID = " + Convert.ToInt32(paramTable[i].WPL_ID));
                if (dsr == null || dsr.Length == 0)
                {
                    paramTable.Remove(paramTable[i]);
                }
            }
            // Continuing the example, the type table rows for WPL_ID 5 and 7 are walked. An
            // existing (wsId, 5) row gets its defaults rewritten, and a missing (wsId, 7) row is
            // created.
            DataRow[] drs = paramTypDataTable.Select("WS_TYP = " + workstationRow.WS_TYP.ToString());
            
            if (drs != null)
            {
                foreach (DataRow dr in drs)
                {
                    // The parent list row supplies the designation, the input name and the default
                    // value (WPL_VALN) for this parameter.
                    DataRow drx = dr.GetParentRow( paramListParamTypRelation );
                    wplId = Convert.ToInt32(dr["WPL_ID"]);
                    wplDsg = drx["WPL_DSG"].ToString().Trim();
                    wpmN = drx["WPL_INP"].ToTrim();
                    WSPARAM_Row wspm = paramTable.FindPrimaryKey(wsId, wplId);

                    if (wspm != null)
                    {
                        WriteWsParameteur(wspm, wplDsg, drx["WPL_VALN"], workstationRow.WS_TYPint, wpmN);
                        continue;
                    }
                    
                    // Defaults are written before the key columns are set and the row is added to
                    // the table.
                    WSPARAM_Row wsp= new WSPARAM_Row(this.paramDataTable);
                    WriteWsParameteur(wsp, wplDsg, drx["WPL_VALN"], workstationRow.WS_TYPint, wpmN);
                    wsp.WS_ID = wsId;
                    wsp.WPL_ID = wplId;
                    paramTable.NewRow(wsp);
                }
            }
        }

        /// <summary>
        /// Each recognised designation uses one value column (N number, C string, D date, X flag)
        /// and sets the other three to DBNull. Designations not listed here leave the row as it is,
        /// so an existing row keeps its values.
        /// </summary>
        private void WriteWsParameteur(WSPARAM_Row wsp, string wplDsg, object wplVAln, int wsTypint, string wpmN)
        {
            /* Write Value for default
            * N C D X 
            * Nombre Chaine Date Activé/Activated
            */
            if (wplDsg == "PLM_CM_CHARGING" || wplDsg == "CNC_EXP_CUT" || wplDsg == "CNC_EXP_DIV")
            {
                if (wplVAln == DBNull.Value)
                {
                    wsp.WPM_N = 0;
                }
                else
                {
                    wsp.WPM_N = wplVAln;
                }
                wsp.WPM_C = DBNull.Value;
                wsp.WPM_D = DBNull.Value;
                wsp.WPM_X = DBNull.Value;
                // The input override wins over the list default. Example: WPL_VALN 5 with input
                // WPL_INP_CHARGING on WS_TYPint 1 stores 2.
                if (wpmN == "WPL_INP_CHARGING" && wsTypint == 1)
                {
                    wsp.WPM_N = 2;
                }
                return;
            }

            if (wplDsg == "WPL_RA_INARETRY")
            {
                wsp.WPM_N = DBNull.Value;
                if (wplVAln == DBNull.Value)
                {
                    wsp.WPM_C = "";
                }
                else
                {
                    wsp.WPM_C = wplVAln;
                }
                wsp.WPM_D = DBNull.Value;
                wsp.WPM_X = DBNull.Value;
                return;
            }

            if (wplDsg == "WPL_RA_NONIWAP")
            {
                wsp.WPM_N = DBNull.Value;
                if (wplVAln == DBNull.Value)
                {
                    wsp.WPM_C = "";
                }
                else
                {
                    wsp.WPM_C = wplVAln;
                }
                wsp.WPM_D = DBNull.Value;
                wsp.WPM_X = DBNull.Value;
                return;
            }

            if (wplDsg == "WPL_RA_NONITEMP")
            {
                wsp.WPM_N = DBNull.Value;
                if (wplVAln == DBNull.Value)
                {
                    // A missing default date becomes the current time at the moment of the
                    // rebuild.
                    wsp.WPM_D = DateTime.Now;
                }
                else
                {
                    wsp.WPM_D = wplVAln;
                }

                wsp.WPM_C = DBNull.Value;
                wsp.WPM_X = DBNull.Value;
                return;
            }

            // Here all four columns are cleared, whatever the list default holds.
            if (wplDsg == "WPL_CNC_TIMELIN")
            {
                wsp.WPM_N = DBNull.Value;
                wsp.WPM_C = DBNull.Value;
                wsp.WPM_D = DBNull.Value;
                wsp.WPM_X = DBNull.Value;
            }

        }

        private void FillBsParameters()
        {
            // The list is rebuilt completely, so any view rows held by callers are no longer part
            // of it.
            this.Clear();
            for (int i = 0; i < paramTable.Count; i++)
            {
                DataRow dr = paramTable[i].DataRow.GetParentRow(paramListParamRelation);
                
                // Only parameters whose list entry has no WPL_INP are shown. Rows tied to an input
                // still exist in the table but get no view row.
                if (dr["WPL_INP"] == DBNull.Value || dr["WPL_INP"] == null)
                {
                    WsParamView_Row wspr = new WsParamView_Row(this, paramTable[i], dr);
                    this.Add(wspr);
                    continue;
                }
            }

            // When export linking is on and a CNC_UNI entry exists, every parameter row with that
            // WPL_ID gets WPM_N = 1 on each fill, whatever was stored before.
            if (this.LnkIdExport > 0 && this.WplIdCncUni > 0)
            {
                System.Data.DataRow[] drs = this.paramTable.SelectDataRows("WPL_ID = " + this.WplIdCncUni.ToString());
                for (int i = 0; i < drs.Length; i++)
                {
                    WSPARAM_Row wsParExport = drs[i].ToSpRow<WSPARAM_Row>();
                    if (wsParExport != null)
                    {
                        wsParExport.WPM_N = 1;
                    }
                }
            }

        }
        #endregion Private Function
        /// <summary>
        /// Disposes only the DataSet it created and drops references to the tables; the
        /// PropertyChanged and AfterCancel handlers are detached.
        /// </summary>
        public void Dispose() 
        {
            if (this.dataSet != null)
            {
                this.dataSet.Dispose();
                this.dataSet = null;
            }

            if (this.workstationRow != null)
            {
                // Removing the handler with a newly created delegate works because delegates
                // compare equal when they have the same target and method.
                this.workstationRow.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Ws_Row_PropertyChanged);
            }
            if (this.paramTable != null)
            {
                this.paramTable.AfterCancel -= new System.EventHandler(WsParamLs_AfterCancel);
            }
            this.paramTable = null;
            if (this.paramDataTable != null)
            {
                this.paramDataTable = null;
            }

            if (this.paramListParamTypRelation != null)
            {
                this.paramListParamTypRelation = null;
            }

            this.paramListDataTable = null;
            this.paramTypDataTable = null;
            this.paramEnumDataTable = null;
        }

        /// <summary>
        /// Compares the trimmed, upper-cased names and returns the first match, or null if nothing
        /// matches. The argument itself must not be null, since it is trimmed.
        /// </summary>
        public WsParamView_Row FindByNam(string nam)
        {
            WsParamView_Row wsParamView_Row = null;
            foreach (WsParamView_Row wpr in this )
            {
                if (wpr.Nam.Trim().ToUpperInvariant() == nam.Trim().ToUpperInvariant())
                {
                    wsParamView_Row = wpr;
                    break;
                }
            }
            return wsParamView_Row;
        }

        #region PrivateVar

        private DataSet dataSet;
        private WSPARAM_Table paramTable;
        private SP_DataTable paramDataTable;
        private SP_DataTable paramListDataTable;
        private SP_DataTable paramTypDataTable;
        private SP_DataTable paramEnumDataTable;
        private DataRelation paramListParamTypRelation;
        private DataRelation paramListParamRelation;
        private Ws_Row workstationRow;

        #endregion PrivateVar
    }
}
