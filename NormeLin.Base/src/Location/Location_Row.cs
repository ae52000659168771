/*
 * Wraps one Location data row, exposing its columns by name as untyped Object properties read and
 * written through the Row indexer. LOC_ID can only be read. STR_NAM, CPY_ID and STR_MAX_LEN are
 * read-only and return DBNull.Value when the row lacks that column, so rows from queries with or
 * without the Storage join can both be read. SetDefaultValue fills name, storage and default flag
 * for a new row.
 */
using System;
using System.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Properties;

namespace NormeLin.Base.Location
{
    /// <summary>
    /// Classe du wraping pour les Location
    /// </summary>
    public class Location_Row : Row
    {
        #region Proprietes

        public Object LOC_ID { get => this["LOC_ID"]; }
        public Object LOC_NAM { get => this["LOC_NAM"]; set => this["LOC_NAM"] = value; }
        public Object STR_ID { get => this["STR_ID"]; set => this["STR_ID"] = value; }
        public Object LOC_DEFAULT { get => this["LOC_DEFAULT"]; set => this["LOC_DEFAULT"] = value; }

        public Object STR_NAM
        {
            get
            {
                // ContainProperty is checked first, so reading STR_NAM from a plain Location query
                // gives DBNull.Value instead of reaching the indexer with an absent column.
                if (ContainProperty("STR_NAM"))
                {
                    return this["STR_NAM"];
                }
                else
                {
                    return System.DBNull.Value;
                }
            }
        }

        public Object CPY_ID
        {
            get
            {
                if (ContainProperty("CPY_ID"))
                {
                    return this["CPY_ID"];
                }
                else
                {
                    return System.DBNull.Value;
                }
            }
        }

        public Object STR_MAX_LEN
        {
            get
            {
                if (ContainProperty("STR_MAX_LEN"))
                {
                    return this["STR_MAX_LEN"];
                }
                else
                {
                    return System.DBNull.Value;
                }
            }
        }

        #endregion

        #region Constructeur

        public Location_Row(DataRow dtRow) : base(dtRow) { }

        public Location_Row(DataTable dt) : base(dt) { }

        #endregion

        #region Override

        public override void SetDefaultValue()
        {
            this.LOC_NAM = string.Empty;
            // STR_ID starts at -1 rather than null, and LOC_DEFAULT at 0, so a new row is not
            // marked default until it is set.
            this.STR_ID = -1;
            this.LOC_DEFAULT = 0;
        }
        #endregion
    }
}
