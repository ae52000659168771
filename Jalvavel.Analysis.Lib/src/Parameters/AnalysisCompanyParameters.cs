/*
 * Exposes company-scoped analysis settings as typed parameter definitions, keyed by the integer
 * company id given to the base constructor. Each property calls the base Get again on every
 * access, using a string key prefixed with the class name.
 */
using System;
using ObvaTec.Parameters;

namespace Jalvavel.Analysis.Lib.Parameters
{
    public class AnalysisCompanyParameters : ApplicationParameters<int>
    {
        public AnalysisCompanyParameters(int companyId) : base(companyId) { }
        public ApplicationParameterDefinition<bool> ExportAuto
            => Get<bool>("AnalysisCompanyParameters.ExportAuto");
        public ApplicationParameterDefinition<int> AutoRefreshDelay
            => Get<int>("AnalysisCompanyParameters.AutoRefreshDelay");
        public ApplicationParameterDefinition<string> ExportFolder
            => Get<string>("AnalysisCompanyParameters.ExportFolder");
        /// <summary>
        /// The lambda turns integers 0 to 6 into Sunday to Saturday, so 1 becomes Monday. Any other
        /// value throws InvalidOperationException.
        /// </summary>
        public ApplicationParameterDefinition<DayOfWeek, int> FirstDayOfWeek
            => Get<DayOfWeek, int>("AnalysisCompanyParameters.FirstDayOfWeek", i => i switch { 0 => DayOfWeek.Sunday, 1 => DayOfWeek.Monday, 2 => DayOfWeek.Tuesday, 3 => DayOfWeek.Wednesday, 4 => DayOfWeek.Thursday, 5 => DayOfWeek.Friday, 6 => DayOfWeek.Saturday, _ => throw new InvalidOperationException($"FirstDayOfWeek invalid: {i}") });
    }
}
