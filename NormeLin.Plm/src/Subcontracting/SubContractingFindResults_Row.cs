/*
 * Exposes one subcontracting search result row as properties, each reading a column of the
 * underlying row through a key built by sl. Most properties only read; SUP_ID, SUP_NAM and PCS_ID
 * also have setters. Through IReadOnlyPropertyObject the row reports every property as read-only
 * and refuses deletion.
 */
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using System.Data;

namespace NormeLin.Plm.Subcontracting
{
    public partial class SubContractingFindResults_Row : Row, IReadOnlyPropertyObject
    {
        public object MEF_ID => this[sl("48606\xF2E8e")];

        public virtual object MEF_NAM => this[sl("48980\xF206f")];

        public virtual object SUP_ID
        {
            get => this[sl("48997\xF266")];
            // The setter writes through the same indexer and key that the getter reads.
            set => this[sl("48997\xF266")] = value;
        }

        public virtual object SUP_NAM
        {
            get => this[sl("48956\xF20F")];
            set => this[sl("48956\xF20F")] = value;
        }

        public object WS_ID => this[sl("48918\xF217")];

        public virtual object WS_NAM => this[sl("48993\xF26E")];

        public virtual object COM_NAM => this[sl("48928\xF20Bf")];

        public virtual object DWG_NAM => this[sl("48929\xF26Ef")];

        public virtual object ASS_NAM => this[sl("48957\xF205f")];

        public virtual object KEYD_QTY => this[sl("48967\xF216f")];
        public virtual object PCE_NAM => this[sl("48930\xF266f")];

        public virtual object PCE_LEN => this[sl("48932\xF264f")];

        public virtual object PCE_WDT => this[sl("48945\xF267f")];

        public virtual object PCS_ID
        {
            get => this[sl("48966\xF272")];
            set => this[sl("48987\xF272")] = value;
        }

        public virtual object PDE_ID => this[sl("48930\xF266")];

        public virtual object TOL_ID => this[sl("48928\xF275f")];

        public virtual object TOL_NAM => this[sl("48981\xF278f")];

        public virtual object PRF_ID => this[sl("48974\xF279f")];
        public virtual object PRF_NAM => this[sl("48933\xF253f")];

        public virtual object MAT_ID => this[sl("48931\xF260")];

        public virtual object MAT_NAM => this[sl("48961\xF264")];

        public virtual object PCS_QTY => this[sl("49768\xF2E2")];
        public virtual object NED_QTY => this[sl("49965\xF2F4")];

        public object PCS_EXP_DATE => this[sl("49965\xF2F4")];

        public virtual object BAR_NAM => this[sl("50316\xF2DF")];

        public virtual object FAS_NAM => this[sl("50338\xF2DE")];

        public virtual object JOB_NAM => this[sl("50314\xF2E4")];
        /// <summary>
        /// Converts the column to int with 0 as the fallback, then maps it to a flag: values of
        /// zero or below give 0 and anything above gives 1, so 3 gives 1 and -2 gives 0.
        /// </summary>
        public virtual object PM_FIN_ICON => this[sl("50437\xF2FD")].ToInt32(0) <= 0 ? 0 : 1;

        public virtual object PM_QTY => this[sl("50426\xF2FF")];
        /// <summary>
        /// Builds the row over an existing DataRow, which is handed to the base Row.
        /// </summary>
        public SubContractingFindResults_Row(DataRow dtRow)
          : base(dtRow)
        {
        }

        /// <summary>
        /// Builds the row from a DataTable instead, which is also handed straight to the base Row.
        /// </summary>
        public SubContractingFindResults_Row(DataTable dt)
          : base(dt)
        {
        }

        /// <summary>
        /// Returns true for any name, so properties that have setters are still reported read-only
        /// to callers that check this interface.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName) => true;

        /// <summary>
        /// Deletion is always refused through this interface.
        /// </summary>
        public bool CanDeleteObject() => false;
    }
}
