namespace ZalneBex
{
    /// <summary>
    /// Product information that FormBaseImportManager shows in its title; this class is in no part.
    /// The product is the host program, so its name is the one the running program declares.
    /// </summary>
    internal static class License
    {
        public static string ProductName
        {
            get { return System.Windows.Forms.Application.ProductName; }
        }
    }
}
