using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Single;
using Jalvavel.Processes.Api.Model.Link;

/// <summary>
/// Classe permettant de gérer les options.
/// </summary>

namespace Jalvavel.Interfaces.Stock.BranoLia
{
    /// <summary>
    /// Classe permettant de gérer les options de l'interface.
    /// </summary>
    [Serializable]
    public class Options : LinkOptions
    {
        /// <summary>
        /// Port defaults to "1433". User and password start out null, unlike the other strings,
        /// which start empty.
        /// </summary>
        private string server = String.Empty,
                       database = String.Empty,
                       port = "1433",
                       user,
                       password,
                       warehouse = String.Empty,
                       location = String.Empty,
                       projectStock = String.Empty;

        private int buttWelding;

        private int comment1,
                    comment2,
                    comment3;

        private int selectStockUpdate,
                    executionClass,
                    stockDipoExeClass;

        private string bradavanExecutionClass;
        private List<int> bradavanExeClassInt;

        /// <summary>
        /// typProjectCode starts at -1 so that TypProjectCode can tell "never set" apart from a
        /// chosen value of 0.
        /// </summary>
        private int contract,
                    typProjectCode = -1,
                    reservotherProject,
                    substituteEquiv;

        /// <summary>
        /// The separator used for project codes defaults to "/".
        /// </summary>
        private string sepProjectCode = "/";

        private int codePage;
        private bool information;

        private bool approContract;
        private bool orderContract;

        /// <summary>
        /// Serveur de la base de données.
        /// </summary>
        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        /// <summary>
        /// Nom de la base de données.
        /// </summary>
        public string Database
        {
            get { return database; }
            set { database = value; }
        }

        /// <summary>
        /// Port d'accès au serveur SQL.
        /// </summary>
        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// Utilisateur SQL pour la connexion au sql serveur.
        /// </summary>
        public string User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// Mot de passe SQL pour la connexion au sql serveur.
        /// </summary>
        [XmlIgnore]
        public string PasswordNonCrypte
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Mot de passe SQL pour la connexion au sql serveur.
        /// </summary>
        public string Password
        {
            // Serialized form: the stored plain password is encrypted on every read, so the saved
            // settings never hold it in clear text. A null password stays null.
            get
            {
                if (password == null)
                    return null;
                string crypted = password;
                Tools.Encrypt(InputKind.Password, ref crypted);
                return crypted;
            }
            set
            {
                // A null value is ignored and leaves the current password as it was, so
                // deserializing a missing element does not clear a password already set.
                if (value == null)
                    return;
                // Decrypt works in place through ref, so a copy is taken and the incoming value is
                // left unmodified.
                string decrypted = value;
                Tools.Decrypt(InputKind.Password, ref decrypted);
                password = decrypted;
            }
        }

        /// <summary>
        /// Numéro de la fonction de soudure bout à bout.
        /// </summary>
        public int ButtWelding
        {
            get { return buttWelding; }
            set { buttWelding = value; }
        }

        /// <summary>
        /// Code de la 1er commentaire des commandes.
        /// </summary>
        public int Commentaire1
        {
            get { return comment1; }
            set { comment1 = value; }
        }

        /// <summary>
        /// Code de la 2er commentaire des commandes.
        /// </summary>
        public int Commentaire2
        {
            get { return comment2; }
            set { comment2 = value; }
        }

        /// <summary>
        /// Code de la 3er commentaire des commandes.
        /// </summary>
        public int Commentaire3
        {
            get { return comment3; }
            set { comment3 = value; }
        }

        /// <summary>
        /// Selection des STOCK A, B et Z pour les MAJ.
        /// </summary>
        public int SelectStockUpdate
        {
            get { return selectStockUpdate; }
            set { selectStockUpdate = value; }
        }

        /// <summary>
        /// Classe d'exécution des liens crée depuisle client
        /// </summary>
        public int ExecutionClass
        {
            get { return executionClass; }
            set { executionClass = value; }
        }

        /// <summary>
        /// Classe d'exécution des liens crée depuisle client
        /// </summary>
        public int StockDispoExeClass
        {
            get { return stockDipoExeClass; }
            set { stockDipoExeClass = value; }
        }

        /// <summary>
        /// Liste des codes de classes d'execution
        /// </summary> 
        public string BradavanExecutionClass
        {
            get { return bradavanExecutionClass; }
            set { bradavanExecutionClass = value; bradavanExeClassInt = null; }
        }

        /// <summary>
        /// Magasinier par défaut.
        /// </summary>
        public string Warehouse
        {
            get { return warehouse; }
            set { warehouse = value; }
        }

        /// <summary>
        /// Code du locator (zone de stockage).
        /// </summary>
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Code marché chargé pour les reservations.
        /// </summary>
        public int Contract
        {
            get { return contract; }
            set { contract = value; }
        }

        /// <summary>
        /// Code projet chargé pour les reservations.
        /// </summary>
        public string ProjectStock
        {
            get { return projectStock; }
            set { projectStock = value; }
        }

