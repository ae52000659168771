using System;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// A SAP client as the connection control tests it: SapHelperBase implements it (SapHelper, SapHUHelper), and the
    /// control asks for a token and disposes the client.
    /// </summary>
    public interface ISapHelper : IDisposable
    {
        /// <summary>Asks the service for a CSRF token; true when one came back.</summary>
        bool GetToken();
    }
}
