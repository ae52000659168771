/*
 * Wraps one Connection as event data; it is set once by the constructor and then exposed only
 * through a getter.
 */
using System;


namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Event argument for a ConnectionAddedEventArgs
    /// </summary>
    public class ConnectionAddedEventArgs : EventArgs
    {
        private Connection connection;
        
        /// <summary>
        /// There is no setter, so a handler cannot replace the connection it receives.
        /// </summary>
        public Connection Connection
        {
            get
            {
                return this.connection;
            }
        }

        public ConnectionAddedEventArgs(Connection connection)
        {
            this.connection = connection;
        }
    }
}
