/*
 * Reads and writes rows of VAL_PARAM, a parameter table keyed by PARAM_NAME and PARAM_CPY_ID,
 * through ConnexionManager.PlmMain unless a caller passes another connection. List queries fill a
 * Param_Table through GetSPTableEtDataAdapter and keep the adapter in the class's static _adapter
 * field. Single-value lookups, enum reads and updates stream rows through a DbDataReader instead.
 * Each parameter keeps its value in one typed column chosen by a one-letter PARAM_TYPE code, and
 * ValeurParam and UpdateParam map the codes to the same columns, so a value written by one is
 * found by the other. The single-value lookups, UpdateParam and IsBooleanParamValidForOneCompany
 * catch every exception and fall back to a default, zero or false.
 */
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Param
{
    public static partial class Param_Factory
    {
        /// <summary>
        /// Returns the parameters linked to a company through SHP_PARAMCPY that are not marked
        /// hidden for it. A moduleId of 0 means no module filter, so all the company's visible
        /// parameters are returned.
        /// </summary>
        public static Param_Table GetParamVisibleByCompany(int cpyId, int moduleId)
        {
            SP_DataTable sp_dataTable = null;
            DbCommand dbCommand;
            {
                string t_cmd = "select * from VAL_PARAM" + System.Environment.NewLine;
                t_cmd += "join SHP_PARAMCPY on PARAM_ID = PARAMCPY_PARAM_ID" + System.Environment.NewLine;
                t_cmd += "where PARAMCPY_CPY_ID=@CPY_ID" + System.Environment.NewLine;
                t_cmd += "and PARAMCPY_HIDDEN = 0" + System.Environment.NewLine;
                // The module clause is only appended for a nonzero id; @MODULE_ID is bound in both
                // cases, but the SQL only refers to it when the clause is present.
                if(moduleId != 0)
                {
                    t_cmd += "and PARAMCPY_SOFT_ID = @MODULE_ID" + System.Environment.NewLine;

                }
                dbCommand = ConnexionManager.PlmMain.GetCommand(t_cmd);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, cpyId);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@MODULE_ID", DbType.Int32, moduleId);
            }
            // _adapter is static and is overwritten on every call, so it always holds the adapter
            // from the most recent list query in the class.
            _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref sp_dataTable);
            return new Param_Table(sp_dataTable);
        }

        /// <summary>
        /// Lists the parameters flagged PARAM_IS_USED_FOR_PROFILES, each joined to its description
        /// resource in the current language.
        /// </summary>
        public static Param_Table GetParamUsingProfiles()
        {
            SP_DataTable sp_dataTable = null;
            DbCommand dbCommand;
            {
                string t_cmd = "select PARAM_ID,PARAM_NAME,PARAM_TYPE,PARAM_LETTRE,RESSOURCE_ENAME,RESSOURCE_FNAME,RESSOURCE_VALUE from VAL_PARAM" + System.Environment.NewLine;
                t_cmd += "join GBL_RESSOURCE on PARAM_DESCR_RESSOURCE_ID = RESSOURCE_ID" + System.Environment.NewLine;
                t_cmd += "where PARAM_IS_USED_FOR_PROFILES=1" + System.Environment.NewLine;
                // The language id is read from ConnexionManager.LCID_global at call time, so the
                // descriptions follow whatever that global holds when the query runs.
                t_cmd += "and RESSOURCE_LCID = " + ConnexionManager.LCID_global;
                dbCommand = ConnexionManager.PlmMain.GetCommand(t_cmd);
            }
            _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref sp_dataTable);
            return new Param_Table(sp_dataTable);
        }

        /// <summary>
        /// Builds a ParamEnum from the rows GetReaderEnumForParam yields for the parameter, pairing
        /// each WEBENUM_VALUE as an int with its RESSOURCE_VALUE text. Items keep the reader's row
        /// order. The using block disposes the reader even if a conversion throws.
        /// </summary>
        public static ParamEnum GetEnumForParam(string paramName)
        {
            ParamEnum result = new ParamEnum();
            using (DbDataReader Rdr = GetReaderEnumForParam(paramName))
            {
                while (Rdr.Read())
                {
                    ParamEnumItem t_item = new ParamEnumItem(System.Convert.ToInt32(Rdr["WEBENUM_VALUE"]), Rdr["RESSOURCE_VALUE"].ToString());
                    result.Add(t_item);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the drawing status list from the DRAWING_STATUS enum rows, trimming each label.
        /// </summary>
        public static ValvoNia.Base.Collections.DrawingStatusCollection GetDrawingStatusCollection()
        {
            ValvoNia.Base.Collections.DrawingStatusCollection result = new ValvoNia.Base.Collections.DrawingStatusCollection();
            using (DbDataReader Rdr = GetReaderEnumForParam("DRAWING_STATUS"))
            {
                while (Rdr.Read())
                {
                    // The entry whose value is 70 is left out, so the collection holds every other
                    // DRAWING_STATUS value.
                    if (System.Convert.ToInt32(Rdr["WEBENUM_VALUE"]) != 70)
                    {
                        result.Add(new ValvoNia.Base.Collections.DrawingStatusType(System.Convert.ToInt32(Rdr["WEBENUM_VALUE"]), Rdr["RESSOURCE_VALUE"].ToString().Trim()));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Looks the parameter up under company 0 and lets the stored PARAM_TYPE pick the column.
        /// </summary>
        public static object ValeurParam(string sParam, object ValeurDefaut)
        {
            return ValeurParam(0, sParam, ValeurDefaut);
        }

        /// <summary>
        /// Looks the parameter up under company 0, but reads the column that typ names instead of
        /// the stored type.
        /// </summary>
        public static object ValeurParam(string sParam, object ValeurDefaut, string typ)
        {
            return ValeurParam(0, sParam, ValeurDefaut, typ);
        }

        /// <summary>
        /// Returns the value of the first VAL_PARAM row matching the name and company, read from
        /// the column that matches its type code. It returns valeurDefaut when no row matches, when
        /// the chosen column is DBNull, when the code is not one of the eight known letters, or
        /// when any exception occurs. For example, a row of type "F" whose PARAM_VALUE_DOUBLE is
        /// null yields DBNull and so returns valeurDefaut.
        /// </summary>
        public static object ValeurParam(int iCompany, string sParam, object valeurDefaut, string typ = null, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            object result = valeurDefaut;
            string t_cmd = "select * from VAL_PARAM" + System.Environment.NewLine;
            t_cmd += "where PARAM_NAME=@PARAM_NAME and PARAM_CPY_ID=@CPY_ID";
            try
            {
                DbCommand dbCommand = cnxObject.GetCommand(t_cmd);
                {
                    cnxObject.AddParameter(dbCommand, "@PARAM_NAME", DbType.String, sParam);
                    cnxObject.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, iCompany);
                    using (DbDataReader reader = cnxObject.GetReader(dbCommand))
                    {
                        if (reader.Read())
                        {
                            // A caller-supplied typ wins over the stored PARAM_TYPE, so the caller
                            // can force which column is read.
                            if (typ == null)
                            {
                                typ = reader["PARAM_TYPE"].ToString();
                            }
                            if (typ != null)
                            {
                                switch (typ)
                                {
                                    case "B":
                                        result = reader["PARAM_VALUE_INT"];
                                        break;
                                    case "I":
                                        result = reader["PARAM_VALUE_INT"];
                                        break;
                                    case "F":
                                        result = reader["PARAM_VALUE_DOUBLE"];
                                        break;
                                    case "C":
                                        result = reader["PARAM_VALUE_CHAR"];
                                        break;
                                    case "M":
                                        result = reader["PARAM_VALUE_CHAR"];
                                        break;
                                    case "P":
                                        result = reader["PARAM_VALUE_CHAR"];
                                        break;
                                    case "D":
                                        result = reader["PARAM_VALUE_DATE"];
                                        break;
                                    case "X":
                                        result = reader["PARAM_VALUE_XML"];
                                        break;
                                }
                            }
                        }
                        else
                        {
                            result = valeurDefaut;
                        }
                    }
                    // A null in the selected column reaches here as DBNull.Value, not as a C#
                    // null, so this check is what turns an empty column into the default.
                    if (result == System.DBNull.Value)
                    {
                        result = valeurDefaut;
                    }
                }
            }
            catch
            {
                result = valeurDefaut;
            }
            return result;
        }


        /// <summary>
        /// Treats the parameter's PARAM_VALUE_INT as a key into tableName.fielName and returns that
        /// key only when a matching row exists in that table. It returns 0 when no row joins, the
        /// identifiers are rejected, or the query throws. For example, a parameter holding 12
        /// returns 12 only if tableName has a row whose fielName equals 12.
        /// </summary>
        public static int ValeurParamID(int iCompany, string sParam, string tableName, string fielName, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // The table and field names are concatenated into the SQL text, not bound as
            // parameters, so they must pass the identifier pattern first.
            if (!IsSqlIdentifier(tableName) || !IsSqlIdentifier(fielName))
            {
                return 0;
            }

            // Both operands of the join use the same qualified field, so the query yields the
            // parameter's value once it is confirmed to exist in the referenced table.
            string t_cmd = "select " + tableName + "." + fielName + " from " + tableName + " inner join VAL_PARAM on " + tableName + "." + fielName + "=PARAM_VALUE_INT where PARAM_NAME=@PARAM_NAME and PARAM_CPY_ID=@CPY_ID";

            try
            {
                DbCommand dbCommand = cnxObject.GetCommand(t_cmd);
                {
                    cnxObject.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, iCompany);
                    cnxObject.AddParameter(dbCommand, "@PARAM_NAME", DbType.String, sParam);
                    using (DbDataReader reader = cnxObject.GetReader(dbCommand))
                    {
                        if (reader.Read())
                        {
                            // The result column is read by fielName, the bare name used in the
                            // select list.
                            return reader[fielName].ToInt32(0);
                        }
                    }
                }
            }
            catch
            {
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Accepts a letter or underscore followed by letters, digits, underscores or dots, so
        /// "dbo.PART" passes while "1PART" and "PART ID" fail. The null check comes first because
        /// Regex.IsMatch throws on a null input.
        /// </summary>
        private static bool IsSqlIdentifier(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_\.]*$");
        }

        public static bool UpdateParam(string paramName, object value)
        {
            return UpdateParam(0, paramName, value);
        }

        /// <summary>
        /// Works in two round trips. It first reads the stored PARAM_TYPE of the matching row, then
        /// updates only the column for that type, binding the value with the DbType that matches
        /// it. It never inserts: a missing row returns false. It returns true once the non-query
        /// runs, whatever the affected row count, and false on any exception.
        /// </summary>
        public static bool UpdateParam(int cpyId, string paramName, object value)
        {
            DbCommand dbCommand = null;
            string t_type = null;
            try
            {
                string t_cmd = "Select PARAM_TYPE from VAL_PARAM" + System.Environment.NewLine;
                t_cmd += "where PARAM_NAME=@PARAM_NAME" + System.Environment.NewLine;
                t_cmd += "and PARAM_CPY_ID = @CPY_ID" + System.Environment.NewLine;
                dbCommand = ConnexionManager.PlmMain.GetCommand(t_cmd);
                {
                    ConnexionManager.PlmMain.AddParameter(dbCommand, "@PARAM_NAME", DbType.String, paramName);
                    ConnexionManager.PlmMain.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, cpyId);
                    using (DbDataReader t_reader = ConnexionManager.PlmMain.GetReader(dbCommand))
                    {
                        if (t_reader.Read())
                        {
                            t_type = t_reader["PARAM_TYPE"].ToString();
                        }
                    }
                }
                // t_type stays null only when no row matched the name and company, so this check
                // doubles as the existence test.
                if (t_type != null)
                {
                    t_cmd = "Update VAL_PARAM set ";
                    switch (t_type)
                    {
                        case "B":
                            t_cmd += "PARAM_VALUE_INT";
                            break;
                        case "I":
                            t_cmd += "PARAM_VALUE_INT";
                            break;
                        case "F":
                            t_cmd += "PARAM_VALUE_DOUBLE";
                            break;
                        case "C":
                            t_cmd += "PARAM_VALUE_CHAR";
                            break;
                        case "M":
                            t_cmd += "PARAM_VALUE_CHAR";
                            break;
                        case "P":
                            t_cmd += "PARAM_VALUE_CHAR";
                            break;
                        case "D":
                            t_cmd += "PARAM_VALUE_DATE";
                            break;
                        case "X":
                            t_cmd += "PARAM_VALUE_XML";
                            break;
                    }
                    t_cmd += " = @VALUE where PARAM_NAME=@PARAM_NAME and PARAM_CPY_ID = @CPY_ID";
                    dbCommand = ConnexionManager.PlmMain.GetCommand(t_cmd);
                    {
                        ConnexionManager.PlmMain.AddParameter(dbCommand, "@PARAM_NAME", DbType.String, paramName);
                        ConnexionManager.PlmMain.AddParameter(dbCommand, "@CPY_ID", DbType.Int32, cpyId);
                        // The DbType bound here must stay in step with the column chosen in the
                        // switch above; a new type code needs a case in both switches.
                        switch (t_type)
                        {
                            case "B":
                                ConnexionManager.PlmMain.AddParameter(dbCommand, "@VALUE", DbType.Int32, value);
                                break;
                            case "I":
                                ConnexionManager.PlmMain.AddParameter(dbCommand, "@VALUE", DbType.Int32, value);
                                break;
                            case "F":
                                ConnexionManager.PlmMain.AddParameter(dbCommand, "@VALUE", DbType.Double, value);
                                break;
                            case "C":
                                ConnexionManager.PlmMain.AddParameter(dbCommand, "@VALUE", DbType.String, value);
                                break;
                            case "M":
                                ConnexionManager.PlmMain.AddParameter(dbCommand, "@VALUE", DbType.String, value);
                                break;
                            case "P":
                                ConnexionManager.PlmMain.AddParameter(dbCommand, "@VALUE", DbType.String, value);
                                break;
                            case "D":
                                ConnexionManager.PlmMain.AddParameter(dbCommand, "@VALUE", DbType.DateTime, value);
                                break;
                            case "X":
                                ConnexionManager.PlmMain.AddParameter(dbCommand, "@VALUE", DbType.Xml, value);
                                break;
                        }
                        ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand);
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes under company 0 by delegating to the company-aware EcritParam overload.
        /// </summary>
        public static bool EcritParam(string paramName, string paramType, object paramValue)
        {
            return EcritParam(0, paramName, paramType, paramValue);
        }

        /// <summary>
        /// Counts VAL_PARAM rows of type 'P' with this name across all companies, since the query
        /// has no company filter, and returns true when at least one exists. Errors return false.
        /// </summary>
        public static bool IsBooleanParamValidForOneCompany(string paramName)
        {
            bool result = false;
            string cmd = "select count(*) from VAL_PARAM where PARAM_TYPE = 'P' and PARAM_NAME = @PARAM_NAME" + System.Environment.NewLine;
            try
            {
                DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(cmd);
                {
                    ConnexionManager.PlmMain.AddParameter(dbCommand, "@PARAM_NAME", DbType.String, paramName);
                    DbDataReader dbDataReader = ConnexionManager.PlmMain.GetReader(dbCommand);
                    // count(*) always returns one row, so Read() is true whenever the query
                    // succeeds, and the result depends only on whether the count is above zero.
                    result = dbDataReader.Read() && System.Convert.ToInt32(dbDataReader[0]) > 0;
                    dbDataReader.Close();
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

    }
}
