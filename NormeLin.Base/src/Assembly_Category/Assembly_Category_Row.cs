namespace NormeLin.Base.Assembly_Category
{
    #region Références
#if !NETCOREAPP
using System.Data;
#endif
    using System.Diagnostics;
    #endregion Références
    /// <summary>
    /// Classe fortement typée représentant une Assembly_Category_Row d'un SP_Table.
    /// </summary>
    [DebuggerDisplay("ASS_CAT_ID={this.ASS_CAT_ID}, ASS_CAT_NAM={this.ASS_CAT_NAM}, ASS_CAT_DES={this.ASS_CAT_DES}")]
    public class Assembly_Category_Row : Row
    {
        #region Constructeurs
        public Assembly_Category_Row(DataRow dtRow) : base(dtRow) { }

        public Assembly_Category_Row(DataTable dt) : base(dt) { }
        #endregion Constructeurs

        #region Propriétés trimballée par la ligne
        /// <summary>
        /// Catégorie de Profil
        /// </summary>
        public object ASS_CAT_ID
        {
            get
            {
                return this["ASS_CAT_ID"];
            }
        }

        /// <summary>
        /// Nom de la catégorie de profil
        /// </summary>
        public object ASS_CAT_NAM
        {
            get
            {
                return this["ASS_CAT_NAM"];
            }
            set
            {
                this["ASS_CAT_NAM"] = value;
            }
        }

        /// <summary>
        /// Description de la catégorie de profil
        /// </summary>
        public object ASS_CAT_DES
        {
            get
            {
                return this["ASS_CAT_DES"];
            }
            set
            {
                this["ASS_CAT_DES"] = value;
            }
        }

        /// <summary>
        /// Longueur minimum en mm
        /// </summary>
        public object ASS_CAT_LEN_MIN
        {
            get
            {
                return this["ASS_CAT_LEN_MIN"];
            }
            set
            {
                this["ASS_CAT_LEN_MIN"] = value;
            }
        }

        /// <summary>
        /// Longueur maximum en mm
        /// </summary>
        public object ASS_CAT_LEN_MAX
        {
            get
            {
                return this["ASS_CAT_LEN_MAX"];
            }
            set
            {
                this["ASS_CAT_LEN_MAX"] = value;
            }
        }

        /// <summary>
        /// Profondeur minimum en mm
        /// </summary>
        public object ASS_CAT_DEPTH_MIN
        {
            get
            {
                return this["ASS_CAT_DEPTH_MIN"];
            }
            set
            {
                this["ASS_CAT_DEPTH_MIN"] = value;
            }
        }

        /// <summary>
        /// Profondeur maximum en mm
        /// </summary>
        public object ASS_CAT_DEPTH_MAX
        {
            get
            {
                return this["ASS_CAT_DEPTH_MAX"];
            }
            set
            {
                this["ASS_CAT_DEPTH_MAX"] = value;
            }
        }

        /// <summary>
        /// Largeur minimum en mm
        /// </summary>
        public object ASS_CAT_WIDTH_MIN
        {
            get
            {
                return this["ASS_CAT_WIDTH_MIN"];
            }
            set
            {
                this["ASS_CAT_WIDTH_MIN"] = value;
            }
        }

        /// <summary>
        /// Largeur maximum en mm
        /// </summary>
        public object ASS_CAT_WIDTH_MAX
        {
            get
            {
                return this["ASS_CAT_WIDTH_MAX"];
            }
            set
            {
                this["ASS_CAT_WIDTH_MAX"] = value;
            }
        }

        /// <summary>
        /// Poid maximum de l'ouvrage toute em kg/m
        /// </summary>
        public object ASS_CAT_WEIGHT_MAX
        {
            get
            {
                return this["ASS_CAT_WEIGHT_MAX"];
            }
            set
            {
                this["ASS_CAT_WEIGHT_MAX"] = value;
            }
        }

        /// <summary>
        /// Poid maximum par élément kg/m
        /// </summary>
        public object ASS_CAT_ELT_WEIGHT_MAX
        {
            get
            {
                return this["ASS_CAT_ELT_WEIGHT_MAX"];
            }
            set
            {
                this["ASS_CAT_ELT_WEIGHT_MAX"] = value;
            }
        }

        /// <summary>
        /// Pièce différente pour les courbures ou les angles
        /// </summary>
        public object ASS_CAT_BENT_PART
        {
            get
            {
                return this["ASS_CAT_BENT_PART"];
            }
            set
            {
                this["ASS_CAT_BENT_PART"] = value;
            }
        }
        #endregion Propriétés trimballée par la ligne

        #region Méthodes
        /// <summary>
        /// Affecte les valeurs par défaut d'une ligne sp (peut-être surchargé dans les sous-classes)
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            this.ASS_CAT_LEN_MIN = 0;
            this.ASS_CAT_LEN_MAX = 0;
            this.ASS_CAT_DEPTH_MIN = 0;
            this.ASS_CAT_DEPTH_MAX = 0;
            this.ASS_CAT_WIDTH_MIN = 0;
            this.ASS_CAT_WIDTH_MAX = 0;
            this.ASS_CAT_WEIGHT_MAX = 0;
            this.ASS_CAT_ELT_WEIGHT_MAX = 0;
            this.ASS_CAT_BENT_PART = 0;
        }
        #endregion Méthodes
    } // class
} // namespace
