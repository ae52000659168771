/*
 * Holds one part-log row and records, as XML, which tracked columns of a part DataRow differ
 * between its original and current versions. BuildDiff reads the row state from the DataRow
 * versions and compares each column named in ColNames. It collects the differences in a
 * PartRowChanges, serializes that into PLG_CHANGES and sets bit 0x1 of PLG_TYP_CHANGE. The DataRow
 * passed in must contain every column in ColNames, because each one is read through the name
 * indexer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;
using System.IO;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.PartLog
{
    public class PartLog_Row : Row
    {
        #region static
        /// <summary>
        /// The columns compared by BuildDiff, in the order their changes are written. A column not
        /// listed here is never logged. The trailing numbers are list positions.
        /// </summary>
        private static List<string> ColNames = new List<string>() {
                        "EQU_ID",//0
                        "EQU_NAM",//1
                        "EQU_LBL_FR",//2
                        "EQU_LBL_UK",//3
                        "EQU_DES",//4
                        "EQU_PACK",
                        "EQU_OPTIONS",//6
                        "EQU_LINK",//7
                        "EQU_THICKNESS",//8
                        "EQU_SUREP",//9
                        "EQU_SURET",//10
                        "EQU_XMIN",//11
                        "EQU_YMIN",//12
                        "EQU_ZMIN",//13
                        "EQU_XMAX",//14
                        "EQU_YMAX",//15
                        "EQU_ZMAX",//16
                        "EQU_VER",//17
                        "EQU_LK_FLOW_ID",//18
                        "EQU_GEO",//19
                        "EQU_MIN_XPATH",//20
                        "EQU_MIN_YPATH",//21
                        "EQU_MIN_ZPATH",//22
                        "EQU_MAX_XPATH",//23
                        "EQU_MAX_YPATH",//24
                        "EQU_MAX_ZPATH",//25
                        "EQU_CTR_XPATH",//26
                        "EQU_CTR_YPATH",//27
                        "EQU_CTR_ZPATH",//28
                        "EQU_THIN_FLOW_ID",
                        "EQU_PLS_SPR",
                        "EQU_PLS_STP",
                        "EQU_PLS_CPL",
                        "EQU_PLS_MNT",
                        "EQU_SIZE_SD",//34
                        "EQU_SIZE_CUS",
                        "EQU_SIZE_NEC"
                        };
        #endregion

        #region constructors
        public PartLog_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public PartLog_Row(System.Data.DataTable dt) : base(dt){}
        #endregion

        #region properties
        public object PLG_ID
        {
            get { return this["PLG_ID"]; }
            set { this["PLG_ID"] = value; }
        }
        public object COM_ID
        {
            get { return this["COM_ID"]; }
            set { this["COM_ID"] = value; }
        }
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }
        public object PCE_NAM
        {
            get { return this["PCE_NAM"]; }
            set { this["PCE_NAM"] = value; }
        }
        public object PCE_REV
        {
            get { return this["PCE_REV"]; }
            set { this["PCE_REV"] = value; }
        }
        /// <summary>
        /// Has only a getter, so this class never writes PLG_IDX.
        /// </summary>
        public object PLG_IDX
        {
            get { return this["PLG_IDX"]; }
        }
        public object PLG_TRG
        {
            get { return this["PLG_TRG"]; }
            set { this["PLG_TRG"] = value; }
        }
        public object PLG_TRG_USER_ACTION
        {
            get { return this["PLG_TRG_USER_ACTION"]; }
            set { this["PLG_TRG_USER_ACTION"] = value; }
        }
        public object PLG_TRG_USER_COMMENT
        {
            get { return this["PLG_TRG_USER_COMMENT"]; }
            set { this["PLG_TRG_USER_COMMENT"] = value; }
        }
        public object PLG_TRG_USER
        {
            get { return this["PLG_TRG_USER"]; }
            set { this["PLG_TRG_USER"] = value; }
        }
        public object PLG_TRG_STEP
        {
            get { return this["PLG_TRG_STEP"]; }
            set { this["PLG_TRG_STEP"] = value; }
        }
        public object TXP_ID
        {
            get { return this["TXP_ID"]; }
            set { this["TXP_ID"] = value; }
        }
        public object PLG_SRC_STATUS
        {
            get { return this["PLG_SRC_STATUS"]; }
            set { this["PLG_SRC_STATUS"] = value; }
        }
        public object PLG_NEW_STATUS
        {
            get { return this["PLG_NEW_STATUS"]; }
            set { this["PLG_NEW_STATUS"] = value; }
        }
        public object PLG_TYP_CHANGE
        {
            get { return this["PLG_TYP_CHANGE"]; }
            set { this["PLG_TYP_CHANGE"] = value; }
        }
        public object PLG_CHANGES
        {
            get { return this["PLG_CHANGES"]; }
            set { this["PLG_CHANGES"] = value; }
        }
        #endregion

        #region methods

        /// <summary>
        /// Compares dr with itself across its versions, not against this log row. An added row has
        /// only a Current version, a deleted row only an Original one, and a modified row both.
        /// </summary>
        public void BuildDiff(DataRow dr)
        {
            // Seeds the flag field with 0 so the bitwise OR at the end starts from a number and
            // the field is never left null.
            if (PLG_TYP_CHANGE.IsNullOrDbNull())
            {
                PLG_TYP_CHANGE = 0;
            }

            PartRowChanges changes = null;

            // No Original version means the row was added since the last AcceptChanges. The
            // changes object is created up front, so even an added row whose tracked columns are
            // all null still gets logged.
            if (!dr.HasVersion(DataRowVersion.Original))
            {
                changes = new PartRowChanges { NewRow = true };
            }
            else if (!dr.HasVersion(DataRowVersion.Current))
            {
                changes = new PartRowChanges { DeletedRow = true };
            }
            foreach (var t in ColNames)
            {
                // A missing version reads as DBNull here, so an added row reports only new values
                // and a deleted row only old ones.
                object oldValue = dr.HasVersion(DataRowVersion.Original) ?
                            dr[t, DataRowVersion.Original] : DBNull.Value;
                object newValue = dr.HasVersion(DataRowVersion.Current) ?
                            dr[t, DataRowVersion.Current] : DBNull.Value;

                // Columns that are null in both versions are skipped.
                if (oldValue != DBNull.Value || newValue != DBNull.Value)
                {
                    if (oldValue != DBNull.Value && newValue != DBNull.Value)
                    {
                        // Equals compares the raw values before trimming. So "AB " against "AB"
                        // counts as a change, yet both values are logged as "AB".
                        if (!oldValue.Equals(newValue))
                        {
                            if (changes == null)
                            {
                                changes = new PartRowChanges();
                            }
                            changes.Changes.Add(new PartColumnChange {
                                ColName = t,
                                OldValue = oldValue.ToString().Trim(),
                                NewValue = newValue.ToString().Trim()
                            });
                        }
                    }
                    else if (oldValue != DBNull.Value)
                    {
                        // Value cleared: only OldValue is set, so NewValue stays null and is left
                        // out of the XML.
                        if (changes == null)
                        {
                            changes = new PartRowChanges();
                        }
                        changes.Changes.Add(new PartColumnChange {
                            ColName = t,
                            OldValue = oldValue.ToString().Trim()
                        });
                    }
                    else
                    {
                        // Value set where there was none: only NewValue is recorded.
                        if (changes == null)
                        {
                            changes = new PartRowChanges();
                        }
                        changes.Changes.Add(new PartColumnChange {
                            ColName = t,
                            NewValue = newValue.ToString().Trim()
                        });
                    }
                }
            }
            // changes stays null for a modified row whose tracked columns are all equal. In that
            // case PLG_CHANGES is left as it was and no bit is set.
            if (changes != null)
            {
                var serializer = new XmlSerializer(typeof(PartRowChanges));
                using (var sw = new StringWriter())
                {
                    serializer.Serialize(sw, changes);
                    // Sets bit 0x1 while keeping the other bits; for example, a previous value of
                    // 4 becomes 5.
                    PLG_TYP_CHANGE = PLG_TYP_CHANGE.ToInt32(0) | 0x1;
                    PLG_CHANGES = sw.ToString();
                }
            }
        }
        #endregion
    }
}
