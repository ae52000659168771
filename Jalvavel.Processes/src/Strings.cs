namespace Jalvavel.Processes
{
    /// <summary>
    /// Texts of the processes, read from Strings.resx.
    /// </summary>
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Processes.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ProcessList => ResourceManager.GetString("ProcessList", Culture);
        internal static string FormatProcessError => ResourceManager.GetString("FormatProcessError", Culture);
        internal static string RabbitMQServiceReset => ResourceManager.GetString("RabbitMQServiceReset", Culture);
    }
}
