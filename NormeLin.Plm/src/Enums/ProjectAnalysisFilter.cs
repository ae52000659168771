using ValvoNia.Base.Attributes;
using System.ComponentModel;

namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Each filter names the table column it filters on, and Description is the label. Phase and
    /// Job jump to 31 and 32 rather than following on from 5, so code must not assume the values
    /// are contiguous. None is -1 and has no TableField.
    /// </summary>
    public enum ProjectAnalysisFilter
    {
        [Description("Aucun")]
        None = -1,
        [Description("Affaire")]
        [TableField("FEEDBACK_FBK_CSL.COM_ID")]
        Project = 0,
        [Description("Contrat")]
        [TableField("PROJECT.CNT_ID")]
        Contract = 1,
        [Description("Plan")]
        [TableField("FEEDBACK_FBK_CSL.DWG_ID")]
        Drawing = 2,
        [Description("Repere principal")]
        [TableField("FEEDBACK_FBK_CSL.ASS_ID")]
        Assembly = 3,
        [Description("Repere secondaire")]
        [TableField("FEEDBACK_FBK_CSL.PCE_ID")]
        Part = 4,
        [Description("Mise en fabrication")]
        [TableField("FEEDBACK_FBK_CSL.MEF_ID")]
        Fabjob = 5,
        [Description("Phase")]
        [TableField("JOB.FAS_ID")]
        Phase = +31,
        [Description("Lancement")]
        [TableField("JOBDET.JOB_ID")]
        Job = +32,
        // Another version's level that BilanAnalysisFactory filters on the company column for; chosen.
        Item = 33,
        // Another version's filter that Jalvavel.Processes.Plm's Analysis/GenerateTracabilityFolder (082) passes to the casting query; own value (chosen).
        ALL = 34,
        // Other-version filters that 141's ProjectAnalysisFilterSelector offers among its additional filters; own values (chosen),
        // no table field given (a query built on one of them has no column to filter on).
        OperatingSystem = 35,
        Order = 36,
        Analytical = 37,
        CPT = 38,
        Subject = 39,
        // Other-version levels 053's project analysis screen keeps beside Project/Contract in its switches (the task and
        // lot lists, the sub-part and customer filters); own values (chosen), no table field given.
        Task = 40, // chosen
        SubPart = 41, // chosen
        PartLot = 42, // chosen
        AssemblyLot = 43, // chosen
        Customer = 44, // chosen
        // Other-version level the affair screen opens the analysis at from the phase tab's job grid; own value (chosen), no table field given.
        PhaseJob = 45, // chosen
    }
}
