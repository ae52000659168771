using System;
using System.Data;

using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Shared;
using static ed;

namespace NormeLin.Base.Project;
using Param = ValvoNia.Base.Param;

public static partial class Project_Factory
{
    #region Constructeur/Init

    private static DbDataAdapter _dataAdapter;

    #endregion

    #region Méthodes généralistes liées à la gestion des projets/CPY

    /// <summary>
    /// Définit la phase actuelle du projet
    /// </summary>
    /// <param name="proId">Id du projet</param>
    /// <param name="phaId">Phase actuelle du projet</param>
    public static void ProjectUpdatePhaseActu(int proId, PhasesProjet phaId, int? penId)
    {

       var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(azm(60921));
        if (penId != null)
        {
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60939), DbType.Int32, (int)phaId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60913), DbType.Int32, penId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60894), DbType.Int32, proId);       
     }
        else
        {
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60939), DbType.Int32, (int)phaId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60894), DbType.Int32, proId);
           
        }

      ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecDbCommandNonQuery(command, false);

    }

    /// <summary>
    /// Ajoute un projet dans un compagny
    /// </summary>
    /// <param name="procode"></param>
    /// <param name="propro">Id du projet prototype si projet est un prototype</param>
    /// <param name="projetName"></param>
    /// <param name="typeid"></param>
    /// <param name="cpy"></param>
    /// <param name="cmt"></param>
    /// <param name="tag"></param>
    /// <param name="proAssId"></param>
    /// <param name="shipId"></param>
    /// <param name="penId"></param>
    /// <param name="shiCode"></param>
    /// <param name="IdOPType"></param>
    /// <returns></returns>
    public static int ProjectAdd(string procode, int? propro, string projetName, byte typeid, int cpy, string cmt, int tag, int proAssId, int shipId, int penId, DateTime shiCode, int IdOPType)
    {
        //Variable qui contiendra la requette   
        int proId = 0;

        //On construit la requête
       var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(azm(60925));

        //On y associe les paramétres
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60886), DbType.String, procode);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60907), DbType.Int32, propro);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60891), DbType.String, projetName);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60876), DbType.Int32, typeid);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60854), DbType.Int32, cpy);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60831), DbType.DateTime, DateTime.Now);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60827), DbType.DateTime, DateTime.Now);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60857), DbType.Boolean, true);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60849), DbType.Int32, (int)PhasesProjet.Vide);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60834), DbType.Int32, CurrentUser.ID);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60838), DbType.String, cmt);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60862), DbType.Int32, tag);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60852), DbType.Int32, proAssId);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60843), DbType.Int32, penId);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60817), DbType.DateTime, shiCode);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60800), DbType.Int32, shipId);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60803), DbType.Int32, IdOPType);

        //On l'exécute
        var data = ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecuteDataTable(command, false);


        //On récupère l'id du projet crée
        if (data.Rows.Count != 0)
            proId = (int)data.Rows[0][0];

        //On retourne cet Id
        return proId;

    }

    /// <summary>
    /// Permet de récupérer les infos d'un projets par son ID
    /// </summary>
    /// <param name="proId"></param>
    /// <param name="proinfo"></param>
    /// <returns></returns>
    public static TableauIndexSmart ProjectGetById(int proId, params ProjectInfo[] proinfo)
    {
        //Traitement du tableau en paramétre
        //Créer une chaine qui contiendra toutes les valeurs pour la requete SQL
        string projectInfos = "";

        for (int i = 0; i < proinfo.Length; i++)
        {
            //On convertie le type ProjetInfo en un numero
            projectInfos = projectInfos + "'" + (int)proinfo[i] + "',";
        }

        //On enlève la virgule dernière
        projectInfos = projectInfos.Substring(0, projectInfos.Length - 1);

        //On construit la requête pour avoir les infos de la personne qui a crée 
       var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(azm(60808) + projectInfos + azm(60804) + proId);

        //Tableau des datas
        TableauIndexSmart data = new TableauIndexSmart();

        //On l'exécute
        data = ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecuteDataTable(command, false);

        return data;
    }

    public static TableauIndexSmart ProjectGetByDWC_ConstructionRevision(string projectNumber, string cpyPlmCode)
    {
        //On construit la requête
        var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(azm(60746));


        //On y associe les paramétres
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60732), DbType.String, projectNumber);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(60715), DbType.String, cpyPlmCode);

        //Tableau des datas
        TableauIndexSmart data = new TableauIndexSmart();

        //On l'exécute
        data = ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecuteDataTable(command, false);

        return data;
    }

    /// <summary>
    /// Permet de récupérer les projets prototype disponibles dans la liste projet 
    /// </summary>
    /// <param name="proinfo"></param>
    /// <param name="withStdProject"></param>
    /// <returns></returns>
    public static TableauIndexSmart ProjectGetAll(bool withStdProject, params ProjectInfo[] proinfo)
    {
        //Traitement du tableau en paramétre
        //Créer une chaine qui contiendra toutes les valeurs pour la requete SQL
        string projectInfos = "";

        for (int i = 0; i < proinfo.Length; i++)
        {
            //On convertie le type ProjetInfo en un numero
            projectInfos = projectInfos + azm(59779) + (int)proinfo[i] + azm(59776);
        }

        //On enlève la virgule dernière
        projectInfos = projectInfos.Substring(0, projectInfos.Length - 1);

        string request = azm(59759) + projectInfos + azm(59699);

        request += azm(59689);

        if (!withStdProject)
        {
            request += azm(59666);
        }

        request += azm(59645);

        request += azm(59640);

        //On construit la requête pour avoir les infos de la personne qui a crée 
       var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(request);

        //Tableau des datas
        TableauIndexSmart data = new TableauIndexSmart();

        //On l'exécute
        data = ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecuteDataTable(command, false);

        return data;
    }

    /// <summary>
    /// Permet de récupérer les projets prototype disponibles dans la liste projet 
    /// </summary>
    /// <param name="Projetid"></param>
    /// <param name="projectItentifier"></param>
    /// <returns></returns>
    public static TableauIndexSmart ProjectGetNameByProjectIdentification(string Projetid, string projectItentifier)
    {
        string request = azm(59562) + azm(59535) + azm(59517) + azm(59508) + azm(59492) + projectItentifier + azm(59480) + Projetid?.Replace("'", "''") + azm(59038);

        //On construit la requête pour avoir les infos de la personne qui a crée 
       var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(request);

        //Tableau des datas
        TableauIndexSmart data = new TableauIndexSmart();

        //On l'exécute
        data = ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecuteDataTable(command, false);

        return data;
    }

    /// <summary>
    /// Permet de récupérer uniquement les projets actifs pour une compagnie
    /// </summary>
    /// <param name="cpyId">Id de la CPY</param>
    /// <param name="proinfo"></param>
    /// <returns></returns>
    public static TableauIndexSmart ProjectGetActiveByCpy(int cpyId, bool withPrefix, params ProjectInfo[] proinfo)
    {
        //Traitement du tableau en paramétre
        //Créer une chaine qui contiendra toutes les valeurs pour la requete SQL
        string projectInfos = "";

        for (int i = 0; i < proinfo.Length; i++)
        {
            //On convertie le type ProjetInfo en un numero
            projectInfos = projectInfos + azm(60570) + (int)proinfo[i] + azm(59776);
        }

        //On enlève la virgule dernière
        projectInfos = projectInfos.Substring(0, projectInfos.Length - 1);

        //On construit la requête pour avoir les infos de la personne qui a crée 
       var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(
            azm(60551) +
            projectInfos +
            azm(60520) + cpyId +
            azm(60511) +
            azm(60498));

        //Tableau des datas
        TableauIndexSmart data = new TableauIndexSmart();

        //On l'exécute
        data = ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecuteDataTable(command, false);

        return data;
    }
    #endregion

    #region Méthodes liées  à la Fiche de passage

    //Méthode qui retourne la requete SQL lorsqu'on veut les informations d'un projet pour le treeview
    public static string RequestGetByCpyIdWithoutSubbars(int cpyId, string prefix, string resultColumnName)
    {

        string request = string.Empty;


        request += azm(60603) + Environment.NewLine;
        request += azm(61192) + Environment.NewLine;
        request += azm(60544) + Environment.NewLine;
        request += azm(60585) + Environment.NewLine;
        request += azm(57406) + Environment.NewLine;
        request += azm(60626) + Environment.NewLine;
        request += azm(59025) + Environment.NewLine;
        request += azm(60663) + Environment.NewLine;

        if (Param.DrawingStatus)
        {
            request += azm(59025) + Environment.NewLine;
            request += azm(60555) + 20 + azm(60513) + 60 + azm(60537) + Environment.NewLine;
        }

        if (!string.IsNullOrWhiteSpace(prefix))
        {
            request += azm(59025) + Environment.NewLine;
            request += azm(60540) + Environment.NewLine;
        }

        request += azm(60506) + Environment.NewLine;
        request += azm(60449) + Environment.NewLine;

        if (!string.IsNullOrWhiteSpace(prefix))
        {
            return String.Format(request, resultColumnName, cpyId, prefix);
        }

        return String.Format(request, resultColumnName, cpyId);
    }

    //Méthode qui retourne la requete SQL lorsqu'on veut les informations d'un projet pour le treeview
    public static string RequestGetByCpyIdAndContractNameWithoutSubbars(int cpyId, string cntNam, string prefix, string resultColumnName)
    {
        string request = string.Empty;

        //Le request commence après le "SELECT" tout selon le contexte
        request += azm(60012) + Environment.NewLine;
        request += azm(60159) + Environment.NewLine;
        request += azm(60770) + Environment.NewLine;
        request += azm(60765) + Environment.NewLine;
        request += azm(60773) + Environment.NewLine;
        request += azm(60819) + Environment.NewLine;
        request += azm(60876) + Environment.NewLine;
        request += azm(60814) + Environment.NewLine;
        request += azm(60234) + Environment.NewLine;
        request += azm(60814) + Environment.NewLine;
        request += azm(60851) + Environment.NewLine;


        if (Param.DrawingStatus)
        {
            request += azm(60196) + Environment.NewLine;
            request += azm(60206) + 20 + azm(59813) + 60 + azm(59837) + Environment.NewLine;
        }

        if (!string.IsNullOrWhiteSpace(prefix))
        {

            return String.Format(request, resultColumnName, cpyId, cntNam, prefix);
        }

        return String.Format(request, resultColumnName, cpyId, cntNam);

    }

    public static string RequestGetByCpyId(int cpyId, bool withStdProject = true)
    {
        string request = "";
        request += azm(63212) + Environment.NewLine;

        request += azm(59765) + Environment.NewLine;

        request += azm(62826) + Environment.NewLine;

        request += azm(59683) + Environment.NewLine;

        request += azm(62815) + Environment.NewLine;

        request += azm(59703) + Environment.NewLine;

        request += azm(63171) + Environment.NewLine;

        request += azm(62771) + Environment.NewLine;

        request += azm(59734) + Environment.NewLine;

        request += azm(63049) + Environment.NewLine;

        request += azm(59745) + cpyId.ToString() + Environment.NewLine;

        if (!withStdProject)
        {
            request += azm(62778) + Environment.NewLine;
            request += azm(62735) + Environment.NewLine;
        }

        request += azm(62190) + Environment.NewLine;

        request += azm(64895) + Environment.NewLine;

        return request;
    }

    /// <summary>
    /// Permet de faire une requete pour savoir ou créer le projet source en INSERT ou en UPDATE pour la fiche de passage
    /// </summary>
    /// <param name="comIdSrc"></param>
    /// <param name="comId"></param>
    public static void CreateProjectSrc(int comIdSrc, int comId)
    {
        string request = azm(64787);

        //On construit la requête
        var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(request);

        //On y associe les paramétres
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(64049), DbType.Int32, comIdSrc);
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, azm(64060), DbType.Int32, comId);

        //On l'exécute
        ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecDbCommandNonQuery(command, false);
    }
    #endregion

    #region Méthodes utilsées pendant la génération

    /// <summary>
    /// Permet de récupérer les projets d'une compagnie 
    /// </summary>
    /// <param name="cpyId">ID de la CPY</param>
    /// <param name="proinfo">Les info</param>
    /// <returns></returns>
    public static TableauIndexSmart ProjectGetByCpyIdWithoutPresta(int cpyId, params ProjectInfo[] proinfo)
    {
        //Traitement du tableau en paramétre
        //Créer une chaine qui contiendra toutes les valeurs pour la requete SQL
        string projectInfos = "";

        for (int i = 0; i < proinfo.Length; i++)
        {
            //On convertie le type ProjetInfo en un numero
            projectInfos = projectInfos + azm(57636) + (int)proinfo[i] + azm(59776);
        }

        //On enlève la virgule dernière
        projectInfos = projectInfos.Substring(0, projectInfos.Length - 1);

        //On construit la requête pour avoir les infos de la personne qui a crée 
       var command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(
            azm(57619)
            + projectInfos
            + azm(59508) +
            cpyId +
            azm(57582) +
            azm(57527) +
            azm(57468) +
            azm(57501) +
            azm(57482) +
            azm(57214) +
            azm(58329));

        //Tableau des datas
        TableauIndexSmart data = new TableauIndexSmart();

        //On l'exécute
        data = ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecuteDataTable(command, false);

        return data;
    }
    #endregion




    /// <summary>
    /// Méthode pour récupérer les projects
    /// </summary>
    /// <param name="cpyId"></param>
    /// <param name="typeFilter"></param>
    /// <param name="statusFilter"></param>
    /// <returns></returns>
    public static string RequestGetByCpyId(int cpyId, ProjectTypeStd[] typeFilter, DrawingStatus[] statusFilter)
    {
        string request = "";
        request += azm(63734) + Environment.NewLine;
        request += azm(64403) + Environment.NewLine;
        request += azm(63669) + Environment.NewLine;
        request += azm(63722) + Environment.NewLine;
        request += azm(63624) + Environment.NewLine;
        request += azm(63705) + Environment.NewLine;
        request += azm(63649) + cpyId.ToString() + Environment.NewLine;
        request += azm(63703) + Environment.NewLine;
        request += azm(63743) + Environment.NewLine;

        if (typeFilter != null && typeFilter.Length > 0)
        {
            request += azm(63703) + Environment.NewLine;
            request += azm(63639) + Environment.NewLine;
            bool first = true;
            foreach (ProjectTypeStd type in typeFilter)
            {
                if (!first)
                {
                    request += azm(63643) + Environment.NewLine;
                }

                first = false;
                request += azm(63644) + (int)type + Environment.NewLine;
            }
            request += azm(1676) + Environment.NewLine;
        }

        if (statusFilter != null && statusFilter.Length > 0)
        {
            request += azm(63703) + Environment.NewLine;
            request += azm(63639) + Environment.NewLine;
            bool first = true;
            foreach (DrawingStatus status in statusFilter)
            {
                if (!first)
                {
                    request += azm(63643) + Environment.NewLine;
                }

                first = false;
                request += azm(1680) + (int)status + Environment.NewLine;
            }
            request += azm(1676) + Environment.NewLine;
        }

        request += azm(2772) + Environment.NewLine;
        request += azm(2723) + Environment.NewLine;



        return request;
    }

    /// <summary>
    /// Méthode pour récupérer les Contrats associés aux projets d'un cpy
    /// </summary>
    public static string RequeteProjectAndContractForTreeView(int cpyId, bool onlyWithPhase, bool withContract, bool includeArchived, string projectFilter)
    {
        if (null != projectFilter)
        {
            projectFilter = projectFilter.Replace(azm(3007), azm(6007));
            projectFilter = projectFilter.Replace(azm(5952), azm(5960));
        }
        string request = "";
        //Le request commence après le "SELECT" tout selon le contexte
        request += azm(5133) + Environment.NewLine;
        request += azm(5155) + Environment.NewLine;
        request += azm(5595) + Environment.NewLine;
        request += azm(5146) + Environment.NewLine;
        request += azm(5178) + Environment.NewLine;
        request += azm(5555) + Environment.NewLine;
        request += azm(5290) + Environment.NewLine;
        request += azm(5193) + Environment.NewLine;
        if (!string.IsNullOrEmpty(projectFilter))
        {
            if (Param.DrawingStatus)
            {
                request += azm(5515) + Environment.NewLine;
            }
            else
            {
                request += azm(5474) + Environment.NewLine;
            }
            request += azm(5493) + Environment.NewLine;
        }
        else
        {
            request += azm(5474) + Environment.NewLine;
            request += azm(5410) + Environment.NewLine;
        }
        request += azm(5427) + Environment.NewLine;
        request += azm(5434) + Environment.NewLine;
        if (withContract)
        {
            request += azm(5381) + Environment.NewLine;

        }
        else
        {
            request += azm(5397) + Environment.NewLine;
        }
        request += azm(4832) + Environment.NewLine;
        request += azm(4687) + Environment.NewLine;
        request += azm(4164) + Environment.NewLine;
        if (!string.IsNullOrEmpty(projectFilter))
        {
            request += azm(4186) + Environment.NewLine;
            if (Param.DrawingStatus)
            {
                request += azm(4156) + Environment.NewLine;
            }
            request += azm(4519) + Environment.NewLine;
        }
        request += azm(6308) + Environment.NewLine;
        request += azm(15926) + Environment.NewLine;
        if (!string.IsNullOrEmpty(projectFilter))
        {
            request += azm(16619) + Environment.NewLine;
            request += azm(16512) + Environment.NewLine;
            request += azm(16509) + Environment.NewLine;
            if (projectFilter.Contains(azm(16398)))
            {
                request += azm(19895) + Environment.NewLine;
            }
            if (projectFilter.Contains(azm(19769)))
            {

                request += azm(19713);
            }
            if (Param.DrawingStatus)
            {
                request += azm(5381) + Environment.NewLine;
                request += azm(4832) + Environment.NewLine;
                request += azm(4687) + Environment.NewLine;
                request += azm(21681) + Environment.NewLine;
                request += azm(21737) + Environment.NewLine;
                request += azm(6308) + Environment.NewLine;
                request += azm(21715) + Environment.NewLine;
                request += azm(22443) + (int)Variables.Langue + Environment.NewLine;
                request += azm(22300) + Environment.NewLine;
                request += azm(22471) + Environment.NewLine;
                request += azm(21651) + Environment.NewLine;
            }
        }
        if (!string.IsNullOrEmpty(projectFilter))
        {
            request += azm(24261) + projectFilter + Environment.NewLine;
        }
        request += azm(24284) + Environment.NewLine;
        request += azm(24261) + Environment.NewLine;
        request += azm(26319) + cpyId.ToString() + azm(26150) + Environment.NewLine;
        request += azm(26157);
        if (!includeArchived)
        {
            request += azm(26125);
        }
        if (onlyWithPhase)
        {
            request += azm(26611) + Environment.NewLine;
            request += azm(25762) + Environment.NewLine;

        }
        request += azm(25730) + Environment.NewLine;
        if (withContract)
        {
            request += azm(5595) + Environment.NewLine;

        }
        request += azm(25737) + Environment.NewLine;

        return request;
    }

}
