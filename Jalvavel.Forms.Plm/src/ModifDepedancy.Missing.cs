// The names of the table dependencies the supervisor adds (another version's ModifDepedancy, in no part), written from
// their caller (FormSupervisorManager.LoadData, which hands them to SpDatabase.AddDependency as the dependency's name): each its
// own name (chosen).
namespace Jalvavel.Forms.Plm
{
    internal static class ModifDepedancy
    {
        public const string ShowWorkLoad = "ShowWorkLoad";
        public const string InitSchedule = "InitSchedule";
    }
}
