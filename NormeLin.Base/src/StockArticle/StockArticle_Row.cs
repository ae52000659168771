using ValvoNia.Base.Extensions;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Product;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using System;
using System.Data;

namespace NormeLin.Base.StockArticle
{
    /// <summary>
    /// Ligne d'article de stock
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{this.DebuggerDisplay}")]
    public partial class StockArticle_Row : Row
    {
        #region Propriétés
        /// <summary>
        /// Identifiant article de stock
        /// </summary>
        public object STA_ID
        {
            get { return this["STA_ID"]; }
            set { this["STA_ID"] = value; }
        }
        /// <summary>
        /// Identifiant profilé
        /// </summary>
        public object PRF_ID
        {
            get { return this["PRF_ID"]; }
            set { this["PRF_ID"] = value; }
        }
        /// <summary>
        /// Identifiant <see cref="MAT_ID"/>
        /// </summary>
        public object MAT_ID
        {
            get { return this["MAT_ID"]; }
            set { this["MAT_ID"] = value; }
        }
        /// <summary>
        /// Identifiant <see cref="TRT_ID"/>
        /// </summary>
        public object TRT_ID
        {
            get { return this["TRT_ID"]; }
            set { this["TRT_ID"] = value; }
        }
        /// <summary>
        /// Identifiant <see cref="PNT_ID"/>
        /// </summary>
        public object PNT_ID
        {
            get { return this["PNT_ID"]; }
            set { this["PNT_ID"] = value; }
        }
        /// <summary>
        /// Identifiant <see cref="PRD_ID"/>
        /// </summary>
        public object PRD_ID
        {
            get { return this["PRD_ID"]; }
            set { this["PRD_ID"] = value; }
        }
        /// <summary>
        /// Identifiant <see cref="PCE_ID"/>
        /// </summary>
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }
        /// <summary>
        /// Libellé article de stock
        /// </summary>
        public object STA_NAM
        {
            get { return this["STA_NAM"]; }
            set { this["STA_NAM"] = value; }
        }
        /// <summary>
        /// Référence article de stock
        /// </summary>
        public object STA_EXT_KEY
        {
            get { return this["STA_EXT_KEY"]; }
            set { this["STA_EXT_KEY"] = value; }
        }
        /// <summary>
        /// Identifiant de l'unité
        /// </summary>
        public object UNIT_VAL
        {
            get { return this["UNIT_VAL"]; }
            set { this["UNIT_VAL"] = value; }
        }
        #endregion

        #region Methodes
        // Pour l'affichage sous forme de string
        public string DebuggerDisplay
        {
            get
            {
                // The text lists only the identifier columns and the label, so a quick glance
                // tells which branch GetStockArticleType will take for the row.
                return string.Format("[Id={0},Lib={1},PRF={2},MAT={3},TRT={4},PNT={5},PRD={6},PCE={7}]", STA_ID, STA_NAM, PRF_ID, MAT_ID, TRT_ID, PNT_ID, PRD_ID, PCE_ID);
            }
        }
        #endregion

