/*
 * Extends the base subassembly instance row with a read-only instance ID, a revision field and
 * access to the transform matrix, which is stored in PREASSI_MAT as zipped serialized text. It
 * also exposes optional columns that only some queries supply, and presents the row through the
 * IItem interface.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using System;
using System.Data;

using NormeLin.Plm.KeyAss_Item;

namespace NormeLin.Plm.SubAssembly_Item
{
    /// <summary>
    /// ASSDWG
    /// </summary>
    public class SubAssembly_Item_Row : SubAssembly_Item_Base_Row, IProjectItem, IItem
    {
        #region Properties

        /// <summary>
        /// ID de Sous ensemble (de l'instance), non modifiable
        /// </summary>
        public override object PREASSI_ID
        {
            get
            {
                return base.PREASSI_ID;
            }
            // Any assignment is discarded, so PREASSI_ID keeps the value already in the row.
            set
            {
                //surcharge celle de la base qui force le type à int32
            }
        }

        /// <summary>
        /// La révision du sous ensemble
        /// </summary>
        public object PREASSI_REV
        {
            get
            {
                return this["PREASSI_REV"];
            }
            set
            {
                this["PREASSI_REV"] = value;
            }
        }

        /// <summary>
        /// flag Indique it y avait une matrice initial (sapth)
        /// </summary>
        public bool HaveMatrix
        {
            get
            {
                // True for any stored value other than null or DBNull; it does not check that the
                // bytes deserialize.
                return !PREASSI_MAT.IsNullOrDbNull();
            }
        }

        /// <summary>
        /// matrice stockée compressée dans la base
        /// </summary>
        public Matrix Matrix
        {
            get
            {
                // Unzips the stored bytes, turns them into a string and deserializes it; check
                // HaveMatrix first, because the cast to byte[] fails on DBNull.
                return Matrix.Deserialize(((byte[])PREASSI_MAT).ByteUnzip().ByteToString());
            }
            set
            {
                // The inverse of the getter: serialize, convert to bytes, zip, then store the
                // result in PREASSI_MAT.
                var str = Matrix.Serialize(value);
                PREASSI_MAT = str.StringToByte().ByteZip();
            }
        }

        public int ComNbRev
        {
            get
            {
                // Returns 0 when revision management is off or the row has no ComNbRev column. The
                // setter below writes whenever the column exists, whatever the revision setting.
                if (Param.GestionRevision)
                    if (this.ContainProperty("ComNbRev"))
                        return Convert.ToInt32(this["ComNbRev"]);
                return 0;
            }
            set
            {
                if (this.ContainProperty("ComNbRev"))
                    this["ComNbRev"] = value;
            }
        }

        /// <summary>
        /// nombre d'occurrence du sous ensemble
        /// </summary>
        public object INSTANCE_NUMBER
        {
            get
            {
                // Only rows loaded with an INSTANCE_NUMBER column have it; other rows answer
                // DBNull instead of failing.
                if (this.ContainProperty("INSTANCE_NUMBER"))
                    return this.GetPropertyValue("INSTANCE_NUMBER");
                else
                {
                    return DBNull.Value;
                }
            }
        }

        #endregion Properties

        #region Constructeur

        public SubAssembly_Item_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public SubAssembly_Item_Row(DataTable dt) : base(dt)
        {
        }

        #endregion Constructeur

        public override void SetDefaultValue()
        {
            // A new row starts with -1 for both IDs, revision 0 and no matrix, so HaveMatrix stays
            // false until Matrix is set.
            PCE_ID = -1;
            PRE_ID = -1;
            PREASSI_REV = 0;
            PREASSI_MAT = null;
        }

        #region IItem Interface
        /// <summary>
        /// IItem.ID maps to PREASSI_ID.
        /// </summary>
        object IItem.ID
        {
            get { return this.PREASSI_ID; }
        }

        object IItem.PCE_ID
        {
            get { return PCE_ID; }
        }

        Row IItem.GetParentRow(string str)
        {
            return this.GetParentRow(str);
        }

        #endregion IItem Interface
    }
}
