using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using static Jalvavel.Solrozo.Base.SolrozoConstants;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cn;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WsHoleParamset;

using NormeLin.Plm.WSPARAM;

using Jalvavel.Fnc;
using Jalvavel.Logic.Objects;


/// <summary>
/// Recupere les parametres d'un poste de travail
/// </summary>
namespace NormeLin.Plm.WSPARAM
{
    /// <summary>
    /// Classe permettant de recupérer les paramètres d'un poste de charpente.
    /// </summary>
    public class WsParamGetter
    {
        #region Champs

        #region Constantes

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il y a chanfrein ou pas
        /// </summary>
        public const string Chamfer = "CNC_CFR";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il y a détourage ou non
        /// </summary>
        public const string Contour = "CNC_CNT";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il y a grugeage ou pas
        /// </summary>
        public const string Coping = "CNC_GRU";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il y a perçage ou pas
        /// </summary>
        public const string Drilling = "CNC_PER";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il y a découpe ou pas
        /// </summary>
        public const string Cutting = "CNC_COU";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il marquage ou pas
        /// </summary>
        public const string Marking = "CNC_MRK";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il fraisage ou pas
        /// </summary>
        public const string Milling = "CNC_MIL";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il fraisage en strict dia ou pas
        /// </summary>
        public const string Milling_Slot_Strict_Dia = "MILL_SLOT_DIA";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il y a traçage ou pas
        /// </summary>
        public const string Scribing = "CNC_SCR";

        /// <summary>
        /// Nom du paramère contenant la valeur de la méthode de marquage par défaut
        /// </summary>
        public const string DefaultMarkingType = "CNC_MRK_TYP_DFT";

        /// <summary>
        /// Nom du paramère contenant la valeur de la méthode de marquage par disque
        /// </summary>
        public const string MarkingProcessDisk = "CNC_MRK_TYP_DISK";

        /// <summary>
        /// Nom du paramère contenant la valeur de la méthode de marquage par fraise
        /// </summary>
        public const string MarkingProcessScribing = "CNC_MRK_TYP_SCRIBING";

        /// <summary>
        /// Nom du paramère contenant la valeur de la méthode de marquage leadcut avec FabLine
        /// </summary>
        public const string MarkingProcessLeadcut = "CNC_MRK_TYP_LEADCUT";


        /// <summary>
        /// Nom du paramère contenant la valeur de la méthode de marquage INKJET
        /// </summary>
        public const string MarkingProcessInkjet = "CNC_MRK_TYP_INKJET";

        /// <summary>
        /// Nom du paramère contenant la valeur de la méthode de marquage 
        /// </summary>
        public const string MarkingProcessDotMark = "CNC_MRK_TYP_MCR_PERCU";

        /// <summary>
        /// Nom du paramètre contenant la valeur de la méthode de génération des perçages, traçages et marquages
        /// </summary>
        public const string DprGenerationMethod = "CNC_DPR_GEN_METHOD";

        /// <summary>
        /// Nom du paramère contenant la valeur de la vitesse de perçage
        /// </summary>
        public const string DrillingSpeed = "CNC_PER_VIT";

        /// <summary>
        /// Nom du paramère contenant la valeur de l'outil de perçage par défaut
        /// </summary>
        public const string NormalHoleTooling = "CNC_PER_NRM_HOL";

        /// <summary>
        /// Nom du paramère contenant la valeur du diamètre minimal des diamètres à oxycouper
        /// </summary>
        public const string OxyMinDiameter = "CNC_PER_DIA_MIN_OXY";

        /// <summary>
        /// Nom du paramère contenant la valeur du temps de palpage sur les postes ASCAM
        /// </summary>
        public const string ProbingTime = "CNC_PER_TPS_PLP";

        /// <summary>
        /// Nom du paramère contenant la valeur du diamètre minimal des diamètres à poinçonner
        /// </summary>
        public const string PunchingMinDiameter = "CNC_PER_DIA_MIN_PUN";

        /// <summary>
        /// Nom du paramère contenant la valeur du diamètre maximal des diamètres à poinçonner
        /// </summary>
        public const string PunchingMaxDiameter = "CNC_PER_DIA_MAX_PUN";

        /// <summary>
        /// Nom du paramère contenant la valeur de l'épaisseur maximale des pièces à poinçonner
        /// </summary>
        public const string PunchingMaxThickness = "CNC_PER_WDT_MAX_PUN";

        /// <summary>
        /// Nom du paramètre contenant la valeur de diamètre min des diamètres à usiner
        /// </summary>
        public const string CheckingToolsMinDiameter = "CNC_DIA_MIN_CHECK_TOOL";

        /// <summary>
        /// Nom du paramètre contenant la valeur de diamètre max des diamètres à fraiser
        /// </summary>
        public const string MillingMaxDiameter = "MAX_DIA_MILL";

        /// <summary>
        /// Nom du paramère contenant la valeur de la possibilité de définir du De Groupage sur CPs
        /// </summary>
        public const string NestPointing = "CNC_NST_PNT";

        /// <summary>
        /// Nom du paramère contenant la valeur du type d'outil de chanfrein
        /// </summary>
        public const string ChamferToolType = "CNC_CFR_TYP";

        /// <summary>
        /// Nom du paramère contenant la valeur du pas de fraisage
        /// </summary>
        public const string MillingStep = "CNC_MIL_STEP";

        /// <summary>
        /// Nom du paramère contenant la valeur de variation de la découpe de chanfrein maximal.
        /// </summary>
        public const string ChamferCheckCutAngle = "CNC_CFR_CUT";

        /// <summary>
        /// Nom du paramère contenant la valeur de variation de la découpe simple de chanfrein maximal.
        /// </summary>
        public const string ChamferCutMaxAngle = "CNC_CFR_CUT_MAX";

        /// <summary>
        /// Nom du paramère contenant la taille du texte sur les postes équipés de systèmes de marquage au plasma.
        /// </summary>
        public const string MarkingTextSize = "CNC_MRK_SIZE";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il y a marquage automatique ou pas
        /// </summary>
        public const string AutoMarking = "CNC_MRK_AUTO";

        /// <summary>
        /// Nom du paramère contenant la valeur de s'il y a marquage automatique des profilés en fonction de leurs familles et styles ou pas
        /// </summary>
        public const string AutoMarkingCatalogPart = "CNC_MRK_AUTO_CAT";


        /// <summary>
        /// Nom du paramère contenant la valeur de s'il y a l'évacuation automatique ou pas
        /// </summary>
        public const string Evacuation = "CNC_EVACUATION";

        /// <summary>
        /// Nom du paramère contenant la valeur qui représente le poids max de l'évacuation automatique 
        /// </summary>
        public const string EvacuationMaxWeight = "CNC_EVACUATION_MAX_WEIGHT";

        /// <summary>
        /// Nom du paramètre contenant la valeur de l'épaisseur du disque 
        /// </summary>
        public const string SawThickness = "CNC_SL";

        /// <summary>
        /// Nom du paramètre contenant la valeur de longueur mini à conserver 
        /// </summary>
        public const string EndScrap = "CNC_SP";

        /// <summary>
        /// Nom du paramètre contenant la valeur à ajouter pour le premier disque
        /// </summary>
        public const string FirstCut = "CNC_SC";


        /// <summary>
        /// Nom de paramètre contenant la valeur à ajouter quand deux disques ne sont pas parallèles 
        /// </summary>
        public const string NotParallelGap = "CNC_SRS";

        /// <summary>
        /// Nom du paramètre contenant la valeur de l'endroit du coupon de conserve
        /// </summary>
        public const string RemnantPosition = "CNC_TEC";

        /// <summary>
        /// Nom du paramètre contenant la valeur qui permet d'optimiser la découpe d'un flan (en mm)
        /// </summary>
        public const string OptimizeFlangeCut = "CNC_R90";

        /// <summary>
        /// Nom du paramètre contenant la valeur qui représente l'ajout de la longueur du disque à celle du profilé avant l'optimisation 
        /// </summary>
        public const string AddSawThickness = "CNC_ASL";

        /// <summary>
        /// Valeur par défaut de la précision du dessinateur.
        /// </summary>
        private const double DefaultDrafterPrecision = 0.1;

        //Constantes du poste d'outils CNC.

        /// <summary>
        /// Nom du paramètre contenant la valeur de la précision du dessinateur.
        /// </summary>
        public const string DrafterPrecision = "DZ_4";

        /// <summary>
        /// Valeur du diamètre d'outil de palpage de référence.
        /// </summary>
        public const double DefaultCheckingToolsMinDiameter = 14;

        /// <summary>
        /// Valeur du pas de fraisage par défaut
        /// </summary>
        public const double DefaultMillingStep = 3;
        #endregion

        #region Variables

        /// <summary>
        /// Nom du paramère contenant la valeur de multiplicité
        /// </summary>
        public const string Multiplicity = "Multiplicity";

        /// <summary>
        /// Nom du paramère contenant la valeur de CNC_PUN_COEFF
        /// </summary>
        public const string PunchingCoefficient = "CNC_PUN_COEFF";

        /// <summary>
        /// Nom du paramère contenant la valeur de CNC_PER_POINT_SCRIB
        /// </summary>
        public const string ConvertPointToScribing = "CNC_PER_POINT_SCRIB";

        /// <summary>
        /// Nom du paramère contenant la valeur de CNC_PER_TYP_OBL
        /// </summary>
        public const string SlotProcess = "CNC_PER_TYP_OBL";

        /// <summary>
        /// Nom du paramère contenant la valeur de CNC_PER_TYP_OBL_NIBLE
        /// </summary>
        public const string SlotProcessNibble = "CNC_PER_TYP_OBL_NIBLE";

