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
    /// Bindable view over one workstation's WSPARAM rows: only rows whose parameter-list entry has
    /// a null WPL_INP are shown, rebuilt whenever the workstation type changes or an edit is
    /// cancelled.
    /// </summary>
    public class WsParamView_Table : SortableBindingList<WsParamView_Row>
    {
        internal WsParamView_Table(Ws_Row wsRow, WSPARAM_Table wsParamTable, SP_DataTable wsParamListDataTable, SP_DataTable wsParamTypDataTable, SP_DataTable wsParamEnumDataTable)
        {
            axs = wsRow;
            axs.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Ws_Row_PropertyChanged);
            
            axj = new DataSet();
            axk = wsParamTable;
            axl = axk.GetTable();
            axk.AfterCancel += new System.EventHandler(WsParamLs_AfterCancel);
            
            axj.Tables.Add(axl);
            axm = wsParamListDataTable;
            axj.Tables.Add(axm);
            axn = wsParamTypDataTable;
            axj.Tables.Add(axn);
            axo = wsParamEnumDataTable;
            axj.Tables.Add(axo);

            // Both relations are keyed on WPL_ID of the parameter list; BuildParameters and
            // FillBsParameters call GetParentRow on them, so a type or parameter row whose WPL_ID
            // is absent from the list yields a null parent row.
            axp = new DataRelation("DtrWsParamLIstWsParamTyp", axm.Columns["WPL_ID"], axn.Columns["WPL_ID"]);
            axj.Relations.Add(axp);
            axq = new DataRelation("DtrWsParamLIstWsParam", axm.Columns["WPL_ID"], axl.Columns["WPL_ID"]);
            axj.Relations.Add(axq);

            // Runs only after the relations exist, since filling walks axq to find each row's list
            // entry.
            this.FillBsParameters();
        }

        public Ws_Row WsRow
        {
            get { return axs; }
        }

        public WSPARAM_Table WsParamTable
        {
            get { return axk; }
        }
        public int LnkIdExport
        {
            get

            {
                // -1 marks "not read yet"; the setting is fetched once and cached, so later
                // changes to it are not seen by this instance.
                if (this.axt == -1)
                {
                    this.axt = NormeLin.Base.Param.Param_Factory.ValeurParam(ValvoNia.Base.CurrentCompany.ID, "PLM_LNKID_EXPORT", 0, null, null).ToInt32();
                    // A positive link id is forced to 0 when PLM_LNKID_EXPORT_OFF equals 1, so
                    // callers treat 0 as "export link disabled".
                    if (this.axt > 0 && NormeLin.Base.Param.Param_Factory.ValeurParam("PLM_LNKID_EXPORT_OFF", 0).ToInt32() == 1)
                    {
                        this.axt = 0;
                    }
                }
                return this.axt;
            }
        }
        public int WplIdCncUni
        {
            get

            {
                // Stays -1 when no list row has WPL_DSG 'CNC_UNI'; the lookup is then retried on
                // every read.
                if (this.axu == -1)
                {
                    if (this.axm != null)
                    {
                        DataRow[] drx = this.axm.Select("WPL_DSG='CNC_UNI'");
                        if (drx != null)
                        {
                            if (drx.Length > 0)
                            {
                                this.axu = drx[0]["WPL_ID"].ToInt32();
                            }
                        }
                    }
                }
                return this.axu;
            }
        }

        #region Get Properties

        internal SP_DataTable WsParamDataTable
        {
            get { return axl; }
        }

        internal SP_DataTable WsParamListDataTable
        {
            get { return axm; }
        }

        internal SP_DataTable WsParamTypDataTable
        {
            get { return axn; }
        }

        internal SP_DataTable WsParamEnumDataTable
        {
            get { return axo; }
        }

        internal DataRelation WsParamLIstWsParamTypWplId
        {
            get { return axp; }
        }

        internal DataRelation WsParamLIstWsParamWplId
        {
            get { return axq; }
        }
        #endregion Get Properties

        #region Public Property

        private WorkstationTypeCollection axr = WorkstationTypeCollection.GetAll();
        public event System.EventHandler BuildOnWstypChanged = null;
        private int axt = -1;
        private int axu = -1;
        #endregion Public Property

        #region Public Function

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
                // During a cancel the parameters are not rebuilt, because the cancel restores
                // them; the view is still refilled and listeners still notified.
                if (axs.Table.Database == null || (axs.Table.Database != null && axs.Table.Database.Canceling == false))
                {
                    BuildParameters();
                }
                FillBsParameters();
                OnWstypChanged();
                return;
            }

            if (e.PropertyName == "WS_ID")
            {
                // Keeps the WS_ID of every existing parameter row in step with the workstation's
                // new id.
                for(int i = 0; i < axk.Count; i++)
                {
                    axk[i].WS_ID = axs.WS_ID;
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

        private void BuildParameters()
        {
            // Pending edits are discarded first, so rows added by an earlier type change are
            // dropped before the set for the current type is built.
            axk.RejectChanges();
            int wsId = Convert.ToInt32(axs.WS_ID);
            int wplId;
            string wplDsg;
            string wpmN;
            // Walks backwards because rows are removed while iterating; a row stays only if the
            // type table pairs its WPL_ID with the current WS_TYP.
            for (int i = axk.Count - 1; i >= 0; i--)
            {
                DataRow[] dsr = axn.Select("WS_TYP = " + Convert.ToInt32(axs.WS_TYP) + " AND WPL_ID = " + Convert.ToInt32(axk[i].WPL_ID));
                if (dsr == null || dsr.Length == 0)
                {
                    axk.Remove(axk[i]);
                }
            }
            DataRow[] drs = axn.Select("WS_TYP = " + axs.WS_TYP.ToString());
            
            if (drs != null)
            {
                foreach (DataRow dr in drs)
                {
                    DataRow drx = dr.GetParentRow( axp );
                    wplId = Convert.ToInt32(dr["WPL_ID"]);
                    wplDsg = drx["WPL_DSG"].ToString().Trim();
                    wpmN = drx["WPL_INP"].ToTrim();
                    // Rows already present keep their keys but have their default values written
                    // again; missing ones are created for this workstation and parameter.
                    WSPARAM_Row wspm = axk.FindPrimaryKey(wsId, wplId);

                    if (wspm != null)
                    {
                        WriteWsParameteur(wspm, wplDsg, drx["WPL_VALN"], axs.WS_TYPint, wpmN);
                        continue;
                    }
                    
                    WSPARAM_Row wsp= new WSPARAM_Row(this.axl);
                    WriteWsParameteur(wsp, wplDsg, drx["WPL_VALN"], axs.WS_TYPint, wpmN);
                    wsp.WS_ID = wsId;
                    wsp.WPL_ID = wplId;
                    axk.NewRow(wsp);
                }
            }
        }

        /// <summary>
        /// Writes the default into the single value column matching the parameter's kind and clears
        /// the others; designations not listed here are left untouched.
        /// </summary>
        private void WriteWsParameteur(WSPARAM_Row wsp, string wplDsg, object wplVAln, int wsTypint, string wpmN)
        {
            /* Write Value for default
            * N C D X 
            * Nombre Chaine Date Activé/Activated
            */
            if (wplDsg == "PLM_CM_CHARGING" || wplDsg == "CNC_EXP_CUT" || wplDsg == "CNC_EXP_DIV")
            {
                // A missing default becomes 0 for these numeric parameters.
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
                // For workstation type 1 the charging input overrides the default with 2.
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
                    // Without a default the date parameter takes the current local time at build.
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

            // This parameter carries no value, so every column is cleared.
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
            // Rebuilds the whole view from the table, so view rows are never kept across a
            // rebuild.
            this.Clear();
            for (int i = 0; i < axk.Count; i++)
            {
                DataRow dr = axk[i].DataRow.GetParentRow(axq);
                
                // Only parameters with no WPL_INP are shown; those with an input designation stay
                // in the table but are hidden.
                if (dr["WPL_INP"] == DBNull.Value || dr["WPL_INP"] == null)
                {
                    WsParamView_Row wspr = new WsParamView_Row(this, axk[i], dr);
                    this.Add(wspr);
                    continue;
                }
            }

            // When an export link is active, every CNC_UNI parameter row is set to 1 on each fill,
            // overriding whatever default or user value it held.
            if (this.LnkIdExport > 0 && this.WplIdCncUni > 0)
            {
                System.Data.DataRow[] drs = this.axk.SelectDataRows("WPL_ID = " + this.WplIdCncUni.ToString());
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
            if (this.axj != null)
            {
                this.axj.Dispose();
                this.axj = null;
            }

            if (this.axs != null)
            {
                this.axs.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Ws_Row_PropertyChanged);
            }
            if (this.axk != null)
            {
                this.axk.AfterCancel -= new System.EventHandler(WsParamLs_AfterCancel);
            }
            this.axk = null;
            if (this.axl != null)
            {
                this.axl = null;
            }

            if (this.axp != null)
            {
                this.axp = null;
            }

            this.axm = null;
            this.axn = null;
            this.axo = null;
        }

        public WsParamView_Row FindByNam(string nam)
        {
            WsParamView_Row wsParamView_Row = null;
            foreach (WsParamView_Row wpr in this )
            {
                // Comparison ignores surrounding spaces and case; the first match wins and null is
                // returned when none matches.
                if (wpr.Nam.Trim().ToUpperInvariant() == nam.Trim().ToUpperInvariant())
                {
                    wsParamView_Row = wpr;
                    break;
                }
            }
            return wsParamView_Row;
        }

        #region PrivateVar

        private DataSet axj;
        private WSPARAM_Table axk;
        private SP_DataTable axl;
        private SP_DataTable axm;
        private SP_DataTable axn;
        private SP_DataTable axo;
        private DataRelation axp;
        private DataRelation axq;
        private Ws_Row axs;

        #endregion PrivateVar
    }
}
