/*
 * Loads the workstation being edited into the manager, either an existing one (Open) or a new one
 * (New). Open parses the company id, runs the base open, detaches the change handler from the
 * previous row, then takes the workstation from a table fetched by company and id or from a table
 * supplied in m_workstationTableEnter. Each related table is then loaded by that workstation's id,
 * and the parameter view table is handed to the form. New follows the same path but adds a row
 * whose type depends on the form mode, and loads every related table with -1.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NormeLin.Plm.WorkstationView;
using Jalvavel.Forms.Data;
using NormeLin.Plm.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using ValvoNia.Base.WorkstationType;
using NormeLin.Plm.WsPaintingCnw;
using NormeLin.Plm.WsTreatmentCnw;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsLink;
using NormeLin.Plm.WsBench;
using NormeLin.Plm.Trad_Ws_Alr;
using NormeLin.Plm.WsUnloadingZone;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsParamParamset;
using NormeLin.Plm.WsParamView;
using NormeLin.Plm.WsWeldingTime;
using NormeLin.Plm.WsParam_Profile;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        protected override void Open(string Key1, string Key2)
        {

            // Convert.ToInt32 throws on text that is not a number. The company id is stored before
            // base.Open runs.
            m_companyId = Convert.ToInt32(Key1);

            base.Open(Key1, Key2);

            if (m_currentWorkstation != null)
            {
                if (m_currentWorkstation.WsRow != null)
                {
                    // Removes the handler from the row that is about to be replaced. This method
                    // does not attach it again.
                    m_currentWorkstation.WsRow.PropertyChanged -= new PropertyChangedEventHandler(databindingWork_PropertyChanged);
                }
            }

            if (m_workstationTableEnter == null)
            {
                // Takes the first row of the query result, so it relies on the query returning at
                // least one row.
                m_workstationTable = WorkstationViewFactory.GetByCpyIdAndWsId(m_companyId, Convert.ToInt32(Key2));
                m_currentWorkstation = m_workstationTable[0];
            }
            else
            {
                m_workstationTable = m_workstationTableEnter;
                // A supplied table is searched by id instead of being queried again.
                m_currentWorkstation = m_workstationTable.FindByWsId(Convert.ToInt32(Key2));
            }

            // The edit lock is keyed on the workstation id as text.
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(m_currentWorkstation.WsRow.WS_ID.ToString());

            m_wsIdText = m_currentWorkstation.WsRow.WS_ID.ToString();

            // These loads parse m_wsIdText and fall back to 0. The two loads below read WS_ID from
            // the workstation itself and fall back to -1.
            m_wsBenchTable = WsBench_Factory.GetByWsId(m_wsIdText.ToInt32(0));
            m_wsUnloadingZoneTable = WsUnloadingZone_Factory.GetByWS_ID(m_wsIdText.ToInt32(0));
            m_wsCutParamsetTable = WsCutParamset_Factory.GetByWS_ID(m_wsIdText.ToInt32(0));
            m_wsHoleParamsetTable = WsHoleParamset_Factory.GetByWS_ID(m_wsIdText.ToInt32(0));
            m_wsParamParamsetTable = WsParamParamset_Factory.GetByWsId(m_wsIdText.ToInt32(0));
            m_wsTreatmentCnwTable = WsTreatmentCnw_Factory.GetByWsIdWithoutPrimaryKey(m_wsIdText.ToInt32(0));
            m_wsPaintingCnwTable = WsPaintingCnw_Factory.GetByWsIdWithoutPrimaryKey(m_wsIdText.ToInt32(0));
            m_wsWeldingTimeTable = WsWeldingTime_Factory.GetByWsId(m_wsIdText.ToInt32(0));
            m_tradWsAlrTable = Trad_Ws_Alr_Factory.GetByWS_ID(m_wsIdText.ToInt32(0));
            m_wsParamProfileTable = WsParam_Profile_Factory.GetByWsId(m_currentWorkstation.WS_ID.ToInt32(-1));
            m_wsLinkTable = WsLink_Factory.GetByWsId(m_currentWorkstation.WS_ID.ToInt32(-1));

            // The parameter view is built from the row object rather than from an id.
            m_wsParamViewTable = WsParamView_Factory.GetByWsId(m_currentWorkstation.WsRow);
            this.Form.wsParamViewRow = m_wsParamViewTable;

            // Telsazo machines show an extra panel, and show the IP panel only when the stored
            // address is longer than 8 characters.
            if (m_currentWorkstation.WsRow.WS_BRAND.ToEnumType<WorkstationBrand>() == WorkstationBrand.Telsazo)
            {
                if (m_currentWorkstation.WsRow.WS_IP_ADDRESS.ToString().Length > 8) this.Form.pnlTelsazoIp.Visible = true;
            }
            // Both Telsazo panels are only ever set visible in this method and are never hidden
            // here.
            if (m_currentWorkstation.WsRow.WS_BRAND.ToEnumType<WorkstationBrand>() == WorkstationBrand.Telsazo) this.Form.pnlTelsazo.Visible = true;
            
            // The in-use check is skipped for users where IsUserSelbeRel is set.
            if (!CurrentUser.IsUserSelbeRel)
                m_wsAlreadyUsed = Ws_Factory.WsAlreadyUse(m_currentWorkstation.WS_ID.ToInt32(-1));
        
        }

        /// <summary>
        /// Mirrors Open for a workstation that does not exist yet. The supplied table, if any,
        /// receives the new row.
        /// </summary>
        protected override void New(string Key1, string Nom)
        {
            m_companyId = Convert.ToInt32(Key1);

            base.New(Key1, Nom);

            if (m_workstationTableEnter == null)
            {
                // Passing -1 as the workstation id fetches a table for the company that AddNew
                // below can add to.
                m_workstationTable = WorkstationViewFactory.GetByCpyIdAndWsId(m_companyId, -1);
            }
            else
            {
                m_workstationTable = m_workstationTableEnter;
            }

            // The type stays None when the form mode is none of the three handled modes.
            WsType MyType = WsType.None;
            if (m_formMode == FormWorkstationMode.Stock)
            {
                MyType = WsType.Unknown;
            }
            else if (m_formMode == FormWorkstationMode.Site)
            {
                MyType = WsType.SpType;
            }
            else if (m_formMode == FormWorkstationMode.Departement)
            {
                MyType = WsType.ZalviTroType;
            }
            // The new row gets the name passed in as Nom and the type chosen above.
            m_currentWorkstation = m_workstationTable.AddNew(Nom, MyType);

            // The new row has no stored id yet. Every related table is therefore queried with -1,
            // and m_wsIdText holds the same value as text.
            m_wsIdText = "-1";
            m_wsBenchTable = WsBench_Factory.GetByWsId(-1);
            m_wsUnloadingZoneTable = WsUnloadingZone_Factory.GetByWS_ID(-1);
            m_wsCutParamsetTable = WsCutParamset_Factory.GetByWS_ID(-1);
            m_wsHoleParamsetTable = WsHoleParamset_Factory.GetByWS_ID(-1);
            m_wsParamParamsetTable = WsParamParamset_Factory.GetByWsId(-1);
            m_wsTreatmentCnwTable = WsTreatmentCnw_Factory.GetByWsIdWithoutPrimaryKey(-1);
            m_wsPaintingCnwTable = WsPaintingCnw_Factory.GetByWsIdWithoutPrimaryKey(-1);
            m_wsWeldingTimeTable = WsWeldingTime_Factory.GetByWsId(-1);
            m_tradWsAlrTable = Trad_Ws_Alr_Factory.GetByWS_ID(-1);
            m_wsParamProfileTable = WsParam_Profile_Factory.GetByWsId(-1);
            m_wsLinkTable = WsLink_Factory.GetByWsId(-1);
            m_wsParamViewTable = WsParamView_Factory.GetByWsId(m_currentWorkstation.WsRow);

            // Only New calls CreateParameters, which fills the parameter view for the new row.
            // Open uses the parameters already loaded.
            m_wsParamViewTable.CreateParameters();
            this.Form.wsParamViewRow = m_wsParamViewTable;
        }
    }
}
