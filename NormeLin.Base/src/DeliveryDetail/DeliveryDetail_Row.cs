using System;
using System.Data;

using ValvoNia.Base;

namespace NormeLin.Base.DeliveryDetail
{
    /// <summary> 
    /// Classe représentant une ligne de la table DELIVERY_DETAIL dans la base de données. 
    ///	</summary>
	[System.Diagnostics.DebuggerDisplay("DLD_ID={this.DLD_ID}, DLV_ID={this.DLV_ID}, ODT_ID={this.ODT_ID}, STA_ID={this.STA_ID}, DLD_NUM_ORDER={this.DLD_NUM_ORDER}, DLD_QTY={this.DLD_QTY}")]
    public class DeliveryDetail_Row : Row
    {
        #region Propriétés

        /// <summary>
        /// Identifiant du détail de livraison
        /// </summary>
        public object DLD_ID
        {
            get { return this["DLD_ID"]; }
            set { this["DLD_ID"] = value; }
        }

        /// <summary>
        /// Clé étrangère de la livraison
        /// </summary>
        public object DLV_ID
        {
            get { return this["DLV_ID"]; }
            set { this["DLV_ID"] = value; }
        }

        /// <summary>
        /// Clé étrangère du détail de commande
        /// </summary>
        public object ODT_ID
        {
            get { return this["ODT_ID"]; }
            set { this["ODT_ID"] = value; }
        }

        /// <summary>
        /// Clé étrangère du statut
        /// </summary>
        public object STA_ID
        {
            get { return this["STA_ID"]; }
            set { this["STA_ID"] = value; }
        }

        /// <summary>
        /// Numéro d'ordre
        /// </summary>
        public object DLD_NUM_ORDER
        {
            get { return this["DLD_NUM_ORDER"]; }
            set { this["DLD_NUM_ORDER"] = value; }
        }

        /// <summary>
        /// Quantité
        /// </summary>
        public object DLD_QTY
        {
            get { return this["DLD_QTY"]; }
            set { this["DLD_QTY"] = value; }
        }

        /// <summary>
        /// Longueur
        /// </summary>
        public object DLD_LENGTH
        {
            get { return this["DLD_LENGTH"]; }
            set { this["DLD_LENGTH"] = value; }
        }

        /// <summary>
        /// Largeur
        /// </summary>
        public object DLD_WIDTH
        {
            get { return this["DLD_WIDTH"]; }
            set { this["DLD_WIDTH"] = value; }
        }

        /// <summary>
        /// Poids
        /// </summary>
        public object DLD_WEIGHT
        {
            get { return this["DLD_WEIGHT"]; }
            set { this["DLD_WEIGHT"] = value; }
        }

        /// <summary>
        /// Prix unitaire
        /// </summary>
        public object DLD_PRICE_UNIT
        {
            get { return this["DLD_PRICE_UNIT"]; }
            set { this["DLD_PRICE_UNIT"] = value; }
        }

        /// <summary>
        /// Clé étrangère de l'unité
        /// </summary>
        public object UNI_ID
        {
            get { return this["UNI_ID"]; }
            set { this["UNI_ID"] = value; }
        }

        /// <summary>
        /// Montant
        /// </summary>
        public object DLD_AMOUNT
        {
            get { return this["DLD_AMOUNT"]; }
            set { this["DLD_AMOUNT"] = value; }
        }

        /// <summary>
        /// Coût supplémentaire
        /// </summary>
        public object DLD_ADDITIONAL_COST
        {
            get { return this["DLD_ADDITIONAL_COST"]; }
            set { this["DLD_ADDITIONAL_COST"] = value; }
        }

        /// <summary>
        /// Nom de l'unité, si présent
        /// </summary>
        public object UNI_NAME
        {
            get
            {
                // Columns like this one come only from queries that join the unit, status or order
                // detail tables. When the column is absent, the property returns DBNull instead of
                // failing, so callers handle it like a null database value.
                if (base.ContainProperty("UNI_NAME"))
                {
                    return this["UNI_NAME"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Catégorie de l'unité, si présente
        /// </summary>
        public object UNI_CAT
        {
            get
            {
                // Returns DBNull when the loaded result set has no UNI_CAT column.
                if (base.ContainProperty("UNI_CAT"))
                {
                    return this["UNI_CAT"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Coefficient de l'unité, si présent
        /// </summary>
        public object UNI_COEF
        {
            get
            {
                // Returns DBNull when the loaded result set has no UNI_COEF column.
                if (base.ContainProperty("UNI_COEF"))
                {
                    return this["UNI_COEF"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Nom du statut, si présent
        /// </summary>
        public object STA_NAM
        {
            get
            {
                // Returns DBNull when the loaded result set has no STA_NAM column.
                if (base.ContainProperty("STA_NAM"))
                {
                    return this["STA_NAM"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Longueur du détail de commande, si présente
        /// </summary>
        public object ODT_LENGTH
        {
            get
            {
                // Returns DBNull when the row was not loaded with the order detail length.
                if (base.ContainProperty("ODT_LENGTH"))
                {
                    return this["ODT_LENGTH"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Largeur du détail de commande, si présente
        /// </summary>
        public object ODT_WIDTH
        {
            get
            {
                // Returns DBNull when the row was not loaded with the order detail width.
                if (base.ContainProperty("ODT_WIDTH"))
                {
                    return this["ODT_WIDTH"];
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Numéro du détail de commande, si présent
        /// </summary>
        public object ODT_NUMBER
        {
            get
            {
                // Returns DBNull when the row was not loaded with the order detail number.
                if (base.ContainProperty("ODT_NUMBER"))
                {
                    return this["ODT_NUMBER"];
                }
                return DBNull.Value;
            }
        }

        #endregion Propriétés


        #region Initialisations

        /// <summary>
        /// Constructeur d'un objet à partir d'une ligne de la table des deliveryDetails 
        ///	</summary>
        ///	<remarks>
        /// 	<para>Ce constructeur initialise chaque champ à la valeur du champ correspondant dans la ligne.</para>
        ///	</remarks>
        ///	<param name="dtRow">Ligne contenant les valeurs des champs</param>
		public DeliveryDetail_Row(DataRow dtRow) : base(dtRow) { }


		/// <summary>
		/// Builds a row shaped on the given table's columns, which is used for new lines before
		/// they are filled.
		/// </summary>
		public DeliveryDetail_Row(DataTable dt) : base(dt) { }


        /// <summary>
        /// Both columns named by the table constants start at 0 on a new row, so they are never
        /// left null before the first save.
        /// </summary>
        public override void SetDefaultValue()
        {
            this[DeliveryDetail_Table.sTauxTVAHorsVente]=0;
            this[DeliveryDetail_Table.sTauxTVAAvecVente]=0;
        }
        #endregion Initialisations
    }
}
