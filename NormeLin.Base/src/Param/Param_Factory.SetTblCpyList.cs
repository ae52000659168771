/*
 * Holds the system-parameter database helpers and the row wrapper for the parameter table.
 * SetTblCpyList refills the shared Variables.BradavanTblCpy list from the main PLM connection, but
 * only when more than one company exists. ModGrpProfileForCompany and
 * GetCommandUpdateWsParamCncUni build SQL text from azm fragments and pass it to a connection.
 * Param_Row exposes each column as an object property and uses the one-letter type in PRM_TYP to
 * choose which value column a parameter value is read from or written to. It also fills column
 * placeholders in two formula columns with this row's values, caching each result on its first
 * read.
 */
using ValvoNia.Base;
using System;
using System.Data;
using System.Data.Common;
using static ed;

namespace NormeLin.Base.Param
{
    public static partial class Param_Factory
    {
        public static void SetTblCpyList()
        {
            // The list is emptied first, so a single-company database ends with an empty list
            // rather than with stale entries from an earlier call.
            Variables.BradavanTblCpy.Clear();
            DbCommand pComTbl = null;

            // With zero or one company there is nothing to copy between companies, so no query is
            // run.
            if (Company.Company_Factory.GetAll(null).Count <= 1) return;

            string strReqTbl = azm(229727);
            using (pComTbl = ConnexionManager.PlmMain.GetCommand(strReqTbl))
            using (DbDataReader dbReader = ConnexionManager.PlmMain.GetReader(pComTbl))
            {
                while (dbReader.Read())
                {
                    // Each value is trimmed before it is stored, so padded database text still
                    // compares equal to the bare name.
                    Variables.BradavanTblCpy.Add(dbReader[azm(229649)].ToString().Trim());
                }
            }
        }

        /// <summary>
        /// Builds the query line by line and returns the table filled through the ref argument; the
        /// default cpyId of -1 is written into the text just like any other id.
        /// </summary>
        public static DataTable ModGrpProfileForCompany(int cpyId = -1)
        {
            string strReqTbl = string.Empty;

            SP_DataTable dtT = null;

            strReqTbl += azm(232500) + Environment.NewLine;
            strReqTbl += azm(233361) + Environment.NewLine;
            strReqTbl += azm(233328) + Environment.NewLine;
            strReqTbl += azm(232954) + Environment.NewLine;
            strReqTbl += azm(232491) + Environment.NewLine;
            strReqTbl += azm(233044) + Environment.NewLine;
            strReqTbl += azm(233382) + Environment.NewLine;
            strReqTbl += azm(233110) + Environment.NewLine;
            strReqTbl += azm(232989) + Environment.NewLine;
            strReqTbl += azm(233457) + Environment.NewLine;
            strReqTbl += azm(233010) + Environment.NewLine;
            strReqTbl += azm(233409) + Environment.NewLine;
            strReqTbl += azm(232866) + Environment.NewLine;
            strReqTbl += azm(233409) + Environment.NewLine;
            // The company id is written into the SQL as text, so the query runs only for the value
            // passed in, for example cpyId 3 gives that fragment followed by "3".
            strReqTbl += azm(232521) + cpyId.ToString() + Environment.NewLine;
            strReqTbl += azm(233427) + Environment.NewLine;
            strReqTbl += azm(232509) + Environment.NewLine;

            // dtT starts as null and is filled through the ref argument; the method returns
            // whatever table this call leaves there.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(strReqTbl, ref dtT);

            return dtT;
        }

        /// <summary>
        /// Uses the Default connection, not PlmMain; the command is returned without being executed
        /// or disposed, so the caller owns it.
        /// </summary>
        public static DbCommand GetCommandUpdateWsParamCncUni()
        {
            string strSql = azm(232795) + Environment.NewLine;
            strSql = strSql + azm(232161) + Environment.NewLine;
            strSql += azm(232767);
            return ConnexionManager.Default.GetCommand(strSql);
        }
    }

