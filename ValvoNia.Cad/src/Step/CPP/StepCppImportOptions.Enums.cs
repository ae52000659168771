/*
 * Import problem kinds. None is zero, so an unset field reports no problem.
 */
namespace ValvoNia.Cad.Step.CPP
{
    public enum StepCppImportOptionProblem
    {
        None       = 0,
        MarkingProblem = 1,
        Gussets = 2,
        Profile = 3,
    }
}