        /// <summary>
        /// Nom du paramère contenant la valeur de CNC_PER_TYP_OBL_ROUGHNESS
        /// </summary>
        public const string SlotRoughness = "CNC_PER_TYP_OBL_ROUGHNESS";

        /// <summary>
        /// Nom du paramère contenant la valeur de CNC_SCR_PROCESS
        /// </summary>
        public const string ScribingProcess = "CNC_SCR_PROCESS";

        //Noms des macros standards pour les postes ActCut
        /// <summary>
        /// Nom du fichier de macro de perçage Intec10
        /// </summary>
        public const string MACRO_INTC10 = "INTC10";

        /// <summary>
        /// Nom du fichier de macro de perçage Gemini 15
        /// </summary>
        public const string GEMINI15 = "GEMINI15";

        /// <summary>
        /// Nom du paramère contenant la valeur de TRUE_HOLE
        /// </summary>
        public const string TRUE_HOLE = "TRUE_HOLE";

        /// <summary>
        /// Nom du paramère contenant la valeur de TRUE_HOLE_SLOT
        /// </summary>
        public const string TRUE_HOLE_SLOT = "TRUE_HOLE_SLOT";

        /// <summary>
        /// Nom du paramère contenant la valeur de TRUE_HOLE_MAX_DIA
        /// </summary>
        public const string TRUE_HOLE_MAX_DIA = "TRUE_HOLE_MAX_DIA";

        /// <summary>
        /// Nom du paramère contenant la valeur de TRUE_HOLE_MAX_THK
        /// </summary>
        public const string TRUE_HOLE_MAX_THK = "TRUE_HOLE_MAX_THK";

        /// <summary>
        /// Nom du paramère contenant la valeur de TRUE_HOLE_RATIO
        /// </summary>
        public const string TRUE_HOLE_RATIO = "TRUE_HOLE_RATIO";

        /// <summary>
        /// Nom du paramère contenant la valeur de TRUE_HOLE_RATIO_MIN
        /// </summary>
        public const string TRUE_HOLE_RATIO_MIN = "TRUE_HOLE_RATIO_MIN";

        /// <summary>
        /// Nom du fichier basic des chanfreins de base
        /// </summary>
        public const string CUT_CHAMFER_BASIC_NAME = "CutChamfer.bas";

        /// <summary>
        /// Nom du fichier basic des chanfreins mode trait
        /// </summary>
        public const string CUT_CHAMFER_V2_BASIC_NAME = "CutChamferV2.bas";

        /// <summary>
        /// Nom du mode du chanfrein : BEVEL (mode trait).
        /// </summary>
        public const string ModeCutBevel = "MODE_BEVEL";

        /// <summary>
        /// Nom du fichier basic des chanfreins à fraiser
        /// </summary>
        public const string MILL_CHAMFER_BASIC_NAME = "MillChamfer.bas";

        /// <summary>
        /// Nom du fichier basic spir de tagging des pièces de charpente
        /// </summary>
        public const string PART_TAG_BASIC_NAME = "TagPreparationPlm.bas";

        /// <summary>
        /// Nom du fichier basic de fonctions communes
        /// </summary>
        public const string SP_INTERFACE_BASIC_NAME = "SP_Interface.bas";

        /// <summary>
        /// Nom du parametre qui gère la suppression des perçages normaux
        /// </summary>
        public const string RemoveNormalDrillAllowed = "CNC_PER_DEL_NORMAL";


        /// <summary>
        /// Nom du parametre definissant le nombre maximum d'entité pour lesquelles on autorise la saisies des données
        /// internes des pièces
        /// </summary>
        public const string FeedbackMaxEntity = "FBK_MAX_ENTITY";

        /// <summary>
        /// Nom du parametre definissant l'age maximum  d'entité pour lesquelles on autorise la saisies des données
        /// internes des pièces
        /// </summary>
        public const string FeedbackMaxTime = "FBK_MAX_TIME";

        /// <summary>
        /// Nom du parametre qui gère le mode de pointage en poste de finition
        /// </summary>
        public const string FbkProTimeInput = "FBK_PRO_TIME_INPUT";

        /// <summary>
        /// Nom du parametre qui gère le mode de pointage en poste de production
        /// </summary>
        public const string FbkProCastInput = "FBK_PRO_CAST_INPUT";

        /// <summary>
        /// Nom du parametre qui gère les options (aff. précedents/suivant)
        /// </summary>
        public const string FbkProAffPreviousNext = "FBK_PRO_AFF_PREVIOUS_NEXT";

        /// <summary>
        /// Nom du parametre qui gère le type de controle qualité des pièces
        /// </summary>
        public const string FbkCheckingProduction = "FBK_CHECKING_PRODUCTION";

        /// <summary>
        /// Nom du parametre qui gère la saisie continue
        /// </summary>
        public const string FbkKeepCastInput = "FBK_KEEP_CAST_INPUT";

        /// <summary>
        /// Nom du parametre qui gère la saisie continue
        /// </summary>
        public const string FbkWaScan = "FBK_WA_SCAN";

        /// <summary>
        /// Nom du parametre qui gère les options de saisie
        /// </summary>
        public const string FbkWaValidInput = "FBK_WA_VALID_INPUT";

        /// <summary>
        /// Nom du parametre qui gère les options de controle automatique
        /// </summary>
        public const string FbkAutoControl = "FBK_AUTO_CONTROL";

        /// <summary>
        /// Nom du paramètre qui gère les postes précédents avec lesquels Lyse fait les vérifications
        /// </summary>
        public const string FbkPreviousWsFilter = "FBK_FILTER_PREVIOUS_WS";

        /// <summary>
        /// Nom du parametre qui gère le fait de demander ou non les defaults internes dans les details de pièces
        /// </summary>
        public const string FbkGuidDetail = "FBK_GUID_DETAIL";

        /// <summary>
        /// Paramètre contenant le message à afficher pour les controles au contrôle automatique
        /// </summary>
        public const string FbkAutoControlMessage = "FBK_AUTO_CONTROL_MSG";

        /// <summary>
        /// Nom du parametre definissant si un poste est un banc d'entrée
        /// </summary>
        public const string BenchEntry = "BENCH_ENTRY";

        /// <summary>
        /// Nom du parametre definissant la longueur maximum que peut parcourir le chariot pour le banc d'entrée
        /// </summary>
        public const string BenchEntryLenMax = "BENCH_ENTRY_LEN_MAX";

        /// <summary>
        /// Nom du parametre definissant si un poste est un banc d'entrée
        /// </summary>
        public const string TagAuto = "TAG_AUTO";

        /// <summary>
        /// Nom du parametre definissant la longeur mini d'une pièce pour un poste de transfert
        /// </summary>
        public const string TagMinLength = "TAG_MIN_LEN";

        /// <summary>
        /// Nom du parametre definissant la largeur maxi d'une pièce pour un poste de transfert
        /// </summary>
        public const string TagMaxWidth = "TAG_MAX_WDT";

        /// <summary>
        /// Nom du parametre definissant l'epaisseur maxi d'une piece pour un poste de transfert
        /// </summary>
        public const string TagMaxThickness = "TAG_MAX_THK";

        /// <summary>
        /// Nom du parametre lié à la manutention
        /// </summary>
        public const string Handling = "WS_HANDLING";
        /// <summary>
        /// Nom du parametre lié à la manutention avec CnW
        /// </summary>
        public const string HandlingCnw = "WS_HANDLING_CNW";
        public const string HandlingCnwR90 = "HAN_CNW_R90";
        /// <summary>
        /// Nom du parametre lié à la manutention de poste charge
        /// </summary>
        public const string HandlingLoad = "WS_HANDLING_LOAD";

        /// <summary>
        /// Nom du parametre lié au sciage 
        /// </summary>
        public const string CncSplitT = "CNC_SPLIT_T";

        /// <summary>
        /// Nom du parametre lié au nesting
        /// </summary>
        public const string CncNestingHaunch = "CNC_NESTING_HAUNCH";

        /// <summary>
        /// Nom du parametre lié aux tolelries d'échelons
        /// </summary>
        public const string CncTreadPlateBelow = "CNC_TREAD_PLATE_BELOW";
        public const string CncMrkTreadPlate = "CNC_MRK_TREAD_PLATE";

        /// <summary>
        /// Nom du parametre lié aux scripts pour les interfaces Melbevan
        /// </summary>
        public const string WsMelbevanParam = "WS_MITROLPARAM";
        public const string WsMelbevanParamDb = "WS_DB";
        public const string WsMelbevanParamOffset = "WS_OFFSET";

        /// <summary>
        /// Nom du parametre lié à la découpe 3D
        /// </summary>
        public const string Ws3DCutting = "GNL_3D_CUTTING";
        public const string WSTubeCutting = "GNL_3D_TUBE_CUTTING";

        /// <summary>
        /// Nom du parametre lié à la découpe 3D en TXT
        /// </summary>
        public const string Ws3DCuttingFormatExport = "GNL_3D_CUTTING_FORMAT_EXPORT";

        /// <summary>
        /// Nom du parametre lié au type du chariot
        /// </summary>
        public const string CarriageType = "CNC_TYP_DRIVE";

        /// <summary>
        /// Nom du parametre qui gère le fait de creer ou nom une manual bar dans le contexte de saisie des chantier.
        /// </summary>
        public const string FbkCreateManualBar = "FBK_CREATE_MANUAL_BAR";
        #endregion

        /// <summary>
        /// Connexion à la base de données.
        /// </summary>
        private ConnectionFlavorBase m_Connection;

