namespace Jalvavel.SqlServerInstall.Controllers
{
    /// <summary>
    /// What one prerequisite check found: the values shown for it in the prerequisites list.
    /// </summary>
    public class SqlServerPrerequisiteState
    {
        public FormPrerequisites.ItemValue[] Items { get; }

        public SqlServerPrerequisiteState(FormPrerequisites.ItemValue[] items)
        {
            this.Items = items;
        }

        /// <summary>
        /// The checks return their list values, which are the state of the prerequisite.
        /// </summary>
        public static implicit operator SqlServerPrerequisiteState(FormPrerequisites.ItemValue[] items)
        {
            return new SqlServerPrerequisiteState(items);
        }
    }
}
