using System;

namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Collection Type de connexion des utilisateurs.
    /// </summary>
    public class ConnectionTypeCollection : TradComboList<ConnectionType>
    {
        /// <summary>
        /// Récupérer la liste complète des type de connexion.
        /// </summary>
        /// <returns>Retourne une liste complete des type de connexion.</returns>
        public static ConnectionTypeCollection GetAll()
        {
            // The stored numbers 0 to 2 follow the order of the entries below.
            ConnectionTypeCollection newConnectionTypeCollection = new ConnectionTypeCollection();

            newConnectionTypeCollection.AddNewItem(0, "Standard");
            newConnectionTypeCollection.AddNewItem(1, "Cuivre");
            newConnectionTypeCollection.AddNewItem(2, "Fibre Optique");

            return newConnectionTypeCollection;
        }
    }
}
