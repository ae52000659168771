using System.Globalization;

namespace Jalvavel.Cad.Lib.Logging
{
    /// <summary>
    /// Message texts of the CAD libraries by number.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// The text of message number id. The message catalogue did not come with the code, so the
        /// number itself is given back as text.
        /// </summary>
        public static string Translate(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
