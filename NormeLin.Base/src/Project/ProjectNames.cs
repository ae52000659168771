namespace NormeLin.Base.Project
{
    // Constants classes no part holds; the callers read table, column, view and object NAMES from them.
    // Values are chosen: each name equal to itself unless the SQL text of the tree pins it (noted per member).

    /// <summary>Database object names of the production monitor requests (chosen: each name itself).</summary>
    public static class CstDB
    {
        public const string TABLE_ITEM = "TABLE_ITEM";
        public const string TABLE_FABRICATION_DETAIL = "TABLE_FABRICATION_DETAIL";
    }

    /// <summary>Names of the production monitor tables and of its id-list parameter (chosen: each name itself).</summary>
    public static class VarResources
    {
        public const string bradavanProdId = "bradavanProdId";
        public const string prodMonitorAssembly = "prodMonitorAssembly";
        public const string prodMonitorCivilEngineering = "prodMonitorCivilEngineering";
        public const string prodMonitorCompany = "prodMonitorCompany";
        public const string prodMonitorDrainage = "prodMonitorDrainage";
        public const string prodMonitorFoundation = "prodMonitorFoundation";
        public const string prodMonitorJob = "prodMonitorJob";
        public const string prodMonitorMilling = "prodMonitorMilling";
        public const string prodMonitorPart = "prodMonitorPart";
        public const string prodMonitorPhase = "prodMonitorPhase";
        public const string prodMonitorPrLevel1 = "prodMonitorPrLevel1";
        public const string prodMonitorProject = "prodMonitorProject";
    }

    /// <summary>Names and state ids used by the project structure queries.</summary>
    public static class Constantes
    {
        /// <summary>Public-data view of assemblies and pre-assemblies (chosen: the name itself).</summary>
        public const string constNomVueDonneePublique_AssemblagePreAssemblage = "constNomVueDonneePublique_AssemblagePreAssemblage";
        /// <summary>Assembly state id: HaveSubAssembly pins assembly and pre-assembly as ccom2_not_id 2 and 4 (order chosen).</summary>
        public const int constIdEtatAssemblage = 2;
        /// <summary>Pre-assembly state id (see constIdEtatAssemblage).</summary>
        public const int constIdEtatPreAssemblage = 4;
        /// <summary>State tag handed to sRequeteProjectForRevision (chosen: the name itself; GetCompareProjectRevision passes "OLD"/"NEW").</summary>
        public const string constFuturePossessionVariableRequete = "constFuturePossessionVariableRequete";
    }

    /// <summary>Column names of the component table (chosen: each name itself).</summary>
    public static class constComponentsVar
    {
        public const string Prototype = "Prototype";
    }

    /// <summary>Table and column names of the project tables; Project_Factory.GetById pins "Project" AS PROJET joined on COM_ID.</summary>
    public static class SqlTables
    {
        public static class Project
        {
            public const string Table = "Project";
            public const string SRCS_COM_ID = "SRCS_COM_ID";
        }

        public static class ProjectKeys
        {
            public const string Table = "ProjectKeys";
        }
    }

    /// <summary>Names of the web-service data tables by resource (chosen: each name itself).</summary>
    public static class SpTbl
    {
        public static class WebServiceDataByRessource
        {
            public static class ProjectBase
            {
                public static class TestEntity
                {
                    public const string Table = "TestEntity";

                    public static class Name
                    {
                        public const string IDPROJET = "IDPROJET";
                        public const string NOMPROJET = "NOMPROJET";
                        public const string NIVEAU = "NIVEAU";
                        public const string ASSIGNCODE = "ASSIGNCODE";
                        public const string BILLINGCODE = "BILLINGCODE";
                        public const string CUSTOMERCODE = "CUSTOMERCODE";
                        public const string LICENSE = "LICENSE";
                    }
                }
            }
        }
    }
}
