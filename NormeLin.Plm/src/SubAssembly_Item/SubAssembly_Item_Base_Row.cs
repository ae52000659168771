using System.Data;

namespace NormeLin.Plm.SubAssembly_Item
{
    /// <summary>
    /// ASSDWG
    /// </summary>
    public class SubAssembly_Item_Base_Row : Row
    {
        #region Properties

        /// <summary>
        /// ID de Sous ensembe (de l'instance)
        /// </summary>
        public virtual object PREASSI_ID
        {
            get
            {
                return this["PREASSI_ID"];
            }
            set
            {
                this["PREASSI_ID"] = value;
            }
        }

        /// <summary>
        /// ID ensemble instancié
        /// </summary>
        public object PRE_ID
        {
            get
            {
                return this["PRE_ID"];
            }
            set
            {
                this["PRE_ID"] = value;
            }
        }

        /// <summary>
        /// ID de la pièce instancié
        /// </summary>
        public object PCE_ID
        {
            get
            {
                return this["PCE_ID"];
            }
            set
            {
                this["PCE_ID"] = value;
            }
        }

        /// <summary>
        /// La matrice de passage aprés assemblage
        /// </summary>
        public object PREASSI_MAT
        {
            get
            {
                return this["PREASSI_MAT"];
            }
            set
            {
                this["PREASSI_MAT"] = value;
            }
        }

        /// <summary>
        /// La face du premier plan
        /// </summary>
        public object PRE_PLANE
        {
            get
            {
                return this["PRE_PLANE"];
            }
            set
            {
                this["PRE_PLANE"] = value;
            }
        }

        #endregion Properties

        #region Constructeur

        public SubAssembly_Item_Base_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public SubAssembly_Item_Base_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Constructeur par copie utile pour archive
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="obj"></param>
        public SubAssembly_Item_Base_Row(DataTable dt, SubAssembly_Item_Base_Row obj) : base(dt)
        {
            // Original versions are read so that unsaved edits on the source row are not copied. A
            // row that was added and never accepted has no Original version, so it cannot be
            // copied.
            PRE_ID = obj.DataRow["PRE_ID", DataRowVersion.Original];
            PCE_ID = obj.DataRow["PCE_ID", DataRowVersion.Original];
            PREASSI_ID = obj.DataRow["PREASSI_ID", DataRowVersion.Original];
            PREASSI_MAT = obj.DataRow["PREASSI_MAT", DataRowVersion.Original];
        }

        #endregion Constructeur
    }
}
