using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Type de connexion des utilisateurs.
    /// </summary>
    public class ConnectionType : TradComboListItem
    {
    }
}
