// Missing piece of Resources: the lock's table name and the column texts of Jalvavel.Forms.Plm's assembly multi-edit screen
// (053's FormAssemblyMultiModifManager, which imports this namespace for them), which Resources.Designer.cs does not list;
// they are read from Resources.resx under their own names like the others, where their values did not come.
namespace Jalvavel.Forms.Properties
{
    public partial class Resources
    {
        public static string TBL_ASSEMBLY => ResourceManager.GetString("TBL_ASSEMBLY", resourceCulture);

        public static string GRID_REFERENCE => ResourceManager.GetString("GRID_REFERENCE", resourceCulture);

        public static string GRID_SHIPNAME => ResourceManager.GetString("GRID_SHIPNAME", resourceCulture);

        public static string GRID_ASSEMBLY_DELIVERYDATE => ResourceManager.GetString("GRID_ASSEMBLY_DELIVERYDATE", resourceCulture);

        public static string GRID_ASSEMBLY_CATEG => ResourceManager.GetString("GRID_ASSEMBLY_CATEG", resourceCulture);

        public static string GRID_TREATMENT => ResourceManager.GetString("GRID_TREATMENT", resourceCulture);

        public static string GRID_PAINTING => ResourceManager.GetString("GRID_PAINTING", resourceCulture);
    }
}
