/*
 * Wraps a WELDER_APPROVALDET record and exposes its columns as untyped object properties. The mode
 * and status columns are read through ToEnumType with fallback values. The status is treated as
 * bit flags, so Done and Ignored can be set or cleared independently. The text and translation
 * columns may be absent from the underlying row and are then reported as DBNull. Value, Text and
 * Trad expose the value, text and translation for IEnumItem.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Data;

namespace NormeLin.Plm.WelderApprovalDet
{
    [System.Diagnostics.DebuggerDisplay("WAPP_ID={this.WAPP_ID}, WAPD_MOD={this.WAPD_MOD}, WAPD_TYP={this.WAPD_TYP}, WAPD_VAL={this.WAPD_VAL}, WAPD_TXT={this.WAPD_TXT}")]
    public class WelderApprovalDet_Row : Row, ValvoNia.Base.Collections.IEnumItem
    {
        public object WAPP_ID
        {
            get
            {
                return this["WAPP_ID"];
            }
            set
            {
                this["WAPP_ID"] = value;
            }
        }

        public object WAPD_MOD
        {
            get
            {
                return this["WAPD_MOD"];
            }
            set
            {
                this["WAPD_MOD"] = value;
            }
        }

        public object WAPD_TYP
        {
            get
            {
                return this["WAPD_TYP"];
            }
            set
            {
                this["WAPD_TYP"] = value;
            }
        }

        public object WAPD_VAL
        {
            get
            {
                return this["WAPD_VAL"];
            }
            set
            {
                this["WAPD_VAL"] = value;
            }
        }

        public object WAPD_STA
        {
            get
            {
                return this["WAPD_STA"];
            }
            set
            {
                this["WAPD_STA"] = value;
            }
        }


        public WelderApprovalMode Mode
        {
            get
            {
                // WelderApprovalMode.Test is the fallback value passed to ToEnumType when reading
                // the stored mode.
                return WAPD_MOD.ToEnumType(WelderApprovalMode.Test);
            }
        }

        /// <summary>
        /// Le Results a été déclasé en Done
        /// </summary>
        public bool WAPD_DONE
        {
            get
            {
                // Tests the Done bit of the status, using WelderApprovalStatus.Null as the
                // fallback when reading it.
                return WAPD_STA.ToEnumType(WelderApprovalStatus.Null).HasFlag(WelderApprovalStatus.Done);
            }
            set
            {
                // OR sets only the Done bit and AND NOT clears only that bit, so a status holding
                // Ignored becomes Ignored plus Done and keeps Ignored when Done is cleared.
                if (value == true)
                    WAPD_STA = WAPD_STA.ToEnumType(WelderApprovalStatus.Null) | WelderApprovalStatus.Done;
                else
                    WAPD_STA = WAPD_STA.ToEnumType(WelderApprovalStatus.Null) &~ WelderApprovalStatus.Done;
            }
        }

        public bool WAPD_IGNORE
        {
            get
            {
                // Tests the Ignored bit the same way WAPD_DONE tests Done.
                return WAPD_STA.ToEnumType(WelderApprovalStatus.Null).HasFlag(WelderApprovalStatus.Ignored);
            }
            set
            {
                // Changes only the Ignored bit, so a Done flag already stored is kept.
                if (value == true)
                    WAPD_STA = WAPD_STA.ToEnumType(WelderApprovalStatus.Null) | WelderApprovalStatus.Ignored;
                else
                    WAPD_STA = WAPD_STA.ToEnumType(WelderApprovalStatus.Null) & ~WelderApprovalStatus.Ignored;

            }
        }



        public object WAPD_TXT
        {
            get
            {
                // The column is optional: when the row lacks it, the getter returns DBNull and the
                // setter does nothing.
                if (base.ContainProperty("WAPD_TXT"))
                    return this["WAPD_TXT"];

                return DBNull.Value;
            }
            set
            {
                if (base.ContainProperty("WAPD_TXT"))
                    this["WAPD_TXT"] = value;
            }
        }


        public object WAPD_TRAD
        {
            get
            {
                // The else belongs to the inner if, so an empty translation falls back to
                // WAPD_TXT, which can itself be DBNull; a missing column gives DBNull.
                if (base.ContainProperty("WAPD_TRAD"))
                    if (this["WAPD_TRAD"].IsNullOrDbNull() == false)
                        return this["WAPD_TRAD"];
                    else
                        return WAPD_TXT;

                return DBNull.Value;
            }
            set
            {
                if (base.ContainProperty("WAPD_TRAD"))
                    this["WAPD_TRAD"] = value;
            }
        }


        public WelderApprovalDet_Row(DataRow dtRow)
          : base(dtRow)
        {
        }

        public WelderApprovalDet_Row(global::System.Data.DataTable dt)
          : base(dt)
        {
        }

        public override void SetDefaultValue()
        {
            // New rows start with mode 0 stored in WAPD_MOD.
            this.WAPD_MOD = 0;
        }

        public object Value
        {
            get
            {
                // Returns the raw WAPD_VAL, which can be DBNull.
                return this.WAPD_VAL;
            }
        }

        public string Text
        {
            get
            {
                // The text is converted to a string by ToStringValue and can come from DBNull when
                // the column is absent.
                return this.WAPD_TXT.ToStringValue();
            }
        }

        public string Trad
        {
            get
            {
                // Reads through WAPD_TRAD, so a missing translation yields the WAPD_TXT text.
                return this.WAPD_TRAD.ToStringValue();
            }
        }
    }
}
