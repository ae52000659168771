/*
 * Reads workstation definitions from the data layer and returns them as API model workstations in
 * the process result. OnRun stores the run parameters and then takes one read path based on the
 * arguments: a list for an employee or company, a single workstation by id, access rights for a
 * workstation the caller supplied, or a company's workstations in handling. The two list readers
 * skip six workstation types and convert each remaining row through ToModelWorkstation, which
 * loads the row image or a default icon for the type. ReadRightAccess fills the feedback and
 * operation rights and climbs parent workstations when no direct rule exists. OnRun must set
 * runParam before any helper runs; the rights table and type collection load on first use and are
 * then reused by this instance.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin.Plm.EmpWs;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsActivity;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Enums;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using ModelWorkstation = Jalvavel.Processes.Api.Model.Workstation;
using ModelWorkstationList = Jalvavel.Processes.Api.Model.WorkstationList;
using ModelWsType = ValvoNia.Base.WorkstationType.WsType;
using ModelWsBrand = Jalvavel.Processes.Api.Model.Enums.WorkstationBrand;
using DALBrand = NormeLin.Plm.Enums.WorkstationBrand;

namespace Jalvavel.Processes.Plm.Workstation
{
    /// <summary>
    /// Calcul de la définition des workstations
    /// </summary>
    internal class WorkstationReader : ApplicationProcess<WorkstationReaderArgs, WorkstationReaderResult>
    {
        /// <summary>
        /// Paramètres reçu à l'execution
        /// </summary>
        private RunParam<WorkstationReaderArgs, WorkstationReaderResult> runParam;
        /// <summary>
        /// Right access for the employee
        /// </summary>
        private EmpWs_Table empWsRights;
        /// <summary>
        /// WsType Collection
        /// </summary>
        private WorkstationTypeCollection wsTypes;

        #region Properties

        /// <summary>Process Name
        /// </summary>
        public override string Name => global::abc.lch(44143);

        /// <summary>Process Text
        /// </summary>
        public override string Text => global::abc.lch(44145);

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public WorkstationReader()
        {
            TradStatus = false;
        }

        #endregion

        #region Methods

        #region Method
        /// <summary>
        /// Initialisation des valeurs sur le process parent
        /// </summary>
        private void InitializeValues()
        {
            // Resets the processed counter on the parent process at the start of each run; nothing
            // in this class increments it afterwards.
            NbProcessed = 0;
        }

        /// <summary>
        /// Lit une workstation à partir de son Id
        /// </summary>
        /// <param name="idWs">Id de la workstation</param>
        /// <returns>Workstation</returns>
        private ModelWorkstation ReadWorkstation(int idWs)
        {
            // The factory returns a table; the null-conditional call below covers a null table,
            // and only the first row is used.
            var wss = Ws_Factory.GetById(idWs, runParam.Args.CnxObject);

            Ws_Row wsRow = wss?.GetFirst();
            if (wsRow != null)
            {
                // This mapping leaves out the image, company name, EmpId and IsHandlingLoadingWs
                // that ToModelWorkstation fills. Brand and type are parsed with Undefined passed
                // as the default value.
                return new ModelWorkstation
                {
                    Id = wsRow.WS_ID.ToInt32(),
                    Name = wsRow.WS_NAM.ToTrim(),
                    Description = wsRow.WS_DES.ToTrim(),
                    CompanyId = wsRow.CPY_ID.ToInt32(),
                    WsAlias = wsRow.WS_ALIAS.ToInt32(),
                    IpAddress = wsRow.WS_IP_ADDRESS.ToTrimNullable(),
                    Brand = ToModelBrand(wsRow.WS_BRAND.ToEnumType(DALBrand.Undefined)),
                    WsType = wsRow.WS_TYP.ToEnumType(ModelWsType.Undefined),
                    CnType = wsRow.WS_TYP_CNC.ToInt32(),
                    LastFeebackCslId = wsRow.WS_FFC_ID.ToInt32(),
                    LastFeebackRawId = wsRow.WS_FFR_ID.ToInt32(),
                    LinkId = wsRow.LNK_ID.ToInt32(),
                    IsScheduleWorkstation = wsRow.WS_SCH.ToBoolean(false),
                    IsSubContractingWs = wsRow.WS_CON.ToBoolean(false),
                };
            }
            // Null when no row matches; OnRun then builds no result for this path.
            return null;
        }

        /// <summary>
        /// Lit une lis de workstations à partir de l'Id d'un employé
        /// </summary>
        /// <returns>Liste de workstation</returns>
        private ModelWorkstationList ReadEmployeeWorkstations()
        {
            var empId = runParam.Args.EmpId;
            int cpyId = runParam.Args.CpyId;
            // Stays null when the query returns nothing, so callers get null rather than an empty
            // list.
            ModelWorkstationList workstations = null;

            // lecture des ws dont l'employé est propriétaire
            NormeLin.Plm.Ws.Ws_Table wss;
            // A positive employee id reads the workstations that employee owns; otherwise the
            // whole company is read. OnRun only reaches this method when EmpId is positive or when
            // CpyId is positive and InHandling is false.
            if (empId > 0)
            {
                wss = Ws_Factory.GetByEmployeeIdAndCompanyId(empId, cpyId, runParam.Args.CnxObject, runParam.Args.WithImage, runParam.Args.WithFeedbackLastIds);
            }
            else
            {
                wss = Ws_Factory.GetByCompanyId(empId, cpyId, runParam.Args.CnxObject, runParam.Args.WithImage, runParam.Args.WithFeedbackLastIds);
            }

            if (wss != null && wss.Count > 0)
            {
                workstations = new ModelWorkstationList();
                foreach (Ws_Row wsRow in wss)
                {
                    // Parsed without an explicit default here, while the model's WsType property
                    // is parsed again later with Undefined as the default.
                    ModelWsType wsType = wsRow.WS_TYP.ToEnumType<ModelWsType>();
                    // Six types are dropped from the list: outsourcing, URL, production
                    // scheduling, machine file, undefined and handling. Only the remaining types
                    // are converted.
                    if (wsType == ModelWsType.OutsourcingWorkstation)
                    {
                        continue;
                    }

                    if (wsType == ModelWsType.Url)
                    {
                        continue;
                    }

                    if (wsType == ModelWsType.ProductionSchedulingWorkstation)
                    {
                        continue;
                    }

                    if (wsType == ModelWsType.MachineFile)
                    {
                        continue;
                    }

                    if (wsType == ModelWsType.Undefined)
                    {
                        continue;
                    }

                    if (wsType == ModelWsType.Handling)
                    {
                        continue;
                    }

                    // Rights are read after conversion so that ws.Id is available for the lookup.
                    ModelWorkstation ws = this.ToModelWorkstation(empId, wsType, wsRow);
                    this.ReadRightAccess(ws, empId);
                    workstations.Add(ws);
                }

                // lecture de la dernière action
                if (this.runParam.Args.WithLastActivity)
                {
                    // The ids of the kept workstations go into a HashSet, which removes duplicates
                    // before the last-activity query.
                    var wdic = WsActivity_Factory.GetLastWorkstationActivity(new HashSet<int>(workstations.Select(ws => ws.Id)), runParam.Args.CnxObject);
                    if (wdic != null && wdic.Count > 0)
                    {
                        foreach (var wid in wdic)
                        {
                            // Blank activity values are skipped, so the entry keeps whatever
                            // LastWorkstationActivity it already had. Each other value is written
                            // to the list entry that the dictionary key addresses.
                            if (!string.IsNullOrWhiteSpace(wid.Value))
                            {
                                workstations[wid.Key].LastWorkstationActivity = wid.Value;
                            }
                        }
                    }
                }
            }

            return workstations;
        }

        /// <summary>
        /// Recupere la liste des Wss en traitement
        /// </summary>
        /// <returns></returns>
        private ModelWorkstationList ReadWorkstationsInHandling()
        {
            int cpyId = runParam.Args.CpyId;
            // A company id of zero or less is rejected before any query runs.
            if (cpyId <= 0)
            {
                throw new ArgumentOutOfRangeException(global::abc.lch(44035));
            }
            ModelWorkstationList workstations = null;

            // Unlike the other factory calls in this class, no connection object is passed here.
            var wss = Ws_Factory.GetWsInHandling(cpyId, false);
            if (wss != null && wss.Count > 0)
            {
                workstations = new ModelWorkstationList();
                foreach (Ws_Row wsRow in wss)
                {
                    ModelWsType wsType = wsRow.WS_TYP.ToEnumType<ModelWsType>();
                    if (wsType == ModelWsType.OutsourcingWorkstation)
                    {
                        continue;
                    }
                    if (wsType == ModelWsType.Url)
                    {
                        continue;
                    }
                    if (wsType == ModelWsType.ProductionSchedulingWorkstation)
                    {
                        continue;
                    }
                    if (wsType == ModelWsType.MachineFile)
                    {
                        continue;
                    }
                    if (wsType == ModelWsType.Undefined)
                    {
                        continue;
                    }
                    if (wsType == ModelWsType.Handling)
                    {
                        continue;
                    }

                    // The employee id is set to -1 because these workstations are not tied to an
                    // employee, and no access rights are read for them.
                    ModelWorkstation ws = this.ToModelWorkstation(-1, wsType, wsRow);
                    workstations.Add(ws);
                }
            }

            return workstations;
        }

        /// <summary>
        /// Converti une ligne de workstation en modéle
        /// </summary>
        /// <param name="empId">Id de l'employé</param>
        /// <param name="wsType">Type de la workstation</param>
        /// <param name="wsRow">Ligne de DAL WS</param>
        /// <returns>Modele de workstation</returns>
        private ModelWorkstation ToModelWorkstation(int empId, ModelWsType wsType, Ws_Row wsRow)
        {
            // Charge l'image
            Image masterImage = wsRow.WS_IMG.ToBitmap();
            // A stored image is always used and squared to 32, even when WithImage is false. The
            // type's default icon is used only when WithImage is true and no image is stored.
            // Otherwise Image stays null.
            if (masterImage != null)
            {
                masterImage = masterImage.MakeSquare(32);
            }
            else if (this.runParam.Args.WithImage)
            {
                // Charge l'image par défaut
                if (this.wsTypes == null)
                {
                    this.wsTypes = WorkstationTypeCollection.GetAll();
                }

                // The icon comes from the type that the caller already parsed and filtered.
                masterImage = this.wsTypes.GetByWsType(wsType).Icon32.ToBitmap();
            }

            // WsType is parsed again from the row with Undefined as the default instead of taking
            // the wsType parameter.
            return new ModelWorkstation
            {
                Id = wsRow.WS_ID.ToInt32(),
                Name = wsRow.WS_NAM.ToTrim(),
                Description = wsRow.WS_DES.ToTrim(),
                CompanyId = wsRow.CPY_ID.ToInt32(),
                CompanyName = wsRow.CPY_NAM.ToTrim(),
                EmpId = empId,
                WsAlias = wsRow.WS_ALIAS.ToInt32(),
                Image = masterImage,
                IpAddress = wsRow.WS_IP_ADDRESS.ToTrimNullable(),
                Brand = ToModelBrand(wsRow.WS_BRAND.ToEnumType(DALBrand.Undefined)),
                WsType = wsRow.WS_TYP.ToEnumType(ModelWsType.Undefined),
                CnType = wsRow.WS_TYP_CNC.ToInt32(),
                LastFeebackCslId = wsRow.WS_FFC_ID.ToInt32(),
                LastFeebackRawId = wsRow.WS_FFR_ID.ToInt32(),
                LinkId = wsRow.LNK_ID.ToInt32(),
                IsHandlingLoadingWs = wsRow.WS_HANDLING_LOAD.ToBoolean(false),
                IsScheduleWorkstation = wsRow.WS_SCH.ToBoolean(false),
                IsSubContractingWs = wsRow.WS_CON.ToBoolean(false),
            };
        }

        /// <summary>
        /// Read workstation right access for an employee
        /// </summary>
        /// <param name="ws">Workstation</param>
        /// <param name="empId">Employee id</param>
        private void ReadRightAccess(ModelWorkstation ws, int empId)
        {
            // With WithAuthorisations off, nothing is read and FbkRight and OpeRight keep their
            // current values.
            if (this.runParam.Args.WithAuthorisations)
            {
                // The table loads for the empId of the first call and is reused by every later
                // call on this instance.
                if (this.empWsRights == null)
                {
                    this.empWsRights = EmpWs_Factory.GetByEmpId(empId, this.runParam.Args.CnxObject);
                }

                EmpWs_Table t = this.empWsRights;

                // An empty or null table sets no rights and skips the search through parent
                // workstations.
                if (t != null && t.Count > 0)
                {
                    // Direct rule for this employee and workstation, looked up by its (empId,
                    // wsId) key.
                    EmpWs_Row empWsRow = t.FindPrimaryKey(empId, ws.Id);
                    Ws_Row wsRow = Ws_Factory.GetById(ws.Id, this.runParam.Args.CnxObject).FirstOrDefault();

                    // si empWsRow null recherche une autorisation sur le père
                    while (empWsRow == null && !wsRow.WS_PID.IsNullOrDbNull())
                    {
                        empWsRow = EmpWs_Factory.GetByEmpIdWsId(empId, wsRow.WS_PID.ToInt32(), this.runParam.Args.CnxObject).FirstOrDefault();
                        wsRow = Ws_Factory.GetById(wsRow.WS_PID.ToInt32(), this.runParam.Args.CnxObject).FirstOrDefault();
                    }

                    // The nearest rule found, on the workstation or its closest ancestor, sets
                    // both rights; missing flags read as false.
                    if (empWsRow != null)
                    {
                        ws.FbkRight = empWsRow.EMW_FBK.ToBoolean(false);
                        ws.OpeRight = empWsRow.EMW_OPE.ToBoolean(false);
                    }
                }
            }
        }

        /// <summary>
        /// Execute le process pour la recuperation des definitions de workstations
        /// </summary>
        /// <param name="param">Parametres recu</param>
        protected override void OnRun(RunParam<WorkstationReaderArgs, WorkstationReaderResult> param)
        {
            // Args are required because every read path depends on them.
            if (param.Args == null)
            {
                throw new ArgumentNullException(global::abc.lch(44057));
            }

            // Stored first because every helper reads its arguments and connection from runParam.
            this.runParam = param;

            this.OnLog(LogEventType.Trace, this.Text + global::abc.lch(44062), string.Empty);
            base.OnStarted(ValvoNia.Base.Traduction.TradWord(global::abc.lch(44064)));

            try
            {
                // Initialisation
                this.InitializeValues();
                ModelWorkstation ws = this.runParam.Args.Workstation;
                ModelWorkstationList workstations = null;

                // teste si l'Id de l'employé est un employé un utilisateur
                if (ws == null && (this.runParam.Args.EmpId > 0 || (this.runParam.Args.CpyId > 0 && !this.runParam.Args.InHandling)))
                {
                    workstations = this.ReadEmployeeWorkstations();
                }
                else if (ws == null && this.runParam.Args.WsId > 0)
                {
                    ws = this.ReadWorkstation(this.runParam.Args.WsId);
                }
                else if (ws != null && this.runParam.Args.EmpId > 0)
                {
                    // A workstation the caller supplied is not re-read; only its rights are added,
                    // and it comes back as a single-entry list.
                    this.ReadRightAccess(ws, this.runParam.Args.EmpId);
                }
                else if (ws == null && this.runParam.Args.CpyId > 0 && this.runParam.Args.InHandling)
                {
                    workstations = this.ReadWorkstationsInHandling();
                }

                // A result is built only when something was found. A non-null list wins over the
                // single workstation.
                if ((workstations != null && workstations.Count > 0) || ws != null)
                {
                    // A Result the caller already supplied is kept as is, and nothing is written
                    // to it.
                    if (this.runParam.Result == null)
                    {
                        this.runParam.Result = new WorkstationReaderResult();
                        if (workstations != null)
                        {
                            this.runParam.Result.Workstations = workstations;
                        }
                        else
                        {
                            // A single workstation is wrapped in a one-entry list, so callers
                            // always read Workstations.
                            this.runParam.Result.Workstations = new ModelWorkstationList { ws };
                        }
                    }
                }

                // fin du process
                this.OnLog(LogEventType.Trace, this.Text + global::abc.lch(44095), string.Empty);
                // Completion is reported only after the result is set.
                base.OnCompleted(ValvoNia.Base.Traduction.TradWord(global::abc.lch(41922)));
            }
            catch (Exception ex)
            {
                // The error is logged and the process marked aborted before the bare throw, which
                // rethrows the exception with its original stack trace.
                this.OnLog(ex, global::abc.lch(41926) + this.Text + global::abc.lch(41963));

                // Gestion des exceptions
                base.OnAborted(ex);

                throw;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Transforme un élément spécifique à la couche base données dans un élément spécifique au modèle de l'API.
        /// </summary>
        /// <param name="brand">Objet spécifique à la couche DAL.</param>
        /// <returns>Objet du modèle de l'API.</returns>
        public static ModelWsBrand ToModelBrand(DALBrand brand)
        {
            // Each listed data-layer brand maps to the model brand of the same name. Undefined
            // maps to Undefined even though its case comes after default, because C# picks
            // matching cases regardless of order.
            switch (brand)
            {
                case DALBrand.AllWorkstations:
                    return ModelWsBrand.AllWorkstations;
                case DALBrand.PlanWorkstationFilter:
                    return ModelWsBrand.PlanWorkstationFilter;
                case DALBrand.WebFactorPlan:
                    return ModelWsBrand.WebFactorPlan;
                case DALBrand.WebFactorFeedback:
                    return ModelWsBrand.WebFactorFeedback;
                case DALBrand.DeviceManager:
                    return ModelWsBrand.DeviceManager;
                case DALBrand.BridgePlan:
                    return ModelWsBrand.BridgePlan;
                case DALBrand.BridgeFeedback:
                    return ModelWsBrand.BridgeFeedback;
                case DALBrand.MobilePlan:
                    return ModelWsBrand.MobilePlan;
                case DALBrand.MobileFeedback:
                    return ModelWsBrand.MobileFeedback;
                case DALBrand.EasyTaskMachine:
                    return ModelWsBrand.EasyTaskMachine;
                case DALBrand.EasyTaskPoste:
                    return ModelWsBrand.EasyTaskPoste;
                case DALBrand.EntermWorkstation:
                    return ModelWsBrand.EntermWorkstation;
                case DALBrand.MobileBridge:
                    return ModelWsBrand.MobileBridge;
                case DALBrand.ProjectPlan:
                    return ModelWsBrand.ProjectPlan;
                case DALBrand.PlanProd:
                    return ModelWsBrand.PlanProd;
                case DALBrand.PlanCombo:
                    return ModelWsBrand.PlanCombo;
                case DALBrand.GanttTargetAlert:
                    return ModelWsBrand.GanttTargetAlert;
                case DALBrand.GanttBaseLine:
                    return ModelWsBrand.GanttBaseLine;
                case DALBrand.GanttDragableBaseLine:
                    return ModelWsBrand.GanttDragableBaseLine;
                case DALBrand.GanttEndDateOnlyDraggable:
                    return ModelWsBrand.GanttEndDateOnlyDraggable;
                case DALBrand.GanttProject:
                    return ModelWsBrand.GanttProject;
                case DALBrand.PlanLot:
                    return ModelWsBrand.PlanLot;
                default:
                    // Any brand value not listed raises ArgumentOutOfRangeException, so a
                    // data-layer brand with no model counterpart makes the whole read fail.
                    throw new ArgumentOutOfRangeException(global::abc.lch(41956));
                case DALBrand.Undefined:
                    return ModelWsBrand.Undefined;
            }
        }
        #endregion
        #endregion
    }
}
