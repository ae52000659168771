namespace Jalvavel.Forms.Data
{
    public enum DockMode
    {
        /// <summary>
        /// Internal takes value 1, following External which is explicitly zero.
        /// </summary>
        External = 0, Internal,
        // the mode not yet read (FormStandardManager's dockingMode starts at it); value chosen
        None = 2
    }
}
