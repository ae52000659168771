namespace NormeLin.Base.Project
{
    /// <summary>Level of a production-monitor row (own values; Phase 6 and Job 7 follow ValvoNia.Base.Enums.Level, chosen).</summary>
    public enum StatusType
    {
        /// <summary>Company level.</summary>
        RealCompany = -2,
        /// <summary>Project level.</summary>
        RealProject = 1,
        /// <summary>Drawing level.</summary>
        RealDrawing = 2,
        /// <summary>Assembly level.</summary>
        RealAssembly = 3,
        /// <summary>Metal part level.</summary>
        RealMetPart = 4,
        /// <summary>Phase level.</summary>
        RealPhase = 6,
        /// <summary>Job level.</summary>
        RealJob = 7,
        /// <summary>First production level.</summary>
        RealProductionLevel1 = 20,
        /// <summary>Production level.</summary>
        RealProduction = 21,
        /// <summary>Other geotechnical level.</summary>
        RealGeoOther = 30,
        /// <summary>Geotechnical foundation level.</summary>
        RealGeoFoundation = 31,
        /// <summary>Geotechnical civil engineering level.</summary>
        RealGeoCivilEngineering = 32,
        /// <summary>Geotechnical drainage level.</summary>
        RealGeoDrainage = 33
    }

    /// <summary>Level of a delivery-quantity request (own values; batch goes with id6 and unique order with id7, chosen).</summary>
    public enum TypeFieldLevel
    {
        /// <summary>Order level.</summary>
        Order = 5,
        /// <summary>Batch (bloc) level.</summary>
        BlocRaventage = 6,
        /// <summary>Unique order level.</summary>
        UniqueOrder = 7
    }

    /// <summary>Production state of a quote (values chosen from the SQL comments "--=50, 60"; other comments disagree).</summary>
    public enum DevisStatusProduction
    {
        /// <summary>In production.</summary>
        PR_IN_PRODUCTION = 50,
        /// <summary>Archived.</summary>
        PR_ARCHIVEES = 60
    }

    /// <summary>Progress state of a quote (value chosen from the SQL comments "--= 20"; others say 2 or 100).</summary>
    public enum DevisPrdStatus
    {
        /// <summary>In progress.</summary>
        IN_PROGRESS = 20
    }
}

namespace NormeLin.Base.Project
{
    /// <summary>Type of a quote (DEV_TYPE); own values.</summary>
    public enum ProjectTypeEnum
    {
        /// <summary>A normal project.</summary>
        NormalProject = 0
    }
}
