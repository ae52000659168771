/*
 * Maps a row's columns to properties. The abstract base exposes KEYRI_ID, ASS_ID, PCE_ID and
 * KEYRI_MAT. KeyAss_Item_Row adds the revision, an optional instance number, a revision count, and
 * a Matrix stored compressed in KEYRI_MAT. It implements IItem explicitly, so those members are
 * reachable only through an IItem reference.
 */
using Core = ValvoNia;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using System;
using System.Data;

namespace NormeLin.Plm.KeyAss_Item {
    [System.Diagnostics.DebuggerDisplay("KEYRI_ID={this.KEYRI_ID}, ASS_ID={this.ASS_ID}, PCE_ID={this.PCE_ID}")]
    public class KeyAss_Item_Row : KeyAss_Item_Base_Row, IProjectItem, IItem {
        public object KEYRI_REV {
            get {
                return this[lm.iwe(589278)];
            }
            set {
                this[lm.iwe(589193)] = value;
            }
        }

        /// <summary>
        /// This property is read-only and returns DBNull instead of throwing when the row lacks the
        /// property.
        /// </summary>
        public object INSTANCE_NUMBER {
            get {
                if (base.ContainProperty(lm.iwe(589451)))
                {
                    return this[lm.iwe(589451)];
                }
                return System.DBNull.Value;
            }
        }

        public bool HaveMatrix {
            get {
                return !this.KEYRI_MAT.IsNullOrDbNull();
            }
        }

        /// <summary>
        /// The getter reverses the setter: it unzips the bytes in KEYRI_MAT, converts them to a
        /// string and deserializes it. Check HaveMatrix first, because a DBNull value fails the
        /// byte[] cast with InvalidCastException.
        /// </summary>
        public Matrix Matrix {
            get {
                return Matrix.Deserialize(ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])KEYRI_MAT)));
            }
            set {
                string s = Matrix.Serialize(value);
                KEYRI_MAT = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(s));
            }
        }

        /// <summary>
        /// The getter returns 0 unless revision management is on and the property exists. If the
        /// property holds DBNull, Convert.ToInt32 throws InvalidCastException, while null gives 0.
        /// The setter checks only that the property exists, not the revision setting.
        /// </summary>
        public int ComNbRev {
            get {
                if (Core.Base.Param.GestionRevision)
                {
                    if (base.ContainProperty(lm.iwe(557443)))
                    {
                        return Convert.ToInt32(this[lm.iwe(557443)]);
                    }
                }
                return 0;
            }
            set {
                if (base.ContainProperty(lm.iwe(557463)))
                {
                    this[lm.iwe(557463)] = value;
                }
            }
        }

        public KeyAss_Item_Row(DataRow dtRow) : base(dtRow) {
        }

        public KeyAss_Item_Row(DataTable dt) : base(dt) {
        }

        /// <summary>
        /// Sets the revision to 0 and clears the matrix, so HaveMatrix is false afterwards.
        /// </summary>
        public override void SetDefaultValue() {
            KEYRI_REV = 0;
            KEYRI_MAT = null;
        }

        object IItem.ID {
            get {
                return KEYRI_ID;
            }
        }
        object IItem.PCE_ID {
            get {
                return PCE_ID;
            }
        }
        Row IItem.GetParentRow(string sParentTableName) {
            return base.GetParentRow(sParentTableName);
        }
    }
    public abstract class KeyAss_Item_Base_Row : Row {
        public object KEYRI_ID {
            get {
                return this[lm.iwe(557394)];
            }
            set {
                this[lm.iwe(557355)] = value;
            }
        }

        public object ASS_ID {
            get {
                return this[lm.iwe(557348)];
            }
            set {
                this[lm.iwe(557371)] = value;
            }
        }

        public object PCE_ID {
            get {
                return this[lm.iwe(557362)];
            }
            set {
                this[lm.iwe(557321)] = value;
            }
        }

        public object KEYRI_MAT {
            get {
                return this[lm.iwe(557312)];
            }
            set {
                this[lm.iwe(557338)] = value;
            }
        }

        public KeyAss_Item_Base_Row(DataRow dtRow) : base(dtRow) {
        }

        public KeyAss_Item_Base_Row(DataTable dt) : base(dt) {
        }

        /// <summary>
        /// Copies the Original versions of four columns from obj, so obj's row must have an
        /// Original version. For a newly added row, DataRow throws VersionNotFoundException.
        /// </summary>
        public KeyAss_Item_Base_Row(DataTable dt, KeyAss_Item_Base_Row obj) : base(dt) {
            this.ASS_ID = obj.DataRow[lm.iwe(557332), DataRowVersion.Original];
            this.PCE_ID = obj.DataRow[lm.iwe(557310), DataRowVersion.Original];
            this.KEYRI_ID = obj.DataRow[lm.iwe(557285), DataRowVersion.Original];
            this.KEYRI_MAT = obj.DataRow[lm.iwe(557291), DataRowVersion.Original];
        }
    }
}
