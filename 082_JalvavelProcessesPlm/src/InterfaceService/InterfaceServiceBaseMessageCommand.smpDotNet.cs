#pragma warning disable IDE1006

#region Namespace

namespace Jalvavel.Processes.Plm.InterfaceService
{
    #region Using

    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Xml.XPath;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Helpers;
    using ValvoNia.Base.Runtime;
    using ValvoNia.Base.Helpers.Proto;
    using ValvoNia.Base.Module;
    using ValvoNia.Base.Database;
    using ValvoNia.Base.Path;
    using ValvoNia.Base.Company;
    using ValvoNia.Base.User;
    using ValvoNia.Base.Data;
    using ValvoNia.Base.Helper;
    using NormeLin.Base.RdP_Chapitre;
    using NormeLin.Base.RdP_Outils;
    using NormeLin.Base.Exploit;
    using NormeLin.Base.Serie;
    using NormeLin.Base.Company;
    using NormeLin.Base.Material;
    using NormeLin.Base.Origine;
    using NormeLin.Base.Input_Unit;
    using NormeLin.Base.Profile;
    using NormeLin.Base.MaterialLogic;
    using NormeLin.Base.Output_Unit;
    using NormeLin.Base.ProfileLogic;
    using NormeLin.Base.Head_Type;
    using NormeLin.Base.Leg_Type;
    using NormeLin.Base.Tooling;
    using NormeLin.Base.Treatment;
    using NormeLin.Base.Treatment_Tooling;
    using NormeLin.Base.Painting_Tooling;
    using NormeLin.Base.Tool_Type;
    using NormeLin.Base.Origin_Parent;
    using NormeLin.Base.Corres_Treat_Tail;
    using NormeLin.Base.Corres_Treat_Tail_Begin;
    using NormeLin.Base.Index;
    using NormeLin.Plm.MatAlm;
    using NormeLin.Plm.DEP;
    using NormeLin.Plm.DET;
    using NormeLin.Plm.Emp_Indic;
    using NormeLin.Plm.Time_Cpt_Spe;
    using NormeLin.Plm.Time_Cpt_Standard;
    using NormeLin.Plm.MachStopage;
    using NormeLin.Plm.MachUse;
    using NormeLin.Plm.MachUseShift;
    using NormeLin.Base.Set_Of_Precuts;
    using NormeLin.Base.Decoup_Cl;
    using NormeLin.Base.MovementsType;
    using NormeLin.Base.MovementsTypeLogic;
    using NormeLin.Plm.MebChanges;
    using NormeLin.Base.Speed_Order;
    using NormeLin.Plm.Decoup;
    using NormeLin.Plm.Mec;
    using NormeLin.Plm.MecParam;
    using NormeLin.Plm.MEF;
    using NormeLin.Plm.MefDatePrev;
    using NormeLin.Plm.MefEmpDate;
    using NormeLin.Plm.PositionAffectMef;
    using NormeLin.Plm.Mef_In_Work;
    using NormeLin.Plm.MefParam;
    using NormeLin.Plm.MefPartTimeLogic;
    using NormeLin.Plm.MefRealized;
    using NormeLin.Plm.plm_MEBMES_Mac;
    using NormeLin.Plm.plm_MEBMES_Mef;
    using NormeLin.Plm.plm_MEBMES_Mef_Change;
    using NormeLin.Plm.plm_MEBMES_Mef_Detail;
    using NormeLin.Plm.plm_MEBMES_Mef_Labor_time_real_Detail;
    using NormeLin.Plm.plm_MEBMES_Mef_Macs;
    using NormeLin.Plm.plm_MEBMES_Mef_Ordo;
    using NormeLin.Plm.plm_MEBMES_Mef_precuts;
    using NormeLin.Plm.plm_MEBMES_Mef_precuts_emp_ope;
    using NormeLin.Plm.plm_MEBMES_Mef_Real;
    using NormeLin.Plm.plm_MEBMES_Mef_Treated;
    using NormeLin.Plm.MecShift;
    using NormeLin.Plm.MecShiftLogic;
    using NormeLin.Plm.MebStopage;
    using NormeLin.Plm.EmpAssociation;
    using NormeLin.Plm.Cnd_Deb_Arr;
    using NormeLin.Plm.Cod_Arret;
    using NormeLin.Plm.Max_EMP_Mef;
    using NormeLin.Plm.Ordo_Byscrap;
    using NormeLin.Plm.OrdoParam;
    using NormeLin.Plm.Orphelines;
    using NormeLin.Plm.Outil_used;
    using NormeLin.Plm.Orphelines_Bak;
    using NormeLin.Plm.Orphelines_Pb;
    using NormeLin.Plm.Par_Ordo;
    using NormeLin.Plm.Parts;
    using NormeLin.Plm.Pieces;
    using NormeLin.Plm.Mach_Param;
    using NormeLin.Plm.varOrdoAssignment;
    using NormeLin.Plm.NomMec;
    using NormeLin.Plm.Pmomec;
    using NormeLin.Plm.Poste_Mec;
    using NormeLin.Plm.LOR;
    using NormeLin.Plm.Env_Ind_Prod;
    using NormeLin.Plm.ApCalcTime;
    using NormeLin.Plm.CodeReject;
    using NormeLin.Plm.OrfAffectMec;
    using NormeLin.Plm.Sequence_Mef;
    using NormeLin.Plm.FMA_Mef_Param;
    using NormeLin.Plm.WsCutParamset;
    using NormeLin.Plm.FMA_A0_WS_Param;
    using NormeLin.Plm.FMA_A0_Conditionnement;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.WSPARAM;
    using NormeLin.Plm.WsList;
    using NormeLin.Plm.XmlMef;
    using NormeLin.Plm.XmlMefDetail;
    using NormeLin.Plm.XmlMefRouting;
    using NormeLin.Plm.WsSubMef;
    using NormeLin.Plm.WsSubMefParam;
    using ValvoNia.Base.Collections;
    using NormeLin.Base.NbDecimales;
    using NormeLin.Base.P_formule;
    using NormeLin.Base.ParamCalculated;
    using NormeLin.Base.P_arrondis;
    using NormeLin.Base.P_AffectMQP;
    using NormeLin.Base.P_frequency;
    using NormeLin.Base.Entity_Type;
    using NormeLin.Base.P_TypeSup;
    using NormeLin.Base.P_NomParaCaculatedUsed;
    using ValvoNia.Base.Enums;
    using NormeLin.Plm.AutoTimeCalculation;
    using NormeLin.Base.Description;
    using NormeLin.Plm.FMA_Orfaffectmec_Param;
    using NormeLin.Plm.pmr_0_base_cellule;
    using NormeLin.Plm.pmr_0_ligne_cellule;
    using NormeLin.Plm.pmr_1_parm_base;
    using NormeLin.Plm.pmr_2_ui0_param;
    using NormeLin.Plm.pmr_3_ui1_param;
    using NormeLin.Plm.pmr_4_ui2_param;
    using NormeLin.Plm.pmr_5_ui3_param;
    using NormeLin.Plm.pmr_6_constantes;
    using NormeLin.Plm.pmr_7_module_orfaffectmec;
    using NormeLin.Plm.pmr_8_module_mef;
    using NormeLin.Plm.pmr_9_module_ws;
    using NormeLin.Plm.pmr_10_module_wspar;
    using NormeLin.Plm.pmr_11_module_pmomec;
    using NormeLin.Plm.pmr_12_module_sousmef_finition;
    using NormeLin.Plm.pmr_13_module_sousmef_traitement;
    using NormeLin.Plm.pmr_14_module_sousmef_ultime;
    using NormeLin.Plm.pmr_15_niveau_0_ultime;
    using NormeLin.Plm.pmr_16_niveau_1_ultime;
    using NormeLin.Plm.pmr_17_module_souspartie_ultime;
    using NormeLin.Plm.pmr_18_module_ordo;
    using NormeLin.Plm.pmr_19_module_panier;
    using NormeLin.Plm.pmr_20_temps_calcules;
    using NormeLin.Plm.pmr_21_temps_valides;
    using NormeLin.Plm.pmr_22_module_panier_finition;
    using NormeLin.Plm.pmr_23_module_panier_traitement;
    using NormeLin.Plm.pmr_24_mode_calcul;
    using NormeLin.Plm.pmr_25_programme;
    using NormeLin.Plm.pmr_0_comptage_programme;
    using NormeLin.Plm.Nbr_piece_par_prog;
    using NormeLin.Plm.COO_Param;
    using NormeLin.Plm.PCR_Param;
    using System.Xml.Serialization;
    using Jalvavel.Processes.Plm.Cnc.Helper.Serialization;
    using ValvoNia.Services.Cad.Helper.Step;
    using NormeLin.Base.Corres_Treat_Emp;
    using NormeLin.Base.Corres_Paint_Emp;
    using NormeLin.Base.Quality;
    using NormeLin.Plm.EmpOptions;
    using NormeLin.Plm.Repetition_Program;
    using NormeLin.Plm.InterfaceLogs;
    using NormeLin.Plm.InterfaceLogsLogic;
    using NormeLin.Plm.InterfaceTasks;
    using NormeLin.Plm.InterfaceQueue;
    using ValvoNia.Services.Cad;
    using ValvoNia.Services.Cad.Headers;
    using ValvoNia.UI.Graphite;
    using Jalvavel.Processes.Plm.Nesting;
    using NormeLin.Base.ssTypes;
    using Jalvavel.Processes.Plm.Cad.Helper;
    using Jalvavel.Processes.Plm.Cad.Def_Param;
    using NormeLin.Base.Procedure;
    using NormeLin.Base.PSBase;
    using NormeLin.Base.PSVariable;
    using ValvoNia.Base;
    using ValvoNia.Cn.Queue.Enqueue;
    using XmlSerialization = ValvoNia.Base.Helpers.XmlSerialization;

    #endregion
    /// <summary>BaseMessageCommand.S</summary>
    public class InterfaceServiceBaseMessageCommand : BaseMessageCommand.BaseMessageCommand
    {
        #region Constructors

        /// <summary>类别： InterfaceServiceBaseMessageCommand - 结构</summary>
        public InterfaceServiceBaseMessageCommand() : base()
        { }

        #endregion
    

        #region Function - RegisterCommunicationConsumer

        /// <summary>
        /// 为通信进程消费者在指定的工作站上注册服务。
        /// </summary>
        /// <param name="wsId">工作站编号。</param>
        /// <param name="tryActivateCncService">是否尝试激活通信服务。</param>
        /// <returns>成功返回 True，否则返回 False。</returns>
        internal bool RegisterCommunicationConsumer(int wsId, bool tryActivateCncService = true)
        {
            // The category fixes which kind of consumer is registered for the workstation. Other
            // command classes call the same base method with their own category.
            return this.RegisterCommunicationConsumer(Jalvavel.RabbitMQ.Config.MessageCommandCategory.InterfaceService, wsId, tryActivateCncService);
        }

        #endregion

    }
}

#endregion
