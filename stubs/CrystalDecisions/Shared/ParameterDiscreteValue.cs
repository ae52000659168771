// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.Shared
{
    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }
}
