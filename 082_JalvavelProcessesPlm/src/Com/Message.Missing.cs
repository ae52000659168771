namespace Jalvavel.Processes.Plm.Com
{
    /// <summary>
    /// The texts of the PLM processes, read by their names from the Message resource (whose .resx did not come with the
    /// commit: a read fails until it is there), as 051's Strings does.
    /// </summary>
    internal static class Message
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Processes.Plm.Com.Message", typeof(Message).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AddAdditionalQtyProcessText => ResourceManager.GetString("AddAdditionalQtyProcessText", Culture);

        internal static string AutoclosingWindow => ResourceManager.GetString("AutoclosingWindow", Culture);
    }
}
