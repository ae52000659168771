using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface IRscEditorApplication : IActcutBaseApplication, IDisposable
    {

        void ReloadActiveTechno();

        GenericToolList GetToolList(params ToolType[] toolTypes);
        GenericTechnoParamsList GetTechnoParametersList();
        TechnoStyleList GetTechnoStyleList();

        string GetUserParameter(string parameterKey);

        /// <summary>
        /// Récupération des outils des dpr : &lt;filename, &lt;listOfTool&gt;&gt;
        /// </summary>
        Dictionary<string, List<string>> GetDprTools(SolrozoConstants.Common.GetDprToolMethod method, params string[] dprFilePaths);
        Dictionary<string, List<RemoteTool>> GetDprToolsCount(params string[] dprFilePaths);

        /// <summary>
        /// Récupération de la classe de l'outil actcut en vue de l'import
        /// </summary>
        object GetToolClass(GenericTool plmTool);

        TrapDoor GetEvacuationTrapDoor();
        string GetParameter(string parameterKey);
        int GetTypePreTrou(object actTool, out double Diameter);
        List<string> GetCutMachineList(bool forceReload);
        bool CheckMachineConfiguration(bool fixValue);
        bool CheckMachineUserParamConfiguration(bool fixValue, string paramFile);
        /// <summary>
        /// Vérifie si un des outils esclaves est présent
        /// </summary>
        /// <param name="parentIdentString">Code Outil esclave du père</param>
        /// <param name="toolTypes">Types d'outil esclave</param>
        /// <returns>true si l'outil esclave est présent</returns>
        bool IsSlaveToolPresent(string parentIdentString, params ToolType[] toolTypes);

        /// <summary>
        /// Vérifie si l'outil est présent
        /// </summary>
        /// <param name="identString">code outil</param>
        /// <returns>true si l'outil est présent</returns>
        bool IsToolPresent(string identString);

        /// <summary>
        /// Vérifie si l'édition de l'outil impacte les tollreading paramètres des outils techno
        /// </summary>
        /// <returns>true si l'outil est impacte les paramètres</returns>
        bool HasCutToolAffectParam();
    }
}
