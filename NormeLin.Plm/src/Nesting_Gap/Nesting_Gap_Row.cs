/*
 * Represents one nesting gap row whose part gap and common cut gap can override workstation
 * defaults. Each gap column holds a positive value only while it is forced; otherwise reads fall
 * back to WSPG_PART or WSPG_COMMON_CUT. The setters keep the NegStatus flags in NEG_STA in step
 * with what is stored, and ResetGap and HasForcedFlag read and clear those flags. The Orphan
 * status decides both deletion and which properties can be edited.
 */
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Logic.Objects;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Nesting_Gap 
{
	[DebuggerDisplay("NES_ID={this.NES_ID}, WS_NAM={this.WS_NAM}, PRF_A={this.PRF_A}, MAT_COD_NAM={this.MAT_COD_NAM}, NEG_PART={this.NEG_PART}, NEG_COMMON={this.NEG_COMMON}")]
    public class Nesting_Gap_Row : Row, ValvoNia.Base.Data.IReadOnlyPropertyObject
	{
        #region ColumnProperty

        public object NES_ID
        {
            get { return base[EncodedStrings.Get(1061265)]; }
            set { base[EncodedStrings.Get(1060956)] = value; }
        }		
        public object WS_ID
        {
            get { return base[EncodedStrings.Get(1098168)]; }
            set { base[EncodedStrings.Get(1098167)] = value; }
        }		
        public object MCTH_ID
        {
            get { return base[EncodedStrings.Get(1100134)]; }
            set { base[EncodedStrings.Get(1100070)] = value; }
        }		
        /// <summary>
        /// Reads return the stored gap when it converts to a positive number, and the default
        /// otherwise. Writes ignore values that are not positive and values equal to the one
        /// already stored. A value that differs from WSPG_PART is stored with PartGapForced set,
        /// while the default itself clears the flag and stores 0. Example with WSPG_PART at 2:
        /// setting 3 stores 3 and sets the flag; setting 2 afterwards stores 0, clears the flag,
        /// and reads then return 2.
        /// </summary>
        public object NEG_PART
        {
            get { return ObjectExtensions.ToDouble(base[EncodedStrings.Get(1101981)], 0d) > 0 ? base[EncodedStrings.Get(1101981)] :  WSPG_PART; }
            set 
            { 
                if(ObjectExtensions.ToDouble(value, 0d) > 0 && ObjectExtensions.ToDouble(base[EncodedStrings.Get(1101939)], 0d) != ObjectExtensions.ToDouble(value, 0d))
                {
                    if (ObjectExtensions.ToDouble(value, 0d) != ObjectExtensions.ToDouble(WSPG_PART, 0d))
                    {
                        // A NEG_STA that cannot be converted counts as Unforced before the flag is
                        // added, and the other flags are kept.
                        NEG_STA = ObjectExtensions.ToEnumType<NegStatus>(NEG_STA, NegStatus.Unforced) | NegStatus.PartGapForced;
                        base[EncodedStrings.Get(1101939)] = value;
                    }
                    else
                    {
                        NEG_STA = ObjectExtensions.ToEnumType<NegStatus>(NEG_STA, NegStatus.Unforced) & ~NegStatus.PartGapForced;
                        base[EncodedStrings.Get(1101939)] = 0;
                    }
                }
            }
        }		
        public object NEG_COMMON
        {
            // Follows the same rules as NEG_PART, using WSPG_COMMON_CUT and the CommonCutForced
            // flag.
            get { return ObjectExtensions.ToDouble(base[EncodedStrings.Get(1102763)], 0d) > 0 ? base[EncodedStrings.Get(1102763)] : WSPG_COMMON_CUT; }
            set
            {
                if (ObjectExtensions.ToDouble(value, 0d) > 0 && ObjectExtensions.ToDouble(base[EncodedStrings.Get(1102768)], 0d) != ObjectExtensions.ToDouble(value, 0d))
                {
                    if (ObjectExtensions.ToDouble(value, 0d) != ObjectExtensions.ToDouble(WSPG_COMMON_CUT, 0d))
                    {
                        NEG_STA = ObjectExtensions.ToEnumType<NegStatus>(NEG_STA, NegStatus.Unforced) | NegStatus.CommonCutForced;
                        base[EncodedStrings.Get(1102768)] = value;
                    }
                    else
                    {
                        NEG_STA = ObjectExtensions.ToEnumType<NegStatus>(NEG_STA, NegStatus.Unforced) & ~NegStatus.CommonCutForced;
                        base[EncodedStrings.Get(1102768)] = 0;
                    }
                }
            }
        }		
        public object WS_NAM
        {
            get { return base[EncodedStrings.Get(1103630)]; }
            set { base[EncodedStrings.Get(1103427)] = value; }
        }		
        public object PRF_A
        {
            get { return base[EncodedStrings.Get(1103442)]; }
            set { base[EncodedStrings.Get(1103393)] = value; }
        }		
        public object MAT_COD_NAM
        {
            get { return base[EncodedStrings.Get(1103399)]; }
            set { base[EncodedStrings.Get(1103411)] = value; }
        }		
        public object WSPG_PART
        {
            get { return base[EncodedStrings.Get(1103375)]; }
        }		
        public object WSPG_COMMON_CUT
        {
            get { return base[EncodedStrings.Get(1103385)]; }
        }

        public object NEG_STA
        {
            get { return base[EncodedStrings.Get(1104361)]; }
            set { base[EncodedStrings.Get(1104353)] = value; }
        }
        #endregion

        #region Constructor

        public Nesting_Gap_Row(System.Data.DataRow dtRow) : base(dtRow)
		{
		}
		public Nesting_Gap_Row(System.Data.DataTable dt) : base(dt)
		{
		}

        #endregion

        #region method
        			
		/// <summary>
		/// Zero fails the setters' positive-value guard, so these assignments change neither the
		/// stored values nor the flags.
		/// </summary>
		public override void SetDefaultValue()
		{
			NEG_PART = 0;
			NEG_COMMON = 0;
		}

        #endregion

        /// <summary>
        /// Assigning the defaults through the setters stores 0 and clears each forced flag, and
        /// then the whole status is set to 0. Rows with no forced flag are left unchanged.
        /// </summary>
        public void ResetGap()
        {
            if (HasForcedFlag())
            {
                NEG_PART = WSPG_PART;
                NEG_COMMON = WSPG_COMMON_CUT;
                NEG_STA = 0;
            }
        }

        public bool HasForcedFlag()
        {
            return ObjectExtensions.ToEnumType<NegStatus>(NEG_STA).HasFlag(NegStatus.PartGapForced) || ObjectExtensions.ToEnumType<NegStatus>(NEG_STA).HasFlag(NegStatus.CommonCutForced);
        }


        /// <summary>
        /// The two named properties are read-only exactly when the row is orphaned and editable
        /// otherwise. Every other property is always read-only.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (propertyName == EncodedStrings.Get(1104335) 
                || propertyName == EncodedStrings.Get(1104295))
                return CanDeleteObject();

            return true;
        }

        /// <summary>
        /// NEG_STA must equal Orphan exactly, so Orphan combined with any other flag does not
        /// count.
        /// </summary>
        public bool CanDeleteObject()
        {
            return ObjectExtensions.ToEnumType<NegStatus>(NEG_STA) == NegStatus.Orphan;
        }
    }

}
