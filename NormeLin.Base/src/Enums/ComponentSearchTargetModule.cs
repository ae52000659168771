/*
 * Picks the module a component search targets: project manager (0) or fabrication job (1).
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Base.Enums
{
    public enum ComponentSearchTargetModule
    {
        ProjectManager = 0,
        FabricationJob = 1
    }
}
