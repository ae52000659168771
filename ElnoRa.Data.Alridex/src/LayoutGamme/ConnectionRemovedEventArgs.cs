using System;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Event argument for connection removed
    /// </summary>
    public class ConnectionRemovedEventArgs : EventArgs
    {
        /// <summary>
        /// The link that was taken out, passed to handlers as read-only.
        /// </summary>
        private Connection connection;

        /// <summary>
        /// Connection element
        /// </summary>
        public Connection Connection
        {
            get
            {
                return this.connection;
            }
        }

        public ConnectionRemovedEventArgs(Connection connection)
        {
            this.connection = connection;
        }
    }
}
