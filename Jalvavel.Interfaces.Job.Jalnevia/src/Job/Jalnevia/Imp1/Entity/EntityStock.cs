using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Job.Jalnevia.Imp1.Entity
{
    /// <summary>
    /// Représente un stock
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Type={this.Type}, Longueur={this.Longueur}, Largeur={this.Largeur}, Epaisseur={this.Epaisseur}, Profil={this.Profil}, Nuance={this.Nuance}")]
    public class EntityStock
    {
        private string id;
        private string type;
        private string longueur;
        private string largeur;
        private string epaisseur;
        private string profil;
        private string nuance;
        private string codechute;
        private int profilId;
        private int nuanceId;
        private string entrepot;
        private string stockage;
        private string numCommande;
        private string stockType;
        private string optimization;
        private List<EntityPiece> pieces;
        private bool ignore;

        /// <summary>
        /// Si l'on doit ignorer la tôle
        /// </summary>
        public bool Ignore
        {
            get { return this.ignore; }
            set { this.ignore = value; }
        }

        /// <summary>
        /// Code du stock
        /// </summary>
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Type de tole
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Longueur de la tôle
        /// </summary>
        public string Longueur
        {
            get { return this.longueur; }
            set { this.longueur = value; }
        }

        /// <summary>
        /// Largeur de la tôle
        /// </summary>
        public string Largeur
        {
            get { return this.largeur; }
            set { this.largeur = value; }
        }

        /// <summary>
        /// Epaisseur de la tôle
        /// </summary>
        public string Epaisseur
        {
            get { return this.epaisseur; }
            set { this.epaisseur = value; }
        }

        /// <summary>
        /// Nom du profil
        /// </summary>
        public string Profil
        {
            get { return this.profil; }
            set { this.profil = value; }
        }


        /// <summary>
        /// Désignation d'un alliage en nuance
        /// </summary>
        public string Nuance
        {
            get { return this.nuance; }
            set { this.nuance = value; }
        }

        /// <summary>
        /// Code chute
        /// </summary>
        public string Codechute
        {
            get { return this.codechute; }
            set { this.codechute = value; }
        }


        /// <summary>
        /// Identifiant du profil
        /// </summary>
        public int ProfilId
        {
            get { return this.profilId; }
            set { this.profilId = value; }
        }

        /// <summary>
        /// Identifiant de la nuance de l'alliage
        /// </summary>
        public int NuanceId
        {
            get { return this.nuanceId; }
            set { this.nuanceId = value; }
        }


        /// <summary>
        /// Entrepot
        /// </summary>
        public string Entrepot
        {
            get { return this.entrepot; }
            set { this.entrepot = value; }
        }

        /// <summary>
        /// Stockage
        /// </summary>
        public string Stockage
        {
            get { return this.stockage; }
            set { this.stockage = value; }
        }

        /// <summary>
        /// Numéro de commande
        /// </summary>
        public string NumCommande
        {
            get { return this.numCommande; }
            set { this.numCommande = value; }
        }

        /// <summary>
        /// Type de stock (CHUTE/PLEINE)
        /// </summary>
        public string StockType
        {
            get { return this.stockType; }
            set { this.stockType = value; }
        }

        /// <summary>
        /// Type d'optimisation
        /// </summary>
        public string Optimization
        {
            get { return this.optimization; }
            set { this.optimization = value; }
        }

        /// <summary>
        /// Avoir une collection de pièces
        /// </summary>
        public List<EntityPiece> Pieces
        {
            get { return this.pieces; }
        }


        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public EntityStock()
        {
            this.id = String.Empty;
            this.type = String.Empty;
            this.longueur = String.Empty;
            this.largeur = String.Empty;
            this.epaisseur = String.Empty;
            this.profil = String.Empty;
            this.nuance = String.Empty;
            // -1 marks a profile or grade id not yet resolved; Read never sets these ids.
            this.nuanceId = -1;
            this.profilId = -1;
        }

        /// <summary>
        /// Ajoute une pièce
        /// </summary>
        /// <param name="piece">Pièce à ajouter</param>
        public void AddPiece(EntityPiece piece)
        {
            // The list is created on the first added part, so Pieces stays null for a sheet with
            // no part lines.
            if (this.pieces == null)
            {
                this.pieces = new List<EntityPiece>();
            }
            this.pieces.Add(piece);


        }

        /// <summary>
        /// Lit le buffer qui a été passé en paramètre. Evidemment, c'est ce que l'on souhaite ^_^
        /// </summary>
        /// <param name="buffer">Le buffer qu'il nous faut traiter</param>
        public void Read(string buffer)
        {
            // Fields are separated by ';' in the order id, type, length, width, thickness,
            // profile, grade, warehouse, storage, order number, stock type, optimisation, offcut
            // code; fewer than four fields throws IndexOutOfRangeException.
            string[] vals = buffer.Trim().Split(new char[] { ';' });
            // Field 4, the thickness, is read only when the line reaches it. Type, length,
            // width, thickness, profile, grade, warehouse and storage keep their surrounding spaces.
            this.largeur = vals[3];
            this.longueur = vals[2];
            this.type = vals[1];
            this.id = vals[0].Trim();
            if (vals.Length >= 5)
            {
                this.epaisseur = vals[4];
            }
            // Each optional field is set only when the line reaches it; missing ones keep the
            // constructor value, which is null for warehouse, storage, order number, stock type,
            // optimisation and offcut code.
            if (vals.Length >= 6)
            {
                this.profil = vals[5];
            }
            if (vals.Length >= 7)
            {
                this.nuance = vals[6];
            }
            if (vals.Length >= 8)
            {
                this.entrepot = vals[7];
            }
            if (vals.Length >= 9)
            {
                this.stockage = vals[8];
            }
            if (vals.Length >= 10)
            {
                this.numCommande = vals[9].Trim();
            }

            if (vals.Length >= 11)
            {
                this.stockType = vals[10].Trim();
            }

            if (vals.Length >= 12)
            {
                this.optimization = vals[11].Trim();
            }

            if (vals.Length >= 13)
            {
                this.codechute = vals[12].Trim();
            }

            // When the id embeds the optimisation text, every occurrence is removed and the rest
            // trimmed: id "T12 OPT" with optimisation "OPT" becomes "T12". This must run after
            // field 12 is read, since it depends on the optimisation value.
            if (!String.IsNullOrEmpty(this.optimization))
            {
                if (this.id.Contains(this.optimization))
                {
                    this.id = this.id.Replace(this.optimization, String.Empty).Trim();
                }
            }
        }
    }
}
