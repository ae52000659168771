using System;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Lorbevia
{
    /// <summary>
    /// Die Optionen für diese Schnittstelle
    /// </summary>
    [Serializable]
    public class BaseOptions : LinkOptions
    {
        /// <summary>
        /// Einstellungen
        /// </summary>
        public ConnectionOptions Connection { get; set; }

        /// <summary>
        /// Creates Connection up front, so a freshly built options object never has it null, even
        /// before XML loading fills it in.
        /// </summary>
        public BaseOptions()
        {
            Connection = new ConnectionOptions();
        }
    }
}