        /// <summary>
        /// Dictionnaire contenant les tables des paramètres par identifiant de poste.
        /// </summary>
        private Dictionary<int, WSPARAM_Table> m_Dic_WSPARAM_Table;
        private Dictionary<int, WsHoleParamset_Table> m_Dic_WsHoleParamset_Table;
        private Dictionary<int, Dictionary<string, object>> workshopMiscParameters;

        /// <summary>
        /// Table pouvant contenir un jeu de paramètre complet.
        /// </summary>
        private WSPARAM_Table m_wsParamTbl;

        /// <summary>
        /// Delegate representing a get string data before user input query
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="wsId"></param>
        /// <param name="wsParamName"></param>
        /// <returns></returns>
        public delegate object WsParamRequiredEventHandler(object sender, int wsId, string wsParamName);

        /// <summary>
        /// Event raised when some data must be provided by a getter function call
        /// </summary>
        public event WsParamRequiredEventHandler WsParamRequired;
        #endregion
        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public WsParamGetter()
        {
        }

        /// <summary>
        /// Initialise une nouvelle intsance de la classe <see cref="WsParamGetter"/>.
        /// </summary>
        /// <param name="connection">Connexion à la base de données.</param>
        public WsParamGetter(ConnectionFlavorBase connection)
        {
            m_Connection = connection;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="WsParamGetter"/>.
        /// </summary>
        /// <param name="wsParamTbl">Table des paramètres du poste.</param>
        public WsParamGetter(WSPARAM_Table wsParamTbl)
        {
            m_wsParamTbl = wsParamTbl;
        }
        #endregion
        #region Méthodes

        /// <summary> dispose the current getter
        /// </summary>
        public void Dispose()
        {
            // Clears all caches, so the next call reloads from the database and the programming
            // software. Event subscribers and the connection are kept.
            if (m_Dic_WSPARAM_Table != null)
            {
                m_Dic_WSPARAM_Table.Clear();
                m_Dic_WSPARAM_Table = null;
            }

            if (m_Dic_WsHoleParamset_Table != null)
            {
                m_Dic_WsHoleParamset_Table.Clear();
                m_Dic_WsHoleParamset_Table = null;
            }
            if (workshopMiscParameters != null)
            {
                workshopMiscParameters.Clear();
                workshopMiscParameters = null;
            }

            m_wsParamTbl = null;
        }

        /// <summary>
        /// Retourne la méthode de marquage par défaut
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>La méthode de marquage par défaut</returns>
        /// <remarks>CNC_MRK_TYP_DFT</remarks>
        public int GetDefaultMarkingType(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.DefaultMarkingType).ToInt32(0);
        }


        /// <summary>
        /// Gets the current marking process: Disk, Scribe, Leadcut or Inkjet
        /// </summary>
        /// <param name="wsId"> Workshop id. </param>
        /// <returns>The process to mark the current part</returns>
        /// <remarks>CNC_MRK_TYP_LEADCUT</remarks>        
        public Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess GetCurrentMarkingTypeParam(int wsId,
                                                                                                PartMarkingProcess
                                                                                                    partMarkingProcess)
        {
            // A marking process not listed below keeps the Default style.
            int currentMarkingType = (int) Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Default;

                   
            switch (partMarkingProcess)
            {
                    case PartMarkingProcess.ByDisk:
                        currentMarkingType =
                            GetParameterValue(wsId, WsParamGetter.MarkingProcessDisk).ToInt32(0);
                        break;

                    case PartMarkingProcess.LeadCut:
                        currentMarkingType =
                            GetParameterValue(wsId, WsParamGetter.MarkingProcessLeadcut).ToInt32(0);
                        break;
                    case PartMarkingProcess.Scribing:
                        currentMarkingType = GetParameterValue(wsId, WsParamGetter.MarkingProcessScribing).ToInt32(0);
                        break;
                    case PartMarkingProcess.Inkjet:
                        currentMarkingType =
                            GetParameterValue(wsId, WsParamGetter.MarkingProcessInkjet).ToInt32(0);
                        break;
                    case PartMarkingProcess.ByLaser:
                        currentMarkingType =
                            GetParameterValue(wsId, WsParamGetter.MarkingProcessDotMark).ToInt32(0);

                    break;
            }

                 return (IniFile.MarkingStyleProcess) currentMarkingType;
        }

        /// <summary>
        /// Retourne la méthode à utiliser pour générer les usinages d'une pièce
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>La méthode à utiliser pour générer les usinages d'une pièce</returns>
        /// <remarks>CNC_DPR_GEN_METHOD</remarks>
        public DprGenerationMethod GetDprGenerationMethod(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.DprGenerationMethod).ToEnumType(NormeLin.Plm.WSPARAM.DprGenerationMethod.Standard);
        }