        /// <summary>
        /// Réservation sur marché différent de l'ordre ou de la propal.
        /// </summary>
        public int ReservotherProject
        {
            get { return reservotherProject; }
            set { reservotherProject = value; }
        }

        /// <summary>
        /// Substitutions de matières automatique.
        /// </summary>
        public int SubstituteEquiv
        {
            get { return substituteEquiv; }
            set { substituteEquiv = value; }
        }

        /// <summary>
        /// Code page
        /// </summary>
        public CodePage CodePage
        {
            // Casting does not check the value, so a stored int with no matching CodePage member
            // is passed through unchanged.
            get { return (CodePage)codePage; }
            set { codePage = (int)value; }
        }

        /// <summary>
        /// codepage int
        /// </summary>
        public int CodePageInt
        {
            get { return codePage; }
            set { codePage = value; }
        }

        /// <summary>
        /// Codepage information
        /// </summary>
        public bool Information
        {
            get { return information; }
            set { information = value; }
        }

        /// <summary>
        /// Indique si met la proposé est le contrat dans le champ commentaire3
        /// </summary>
        public bool ApproContract
        {
            get { return approContract; }
            set { approContract = value; }
        }

        /// <summary>
        /// Indique si met la commande est le contrat dans le champ commentaire3
        /// </summary>
        public bool OrderContract
        {
            get { return orderContract; }
            set { orderContract = value; }

        }

        /// <summary>
        /// Value taken from TypProjectCodeCollection: 0 Stock, 1 Hors contrat, 2 Hors marché, 3
        /// Sous-traitance ou Software.
        /// </summary>
        public int TypProjectCode
        {
            get
            {
                // -1 means "never set". On first read it is derived from Contract and cached:
                // Contract 1 gives 1, any other value gives 0. After that, later changes to
                // Contract no longer affect it.
                if (typProjectCode == -1)
                {
                    if (contract == 1)
                        typProjectCode = 1;
                    else
                        typProjectCode = 0;
                }
                return typProjectCode;
            }
            set { typProjectCode = value; }
        }

        public string SepProjectCode
        {
            get { return sepProjectCode; }
            set { sepProjectCode = value; }
        }


        /// <summary>
        /// Constructeur.
        /// </summary>
        public Options() { }


        public List<int> GetClassExecutionList()
        {
            // The parsed list is cached. The cache is rebuilt only after SetClassExecutionList
            // or an assignment to BradavanExecutionClass resets it to null.
            if (this.bradavanExeClassInt == null)
            {
                bradavanExeClassInt = new List<int>();
                var chaine = this.bradavanExecutionClass;
                // A null string yields an empty list. That empty list is cached like any other
                // result.
                if (chaine == null)
                    return bradavanExeClassInt;

                var classtab = chaine.Split(',');
                if (classtab == null || classtab.Length == 0)
                    return bradavanExeClassInt;

                for (int x = 0; x < classtab.Length; x++)
                {
                    string tosplit = classtab[x];
                    int number = 0;
                    // Entries that are not integers are skipped silently. For example, "3, x,3,7"
                    // gives [3, 7]: int.TryParse accepts the surrounding spaces, and the duplicate
                    // 3 is dropped.
                    if (int.TryParse(tosplit, out number))
                    {
                        // Duplicates are dropped and the first-seen order is kept.
                        if (!bradavanExeClassInt.Contains(number))
                            bradavanExeClassInt.Add(number);
                    }
                }
            }
            return bradavanExeClassInt;
        }

        public void SetClassExecutionList(List<int> bradavanExe)
        {
            // Rebuilds the comma-separated form, for example [2, 5] becomes "2,5". An empty list
            // gives "". A null list throws.
            this.bradavanExecutionClass = "";
            for (int x = 0; x < bradavanExe.Count; x++)
            {
                if (x > 0)
                    this.bradavanExecutionClass += ",";
                this.bradavanExecutionClass += bradavanExe[x].ToString().Trim();

            }
            // Clears the cache so the next GetClassExecutionList call parses the new string.
            this.bradavanExeClassInt = null;
        }
    }

    #region Types complexes

    /// <summary>
    /// Elément de la liste proposant le type du projet.
    /// </summary>
    class TypProjectCode : TradComboListItem
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public TypProjectCode() { }
    }

    /// <summary>
    /// Collection d'éléments de la liste proposant le type du projet.
    /// </summary>
    class TypProjectCodeCollection : TradComboList<TypProjectCode>
    {
        /// <summary>
        /// Retourne tous les éléments de la liste.
        /// </summary>
        /// <returns>Collection.</returns>
        internal static new TypProjectCodeCollection GetAll()
        {
            TypProjectCodeCollection result = new TypProjectCodeCollection();

            result.AddNewItem(0, "Stock");
            // Items 1 and 3 are listed only when Param.Contract is true. Otherwise the list jumps
            // from 0 to 2, so the stored codes are not contiguous.
            if (Param.Contract)
                result.AddNewItem(1, "Hors contrat");
            result.AddNewItem(2, "Hors marché");
            if (Param.Contract)
                result.AddNewItem(3, "Sous-traitance ou Software");

            return result;
        }
    }

    

    #endregion
}
