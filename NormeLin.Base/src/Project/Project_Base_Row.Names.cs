namespace NormeLin.Base.Project
{
    // The generated piece of Project_Base_Row that holds these names did not come with the commit.
    // Values are chosen: each PROPERTY_X names the column or property X (PART_PDS is a property of this row).
    public partial class Project_Base_Row
    {
        public const string PROPERTY_COM_NB_CHECKED = "COM_NB_CHECKED";
        public const string PROPERTY_COM_KPI_NO_KPI = "COM_KPI_NO_KPI";
        public const string PROPERTY_END_DAT = "END_DAT";
        public const string PROPERTY_ENT_ID = "ENT_ID";
        public const string PROPERTY_PART_PDS = "PART_PDS";
        public const string PROPERTY_PROJECT_NAME_NAME = "PROJECT_NAME_NAME";
        public const string PROPERTY_PROJECT_SCHEDULING_ID = "PROJECT_SCHEDULING_ID";
        public const string PROPERTY_PROJECT_WEIGHT_TABLE = "PROJECT_WEIGHT_TABLE";

        /// <summary>Production type of the project (a ValvoNia.Base.Enums.PlanProjectType).</summary>
        public object COM_PROJ_PROD_TYP
        {
            get { return this["COM_PROJ_PROD_TYP"]; }
            set { this["COM_PROJ_PROD_TYP"] = value; }
        }
    }

    /// <summary>Surcharge (majoration) type of a project; own values.</summary>
    public enum Profile_Major_Type
    {
        /// <summary>Surcharge for drilling (perforation).</summary>
        PERFO = 0
    }
}
