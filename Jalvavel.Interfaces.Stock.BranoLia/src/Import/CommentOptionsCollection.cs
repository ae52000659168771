using ValvoNia.Base;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// Elément de la liste proposant les commentaires des commandes.
    /// </summary>
    class CommentOptions : TradComboListItem
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public CommentOptions() { }
    }

    /// <summary>
    /// Collection d'éléments de la liste proposant les commentaires des commandes.
    /// </summary>
    class CommentOptionsCollection : TradComboList<CommentOptions>
    {
        /// <summary>
        /// Retourne tous les éléments de la liste.
        /// </summary>
        /// <returns>Collection.</returns>
        internal static new CommentOptionsCollection GetAll()
        {
            CommentOptionsCollection result = new CommentOptionsCollection();

            // Code 0 has an empty label and stands for "no comment". Codes 1 to 5 are the choices
            // that Commentaire1, Commentaire2 and Commentaire3 may hold.
            result.AddNewItem(0,"");// Aucun commentaire
            // These codes are what gets stored in the options, so renumbering them would change
            // the meaning of settings already saved.
            result.AddNewItem(1, "Commande de référence");//Référence de commande
            result.AddNewItem(2, "Commercial");
            result.AddNewItem(3, "Groupe de prix");
            result.AddNewItem(4, "Niveau de prix");
            result.AddNewItem(5, "Texte fournisseur");


            return result;
        }
    }
}
