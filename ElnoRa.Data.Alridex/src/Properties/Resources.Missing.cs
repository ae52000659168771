namespace ElnoRa.Data.Alridex.Properties
{
    /// <summary>
    /// The English texts of the part orientation buttons (PartRetPicker) and the employee tree's
    /// expiry icons, which the generated class of this commit does not hold; read from
    /// Resources.resx like its other entries.
    /// </summary>
    internal partial class Resources
    {
        internal static string Normal_English => ResourceManager.GetString("Normal_English", resourceCulture);

        internal static string Symetry_English => ResourceManager.GetString("Symetry_English", resourceCulture);

        internal static string Rotation_English => ResourceManager.GetString("Rotation_English", resourceCulture);

        // The expiry marks of the employee tree (EmployeeNode).
        internal static System.Drawing.Icon Warning16x16 => (System.Drawing.Icon)ResourceManager.GetObject("Warning16x16", resourceCulture);

        internal static System.Drawing.Icon Error16x16 => (System.Drawing.Icon)ResourceManager.GetObject("Error16x16", resourceCulture);
    }
}
