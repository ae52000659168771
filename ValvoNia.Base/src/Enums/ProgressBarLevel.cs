/*
 * Names the level a progress bar works at, from Contract (0) to Fabdet (10), with Undefined set to
 * -1.
 */
namespace ValvoNia.Base.Enums
{
    public enum ProgressBarLevel
    {
        Undefined = -1,
        Contract = 0,
        Project = 1,
        Drawing = 2,
        Assembly = 3,
        Part = 4,
        Project_Fabjob = 5,
        Fabjob = 6,
        Customer = 7,
        Profile = 8,
        Nestdet = 9,
        Fabdet = 10
    }
}