        #region Jointure
        /// <summary>
        /// Profilé -> <see cref="Profile_Row.PRF_NAM"/>
        /// </summary>
        public object PRF_NAM
        {
            // Join fields are read only when the query brought the column in; otherwise the getter
            // falls back to an empty string instead of failing on the missing column.
            get { return ContainProperty("PRF_NAM") ? this["PRF_NAM"] : string.Empty; }
        }
        /// <summary>
        /// Profilé -> <see cref="Profile_Row.PRF_DES"/>
        /// </summary>
        public object PRF_DES
        {
            get { return ContainProperty("PRF_DES") ? this["PRF_DES"] : string.Empty; }
        }
        /// <summary>
        /// Profilé -> <see cref="Profile_Row.PRF_CAT"/>
        /// </summary>
        public object PRF_CAT
        {
            get { return ContainProperty("PRF_CAT") ? this["PRF_CAT"] : string.Empty; }
        }
        /// <summary>
        /// Profilé -> <see cref="Profile_Row.PRF_PDS"/>
        /// </summary>
        public object PRF_PDS
        {
            get { return ContainProperty("PRF_PDS") ? this["PRF_PDS"] : string.Empty; }
        }
        /// <summary>
        /// Profilé -> <see cref="Profile_Row.PRF_SCRAP"/>
        /// </summary>
        public object PRF_SCRAP
        {
            get { return ContainProperty("PRF_SCRAP") ? this["PRF_SCRAP"] : string.Empty; }
        }
        /// <summary>
        /// Matière -> <see cref="Material_Row.MAT_NAM"/>
        /// </summary>
        public object MAT_NAM
        {
            get { return ContainProperty("MAT_NAM") ? this["MAT_NAM"] : string.Empty; }
        }
        /// <summary>
        /// Matière -> <see cref="Material_Row.MAT_DES"/>
        /// </summary>
        public object MAT_DES
        {
            get { return ContainProperty("MAT_DES") ? this["MAT_DES"] : string.Empty; }
        }
        /// <summary>
        /// Matière -> <see cref="Material_Row.MAT_DENS"/>
        /// </summary>
        public object MAT_DENS
        {
            get { return ContainProperty("MAT_DENS") ? this["MAT_DENS"] : string.Empty; }
        }
        /// <summary>
        /// TRAITEMENT -> <see cref="TRT_Row.TRT_NOM"/>
        /// </summary>
        public object TRT_NOM
        {
            get { return ContainProperty("TRT_NOM") ? this["TRT_NOM"] : string.Empty; }
        }
        /// <summary>
        /// TRAITEMENT -> <see cref="TRT_Row.TRT_DES"/>
        /// </summary>
        public object TRT_DES
        {
            get { return ContainProperty("TRT_DES") ? this["TRT_DES"] : string.Empty; }
        }
        /// <summary>
        /// PEINTURE -> <see cref="Painting_Row.PNT_NOM"/>
        /// </summary>
        public object PNT_NOM
        {
            get { return ContainProperty("PNT_NOM") ? this["PNT_NOM"] : string.Empty; }
        }
        /// <summary>
        /// Consommable -> <see cref="Consumable_Row.PCE_PDS"/>
        /// </summary>
        public object PCE_PDS
        {
            // Unlike the other join fields, the fallback is 0, so a row read without the
            // consumable join gives a weight of 0 in GetWeight instead of a conversion from an
            // empty string.
            get { return ContainProperty("PCE_PDS") ? this["PCE_PDS"] : 0; }
        }
        /// <summary>
        /// UNITE -> <see cref="Unit_Row.UNIT_VAL_NAME"/>
        /// </summary>
        public object UNIT_VAL_NAME
        {
            // Unit fields fall back to null, not to an empty string or DBNull, so callers must
            // check for null as well as DBNull.
            get { return ContainProperty("UNIT_VAL_NAME") ? this["UNIT_VAL_NAME"] : null; }
        }
        /// <summary>
        /// UNITE -> <see cref="Unit_Row.UNIT_VAL_CAT"/>
        /// </summary>
        public object UNIT_VAL_CAT
        {
            get { return ContainProperty("UNIT_VAL_CAT") ? this["UNIT_VAL_CAT"] : null; }
        }
        /// <summary>
        /// UNITE -> <see cref="Unit_Row.UNIT_VAL_COEF"/>
        /// </summary>
        public object UNIT_VAL_COEF
        {
            get { return ContainProperty("UNIT_VAL_COEF") ? this["UNIT_VAL_COEF"] : null; }
        }

        /// <summary>
        /// Unité de profilé -> <see cref="Profile_Row.PRF_UNI"/>
        /// </summary>
        public object PRF_UNI
        {
            get { return ContainProperty("PRF_UNI") ? this["PRF_UNI"] : null; }
        }
        #endregion

        #region Champs - Alias
        /// <summary>
        /// Alias correspondant à la valeur de l'unité -> <see cref="Unit_Row.UNIT_VAL_SYMB"/>
        /// </summary>
        /// <remarks>
        /// Nécessite une jointure avec la vue VI_UNIT_VALUE
        /// </remarks>
        public object UNIT_VAL_SYMB
        {
            // Alias fields fall back to DBNull.Value, matching what a null column from the view
            // would hold.
            get { return ContainProperty("UNIT_VAL_SYMB") ? this["UNIT_VAL_SYMB"] : DBNull.Value; }
        }
        /// <summary>
        /// Alias correspondant au nom de l'article de stock -> <see cref="Product_Row.PRD_NAME"/>
        /// </summary>
        /// <remarks>
        /// Nécessite une jointure avec la vue VI_STOCK_ARTICLE
        /// </remarks>
        public object PRD_NAME
        {
            get { return ContainProperty("PRD_NAME") ? this["PRD_NAME"] : DBNull.Value; }
        }
        /// <summary>
        /// Alias correspondant au poids unitaire <see cref="Product_Row.PRD_UNI_WEIGHT"/>
        /// </summary>
        /// <remarks>
        /// Nécessite une jointure avec la vue VI_STOCK_ARTICLE
        /// </remarks>
        public object PRD_UNI_WEIGHT
        {
            get { return ContainProperty("PRD_UNI_WEIGHT") ? this["PRD_UNI_WEIGHT"] : DBNull.Value; }
        }


