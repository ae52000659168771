using System.Data.Common;

namespace Jalvavel.Processes.Api.Model.Interfaces
{
    /// <summary>
    /// This interface represens a group of values needed to open the connection to the database.
    /// Since it's an interface we don't have to care about the underlying provider.
    /// </summary>
    public interface IConnection
    {


        /// <summary>
        /// These name the target, and the provider-agnostic members below handle the connection
        /// itself.
        /// </summary>
        string DbName { get; }

        string ServerName { get; }

        void CloseConnection();

        void Connect();

        bool IsConnected();

        /// <summary>
        /// Returns a provider-independent DbCommand, so callers depend only on System.Data.Common.
        /// </summary>
        DbCommand GetCommand(string commandText);
    }
}
