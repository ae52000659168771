/*
 * Pairs a rule variable type with a NoApply flag, the same two fields MeasurementVariableRules
 * holds.
 */
namespace Jalvavel.Logic.Objects.Objects.Fines.SearchFineForBagViolation
{
    public class MeasurementVariableTypeEffect
    {
        public string RuleVariableType { get; set; }
        public bool NoApply { get; set; }
    }
}
