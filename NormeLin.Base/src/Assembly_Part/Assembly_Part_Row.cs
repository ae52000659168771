namespace NormeLin.Base.Assembly_Part
{
    #region Références
#if !NETCOREAPP
using System.Data;
#endif
    using System.Diagnostics;
    using NormeLin.Base.Profile;
    #endregion Références
    /// <summary>
    /// Classe fortement typée représentant une Assembly_Part_Row d'un SP_Table.
    /// </summary>
    [DebuggerDisplay("ASS_PCE_ID={this.ASS_PCE_ID}, ASS_CAT_ID={this.ASS_CAT_ID}")]
    public class Assembly_Part_Row : Row, IDimProfile
    {
        #region Constructeurs
        public Assembly_Part_Row(DataRow dtRow) : base(dtRow) { }

        public Assembly_Part_Row(DataTable dt) : base(dt) { }
        #endregion Constructeurs

        #region Propriétés trimballée par la ligne
        /// <summary>
        /// Identifiant d'une piece
        /// </summary>
        public object ASS_PCE_ID
        {
            get
            {
                return this["ASS_PCE_ID"];
            }
        }

        /// <summary>
        /// Identifiant de la categorie
        /// </summary>
        public object ASS_CAT_ID
        {
            get
            {
                return this["ASS_CAT_ID"];
            }
            set
            {
                this["ASS_CAT_ID"] = value;
            }
        }

        /// <summary>
        /// Section de la première pièce
        /// </summary>
        public object ASS_PCE_CAT
        {
            get
            {
                return this["ASS_PCE_CAT"];
            }
            set
            {
                this["ASS_PCE_CAT"] = value;
            }
        }

        /// <summary>
        /// Préfixe des pièces
        /// </summary>
        public object ASS_PCE_PRE
        {
            get
            {
                return this["ASS_PCE_PRE"];
            }
            set
            {
                this["ASS_PCE_PRE"] = value;
            }
        }

        /// <summary>
        /// Longueur de la piece horrizontale ou diagonale
        /// </summary>
        public object ASS_PCE_LG1
        {
            get
            {
                return this["ASS_PCE_LG1"];
            }
            set
            {
                this["ASS_PCE_LG1"] = value;
            }
        }

        /// <summary>
        /// Longueur de la piece verticale ou vice-versa
        /// </summary>
        public object ASS_PCE_LG2
        {
            get
            {
                return this["ASS_PCE_LG2"];
            }
            set
            {
                this["ASS_PCE_LG2"] = value;
            }
        }

        /// <summary>
        /// Hauteur de la première pièce
        /// </summary>
        public object ASS_PCE_H1
        {
            get
            {
                return this["ASS_PCE_H1"];
            }
            set
            {
                this["ASS_PCE_H1"] = value;
            }
        }

        /// <summary>
        /// Hauteur de la deuxième pièce
        /// </summary>
        public object ASS_PCE_H2
        {
            get
            {
                return this["ASS_PCE_H2"];
            }
            set
            {
                this["ASS_PCE_H2"] = value;
            }
        }

        /// <summary>
        /// Nominal de la première pièce
        /// </summary>
        public object ASS_PCE_B1
        {
            get
            {
                return this["ASS_PCE_B1"];
            }
            set
            {
                this["ASS_PCE_B1"] = value;
            }
        }

        /// <summary>
        /// Largeur de la deuxième pièce
        /// </summary>
        public object ASS_PCE_B2
        {
            get
            {
                return this["ASS_PCE_B2"];
            }
            set
            {
                this["ASS_PCE_B2"] = value;
            }
        }

        /// <summary>
        /// Epaisseur de la première pièce
        /// </summary>
        public object ASS_PCE_A1
        {
            get
            {
                return this["ASS_PCE_A1"];
            }
            set
            {
                this["ASS_PCE_A1"] = value;
            }
        }

        /// <summary>
        /// Epaisseur de la deuxième pièce
        /// </summary>
        public object ASS_PCE_A2
        {
            get
            {
                return this["ASS_PCE_A2"];
            }
            set
            {
                this["ASS_PCE_A2"] = value;
            }
        }

        /// <summary>
        /// Epaisseur aile de la première pièce
        /// </summary>
        public object ASS_PCE_E1
        {
            get
            {
                return this["ASS_PCE_E1"];
            }
            set
            {
                this["ASS_PCE_E1"] = value;
            }
        }

        /// <summary>
        /// Epaisseur aile de la deuxième pièce
        /// </summary>
        public object ASS_PCE_E2
        {
            get
            {
                return this["ASS_PCE_E2"];
            }
            set
            {
                this["ASS_PCE_E2"] = value;
            }
        }
        #endregion Propriétés trimballée par la ligne

        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
        }


        #region IDimProfile Membres

        object IDimProfile.PRF_CAT
        {
            get { return this.ASS_PCE_CAT; }
        }

        object IDimProfile.PRF_PRE
        {
            get { return this.ASS_PCE_PRE; }
        }

        object IDimProfile.PRF_H1
        {
            get { return this.ASS_PCE_H1; }
        }

        object IDimProfile.PRF_H2
        {
            get { return this.ASS_PCE_H2; }
        }

        object IDimProfile.PRF_B1
        {
            get { return this.ASS_PCE_B1; }
        }

        object IDimProfile.PRF_B2
        {
            get { return this.ASS_PCE_B2; }
        }

        object IDimProfile.PRF_A1
        {
            get { return this.ASS_PCE_A1; }
        }

        object IDimProfile.PRF_A2
        {
            get { return this.ASS_PCE_A2; }
        }
        
        object IDimProfile.PRF_E1
        {
            get { return this.ASS_PCE_E1; }
        }

        object IDimProfile.PRF_E2
        {
            get { return this.ASS_PCE_E2; }
        }

        #endregion
    } // class
}
