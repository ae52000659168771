using System.Diagnostics;
using ValvoNia.Base.Tools;

namespace Jalvavel.Processes.Plm.RensarenEvent
{
    /// <summary>
    /// Shows name, id and address while debugging.
    /// </summary>
    [DebuggerDisplay("{this.Name} [{this.ID}] IP={this.IpAddress}")]
    public class RensarenEventsMachine
    {
        #region Public properties
        /// <summary>
        /// Gets the unique ID of this machine
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// Gets the name of this machine
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the fms ip adress of this machine
        /// </summary>
        public IPAddress IpAddress { get; private set; }
        #endregion


        /// <summary>
        /// Values are stored without checks, so a null name or address is kept as is.
        /// </summary>
        public RensarenEventsMachine(int id, string name, IPAddress ipAddress)
        {
            this.ID = id;
            this.Name = name;
            this.IpAddress = ipAddress;
        }
    }
}
