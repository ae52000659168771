/*
 * A serializable record of one dimension row: a Category string and six independent bool flags,
 * exposed through plain get/set properties that neither validate nor raise change notifications.
 * ShopDrawingOptions keeps these rows in its ListRowDim, so XmlSerializer writes and reads them
 * along with it.
 */
using System;

namespace ElnoRa.Graphics.Options
{
    [Serializable]
    public class RowDim
    {
        private string category;
        private bool ame;
        private bool ameArriere;
        private bool aileSuperieure;
        private bool aileInferieure;
        private bool droite;
        private bool gauche;

        /// <summary>
        /// Leaves Category null and every flag false; XmlSerializer needs a public parameterless
        /// constructor to rebuild rows from XML.
        /// </summary>
        public RowDim()
        {
        }

        /// <summary>
        /// The gauche argument comes before droite, the reverse of the field order, so positional
        /// callers must follow this signature and not the field layout.
        /// </summary>
        public RowDim(string category, bool ame, bool ameArriere, bool aileSuperieure, bool aileInferieure, bool gauche, bool droite)
        {
            this.category = category;
            this.ame = ame;
            this.ameArriere = ameArriere;
            this.aileSuperieure = aileSuperieure;
            this.aileInferieure = aileInferieure;
            this.droite = droite;
            // Category is stored as passed, null included, since nothing here checks it.
            this.gauche = gauche;
        }

        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }

        public bool Ame
        {
            get
            {
                return this.ame;
            }
            set
            {
                this.ame = value;
            }
        }

        public bool AmeArriere
        {
            get
            {
                return this.ameArriere;
            }
            set
            {
                this.ameArriere = value;
            }
        }

        public bool AileSuperieure
        {
            get
            {
                return this.aileSuperieure;
            }
            set
            {
                this.aileSuperieure = value;
            }
        }

        public bool AileInferieure
        {
            get
            {
                return this.aileInferieure;
            }
            set
            {
                this.aileInferieure = value;
            }
        }

        public bool Droite
        {
            get
            {
                return this.droite;
            }
            set
            {
                this.droite = value;
            }
        }

        public bool Gauche
        {
            get
            {
                return this.gauche;
            }
            set
            {
                this.gauche = value;
            }
        }
    }
}
