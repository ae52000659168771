// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>The machine's formulas. The stand-in holds no formula language: a machine's auto-tooling formula changes nothing.</summary>
    public static class ActcutManagerFormula
    {
        public static void ExecuteAutoToolingFormula(IContext context, DrafterModule drafter, IEntity part, IEntity machine)
        {
        }
    }
}
