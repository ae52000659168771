// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.Shared
{
    public abstract class ParameterValue
    {
        public string Description { get; set; }
    }
}
