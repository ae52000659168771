// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System.Collections;

namespace CrystalDecisions.Shared
{
    /// <summary>The values of a parameter; callers read it as an ArrayList.</summary>
    public class ParameterValues : ArrayList
    {
        public void AddValue(object value) => Add(new ParameterDiscreteValue { Value = value });
    }
}
