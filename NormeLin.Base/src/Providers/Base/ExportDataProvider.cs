/*
 * Looks up display names for up to eight related records (contact, commitment, supplier, employee,
 * location, struct, unity, country) whose ids are carried by an IExportStockAuxData, and returns
 * them on a new ExportStockAuxData. GetAuxData calls GetDataAuxTable, which joins one
 * AUX_PARAM_SELECT fragment per id greater than zero into a single command text, binds each such
 * id as an int parameter and runs the command. GetAuxData then reads each returned row's
 * PARAM_TABLE value to pick which Desc property receives the trimmed PARAM_NAME value. Failures
 * and empty input both come back as an empty lookup, never as an exception from the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using NormeLin.Base.Lock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;
using NormeLin.Base.Link;

using NormeLin.Base.Messagerie;
using NormeLin.Base.Project;
using NormeLin.Base.Stock;

namespace NormeLin.Base.Providers.Base
{
    public partial class ExportDataProvider : ProviderBase, IExportDataProvider
    {
        /// <summary>
        /// Static, so every instance and thread shares it; GetDataAuxTable overwrites it on each
        /// successful query and does not read it.
        /// </summary>
        private static DbDataAdapter adapter;

        public ExportDataProvider(global::Jalvavel.Logic.Objects.IDbParams dbParams) : base(dbParams)
        {
        }

        /// <summary>
        /// Returns null only for null input; otherwise it always returns a new ExportStockAuxData,
        /// even when the lookup returned nothing or failed.
        /// </summary>
        public IExportStockAuxData GetAuxData(IExportStockAuxData dataInp)
        {
            if (dataInp == null) return null;
            var resultaux = new ExportStockAuxData(dataInp);
            var dataAux = GetDataAuxTable(dataInp);

            if (dataAux != null)
            {
                // The checks below are not exclusive, so each row is compared with every table
                // constant; if two rows carry the same table, the later row's name wins.
                foreach (DataRow dataRow in dataAux.Rows)
                {
                    if (dataRow[PARAM_TABLE] != null && dataRow[PARAM_TABLE].ToString() == CONTACT_TABLE)
                    {
                        resultaux.CntDesc = dataRow[PARAM_NAME].ToTrim();
                    }

                    if (dataRow[PARAM_TABLE] != null && dataRow[PARAM_TABLE].ToString() == COMMITMENT_TABLE)
                    {
                        resultaux.ComDesc = dataRow[PARAM_NAME].ToTrim();
                    }


                    if (dataRow[PARAM_TABLE] != null && dataRow[PARAM_TABLE].ToString() == SUPPLIER_TABLE)
                    {
                        resultaux.SupDesc = dataRow[PARAM_NAME].ToTrim();
                    }

                    if (dataRow[PARAM_TABLE] != null && dataRow[PARAM_TABLE].ToString() == EMPLOYEE_TABLE)
                    {
                        resultaux.EmpDesc = dataRow[PARAM_NAME].ToTrim();
                    }

                    if (dataRow[PARAM_TABLE] != null && dataRow[PARAM_TABLE].ToString() == LOCATION_TABLE)
                    {
                        resultaux.LocDesc = dataRow[PARAM_NAME].ToTrim();
                    }

                    if (dataRow[PARAM_TABLE] != null && dataRow[PARAM_TABLE].ToString() == STRUCT_TABLE)
                    {
                        resultaux.StrDesc = dataRow[PARAM_NAME].ToTrim();
                    }
                    
                    if (dataRow[PARAM_TABLE] != null && dataRow[PARAM_TABLE].ToString()
                        == UNITY_TABLE)
                    {
                        resultaux.UntDesc = dataRow[PARAM_NAME].ToTrim();
                    }

                    if (dataRow[PARAM_TABLE] != null && dataRow[PARAM_TABLE].ToString()
                        == COUNTRY_TABLE)
                    {
                        resultaux.CtyDesc = dataRow[PARAM_NAME].ToTrim();
                    }
                }

                return resultaux;
            }

            // Reached when GetDataAuxTable returned null, because no id was positive or the query
            // threw, so no name was looked up on this call.
            return resultaux;
        }
        
        /// <summary>
        /// Each id is tested twice with the same "&gt; 0" condition, once to add its text fragment
        /// and once to bind its parameter; changing one test without the other makes the command
        /// text and the bound parameters disagree.
        /// </summary>
        private DataTable GetDataAuxTable(IExportStockAuxData a)
        {
            if (a == null) return null;

            // Starts as null, and C# string concatenation treats null as empty, so the first +=
            // simply yields the fragment.
            string strInParam = null;

            if (a.CntId > 0)
            {
                string param = GetAuxSelectParam(CONTACT_TABLE, CONTACT_ID_PARAM, CONTACT_NAME_PARAM, PK_FIELD);
                strInParam += param;
            }

            if (a.ComId > 0)
            {
                string param = GetAuxSelectParam(COMMITMENT_TABLE, COMMITMENT_ID_PARAM, COMMITMENT_NAME_PARAM, PK_FIELD);
                strInParam += param;
            }

            if (a.SupId > 0)
            {
                string param = GetAuxSelectParam(SUPPLIER_TABLE, SUPPLIER_ID_PARAM, SUPPLIER_NAME_PARAM, PK_FIELD);
                strInParam += param;
            }

            if (a.EmpId > 0)
            {
                string param = GetAuxSelectParam(EMPLOYEE_TABLE, EMPLOYEE_ID_PARAM, EMPLOYEE_NAME_PARAM, PK_FIELD);
                strInParam += param;
            }

            if (a.LocId > 0)
            {
                string param = GetAuxSelectParam(LOCATION_TABLE, LOCATION_ID_PARAM, LOCATION_NAME_PARAM, PK_FIELD);
                strInParam += param;
            }

            if (a.StrId > 0)
            {
                string param = GetAuxSelectParam(STRUCT_TABLE, STRUCT_ID_PARAM, STRUCT_NAME_PARAM, PK_FIELD);
                strInParam += param;
            }

            if (a.UntId > 0)
            {
                string param = GetAuxSelectParam(UNITY_TABLE, UNITY_ID_PARAM, UNITY_NAME_PARAM, PK_FIELD);
                strInParam += param;
            }

            if (a.CtyId > 0)
            {
                string param = GetAuxSelectParam(COUNTRY_TABLE, COUNTRY_ID_PARAM, COUNTRY_NAME_PARAM, PK_FIELD);
                strInParam += param;
            }

            // No id was positive, so no command is built and the caller gets null.
            if (string.IsNullOrEmpty(strInParam)) return null;
            
            // Drops the last four characters, which the code treats as the separator left after
            // the final fragment. For example, 120 characters become 116. Text shorter than four
            // characters would make Remove throw.
            strInParam = strInParam.Remove(strInParam.Length - 4);

            DbCommand rCommand = null;
            SP_DataTable d1 = null;

            rCommand = Connection.GetCommand(strInParam);

            if (a.CntId > 0)
                Connection.AddIntParameter(rCommand, CONTACT_PARAM_ID, a.CntId);

            if (a.ComId > 0)
                Connection.AddIntParameter(rCommand, COMMITMENT_PARAM_ID, a.ComId);

            if (a.SupId > 0)
                Connection.AddIntParameter(rCommand, SUPPLIER_PARAM_ID, a.SupId);

            if (a.EmpId > 0)
                Connection.AddIntParameter(rCommand, EMPLOYEE_PARAM_ID, a.EmpId);

            if (a.LocId > 0)
                Connection.AddIntParameter(rCommand, LOCATION_PARAM_ID, a.LocId);

            if (a.StrId > 0)
                Connection.AddIntParameter(rCommand, STRUCT_PARAM_ID, a.StrId);

            if (a.UntId > 0)
                Connection.AddIntParameter(rCommand, UNITY_PARAM_ID, a.UntId);

            if (a.CtyId > 0)
                Connection.AddIntParameter(rCommand, COUNTRY_PARAM_ID, a.CtyId);

            // Any exception while filling the table is swallowed and reported as null, which
            // GetAuxData handles like an empty result.
            try
            {
                adapter = Connection.GetSPTableEtDataAdapter(rCommand, ref d1,
                    false, false);
            }
            catch
            {
                return null;
            }

            return d1;
        }

        private string GetAuxSelectParam(string table, string column,
            string field, string pkField, string @default = "NULL", string tableName = "NULL")
        {
            return AUX_PARAM_SELECT.Replace("@table", table)
                .Replace("@pkField", pkField)
                .Replace("@param", @default)
                .Replace("@tableName", tableName)
                .Replace("@column", column)
                .Replace("@field", field);
        }
        
    }
}
