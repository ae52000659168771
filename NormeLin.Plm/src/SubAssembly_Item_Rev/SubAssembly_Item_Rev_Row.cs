using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Array;
using System.Data;
using ValvoNia.Base;
using NormeLin.Plm.SubAssembly_Item;

namespace NormeLin.Plm.SubAssembly_Item_Rev
{
    /// <summary>
    /// ASSDWG_REV - Table of sous ensemble revisions for each inverted index : version
    /// (1) par construction ne peut pas etre modifié
    /// (2) Objet strictement lié a son parent !!
    /// (3) ligne modifiable sans rechargement de l'objet
    /// </summary>
    public class SubAssembly_Item_Rev_Row : SubAssembly_Item_Base_Row
    {
        #region Champs

        public object PREASSI_REV_DEB
        {
            get
            {
                return this["PREASSI_REV_DEB"];
            }
            set
            {
                this["PREASSI_REV_DEB"] = value;
            }
        }

        public object PREASSI_REV_FIN
        {
            get
            {
                return this["PREASSI_REV_FIN"];
            }
            set
            {
                this["PREASSI_REV_FIN"] = value;
            }
        }

        #endregion Champs

        #region Constructeur

        public SubAssembly_Item_Rev_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public SubAssembly_Item_Rev_Row(DataTable dt) : base(dt)
        {
        }

        #endregion Constructeur

        /// <summary>
        /// Takes a snapshot of the instance row's original, unedited values as a new revision row
        /// in dt.
        /// </summary>
        public SubAssembly_Item_Rev_Row(DataTable dt, SubAssembly_Item_Row subAssemblyItemRow)
            : base(dt, subAssemblyItemRow)
        {
        }
    }
}
