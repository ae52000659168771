// Written from its caller (in no part): the screens' settings texts of another version. Only the employees management
// screen (053 FormEmployeeManagementManager) reads one: the name its lock is taken under. Its text did not come; the
// value is CHOSEN from the member's name.
namespace NormeLin.Base.Properties
{
    public static class Properties_SpForms
    {
        /// <summary>The lock name of the employees management screen (chosen).</summary>
        public const string XmlEmployeesManagement = "EmployeesManagement";
    }
}
