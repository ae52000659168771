namespace Jalvavel.Forms.Base
{
    public partial class FormUsersManager
    {
        /// <summary>
        /// The piece this manager reads its hidden strings through (Tools.Properties.Resources.bcz), held here so that no
        /// namespace Tools enters the assembly (parts that reference it alias Tools). Like bl, it decodes nothing: it hands
        /// the id on to the StringTable runtime linked into this project.
        /// </summary>
        private static class Tools
        {
            internal static class Properties
            {
                internal static class Resources
                {
                    public static string bcz(int id) => StringTable.Get(id);
                }
            }
        }
    }
}
