/*
 * One measurement rule: a variable type, a year range, a margin, a NoApply flag and two sets of
 * min and max speed bounds, each bound with its own comparison sign kept as text.
 */
namespace Jalvavel.Logic.Objects.Objects.Fines.SearchFineForBagViolation
{
    public class MeasurementVariableRules
    {
        public string RuleVariableType { get; set; }
        public string RuleMinCompareSign { get; set; }
        public decimal? RuleMinSpeed { get; set; }
        public string RuleMaxCompareSign { get; set; }
        public decimal? RuleMaxSpeed { get; set; }
        public int? RuleMinYearCircuit { get; set; }
        public int? RuleMaxYearCircuit { get; set; }
        /// <summary>
        /// The second set mirrors the first, with each sign string paired with the speed that
        /// follows it.
        /// </summary>
        public string RuleMinCompareSign2 { get; set; }
        public decimal? RuleMinSpeed2 { get; set; }
        public string RuleMaxCompareSign2 { get; set; }
        public decimal? RuleMaxSpeed2 { get; set; }
        public decimal? Margin { get; set; }
        public bool NoApply { get; set; }
    }
}
