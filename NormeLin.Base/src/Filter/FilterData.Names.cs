namespace NormeLin.Base.Filter
{
    // Type codes FilterData's SQL writes into its queries on the TABLES_* / RESSOURCES_* database; the
    // enums came without FilterData (another version). Chosen values: no part gives the codes that
    // database uses.

    /// <summary>Job type codes of TABLES_JOBS.job_type (chosen values).</summary>
    internal enum Job_type
    {
        Assembly = 1,
        ShipmentPlan = 2,
        Workstation = 3
    }

    /// <summary>Company codes of TABLES_SITES.sit_company (chosen value).</summary>
    internal enum CompanyID
    {
        SP = 0
    }

    /// <summary>Resource type codes of RESSOURCES_RESOURCES.res_typ (chosen value).</summary>
    internal enum ResType
    {
        Standard = 0
    }

    /// <summary>Application sector codes of RESSOURCES_RESOURCES.res_sec (chosen values).</summary>
    internal enum ApplicationSector
    {
        Tables_Phases = 1,
        Tables_Profiles = 2,
        Tables_SurfaceTreatments_Zinc = 3,
        Tables_SurfaceTreatments_Painting = 4,
        Tables_Projects = 5
    }
}
