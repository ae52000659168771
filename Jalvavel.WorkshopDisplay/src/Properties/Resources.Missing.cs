namespace Jalvavel.WorkshopDisplay.Properties
{
    /// <summary>
    /// An entry that Project3DItemControl reads and Resources.Designer.cs does not name: the name
    /// under which the 3D preview's options are kept in the local settings.
    /// </summary>
    internal partial class Resources
    {
        internal static string OptionsName
        {
            get
            {
                return ResourceManager.GetString("OptionsName", resourceCulture);
            }
        }
    }
}
