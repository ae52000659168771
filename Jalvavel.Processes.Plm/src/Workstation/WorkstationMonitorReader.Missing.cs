using System;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Workstation
{
    /// <summary>
    /// The columns of a not-terminated checking-production row (vue_CheckingProduction_Python, read by
    /// CheckingProduction_Factory.GetNotTerminatedWithWSAndBreak) that WorkstationMonitorReader reads.
    /// Written (Missing): no part gives the view's columns; each member carries no Description, so its
    /// column name is its own name (as the reader's literal "BEGINNING_DATE" column is spelled).
    /// </summary>
    public enum ENotTerminatedProduction
    {
        IS_BEGIN = 0, // chosen
        PCE_ID_NAME = 1, // chosen
        BAR_CODE = 2, // chosen
        BAR_LEN = 3, // chosen
        BUNDLE_NAME = 4, // chosen
        BUNDLE_ORD = 5, // chosen
        BAR_IDT = 6, // chosen
    }

    /// <summary>
    /// The generic GetDescription&lt;T&gt;() the reader calls (another version's form of 108's
    /// EnumExtensions.GetDescription): the Description attribute's text, else the member's name.
    /// </summary>
    internal static class ENotTerminatedProductionExtensions
    {
        internal static string GetDescription<T>(this T value) where T : Enum
        {
            return ((Enum)value).GetDescription();
        }
    }

}

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// Written (Missing): the parameter name CompanyReader and CutliteSupervisorReader hand to
    /// ArgumentNullException when their process runs without arguments (as WorkstationMonitorReader's
    /// nameof(param.Args) gives it).
    /// </summary>
    internal static class CommonMesssages
    {
        internal const string ArgsNull = "Args"; // chosen
    }
}
