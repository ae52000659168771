using System.ComponentModel.DataAnnotations;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Model class for version information from BE. 
    /// It is to deserialize the JSON version info contract returned from BE
    /// </summary>
    public class RensarenVersionInfo
    {
        /// <summary>
        /// Left null if the JSON has no matching member.
        /// </summary>
        public string BEVersion { get; set; }
    }
}
