/*
 * Wraps one prefix-definition DataRow with typed access to its id, group and prefix columns,
 * default values for new records, and error text given through IDataErrorInfo. CheckPartName is
 * the static matcher that GrpFabPrefix_Factory.TestPrefixForPart calls for each prefix. Error
 * flags records whose prefix is blank, and AllowSavingIfError is false.
 */
using System;

using NormeLin;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.GrpFabPrefix
{
    public class GrpFabPrefix_Row : Row, SolveVanDataErrorInfo
    {
        public Object GDP_ID
        {
            get
            {
                return base["GDP_ID"];
            }
        }

        public Object GRP_ID
        {
            get { return base["GRP_ID"]; }
            set { base["GRP_ID"] = value; }
        }
        public Object GDP_PRE
        {
            get { return base["GDP_PRE"]; }
            set { base["GDP_PRE"] = value; }
        }

        public GrpFabPrefix_Row(System.Data.DataRow dtRow)
            : base(dtRow) { }

        public GrpFabPrefix_Row(System.Data.DataTable dt)
            : base(dt) { }

        public override void SetDefaultValue()
        {
            // A new row gets the current user and the current time in both its creation and
            // last-update fields, -1 as position and group, and an empty prefix, which Error
            // reports as missing unless the row's state makes it skip the check.
            this["UTI_ID"] = CurrentUser.ID;
            this["UTI_ID_CREATION"] = CurrentUser.ID;
            this["LAST_UPDATE"] = DateTime.Now;
            this["DATE_DEB"] = DateTime.Now;
            this["GDP_POSITION"] = -1;
            this["GRP_ID"] = -1;
            this["GDP_PRE"] = "";
        }

        #region CheckPartName
        /// <summary>
        /// http://stackoverflow.com/questions/6907387/implement-search-box
        /// And http://stackoverflow.com/a/6909775
        /// </summary>
        /// <param name="partName"></param>
        /// <param name="searchPattern"></param>
        /// <returns></returns>
        public static bool CheckPartName(string partName, string searchPattern)
        {
            // A pattern string that SearchPattern turns into null accepts every part name;
            // otherwise the pattern's own Match decides.
            SearchPattern sp = SearchPattern.FromString(searchPattern);
            if (sp == null)
                return true;
            return sp.Match(partName);
        }
        #endregion End CheckPartName

        #region SolveVanDataErrorInfo Members

        string System.ComponentModel.IDataErrorInfo.Error
        {
            get
            {
                // Ingore Error if Record is in Dynamic Sates
                if (((int)State & 11) > 0)
                    return null;

                // The message starts with the translated heading and becomes an error only once a
                // check adds a line; with a blank GDP_PRE, ErrorCount becomes 1 and the heading
                // plus the missing-prefix line is returned.
                string error = String.Format("{0}{1}", Traduction.TradWord("prefix"), System.Environment.NewLine);
                byte ErrorCount = 0;

                if (((System.ComponentModel.IDataErrorInfo)this)["GDP_PRE"] != null || String.IsNullOrWhiteSpace(GDP_PRE.ToString()))
                {
                    error += String.Format("{0}{1}", Traduction.TradWord("missing non-empty prefix"), System.Environment.NewLine);
                    ErrorCount++;
                }

                // Returns null if no error with this row
                return ((ErrorCount > 0) ? error : null);
            }
        }

        // Indique s'il faut autoriser l'enregistrement lorsqu'il y a des eurreurs
        public bool AllowSavingIfError
        {
            get { return false; }
        }

        /// <summary>
        /// The per-column lookup returns null for every column, so errors show only through Error
        /// as a whole.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get { return null; }
        }
        #endregion
    }
}