        /// <summary>
        /// Retourne la vitesse de perçage
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Vitesse de perçage</returns>
        /// <remarks>CNC_PER_VIT</remarks>
        public double GetDrillingSpeed(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.DrillingSpeed).ToDouble(0);
        }

        /// <summary>
        /// Retourne l'outil de perçage par défaut
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Outil de perçage par défaut</returns>
        /// <remarks>CNC_PER_NRM_HOL</remarks>
        public UndefinedHoleTooling GetNormalHoleTooling(int wsId)
        {
            return (UndefinedHoleTooling)GetParameterValue(wsId, WsParamGetter.NormalHoleTooling).ToInt32(0);
        }

        /// <summary>
        /// Retourne le diamètre minimal des diamètres à oxycouper
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Diamètre minimal des diamètres à oxycouper</returns>
        /// <remarks>CNC_PER_DIA_MIN_OXY</remarks>
        public double GetOxyMinDiameter(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.OxyMinDiameter).ToDouble(0);
        }

        /// <summary>
        /// Retourne le temps de palpage des forets par les roues de la cabine
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Le temps de palpage</returns>
        /// <remarks>CNC_PER_TPS_PLP</remarks>
        public double GetProbingTime(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.ProbingTime).ToDouble(0);
        }

        /// <summary>
        /// Retourne le diamètre minimal des diamètres à poinçonner
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Diamètre minimal des diamètres à poinçonner</returns>
        /// <remarks>CNC_PER_DIA_MIN_PUN</remarks>
        public double GetPunchingMinDiameter(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.PunchingMinDiameter).ToDouble(0);
        }

        /// <summary>
        /// Retourne le diamètre maximal des diamètres à poinçonner
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Diamètre maximal des diamètres à poinçonner</returns>
        /// <remarks>CNC_PER_DIA_MAX_PUN</remarks>
        public double GetPunchingMaxDiameter(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.PunchingMaxDiameter).ToDouble(0);
        }

        /// <summary>
        /// Retourne le diamètre minimal des diamètres à usiner
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Diamètre minimal des diamètrs à usiner</returns>
        /// <remarks>CNC_DIA_MIN_CHECK_TOOL</remarks>
        public double GetCheckingToolsMinDiameter(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.CheckingToolsMinDiameter).ToDouble(DefaultCheckingToolsMinDiameter);
        }
        
        /// <summary>
        /// Retourne l'épaisseur maximale des pièces à poinçonner
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Epaisseur maximale des pièces à poinçonner</returns>
        /// <remarks>CNC_PER_WDT_MAX_PUN</remarks>
        public double GetPunchingMaxThickness(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.PunchingMaxThickness).ToDouble(0);
        }


        /// <summary>
        /// Retourne le diamètre maximal des diamètres à fraiser
        /// </summary>
        /// <param name="wsId"> Workshop id. </param>
        /// <param name="wsName"> Workshop name. </param>
        /// <returns>Diamètre maximal des diamètres à fraiser</returns>
        /// <remarks>MAX_DIA_MILL</remarks>
        public double GetMillingMaxDiameter(int wsId,string wsName)
        {
            return GetParameter(wsId, wsName, WsParamGetter.MillingMaxDiameter, true).ToDouble(0);
        }

        /// <summary>
        /// Retourne le coefficient de poinçonnage
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Coefficient de poinçonnage</returns>
        /// <remarks>CNC_PUN_COEFF</remarks>
        public double GetPunchingCoefficient(int wsId)
        {
            // A missing coefficient defaults to 1.
            return GetParameterValue(wsId, WsParamGetter.PunchingCoefficient).ToDouble(1);
        }
        

        /// <summary>
        /// Retourne le type d'outil de chanfrein
        /// </summary>
        /// <returns>le type d'outil de chanfrein</returns>
        /// <param name="wsId">Identifiant du poste. </param>
        /// <remarks>CNC_CFR_TYP</remarks>
        public ChamferToolType GetChamferToolType(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.ChamferToolType).ToEnumType(NormeLin.Plm.WSPARAM.ChamferToolType.Cut);
        }
         
        /// <summary>
        /// Retourne la valeur de variation de la découpe de chanfrein maximal.
        /// </summary>
        /// <returns>la valeur de variation de la découpe de chanfrein maximal.</returns>
        /// <param name="wsId">Identifiant du poste. </param>
        /// <remarks>CNC_CFR_CUT_MAX</remarks>
        public double GetChamferMaxCutAngle(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.ChamferCutMaxAngle).ToDouble(0);
        }

        /// <summary>
        /// Retourne le pas de fraisage
        /// </summary>
        /// <returns>le pas de fraisage</returns>
        /// <param name="wsId">Identifiant du poste. </param>
        /// <remarks>CNC_MIL_STEP</remarks>
        public double GetMillingStep(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.MillingStep).ToDouble(DefaultMillingStep);
        }

        /// <summary>
        /// Retourne la taille du texte du marquage sur les postes équipés de systèmes de marquage au plasma.
        /// </summary>
        /// <returns>la taille du texte du marquage sur les postes équipés de systèmes de marquage au plasma.</returns>
        /// <param name="wsId">Identifiant du poste. </param>
        /// <remarks>CNC_MRK_SIZE</remarks>
        public double GetMarkingTextSize(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.MarkingTextSize).ToDouble(0);
        }

        /// <summary>
        /// Partie de Cutting : Retourne si le chanfrein à été fait
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>Si la piece a été chanferée ou pas</returns>
        /// <remarks>CNC_CFR</remarks>
        public bool IsChamferEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Chamfer).ToBoolean(false);
        }

        /// <summary>
        /// Retourne si le chanfrein doit être coupé ou pas
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>Si le chanfrein doit être coupé ou pas</returns>
        /// <remarks>CNC_CFR_CUT</remarks>
        public bool IsChamferCheckCutEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.ChamferCheckCutAngle).ToBoolean(false);
        }

        /// <summary>
        /// Partie de Cutting : Retourne s'il y a un grugeage ou pas
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>S'il y a un grugeage ou pas</returns>
        /// <remarks>CNC_GRU</remarks>
        public bool IsCopingEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Coping).ToBoolean(false);
        }

        /// <summary>
        /// Partie de Cutting : Retourne s'il y a un détourage ou pas
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>S'il y a un détourage ou pas</returns>
        /// <remarks>CNC_CNT</remarks>
        public bool IsContourEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Contour).ToBoolean(false);
        }
               
        /// <summary>
        /// Partie de Cutting : Retourne si la pièce et coupée ou pas
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>Si la piece est coupée ou pas</returns>
        /// <remarks>CNC_COU</remarks>
        public bool IsCuttingEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Cutting).ToBoolean(false);
        }

        /// <summary>
        /// Partie de Cutting : Retourne si la pièce a perçages ou pas
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>S'il y a des perçages ou pas</returns>
        /// <remarks>CNC_PER</remarks>
        public bool IsDrillingEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Drilling).ToBoolean(false);
        }

        /// <summary>
        /// Partie de Cutting : Retourne si le marquage est activé ou pas
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>S'il y a des marquages ou pas</returns>
        /// <remarks>CNC_MRK</remarks>
        public bool IsMarkingEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Marking).ToBoolean(false);
        }

        /// <summary>
        /// Partie de Cutting : Retourne si le fraisage est activé ou pas
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>S'il y a des fraisages ou pas</returns>
        /// <remarks>CNC_MIL</remarks>
        public bool IsMillingEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Milling).ToBoolean(false);
        }

        /// <summary>
        /// Partie de Feedback : Retourne si l'option utilisation de la wares scan est utilisé
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>Retourne si l'option utilisation de la wares scan est utilisé</returns>
        /// <remarks>FBK_WA_SCAN</remarks>
        public bool IsWaScanModeEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkWaScan).ToBoolean(false);
        }

        /// <summary>
        /// Partie de Feedback : Retourne si l'option saisie de pièce valide est utilisé
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>Retourne si l'option saisie de pièce valide est utilisé</returns>
        /// <remarks>FBK_WA_VALID_INPUT</remarks>
        public bool IsWaValidInputEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkWaValidInput).ToBoolean(false);
        }


        /// <summary>
        /// Partie de Cutting : Retourne si la pièce est pointée sur les CPs ou pas
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>Si la piece est pointée sur les CPs ou pas</returns>
        /// <remarks>CNC_NST_PNT</remarks>
        public bool IsNestPointingEnabled(int wsId)
        {
            // Unlike the other flags, nest pointing is on when the parameter is missing.
            return GetParameterValue(wsId, WsParamGetter.NestPointing).ToBoolean(true);
        }

        /// <summary>
        /// Partie de Cutting : Retourne si le tracage est activé
        /// </summary>
        /// <param name="wsId"> Identifiant du poste.</param>
        /// <returns>S'il y a des decoupes ou pas</returns>
        /// <remarks>CNC_SCR</remarks>
        public bool IsScribingEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Scribing).ToBoolean(false);
        }

        /// <summary>
        /// Retourne si le marquage automatique est activé
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>        
        /// <returns> S'il y a un marquage automatique ou pas</returns>
        /// <remarks>CNC_MRK_AUTO</remarks>
        public bool IsAutoMarkingEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.AutoMarking).ToBoolean(false);
        }

        /// <summary>
        /// Retourne si le marquage automatique est activé par famille ou style
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>        
        /// <returns> S'il y a un marquage automatique ou pas</returns>
        /// <remarks>CNC_MRK_AUTO_CAT</remarks>
        public bool IsAutoMarkingCatalogPartEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.AutoMarkingCatalogPart).ToBoolean(false);
        }

        /// <summary>
        /// Retourne si l'évacuation automatique est activée
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>        
        /// <returns>S'il y a  une évacuation automatique ou pas</returns>
        /// <remarks>CNC_EVACUATION</remarks>
        public bool IsEvacuationEnabled(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Evacuation).ToBoolean(false);
        }

        /// <summary>
        /// Retourns who represents max Weight for automatice evacuation
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>
        /// <returns>max Weight for automatic evacuation</returns>
        /// <remarks>CNC_EVACUATION_MAX_WEIGHT</remarks>
        public double GetEvacuationMaxWeight(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.EvacuationMaxWeight).ToDouble(0);
        }
       
        /// <summary>
        /// Retourne si la gestion des true hole (trou non trou) est activé ou pas.
        /// </summary>
        /// <param name="wsId"> Identifiant du poste. </param>        
        /// <returns> Si la gestion des true hole (trou non trou) est activé ou pas.</returns>
        /// <remarks>TRUE_HOLE et GEMINI15</remarks>
        public bool IsTrueHoleEnabled(int wsId, string wsName, string trueHoleParamName=TRUE_HOLE)
        {
            // A GEMINI15 user value of exactly 1 turns true hole handling on, whatever the named
            // flag says.
            return ((1 == GetParameter(wsId, wsName, GEMINI15, true).ToInt32(0) ||
                     GetParameter(wsId, wsName, trueHoleParamName, true).ToBoolean(false)));
        }

        /// <summary>
        /// Retourne si la gestion des true hole (trou non trou) est activé ou pas pour les slots.
        /// </summary>
        /// <param name="wsId"> Workshop id. </param>        
        /// <returns> Si la gestion des true hole (trou non trou) est activé ou pas pour les slots.</returns>
        /// <remarks>TRUE_HOLE_SLOT</remarks>
        public bool IsTrueHoleSlotEnabled(int wsId, string wsName)
        {
            return (GetParameter(wsId, wsName, TRUE_HOLE_SLOT, true).ToBoolean(false));
        }


        /// <summary>
        /// Used to find whether the strict TOOL diameter usage is enabled
        /// </summary>
        /// <param name="wsId"> WS id. </param>
        /// <param name="wsName"> WS name. </param>
        /// <returns>True if the strict TOOL diameter usage is enabled</returns>
        /// <remarks>MILL_SLOT_DIA</remarks>
        public bool IsMillStrictToolDiameter(int wsId, string wsName)
        {
            return GetParameter(wsId, wsName, Milling_Slot_Strict_Dia, true).ToBoolean(false);
        }

        /// <summary>
        /// Is a tool present in ws available tools list ?
        /// </summary>
        /// <param name="wsId">WS id.</param>
        /// <param name="wsName">WS name.</param>
        /// <param name="toolType">Tool type to check.</param>
        /// <param name="diameter">Diameter of the tool to check.</param>
        /// <param name="properties">The properties of the tool to check.</param>
        /// <param name="nibblingAllowed">Is nibbling allowed along with the tool check.</param>
        /// <param name="width">Width of the tool to check.</param>
        /// <param name="toolCode">Tool code.</param>
        /// <returns>True if tool diameter is between min and max values of the tool or false if not.</returns>
        public bool IsToolPresent(int wsId, string wsName, ToolType toolType, double diameter,
                                  ToolProperty? properties = null, bool nibblingAllowed = false, double width = 0, int toolCode = 0, double partThickness = 0)
        {
            return GetTool(wsId, wsName, toolType, diameter, properties, null, 
                           nibblingAllowed, toolCode, width, null, false, partThickness) != null;
        }

        /// <summary>
        /// Is a slave tool present in ws available tools list ?
        /// </summary>
        /// <param name="wsName">WS name.</param>
        /// <param name="parentIdentString">Ident of the parent tool.</param>
        /// <param name="toolTypes">Tool type to check.</param>
        /// <returns>True if tool presents</returns>
        public bool IsSlaveToolPresent(string wsName, string parentIdentString, params ToolType[] toolTypes)
        {
            var result = true;
            IRscEditorApplication readRsc = ActcutManager.GetRscEditorInstance(wsName);

            // This returns true when the software cannot be reached or the call throws, so the
            // tool is treated as present.
            if (readRsc != null)
            {
                try
                {
                    Log.WriteLog(LogEventType.TimeProfileDebug,
                                 "Adding tool info to workshop display (get IsSlaveToolPresent " + parentIdentString +
                                 ") on " +
                                 wsName, "", "");

                    result = readRsc.IsSlaveToolPresent(parentIdentString, toolTypes);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Error, "Impossible de lire les outillages sur le poste de charpente","","");
            }

            return result;
        }

        /// <summary>
        /// Get a tool form ws tooling
        /// </summary>
        /// <param name="wsId">WS id.</param>
        /// <param name="wsName">WS name.</param>
        /// <param name="toolType">Tool type.</param>
        /// <param name="diameter">Diameter of a hole.</param>
        /// <param name="properties">Hole properties.</param>
        /// <param name="drillType">Drill type is used to find a concrete drill.</param>
        /// <param name="nibblingAllowed">Nibbling is allowed while finding a ws hole tool.</param>
        /// <param name="toolCode">Tool code.</param>
        /// <param name="width">Tool width.</param>
        /// <param name="angle"></param>
        /// <param name="partThickness">Tool part thickness.</param>
        /// <param name="drillDiameterForCountersink">Drill diameter for countersink.</param>
        /// <returns>Tool object or null if suitable tool not found.</returns>
        public GenericTool GetTool(int wsId, string wsName, ToolType toolType, double diameter,
            ToolProperty? properties = null,string drillType=null,bool nibblingAllowed = false,
            int toolCode = 0,double width=0,double? angle=null,bool strictWidth=false,double partThickness=0,double drillDiameterForCountersink=0)
        {
            List<int> toolCodes = null;
            // A code of 0 means no code filter is applied.
            if (toolCode != 0)
            {
                toolCodes = new List<int> {toolCode};
            }

            return GetToolWithCodes(wsId, wsName, toolType, diameter, properties, drillType, nibblingAllowed, toolCodes,
                                    width, angle, strictWidth, partThickness, drillDiameterForCountersink);
        }


        /// <summary> Get a tool form ws tooling
        /// </summary>
        /// <param name="wsId"> WS id.</param>
        /// <param name="wsName"> WS name.</param>
        /// <param name="toolType"> Tool type.</param>
        /// <param name="diameter"> Diameter of a hole.</param>
        /// <param name="properties"> Hole properties.</param>
        /// <param name="drillType"> Drill type is used to find a concrete drill.</param>
        /// <param name="nibblingAllowed"> Nibbling is allowed while finding a ws hole tool.</param>
        /// <param name="toolCodes"> Possible tool codes.</param>
        /// <param name="width"> Tool width.</param>
        /// <param name="angle"> Angle</param>
        /// <param name="partThickness"> Tool part thickness.</param>
        /// <param name="drillDiameterForCountersink"> Drill diameter for countersink.</param>
        /// <returns> Tool object or null if suitable tool not found.</returns>
        public GenericTool GetToolWithCodes(int wsId, string wsName, ToolType toolType, double diameter,
                                            ToolProperty? properties = null, string drillType = null,
                                            bool nibblingAllowed = false,
                                            List<int> toolCodes = null,
                                            double width = 0, double? angle = null, bool strictWidth = false,
                                            double partThickness = 0, double drillDiameterForCountersink=0)
        {
            // The table is cached per workstation, and any filter set on it earlier is removed
            // before the search.
            var dhbTable = GetHoleParamset(wsId);

            if (dhbTable != null && dhbTable.Count > 0)
            {
                //diameter should have only two decimals.
                double roundedDiameter = ValvoNia.Base.Tools.Math.Round(diameter,2,false);

                var tolerance = GetDrafterPrecision(wsId, wsName);

                // Only the type and diameter are filtered here; every later Where narrows this
                // sequence further. The query runs lazily, on the Any and First calls at the end.
                var foundTools = dhbTable.Where(__diameterExpressionBuilder(toolType, roundedDiameter, tolerance));



                //Select the tool closest to the searched tool
                if (toolType == ToolType.Marking || toolType == ToolType.Countersink)
                {
                    if (foundTools != null)
                    {
                        // For marking and countersink the drill diameter given for the countersink
                        // is the first sort key, ahead of the hole diameter.
                        foundTools = foundTools
                            .OrderBy(row => System.Math.Abs(row.DrillDiameterForCountersink - drillDiameterForCountersink))
                            .ThenBy(row => System.Math.Abs(row.WSH_DIA.ToDouble(0) - roundedDiameter))
                            .ThenBy(row => row.WSH_DIA.ToDouble(0))
                            .ThenBy(row => row.WSH_NIB.ToInt32(0))
                            .ThenBy(row => row.WSH_DES.ToString());
                    }
                }
                else
                {
                    // The closest nominal diameter comes first. On a tie the smaller diameter
                    // wins, then lower WSH_NIB, then description order. Example: for a 20 hole,
                    // rows at 19.5 and 20.5 tie on distance, so the 19.5 row is taken.
                    foundTools = foundTools.OrderBy(row => System.Math.Abs(row.WSH_DIA.ToDouble(0) - roundedDiameter))
                        .ThenBy(row => row.WSH_DIA.ToDouble(0))
                        .ThenBy(row => row.WSH_NIB.ToInt32(0))
                        .ThenBy(row => row.WSH_DES.ToString());
                }

                if (properties != null)
                {
                    // A non-None request keeps rows whose flags contain every requested bit. An
                    // explicit None keeps only rows with no flags at all. A null properties value
                    // skips this filter.
                    if (properties.Value != ToolProperty.None)
                        foundTools =
                            foundTools.Where(
                                row =>
                                row.WSH_FLG.ToEnumType(ToolProperty.None).HasFlag((Enum) properties.Value));
                    else
                        foundTools = foundTools.Where(row => row.WSH_FLG.ToEnumType(ToolProperty.None) == ToolProperty.None);
                }

                if (!string.IsNullOrWhiteSpace(drillType))
                {
                    foundTools = foundTools.Where(row => string.Compare(row.WSH_COD.ToStringValue(), drillType, true) == 0);
                }
                // When nibbling is not allowed, this keeps only rows whose WSH_NIB does not
                // convert to true.
                if (!nibblingAllowed)
                {
                    //Process only tool that dow not allow nibbling
                    foundTools = foundTools.Where(row => !row.WSH_NIB.ToBoolean(false));
                }

                // A null or empty code list does not filter on code at all.
                if (toolCodes?.Count > 0)
                {
                    foundTools = foundTools.Where(row => toolCodes.Contains(row.WSH_OUTIL.ToInt32(0)));
                }

                if (width != 0)
                {
                    if (!strictWidth)
                    {
                        // Outside strict mode, any tool at least as wide as the request is kept.
                        foundTools = foundTools.Where(row => width <= row.WSH_WID.ToDouble(0));
                    }
                    else
                    {
                        foundTools = foundTools.Where(row => System.Math.Abs(width - row.WSH_WID.ToDouble(0)) <= tolerance);
                        // This re-sort replaces the diameter ordering above, so in strict-width
                        // mode the widest matching row is returned first.
                        foundTools = foundTools.OrderByDescending(row => row.WSH_WID.ToDouble(0));

                    }
                }

                if (angle != null)
                {
                    // A row with an empty angle list accepts every angle. Otherwise the list is
                    // pipe-separated and wrapped in pipes so that only a whole entry matches.
                    // Example: for angle 5, "|15|45|" gives no match, while "|5|30|" does.
                    foundTools = foundTools.Where(row => row.WSH_ANG_LIST.ToStringValue() == "" ||
                                                         ("|" + row.WSH_ANG_LIST.ToString() + "|").Contains(
                                                             "|" + angle.ToString() + "|"));

                }

                if (partThickness != 0)
                {
                    // A part thickness of 0 skips the thickness filter.
                    foundTools = foundTools.Where(row => partThickness.IsBetween(row.WSH_E_MIN.ToDouble(0), row.WSH_E_MAX.ToDouble(0)));
                }
                
                //if no tool found the method do nothing
                if (foundTools.Any())
                {
                    // Only the first row in the final ordering is converted. An empty table or no
                    // surviving row returns null.
                    return foundTools.First().ToGenericTool();
                }
            }
            return null;
        }

        
        /// <summary>
        /// Builds the row filter that GetToolWithCodes applies first: the row's tool type must
        /// equal toolType and the row must not be flagged WSH_DIS. Marking rows also match when
        /// their nominal diameter is at or below the hole, so a smaller marking tool still
        /// qualifies. Other types need the nominal diameter to equal the rounded hole exactly. Any
        /// type also matches when the hole falls inside the row's WSH_MIN..WSH_MAX range widened by
        /// tolerance on both ends. Example: with min 17, max 19 and tolerance 0.1, holes from 16.9
        /// to 19.1 match.
        /// </summary>
        private static Func<WsHoleParamset_Row, bool> __diameterExpressionBuilder(ToolType toolType, double roundedDiameter, double tolerance)
        {
            Func<WsHoleParamset_Row, bool> filter;

            if (toolType == ToolType.Marking)
            {                
                filter = row => row.WSH_TYP.ToEnumType<ToolType>() == toolType && !row.WSH_DIS.ToBoolean(false) &&
                                (row.WSH_DIA.ToDouble(0) <= roundedDiameter ||
                                 (roundedDiameter >= row.WSH_MIN.ToDouble(0) - tolerance && roundedDiameter <= row.WSH_MAX.ToDouble(0) + tolerance));

            }
            else
            {
                //strict matching
                filter = row => row.WSH_TYP.ToEnumType<ToolType>() == toolType && !row.WSH_DIS.ToBoolean(false) &&
                                (row.WSH_DIA.ToDouble(0) == roundedDiameter ||
                                 (roundedDiameter >= row.WSH_MIN.ToDouble(0) - tolerance && roundedDiameter <= row.WSH_MAX.ToDouble(0) + tolerance));

            }

            return filter;
        }

        /// <summary>
        ///     Is a true hole allowed for a part
        /// </summary>
        /// <param name="wsId"></param>
        /// <param name="wsName"></param>
        /// <param name="holeProperties"></param>
        /// <param name="partThickness"></param>
        /// <param name="isSlotHole"></param>
        /// <returns></returns>
        public bool IsTrueHoleAllowed(int wsId, string wsName, PartHoleProperties holeProperties,
                                      double partThickness, bool isSlotHole)
        {
            // A slot is refused outright unless the slot option is set, before any size limit is
            // checked.
            if (isSlotHole &&
                !GetParameter(wsId, wsName, WsParamGetter.TRUE_HOLE_SLOT, true).ToBoolean(false)) return false;

            const double defaultMaxDiameter = 40;
            const double defaultMaxThickness = 25.4;
            const double compareStep = 0.001;

            var maxDia = GetParameter(wsId, wsName, WsParamGetter.TRUE_HOLE_MAX_DIA, true).ToDouble(defaultMaxDiameter);
            // Despite the variable name, this reads the maximum thickness. The part is refused if
            // it is thicker by at least compareStep.
            var minDia = GetParameter(wsId, wsName, WsParamGetter.TRUE_HOLE_MAX_THK, true).ToDouble(defaultMaxThickness);
            var ratio = GetParameter(wsId, wsName, WsParamGetter.TRUE_HOLE_RATIO, true).ToDouble(1);

            // The hole diameter must be at least ratio times the part thickness. Example: with
            // ratio 1 and a 12 mm part, a 10 mm hole is refused.
            var minTrueHoleThickness = ratio * partThickness;

            if (holeProperties.Diameter - minTrueHoleThickness < 0)
            {
                return false;
            }

            // compareStep absorbs floating-point noise, so a value equal to its limit still
            // passes.
            if (holeProperties.Diameter - maxDia >= compareStep) return false;
            if (partThickness - minDia >= compareStep) return false;
            // Refused when diameter over thickness exceeds TRUE_HOLE_RATIO_MIN, which defaults to
            // 2.5. Example: a 30 mm hole in a 10 mm part gives 3.0 and is refused. A part
            // thickness of 0 would divide by zero.
            if ((holeProperties.Diameter/partThickness) -
                GetParameter(wsId, wsName, WsParamGetter.TRUE_HOLE_RATIO_MIN, true).ToDouble(2.5) >=
                compareStep)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Used to find whether the Option to remove normal drill is enabled
        /// </summary>
        /// <param name="wsId">WS id</param>
        /// <returns>True if Option to remove normal drill is enabled</returns>
        /// <remarks>CNC_PER_DEL_NORMAL</remarks>
        public bool IsOptionRemoveNormalDrillAllowed(int wsId)
        {
            return GetParameterValue(wsId, RemoveNormalDrillAllowed).ToBoolean(false);
        }

        /// <summary>
        /// Fetches the hole tool table once for each workstation and then reuses it. The filter is
        /// cleared on every call because the cached list object is shared between callers.
        /// </summary>
        private void LoadWorkshopDrillingDatabase(int wsId)
        {
            if (m_Dic_WsHoleParamset_Table == null)
            {
                m_Dic_WsHoleParamset_Table = new Dictionary<int, WsHoleParamset_Table>();
            }

            //Construction de la table si celle-ci n'existe pas pour le poste.
            if (!m_Dic_WsHoleParamset_Table.ContainsKey(wsId))
            {
                m_Dic_WsHoleParamset_Table[wsId] = WsHoleParamset_Factory.GetByWS_ID(wsId);
            }

            if (!string.IsNullOrEmpty(m_Dic_WsHoleParamset_Table[wsId].Filter))
                ((SortableBindingList<WsHoleParamset_Row>) m_Dic_WsHoleParamset_Table[wsId]).RemoveFilter();
        }

        

        /// <summary>
        ///     Returns the numeriv value of a ws parameter
        /// </summary>
        /// <param name="wsId"> WS identifyer </param>
        /// <param name="paramName"> Parameter name. </param>
        /// <param name="paramType"> Parameter type </param>
        /// <returns> Returns the numeriv value of a ws parameter, if not exisiting returns null</returns>
        /// <remarks>Get only numeric parameters from a regular ws params tables.</remarks>
        public object GetParameterValue(int wsId, string paramName, WsParamType paramType= WsParamType.Numeric)
        {
            // A zero or negative id returns null, so every typed getter falls back to its default
            // value.
            if (wsId > 0)
            {
                // A table given to the constructor is used for every wsId, and the per-id cache is
                // bypassed entirely.
                var table = m_wsParamTbl;

                if (table == null)
                {
                    if (m_Dic_WSPARAM_Table == null)
                    {
                        m_Dic_WSPARAM_Table = new Dictionary<int, WSPARAM_Table>();
                    }

                    if (!m_Dic_WSPARAM_Table.ContainsKey(wsId))
                    {
                        // Loaded once per workstation id. Later changes in the database are not
                        // seen until Dispose clears the cache.
                        m_Dic_WSPARAM_Table[wsId] = WSPARAM_Factory.GetByWsIdWithNam(wsId, null, m_Connection);
                    }

                    table = m_Dic_WSPARAM_Table[wsId];
                }

                // The wsId is passed on because a table given to the constructor can hold rows for
                // several workstations.
                return table.GetParameterValue(wsId,paramName,paramType);
            }

            return null;
        }

    

        /// <summary>
        /// Tries to get a misc misc ws parameter by parameter name.
        /// </summary>
        /// <param name="wsId"> Workshop id.</param>
        /// <param name="paramName"> Param name.</param>
        /// <param name="value"> Parameter value.</param>
        /// <returns> True if succeeded  or false if not.</returns>
        public bool GetMiscParameterValue(int wsId, string paramName, out object value)
        {
            value = null;
            if (workshopMiscParameters != null)
            {
                if (workshopMiscParameters.ContainsKey(wsId))
                {
                    if (workshopMiscParameters[wsId].ContainsKey(paramName))
                    {
                        value = workshopMiscParameters[wsId][paramName];
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Add a misc misc ws parameter value by parameter name.
        /// </summary>
        /// <param name="wsId"> Workshop id.</param>
        /// <param name="paramName"> Param name.</param>
        /// <param name="value"> Parameter value.</param>
        public void AddMiscParameterValue(int wsId, string paramName, object value)
        {
            if (workshopMiscParameters == null)
            {
                workshopMiscParameters = new Dictionary<int, Dictionary<string, object>>();
            }

            if (!workshopMiscParameters.ContainsKey(wsId))
            {
                workshopMiscParameters.Add(wsId, new Dictionary<string, object>());
            }

            workshopMiscParameters[wsId][paramName] = value;
        }


        /// <summary>
        /// Returns opitmal tool coresponding to currnet drilling parameters allowed on ws
        /// </summary>
        /// <param name="wsId"> WS id. </param>
        /// <returns> Returns opitmal tool coresponding to currnet drilling parameters allowed on ws </returns>
        public WsHoleParamset_Table GetHoleParamset(int wsId)
        {
            LoadWorkshopDrillingDatabase(wsId);

            return m_Dic_WsHoleParamset_Table[wsId];
        }


        /// <summary>
        /// Selects only hole tools that are restricted by specific type
        /// </summary>
        /// <param name="wsId"> WS id. </param>
        /// <param name="wsName"> WS name. </param>
        /// <returns> The value of custom boring tool id</returns>
        /// <remarks>DNH_TOOL_CUSTOM_ELLIPSIS</remarks>
        public int? GetCustomEllipsisTooling(int wsId, string wsName)
        {
            object param = null;

            if (wsName != null)
            {
                param = GetParameter(wsId, wsName, "DNH_TOOL_CUSTOM_ELLIPSIS", true);
            }

            // Returns null when the name is null or the parameter is missing. A value that cannot
            // be converted to Int32 throws.
            if (param == null) return null;

            return Convert.ToInt32(param);
        }


        /// <summary>
        /// Get a parameter of the workshop from activcut programs
        /// </summary>
        /// <param name="wsId"> Workshop id. </param>
        /// <param name="wsName"> Workshop name. </param>
        /// <param name="paramName"> Parameter name. </param>
        /// <param name="userParameter"> Is a user workshop</param>
        /// <returns> The workshop parameter as object, returns null if paramatere not found. </returns>
        public object GetParameter(int wsId, string wsName, string paramName, bool userParameter = false)
        {
            object result = null;

            // The value is served from the misc cache first. Both a null result and a result read
            // from the programming software are cached under the parameter name alone. This means
            // a user parameter and a plain parameter with the same name share one entry for the
            // same workstation.
            if (GetMiscParameterValue(wsId, paramName, out result)) return result;

            IRscEditorApplication readRsc = ActcutManager.GetRscEditorInstance(wsName);

            if (readRsc != null)
            {
                try
                {
                    Log.WriteLog(LogEventType.TimeProfileDebug,
                                 "Adding tool info to workshop display (get workshop param " + paramName + ") on " +
                                 wsName, "", "");
                    
                    if (!userParameter)
                        result = readRsc.GetParameter(paramName);
                    else
                        result = readRsc.GetUserParameter(paramName);


                    // A null result is cached too, so a missing parameter is not asked for again.
                    // If the read throws, nothing is cached and the next call tries again.
                    AddMiscParameterValue(wsId, paramName, result);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Error, "Impossible de lire les paramètres sur le poste de charpente", "", "");
            }

            return result;
        }


        /// <summary>
        /// Returns the precision in meeter of the Workshop
        /// </summary>
        /// <param name="wsName">WS Name</param>
        /// <param name="wsId">WS Id</param>
        /// <returns>
        /// The workshop precision return by default 0.1
        /// </returns>
        /// <remarks>
        /// DZ_4
        /// </remarks>
        public double GetDrafterPrecision(int wsId, string wsName)
        {
            var drafterPrecision = DefaultDrafterPrecision;

            // Without a workstation name, the software is never queried and the default precision
            // is returned.
            if (wsName != null)
            {
                var precisionValue = GetParameter(wsId, wsName, WsParamGetter.DrafterPrecision);
             
                // A null read falls back to 0.1. Any other value that cannot be converted gives 0,
                // which removes the tolerance entirely.
                if (precisionValue == null)
                    precisionValue = DefaultDrafterPrecision;

                drafterPrecision = precisionValue.ToDouble(0);

            }

            return drafterPrecision;
        }


        /// <summary>
        /// Returns the size on Y (height) of a Style.
        /// </summary>
        /// <param name="wsId">id poste</param>
        /// <param name="wsName">poste name</param>
        /// <param name="styleName">nom du style</param>
        /// <returns>Height of the workshop style.</returns>
        public double? GetStyleHeight(int wsId, string wsName, string styleName)
        {
            object height = null;

            // The style cache can hold either a TechnoStyle stored by the loop below or a plain
            // height stored elsewhere.
            if (GetMiscParameterValue(wsId, styleName, out height))
                return height is TechnoStyle ? ((TechnoStyle) height).SizeY : (double?) height;


            IRscEditorApplication readRsc = ActcutManager.GetRscEditorInstance(wsName);

            if (readRsc != null)
            {
                try
                {
                    Log.WriteLog(LogEventType.TimeProfileDebug,
                                 "Adding tool info to workshop display (get workshop parameter for style " +
                                 styleName +
                                 ") on " + wsName, "", "");
                    
                    foreach (var style in readRsc.GetTechnoStyleList())
                    {
                        // Every style of the workstation is cached under its lowercased name
                        // during a single read. A later lookup therefore hits the cache only when
                        // styleName is given in lower case.
                        AddMiscParameterValue(wsId, style.Name.ToLower(), style);

                        if (style.Name.Equals(styleName, StringComparison.OrdinalIgnoreCase))
                            {
                                // When names collide case-insensitively, the last matching style
                                // sets the height.
                                height= style.SizeY;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            return (double?)height;
        }


        /// <summary>
        /// Returns the Evacuation trapdoor
        /// </summary>
        /// <param name="wsId"> Workshop id. </param>
        /// <param name="wsName"> Name of design workshop. </param>
        /// <returns>  Returns the value of evacuation trap doo   </returns>
        /// <remarks>AUTOEVACUATIONTRAPDOOR</remarks>
        public TrapDoor GetEvacuationTrapDoor(int wsId, string wsName)
        {
            object result = null;

            // The trap door is cached under the same key as the CNC_EVACUATION flag name. That key
            // lives in the misc cache, not in the database table.
            if (GetMiscParameterValue(wsId, WsParamGetter.Evacuation, out result)) return (TrapDoor) result;

            IRscEditorApplication readRsc = ActcutManager.GetRscEditorInstance(wsName);

            if (readRsc != null)
            {
                try
                {
                    Log.WriteLog(LogEventType.TimeProfileDebug, "Get machines trap door " + wsName, "", "");

                    result = readRsc.GetEvacuationTrapDoor();
                    Log.WriteLog(
                        LogEventType.TimeProfileDebug,
                        "Get machines trap door result " + result.ToStringValue("empty"), "", "");

                    AddMiscParameterValue(wsId, WsParamGetter.Evacuation, result);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Error, "Impossible de lire les paramètres sur le poste de charpente","","");
            }

            // Stays null if the software cannot be reached or the call throws.
            return (TrapDoor) result;
        }

        /// <summary>
        /// Retourne l'épaisseur du disque (mm) 
        /// </summary>
        /// <param name="wsId">Identeiifant du poste</param>
        /// <returns>l'épaisseur du disque (mm)</returns>
        public double GetSLValue(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.SawThickness).ToDouble(0);
        }

        /// <summary>
        /// Retourne Longueur mini à conserver (mm)
        /// </summary>
        /// <param name="wsId">Identeiifant du poste</param>
        /// <returns>Longueur mini à conserver (mm)</returns>
        public double GetSPValue(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.EndScrap).ToDouble(0);
        }

        /// <summary>
        /// Retourne Valeur à ajouter pour le premier disque (mm)
        /// </summary>
        /// <param name="wsId">Identeiifant du poste</param>
        /// <returns>Valeur à ajouter pour le premier disque (mm)</returns>
        public double GetSCValue(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FirstCut).ToDouble(0);
        }

        /// <summary>
        /// Retourne Valeur à ajouter quand deux disques ne sont pas parallèles (mm)
        /// </summary>
        /// <param name="wsId">Identeiifant du poste</param>
        /// <returns>Valeur à ajouter quand deux disques ne sont pas parallèles (mm)</returns>
        public double GetSRSValue(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.NotParallelGap).ToDouble(0);
        }

        /// <summary>
        /// Retourne L'endroit du coupon de conserve
        /// </summary>
        /// <param name="wsId">Identeiifant du poste</param>
        /// <returns>L'endroit du coupon de conserve </returns>
        public LinearNestingTec GetRemnantPositionValue(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.RemnantPosition).ToEnumType<LinearNestingTec>(LinearNestingTec.Unknown);
        }

        /// <summary>
        /// Retourne Valeur qui permet d'optimiser la découpe d'un flan (en mm)
        /// </summary>
        /// <param name="wsId">Identeiifant du poste</param>
        /// <returns>Valeur qui permet d'optimiser la découpe d'un flan (en mm)</returns>
        public double GetOptimizeFlangeCutValue(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.OptimizeFlangeCut).ToDouble(0);
        }

        /// <summary>
        /// Retourne Valeur qui représente l'ajout de la longueur du disque à celle du profilé avant l'optimisation 
        /// </summary>
        /// <param name="wsId">Identeiifant du poste</param>
        /// <returns>Valeur qui représente l'ajout de la longueur du disque à celle du profilé avant l'optimisation</returns>
        public double GetAddSawThicknessValue(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.AddSawThickness).ToDouble(0);
        }
        
        /// <summary>
        /// Thouches whether a workshop specialized in multiple parts handling.
        /// </summary>
        /// <param name="wsId"> Workshop id.</param>
        /// <param name="multiplicity"> Workshop multiplicity process type. </param>
        /// <returns> True if ws has process of parts multiplication. </returns>
        public bool HasMultiplicity(int wsId, AutoMultiplicity multiplicity)
        {
            object multiplicityResult = null;
            // The handler is asked only once per workstation. The answer is cached even when it is
            // null.
            if (!GetMiscParameterValue(wsId, WsParamGetter.Multiplicity, out multiplicityResult))
            {
                try
                {
                    Log.WriteLog(LogEventType.TimeProfileDebug, "get ws multiplicity param for " + wsId, "", "");
                    if (WsParamRequired != null)
                    {
                        multiplicityResult = WsParamRequired(this, wsId, WsParamGetter.Multiplicity);
                    }

                    AddMiscParameterValue(wsId, WsParamGetter.Multiplicity, multiplicityResult);

                    Log.WriteLog(LogEventType.TimeProfileDebug,
                                 "ws multiplicity param for " + multiplicityResult?.ToString(), "", "");
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            // When no handler is attached or the handler throws, the result is null and false is
            // returned. A cached null gives false the same way on every later call.
            return multiplicityResult.ToBoolean(false);
        }

        
    /// <summary>
    /// Thouches whether a workshop specialized in points conversion into scribings.
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns> True if ws converts points into scribings. </returns>
    public bool IsConvertPointToScribingEnable(int wsId)
    {
      object enablePointConvertResult = GetParameterValue(wsId, ConvertPointToScribing);

      // A missing parameter means conversion is enabled. A stored 0 disables it.
      if (enablePointConvertResult == null) return true;
      return enablePointConvertResult.ToDouble(0) != 0;
    }

    /// <summary>
    /// Returns the workshop SCRIBING_POINT value.
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns> Workshop SCRIBING_POINT value.</returns>
    public double GetConvertPointToScribingValue(int wsId)
    {
      object scribingPointResult = GetParameterValue(wsId, WsParamGetter.ConvertPointToScribing);

      if (scribingPointResult == null) scribingPointResult = 0;

      return scribingPointResult.ToDouble(0);
    }


       

        /// <summary>
        /// Used to find out a workshop slots processing mode.
        /// </summary>
        /// <param name="wsId"> Workshop id.</param>
        /// <returns> Slot process..</returns>
        public SlotProcess GetSlotProcess(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.SlotProcess).ToEnumType(NormeLin.Plm.WSPARAM.SlotProcess.Ignored);
        }

        /// <summary>
        /// Used to find out a workshop slots nibbling processing mode.
        /// </summary>
        /// <param name="wsId"> Workshop id.</param>
        /// <returns> Slot process nibble.</returns>
        public SlotProcessNibble GetSlotProcessNibble(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.SlotProcessNibble).ToEnumType(NormeLin.Plm.WSPARAM.SlotProcessNibble.CircularNibblingDrilling);
        }

        /// <summary>
        /// Used to find out a fraise slots roughness.
        /// </summary>
        /// <param name="wsId"> Workshop id.</param>
        /// <returns> Slot roghness.</returns>
        public double GetSlotRoughness(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.SlotRoughness).ToDouble(0);
        }

        /// <summary>
        /// Used to find the scribing process to apply.
        /// </summary>
        /// <param name="wsId"> Worksop id.</param>
        /// <param name="wsName"> Workshop name.</param>
        /// <returns> Scribing process type.</returns>
        public PartScribingProcess GetScribingProcess(int wsId, string wsName)
        {
            return GetParameterValue(wsId,WsParamGetter.ScribingProcess).ToEnumType(PartScribingProcess.None);
        
        }


        /// <summary>
        /// Find out is ink jet marking can be applied on the part.
        /// </summary>
        /// <returns> True if ink jet marking can be applied on the part.</returns>
        public bool IsInkJetMarkingDefined(int wsId, string wsName)
        {
            bool result = false;
            string markingStyle = EnumExtensions.GetDescription(IniFile.Styles.StyleInkjet);

            // The InkJet style description can list several style names separated by commas. The
            // first one found on the workstation is enough.
            if (!string.IsNullOrWhiteSpace(markingStyle))
            {
                var markingStyles = markingStyle.Split(',');

                for (int i = 0; i < markingStyles.Length; i++)
                {
                        string currentStyle = markingStyles[i];

                        var height = GetStyleHeight(wsId, wsName,currentStyle);
                    if (height != null)
                        {
                            result = true;
                            break;
                        }
                    
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the maximum number of entite in the database for which an problight feedback
        /// operation will be peformed
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Maximum number of entite in the database for which an issue feedback operation will be peformed</returns>
        /// <remarks>FBK_MAX_ENTITY</remarks>
        public int GetFeedbackMaxEntity(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FeedbackMaxEntity).ToInt32(0);
        }

        /// <summary>
        /// Returns the maximum age of entite in the database for which an problight feedback
        /// operation will be peformed
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Maximum age of entite in the database for which an issue feedback operation will be peformed</returns>
        /// <remarks>FBK_MAX_TIME</remarks>
        public int GetFeedbackMaxTime(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FeedbackMaxTime).ToInt32(0);
        }


        /// <summary>
        /// Returns the entry mode of problight feedback about time information
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne le mode de saisie des informations en production</returns>
        /// <remarks>FBK_PRO_TIME_INPUT</remarks>
        public int GetFeedbackProTimeInput(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkProTimeInput).ToInt32(0);
        }

        /// <summary>
        /// Returns the entry mode of a feedback
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne le mode de saisie d'une feedback</returns>
        /// <remarks>FBK_PRO_CAST_INPUT</remarks>
        public int GetFeedbackProCastInput(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkProCastInput).ToInt32(0);
        }

        /// <summary>
        /// Returns the entry mode of problight feedback about affichage precedent/suivant
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne le mode de saisie des informations en production</returns>
        /// <remarks>FBK_PRO_AFF_PREVIOUS_NEXT</remarks>
        public int GetFeedbackProAffPreviousNext(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkProAffPreviousNext).ToInt32(0);
        }

        /// <summary>
        /// Returns the entry mode of problight feedback about checking product
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne le mode de saisie des informations en production</returns>
        /// <remarks> FBK_CHECKING_PRODUCTION</remarks>
        public int GetFeedbackCheckingProduction(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkCheckingProduction).ToInt32(0);
        }

        /// <summary>
        /// Returns the entry mode of problight feedback about checking product
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne le mode de saisie des informations en production</returns>
        /// <remarks> FBK_KEEP_CAST_INPUT</remarks>
        public int GetFeedbackKeepCastInput(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkKeepCastInput).ToInt32(0);
        }

        /// <summary>
        /// Returns the last cast input registered for detail
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne last cast input registered for detail</returns>
        /// <remarks> FBK_KEEP_CAST_INPUT</remarks>
        public AssemblyTrackingInfo GetLastCastInput(int wsId)
        {
            AssemblyTrackingInfo castInput = AssemblyTrackingInfo.Deserialize(GetParameterValue(wsId, WsParamGetter.FbkKeepCastInput, WsParamType.XML)
                                                                                      .ToStringValue());

            // A value whose tracking number is empty counts as not stored in the newer format. The
            // same parameter is then read again as a plain string, with an empty second field.
            if (castInput!=null && !string.IsNullOrEmpty(castInput.TrackingNumber))
            return castInput;

            //legacy case
            return new AssemblyTrackingInfo(
                GetParameterValue(wsId, WsParamGetter.FbkKeepCastInput, WsParamType.String)
                                                                                      .ToStringValue(), String.Empty);

        }

        /// <summary>
        /// Returns the entry mode of a feedback cast input
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne le mode de saisie d'une feedback cast input
        /// </returns>
        /// <remarks>FBK_WA_SCAN</remarks>
        public FbkInputOption GetFbkProCastInput(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkWaScan).ToEnumType(FbkInputOption.Scanner);
        }

        /// <summary>
        /// Returns the entry mode of digital workshop about automatic controls
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne le mode de controle automatique des informations en bureau d'étude infinity</returns>
        /// <remarks> FBK_AUTO_CONTROL</remarks>
        public int GetFeedbackAutoControl(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkAutoControl).ToInt32(0);
        }

        /// <summary>
        /// Returns the mode of problight feedback about preveious ws filter
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne le mode de saisie des informations en production</returns>
        /// <remarks> FBK_FILTER_PREVIOUS_WS</remarks>
        public FbkPreviousWsFilter GetFeedbackPreviousWsFilter(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkPreviousWsFilter).ToEnumType(ValvoNia.Base.Enums.FbkPreviousWsFilter.ALL);
        }

    /// <summary>
    /// Returns the handling information of a workshop.
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns></returns>
    public int GetHandlingValue(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.Handling).ToInt32(0);
        }

    /// <summary>
    /// Returns the handling information with CNW of a workshop.
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns></returns>
    public int GetHandlingCnwValue(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.HandlingCnw).ToInt32(0);
    }


    public int GetHandlingCnwR90Value(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.HandlingCnwR90).ToInt32(0);
    }

    /// <summary>
    /// Returns the handling information of the load of a workshop.
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns></returns>
    public int GetHandlingLoadValue(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.HandlingLoad).ToInt32(0);
        }

    /// <summary>
    /// Returns the cnc identification of the mode for splitting.
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns></returns>
    public int GetCncSplitT(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.CncSplitT).ToInt32(0);
        }

    /// <summary>
    /// Returns the cnc identification of the mode for nesting.
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns></returns>
    public int GetCncNestingHaunch(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.CncNestingHaunch).ToInt32(0);
    }
    
        /// <summary>
        /// Returns whether the detail mode for guid entry set while guid entry is activated
        /// </summary>
        /// <param name="wsId"> Identifiant du poste</param>
        /// <returns>Retourne whwther the detail mode for guid entry set while guid entry is activated</returns>
        /// <remarks> FBK_GUID_DETAIL</remarks>
        public bool IsFeedbackGuidDetail(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkGuidDetail).ToBoolean(false);
        }

        /// <summary>
        /// Returns the message of problight feedback about automatic controls
        /// </summary>
        /// <param name="wsId"> Workshop id.</param>
        /// <returns>Retourne le mode de controle automatique des informations en bureau d'étude infinity</returns>
        /// <remarks> FBK_AUTO_CONTROL_MSG</remarks>
        public string GetFeedbackAutoControlMessage(int wsId)
        {
            return GetParameterValue(wsId, WsParamGetter.FbkAutoControlMessage, WsParamType.Multi).ToTrim();
        }


    /// <summary>
    /// Returns whether the workshop has treadplate under the machine which is in contact with multiplicity
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns>Returns whether the workshop has treadplate under the machine which is in contact with multiplicity</returns>
    /// <remarks>CNC_TREAD_PLATE_BELOW</remarks>
    public bool IsTreadPlateBelow(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.CncTreadPlateBelow).ToBoolean(false);
    }

    /// <summary>
    /// We verify if the marking can hold treadplates.
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns>Returns whether the workshop has treadplate under the machine which is in contact with multiplicity</returns>
    /// <remarks>CNC_MRK_TREAD_PLATE</remarks>
    public bool IsMarkingTreadPlate(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.CncMrkTreadPlate).ToBoolean(false);
    }

    
    /// <summary>
    /// Returns if melbevan parameter enabled
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns>Returns if melbevan parameter enabled</returns>
    /// <remarks>WS_MITROLPARAM</remarks>
    public bool IsMelbevanParametersEnabled(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.WsMelbevanParam).ToBoolean(false);
    }

    /// <summary>
    /// Returns basic db for melbevan exchange files
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns>Returns basic db for melbevan exchange files</returns>
    /// <remarks>WS_DB</remarks>
    public int GetMelbevanDbParam(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.WsMelbevanParamDb).ToInt32(0);
    }

    /// <summary>
    /// Returns basic offset for melbevan exchange files
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns>Returns basic offset for melbevan exchange files</returns>
    /// <remarks>WS_OFFSET</remarks>
    public int GetMelbevanOffsetParam(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.WsMelbevanParamOffset).ToInt32(0);
    }

    /// <summary>
    /// Returns if bench entry parameter enabled
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns>Returns if bench entry parameters enabled</returns>
    /// <remarks>BENCH_ENTRY</remarks>
    public bool IsBenchEntryEnabled(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.BenchEntry).ToBoolean(false);
    }

    /// <summary>
    /// Gets the max lenght of a bench entry carriage moves.
    /// </summary>
    /// <param name="wsId"> Identifiant du poste</param>
    /// <returns>Returns the longueur of a bench entry carriage moves</returns>
    /// <remarks> BENCH_ENTRY_LEN_MAX</remarks>
    public double GetBenchEntryLenMax(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.BenchEntryLenMax).ToDouble(0);
    }



    /// <summary>
    /// Gets the carriage type value from the workshop.
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns>Returns the carriage type</returns>
    /// <remarks>CNC_TYP_DRIVE</remarks>
    public int GetCarriageType(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.CarriageType).ToInt32(0);
    }

    /// <summary>
    /// Returns whether we should create a manual bar in the context of the interface with the chantier
    /// </summary>
    /// <param name="wsId"> Workshop id.</param>
    /// <returns>Returns whether we should create a manual bar in the context of the interface with the chantier</returns>
    /// <remarks> FBK_CREATE_MANUAL_BAR</remarks>
    public bool IsFeedbackCreateManualBar(int wsId)
    {
      return GetParameterValue(wsId, WsParamGetter.FbkCreateManualBar).ToBoolean(false);
    }

        #endregion
    };
}