        /// <remarks>
        /// Nécessite une jointure avec la vue VI_FULL_DETAIL_PURCH_REQ
        /// </remarks>
        public object PRF_EQL_ID
        {
            // The PRF_EQL_* fields below all need the same join and all fall back to DBNull.Value
            // when it is absent.
            get { return ContainProperty("PRF_EQL_ID") ? this["PRF_EQL_ID"] : DBNull.Value; }
        }
        public object PRF_EQL_NAM
        {
            get { return ContainProperty("PRF_EQL_NAM") ? this["PRF_EQL_NAM"] : DBNull.Value; }
        }
        public object PRF_EQL_DES
        {
            get { return ContainProperty("PRF_EQL_DES") ? this["PRF_EQL_DES"] : DBNull.Value; }
        }
        public object PRF_EQL_CAT
        {
            get { return ContainProperty("PRF_EQL_CAT") ? this["PRF_EQL_CAT"] : DBNull.Value; }
        }
        public object PRF_EQL_PDS
        {
            get { return ContainProperty("PRF_EQL_PDS") ? this["PRF_EQL_PDS"] : DBNull.Value; }
        }
        public object PRF_EQL_UNI
        {
            get { return ContainProperty("PRF_EQL_UNI") ? this["PRF_EQL_UNI"] : DBNull.Value; }
        }



        /// <summary>
        /// Present only when the query supplies this column; otherwise DBNull.Value.
        /// </summary>
        public object HAS_STORAGE_THRESHOLD
        {
            get { return ContainProperty("HAS_STORAGE_THRESHOLD") ? this["HAS_STORAGE_THRESHOLD"] : DBNull.Value; }
        }


        #endregion

        #region Constructeur
        /// <summary>
        /// Instancie un objet de type <see cref="StockArticle_Row"/>
        /// </summary>
        public StockArticle_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        public StockArticle_Row(System.Data.DataTable dt) : base(dt) { }
        #endregion

        #region Méthodes

        /// <summary>
        /// Obtient le type d'article de stock en fonction des identifiants de profilé, matière, produit, etc.
        /// </summary>
        /// <returns>Le type d'article de stock</returns>
        public StockArticleType GetStockArticleType()
        {
            // Vérifie si l'article est de type profilé ou matière en fonction de l'identifiant de profilé et de l'identifiant de matière
            if (!PRF_ID.IsNullOrDbNull() && !MAT_ID.IsNullOrDbNull())
            {
                // A profile needs both PRF_ID and MAT_ID; a profile without a material is not
                // treated as a profile and falls through to the product and consumable checks.
                return StockArticleType.Profile;
            }
            // Vérifie si l'article est de type produit en fonction de l'identifiant de produit
            else if (!PRD_ID.IsNullOrDbNull())
            {
                // The checks are ordered, so a row carrying both PRD_ID and PCE_ID is classed as a
                // product.
                return StockArticleType.Product;
            }
            // Vérifie si l'article est de type consommable en fonction de l'identifiant de consommable
            else if (!PCE_ID.IsNullOrDbNull())
            {
                return StockArticleType.CatalogPart;
            }

            // Sinon, l'article est inconnu
            return StockArticleType.Unknown;
        }
        /// <summary>
        /// Obtient le poids de l'article de stock en fonction de la quantité, de la longueur et de la largeur
        /// </summary>
        /// <param name="quantity">La quantité de l'article</param>
        /// <param name="length">La longueur de l'article (facultatif, par défaut 0)</param>
        /// <param name="width">La largeur de l'article (facultatif, par défaut 0)</param>
        /// <returns>Le poids calculé de l'article</returns>
        public double GetWeight(double quantity, double length = 0, double width = 0)
        {
            // Obtient le type d'article de stock
            StockArticleType stockArticleType = GetStockArticleType();

            // Profile and product weights are read from the database on each call, so calling this
            // in a loop costs two queries or one query per row.
            switch (stockArticleType)
            {
                // Si l'article est de type profilé ou matière
                case StockArticleType.Profile:
                    // Récupère le profilé et la matière de l'article de stock
                    Profile_Row profile = Profile_Factory.GetById(PRF_ID.ToInt32(), null).GetFirst();
                    // GetFirst on an unknown identifier is used directly; the next line reads the
                    // material density with 7.85 as the fallback when it cannot be converted.
                    Material_Row material = Material_Factory.GetById(MAT_ID.ToInt32(), null).GetFirst();

                    // Calcule le poids en fonction du profilé, de la longueur, de la largeur et de la densité de la matière
                    return quantity * profile.GetWeight(length, width, material.MAT_DENS.ToDouble(7.85));

                // Si l'article est de type produit
                case StockArticleType.Product:
                    // Récupère le produit de l'article de stock
                    Product_Row product = Product_Factory.GetByIdWithAdditionalFields(PRD_ID.ToInt32()).GetFirst();

                    // Calcule le poids en fonction du produit, de la longueur et de la largeur
                    return quantity * product.CalculPoidsProduct(length, width);

                // Si l'article est de type consommable
                case StockArticleType.CatalogPart:
                    // Calcule le poids en fonction de la quantité et du poids de l'article consommable
                    return quantity * PCE_PDS.ToDouble();

                // Si le type d'article est inconnu
                default:
                    // Retourne 0
                    return 0;
            }
        }

        /// <summary>
        /// No default values are set for a new stock article row.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        public override string ToString()
        {
            return string.Format("STA_ID={0}", STA_ID);
        }
        #endregion
    }
}