    /// <summary>
    /// Ligne de la table PARAM contenant les paramètres systèmes
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("PRM_NAM={this.PRM_NAM}, PRM_N={this.PRM_N}, PRM_C={this.PRM_C}")]
    public class Param_Row : Row
    {
        /// <summary>
        /// Cache for PRM_REQ_VALID. It stays null until the first read with a non-null value, then
        /// holds the substituted text for the life of this object.
        /// </summary>
        string strPRM_TBL_REPLACE = null; //pour mettre en cache la transformation des formules
        /// <summary>
        /// Cache for PRM_TBL_REQ, filled the same way as the field above.
        /// </summary>
        string strPRM_TBL_REQ_REPLACE = null; //pour mettre en cache la transformation des formules

        ///--début surcharges
        public object PRM_ID
        {
            get { return this["PRM_ID"]; }
        }
        public object CPY_ID
        {
            get { return this[azm(24515)]; }
        }
        public object PRM_NAM
        {
            get { return this[azm(24531)]; }
            set { this[azm(24483)] = value; }
        }
        public object PRM_CAT
        {
            get { return this[azm(129712)]; }
            set { this[azm(129679)] = value; }
        }
        public object PRM_DES
        {
            get { return this[azm(129687)]; }
            set { this[azm(129647)] = value; }
        }
        public object PRM_CMT
        {
            get { return this[azm(129655)]; }
            set { this[azm(129663)] = value; }
        }
        public object PRM_FLG
        {
            get { return this[azm(129607)]; }
            set { this[azm(129615)] = value; }
        }
        public object PRM_TYP
        {
            get { return this[azm(129623)]; }
            set { this[azm(129631)] = value; }
        }
        public object PRM_N
        {
            get { return this[azm(129575)]; }
            set { this[azm(129577)] = value; }
        }
        public object PRM_D
        {
            get { return this[azm(129587)]; }
            set { this[azm(129589)] = value; }
        }
        public object PRM_C
        {
            get { return this[azm(129599)]; }
            set { this[azm(129537)] = value; }
        }
        public object PRM_X
        {
            get { return this[azm(129547)]; }
            set { this[azm(129549)] = value; }
        }
        public object PRM_TBL
        {
            get { return this[azm(129567)]; }
            set { this[azm(130025)] = value; }
        }
        public object PRM_CHP
        {
            get { return this[azm(130033)]; }
            set { this[azm(66951)] = value; }
        }
        public object PRM_CHP_AFF
        {
            get { return this[azm(66881)]; }
            set { this[azm(69000)] = value; }
        }
        public object PRM_RAT_NAM
        {
            get { return this[azm(69021)]; }
            set { this[azm(68934)] = value; }
        }
        public object PRM_RAT_VAL
        {
            get { return this[azm(68946)]; }
            set { this[azm(67857)] = value; }
        }
        public object PRM_DIM
        {
            get { return this[azm(70204)]; }
            set { this[azm(70148)] = value; }
        }
        public object ENUM_ID
        {
            get { return this[azm(70156)]; }
            set { this[azm(70164)] = value; }
        }
        public object PRM_XML_SCHEMA
        {
            get { return this[azm(70628)]; }
            set { this[azm(70527)] = value; }
        }
        public object PRM_ORD
        {
            get { return this[azm(70478)]; }
        }
        public object PRM_RELOAD_DROIT
        {
            get { return this[ed.azm(70486)]; }
        }
        public object PRM_REQ_VALID
        {
            get
            {
                // A DBNull or null source column returns DBNull without touching the cache, so a
                // later read after the column is set will still compute it.
                if (this[azm(70439)] != DBNull.Value && this[azm(70439)] != null)
                {
                    // Substitution runs once; later edits to the row's values do not change the
                    // cached text.
                    if (strPRM_TBL_REPLACE == null)
                    {
                        string strTmp = this[azm(70439)].ToString();
                        string strFieldName = null;
                        string strFieldValue = null;
                        // Columns are replaced longest name first, so a shorter name that is the
                        // start of another cannot cut into the longer placeholder.
                        DataColumn[] cols = ColumnsLongestFirst();
                        for (int j = 0; j < cols.Length; j++)
                        {
                            strFieldName = cols[j].ColumnName;
                            //valeur du champ
                            {
                                // A DBNull column value gives an empty string from ToString, so
                                // its placeholder is removed rather than left in place.
                                strFieldValue = base.DataRow[cols[j]].ToString();
                                //remplace par la valeur
                                strTmp = strTmp.Replace(azm(70456) + strFieldName, strFieldValue);
                            }
                        }
                        strPRM_TBL_REPLACE = strTmp;
                    }
                    return strPRM_TBL_REPLACE;
                }
                else
                    return DBNull.Value;
            }
        }
        public object PRM_TBL_REQ
        {
            get
            {
                if (this[azm(70120)] != DBNull.Value && this[azm(70120)] != null)
                {
                    if (strPRM_TBL_REQ_REPLACE == null)
                    {
                        string strTmp = this[azm(70120)].ToString();
                        string strFieldName = null;
                        string strFieldValue = null;
                        // Same longest-name-first order as PRM_REQ_VALID, for the same reason,
                        // though this column uses its own placeholder prefix.
                        DataColumn[] cols = ColumnsLongestFirst();
                        for (int j = 0; j < cols.Length; j++)
                        {
                            strFieldName = cols[j].ColumnName;
                            //valeur du champ
                            {
                                strFieldValue = base.DataRow[cols[j]].ToString();
                                //remplace par la valeur
                                strTmp = strTmp.Replace(azm(70052) + strFieldName, strFieldValue);
                            }
                        }
                        strPRM_TBL_REQ_REPLACE = strTmp;
                    }
                    return strPRM_TBL_REQ_REPLACE;
                }
                else
                    return DBNull.Value;
            }
        }

        ///--fin surcharges
        public Param_Row(DataRow dtRow) : base(dtRow) { }

        public Param_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Returns a copy of this row's table columns sorted by name length, longest first. For
        /// columns PRM_NAM (7 characters) and PRM_N (5), PRM_NAM comes first, so the prefix
        /// followed by PRM_NAM is replaced whole instead of PRM_N taking its first five letters and
        /// leaving "AM" behind. Names of equal length cannot be prefixes of one another, so their
        /// relative order does not matter.
        /// </summary>
        private DataColumn[] ColumnsLongestFirst()
        {
            DataColumn[] cols = new DataColumn[base.DataRow.Table.Columns.Count];
            base.DataRow.Table.Columns.CopyTo(cols, 0);
            Array.Sort(cols, (a, b) => b.ColumnName.Length.CompareTo(a.ColumnName.Length));
            return cols;
        }

        public override void SetDefaultValue()
        {
        }

        //affecte la valeur selon le type de paramètre
        public void SetValParam(object valeur)
        {
            // A DBNull type gives an empty string, whose length 0 matches no case, so nothing is
            // written.
            string strValeurString = PRM_TYP.ToString();
            if (strValeurString != null)
            {
                int tailleStr = strValeurString.Length;
                // Only one-character type codes are handled; a type of any other length writes
                // nothing.
                switch (tailleStr)
                {
                    case 1:
                        {
                            //valeur simple
                            char caract = strValeurString[0];

                            switch (caract)
                            {
                                case 'B':
                                case 'I':
                                case 'F':
                                    PRM_N = valeur;
                                    break;

                                case 'D':
                                    PRM_D = valeur;
                                    break;

                                case 'C':
                                    PRM_C = valeur;
                                    break;

                                // P is stored in the same text column as C.
                                case 'P':
                                    PRM_C = valeur;
                                    break;

                                case 'X':
                                    PRM_X = valeur;
                                    break;

                                // E, H and G, and any letter not listed, leave every value column
                                // unchanged.
                                case 'E':
                                case 'H':
                                case 'G':
                                    break;
                            }
                        }
                        break;
                }//fin switch
            }
        }

        /// <summary>
        /// Reads from the column that SetValParam writes to for the same type, and falls back to
        /// valeurDefaut when no column applies.
        /// </summary>
        public object GetValParam(object valeurDefaut)
        {
            object valeurRetour = valeurDefaut;
            string strValeurString = PRM_TYP.ToString();
            if (strValeurString != null)
            {
                int tailleStr = strValeurString.Length;
                // A type whose length is not 1, including an empty DBNull type, keeps
                // valeurDefaut.
                switch (tailleStr)
                {
                    case 1:
                        {
                            //valeur simple
                            char caract = strValeurString[0];

                            switch (caract)
                            {
                                case 'B':
                                case 'I':
                                case 'F':
                                    valeurRetour = PRM_N;
                                    break;

                                case 'D':
                                    valeurRetour = PRM_D;
                                    break;

                                case 'C':
                                    valeurRetour = PRM_C;
                                    break;

                                case 'P':
                                    valeurRetour = PRM_C;
                                    break;

                                case 'X':
                                    valeurRetour = PRM_X;
                                    break;

                                // For these letters and any unlisted letter the default is kept.
                                case 'E':
                                case 'H':
                                case 'G':
                                    break;
                            }
                        }
                        break;
                }//fin switch
            }

            // A DBNull column also gives the default; for example type "D" with an empty PRM_D
            // returns valeurDefaut. Only DBNull is replaced, so a plain null read from the column
            // is returned as null.
            if (valeurRetour == DBNull.Value) valeurRetour = valeurDefaut;
            return valeurRetour;
        }
    }
}
