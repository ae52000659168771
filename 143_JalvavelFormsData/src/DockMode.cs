namespace Jalvavel.Forms.Data
{
    public enum DockMode
    {
        /// <summary>
        /// Internal takes value 1, following External which is explicitly zero.
        /// </summary>
        External = 0, Internal
    }
}
