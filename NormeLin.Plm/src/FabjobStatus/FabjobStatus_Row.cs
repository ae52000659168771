/*
 * Wraps one data row of fabrication job status and exposes its columns as untyped properties, read
 * and written through the base row indexer with encoded column names. LMS_STA_TXT turns the raw
 * status into a translated label. USR_NAMC still reads on tables that lack its column.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Data;

namespace NormeLin.Plm.FabjobStatus
{
    public class FabjobStatus_Row : Row
    {

        #region ColumnProperty

        public object MEF_ID
        {
            get { return this[EncodedStrings.Get(1112630)]; }
            set { this[EncodedStrings.Get(1112589)] = value; }
        }
        public object LMS_STA
        {
            get { return this[EncodedStrings.Get(1112580)]; }
            set { this[EncodedStrings.Get(1081725)] = value; }
        }
        public object LMS_STA_TXT
        {
            get
            {
                // The raw status text is checked against three encoded values in turn, and a value
                // that matches none stays MEF_Undefined, which is still translated. Any exception,
                // such as a null status failing on ToString, gives an empty string instead.
                try
                {
                    MefArchiveStatus sta = MefArchiveStatus.MEF_Undefined;
                    if (LMS_STA.ToString() == EncodedStrings.Get(1081717))
                    {
                        sta = MefArchiveStatus.Finished;
                    }
                    else if (LMS_STA.ToString() == EncodedStrings.Get(1081646))
                    {
                        sta = MefArchiveStatus.Archived;
                    }
                    if (sta == MefArchiveStatus.MEF_Undefined && LMS_STA.ToString() == EncodedStrings.Get(1081632))
                    {
                        sta = MefArchiveStatus.InProgress;
                    }
                    return Traduction.TradWord(Traduction.GetTradEnumKeyWord<MefArchiveStatus>(sta));
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public object USR_NAMC
        {
            // Returns DBNull.Value when the column is absent, so callers can read it from tables
            // that were loaded without that column.
            get { return base.ContainProperty(EncodedStrings.Get(1081559)) ? this[EncodedStrings.Get(1081559)] : DBNull.Value; }
        }
        #endregion

        #region Constructor

        public FabjobStatus_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public FabjobStatus_Row(DataTable dt) : base(dt)
        {
        }

        #endregion

    }

}
