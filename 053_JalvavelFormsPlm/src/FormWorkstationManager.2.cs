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
using NormeLin.Plm.WsPaintingSystem;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsLink;
using NormeLin.Plm.WsBench;
using NormeLin.Plm.Trad_Ws_Alr;
using NormeLin.Plm.WsUnloadingZone;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsParamParamset;
using NormeLin.Plm.WsTableParamset;
using NormeLin.Plm.WsParamView;
using NormeLin.Plm.WsWeldingTime;
using NormeLin.Plm.WsParam_Profile;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        /// <summary>
        /// Loads an existing workstation: Key1 is the company id and Key2 the workstation id, and
        /// both must parse as integers or Convert.ToInt32 throws.
        /// </summary>
        protected override void Open(string Key1, string Key2)
        {

            fyu = Convert.ToInt32(Key1);

            base.Open(Key1, Key2);

            // Detach the handler from the previously shown row before the row is replaced, so
            // events from the old row no longer reach this manager.
            if (fxy != null)
            {
                if (fxy.WsRow != null)
                {
                    fxy.WsRow.PropertyChanged -= new PropertyChangedEventHandler(OnWsRowPropertyChanged);
                }
            }

            if (fxx == null)
            {
                // With no preloaded view list, query by company and workstation and take the first
                // row; an empty result throws on the index.
                fxw = WorkstationViewFactory.GetByCpyIdAndWsId(fyu, Convert.ToInt32(Key2));
                fxy = fxw[0];
            }
            else
            {
                fxw = fxx;
                // With a preloaded list, search it instead of querying again.
                fxy = fxw.FindByWsId(Convert.ToInt32(Key2));
            }

            // The lock key is the workstation id, so two users cannot edit the same workstation at
            // once.
            LockStandard.Key = Lock.LockKey.Key(fxy.WsRow.WS_ID.ToString());

            fyq = fxy.WsRow.WS_ID.ToString();

            fyg = WsBench_Factory.GetByWsId(fyq.ToInt32(0));
            fya = WsUnloadingZone_Factory.GetByWS_ID(fyq.ToInt32(0));
            fxz = WsCutParamset_Factory.GetByWS_ID(fyq.ToInt32(0));
            fyb = WsHoleParamset_Factory.GetByWS_ID(fyq.ToInt32(0));
            fyc = WsParamParamset_Factory.GetByWsId(fyq.ToInt32(0));
            fyd = WsTreatmentCnw_Factory.GetByWsIdWithoutPrimaryKey(fyq.ToInt32(0));
            fye = WsPaintingCnw_Factory.GetByWsIdWithoutPrimaryKey(fyq.ToInt32(0));
            fyf = WsWeldingTime_Factory.GetByWsId(fyq.ToInt32(0));
            fym = Trad_Ws_Alr_Factory.GetByWS_ID(fyq.ToInt32(0));
            fza = WsParam_Profile_Factory.GetByWsId(fxy.WS_ID.ToInt32(-1));
            fyh = WsLink_Factory.GetByWsId(fxy.WS_ID.ToInt32(-1));

            fyn = WsParamView_Factory.GetByWsId(fxy.WsRow);
            this.Form.wsParamViewRow = fyn;

            // Telsazo machines show an extra panel, and show the IP panel only when the stored
            // address is longer than 8 characters.
            if (fxy.WsRow.WS_BRAND.ToEnumType<WorkstationBrand>() == WorkstationBrand.Telsazo)
            {
                if (fxy.WsRow.WS_IP_ADDRESS.ToString().Length > 8) this.Form.pnlTelsazoIp.Visible = true;
            }
            if (fxy.WsRow.WS_BRAND.ToEnumType<WorkstationBrand>() == WorkstationBrand.Telsazo) this.Form.pnlTelsazo.Visible = true;
            
            // The in-use check is skipped for users where IsUserSelbeRel is set.
            if (!CurrentUser.IsUserSelbeRel)
                fzl = Ws_Factory.WsAlreadyUse(fxy.WS_ID.ToInt32(-1));
        
        }

        /// <summary>
        /// Creates a new workstation for company Key1 named Nom; the form mode decides its WsType,
        /// and None is used when no mode matches.
        /// </summary>
        protected override void New(string Key1, string Nom)
        {
            fyu = Convert.ToInt32(Key1);

            base.New(Key1, Nom);

            if (fxx == null)
            {
                fxw = WorkstationViewFactory.GetByCpyIdAndWsId(fyu, -1);
            }
            else
            {
                fxw = fxx;
            }

            WsType MyType = WsType.None;
            if (fyv == FormWorkstationMode.Stock)
            {
                MyType = WsType.UnKnown;
            }
            else if (fyv == FormWorkstationMode.Site)
            {
                MyType = WsType.SpType;
            }
            else if (fyv == FormWorkstationMode.Departement)
            {
                MyType = WsType.ZalviTroType;
            }
            fxy = fxw.AddNew(Nom, MyType);

            // -1 stands for the unsaved workstation, so each factory returns an empty set ready
            // for new rows.
            fyq = "-1";
            fyg = WsBench_Factory.GetByWsId(-1);
            fya = WsUnloadingZone_Factory.GetByWS_ID(-1);
            fxz = WsCutParamset_Factory.GetByWS_ID(-1);
            fyb = WsHoleParamset_Factory.GetByWS_ID(-1);
            fyc = WsParamParamset_Factory.GetByWsId(-1);
            fyd = WsTreatmentCnw_Factory.GetByWsIdWithoutPrimaryKey(-1);
            fye = WsPaintingCnw_Factory.GetByWsIdWithoutPrimaryKey(-1);
            fyf = WsWeldingTime_Factory.GetByWsId(-1);
            fym = Trad_Ws_Alr_Factory.GetByWS_ID(-1);
            fza = WsParam_Profile_Factory.GetByWsId(-1);
            fyh = WsLink_Factory.GetByWsId(-1);
            fyn = WsParamView_Factory.GetByWsId(fxy.WsRow);

            // A new workstation has no stored parameters, so they are created here before the form
            // binds them.
            fyn.CreateParameters();
            this.Form.wsParamViewRow = fyn;
        }
    }
}
