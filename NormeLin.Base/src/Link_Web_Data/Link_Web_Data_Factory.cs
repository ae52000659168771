/*
 * Reads, saves and deletes Link_Web_Data rows through a ConnectionFlavorBase, and falls back to
 * ConnexionManager.Default whenever none is passed. GetEmptyTable, GetById and GetAll hand the
 * static adapter to the connection by ref, and GetByFilter assigns it outright. Save then writes
 * through that stored adapter, so a table should be saved after the read that produced it and
 * before any other read. GetByFilter builds its SQL from a GetByFilterParameterClass and then
 * filters the loaded rows by text in memory.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.LinkWebData;

namespace NormeLin.Base.Link_Web_Data
{
    public static class Link_Web_Data_Factory
    {
        /// <summary>
        /// Shared by every call of this static class; it holds the adapter from the latest read so
        /// that Save can write changes back.
        /// </summary>
        private static DbDataAdapter adapter;

        #region CRUD

        public static Link_Web_Data_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return new Link_Web_Data_Table(cnxObject.GetEmptyDataTable(Link_Web_Data_Row.cSpGetEmptyTable, ref adapter));
        }

        public static Link_Web_Data_Table GetById(int lwdId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
                
            return new Link_Web_Data_Table(cnxObject.GetSPById(Link_Web_Data_Row.cSpGetById, Link_Web_Data_Row.cChampId
                , lwdId, ref adapter));
        }

        public static Link_Web_Data_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return new Link_Web_Data_Table(cnxObject.GetSPAll(Link_Web_Data_Row.cSpGetAll, ref adapter));
        }

        public static List<Link_Web_Data_Row> GetByFilter(GetByFilterParameterClass param, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
                

            Link_Web_Data_Table tbl = null;

            List<Link_Web_Data_Row> bradavanRowRes;

            #region Query

            // The date bounds are strict, so a row stamped exactly at StartDate or EndDate is left
            // out; with the default parameters, rows from now minus 30 days up to now are read.
            StringBuilder query = new StringBuilder();
            query.AppendLine("SELECT * from dbo.Link_Web_Data");
            query.AppendLine("where LWD_DATE > @Ds");
            query.AppendLine("AND LWD_DATE < @De");

            // Unknown means any action, so the action condition is added only for a concrete
            // value.
            if (param.FluxType != LinkWDataAction.Unknown)
            {
                query.AppendLine("AND LWD_ACTION = @Act");
            }

            // Direction is read from the prefix of the sent content; All adds no condition.
            switch (param.FluxShow)
            {
                case LinkWDataFluxShow.Out:

                    query.AppendLine("AND LWD_SEND like 'LINK_01_OUT%'");
                    break;

                case LinkWDataFluxShow.In:

                    query.AppendLine("AND LWD_SEND like 'LINK_01_IN%'");
                    break;

                case LinkWDataFluxShow.Autre:

                    query.AppendLine("AND LWD_SEND not like 'LINK_01_%'");
                    break;
            }
            // Newest rows come first, and the in-memory text filter below keeps that order.
            query.AppendLine("ORDER BY LWD_DATE desc");

            #endregion

            try
            {
                string qry = query.ToString();

                #region Exec

                var command = cnxObject.GetCommand(qry);

                cnxObject.AddDateParameter(command, "@Ds", param.StartDate);
                cnxObject.AddDateParameter(command, "@De", param.EndDate);

                // @Act is added even when the query has no @Act placeholder, i.e. when FluxType is
                // Unknown (all).
                var fluxTypeString = param.FluxType.ToStringValue();
                cnxObject.AddStringParameter(command, "@Act", fluxTypeString);

                SP_DataTable dtResult = null;
                // The adapter from this query becomes the shared one, so a later Save goes through
                // it.
                adapter = cnxObject.GetSPTableEtDataAdapter(command, ref dtResult, false, false);

                tbl = new Link_Web_Data_Table(dtResult);

                bradavanRowRes = new List<Link_Web_Data_Row>();

                if(tbl != null)
                {
                    if(tbl.Count > 0)
                    {
                        // Text matching runs on the loaded rows, not in SQL, as a case-sensitive
                        // ordinal substring test on LWD_SEND; a null or empty filter keeps every
                        // row.
                        var isInTextFilterAvailable = !string.IsNullOrEmpty(param.InTextFilter);
                        foreach (Link_Web_Data_Row curRow in tbl)
                        {
                            if (isInTextFilterAvailable)
                            {
                                if (curRow.LWD_SEND.ToString().Contains(param.InTextFilter))
                                {
                                    bradavanRowRes.Add(curRow);
                                }
                            }
                            else
                            {
                                bradavanRowRes.Add(curRow);
                            }
                        }
                    }
                }

                #endregion
            }
            catch
            {
                // Any failure, from building the command to reading rows, yields null rather than
                // an empty list, so callers must check for null; an empty list means the query ran
                // and nothing matched.
                return null;
            }

            return bradavanRowRes;
        }

        public static void Save(Link_Web_Data_Table tblLink, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
                
            // Writes with the adapter left by the last read, not one taken from tblLink.
            cnxObject.SaveTable(adapter, tblLink);
        }


        public static int DeleteById(int id, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // The id is passed as a parameter, and the result is whatever ExecDbCommandNonQuery
            // reports for the delete.
            string strQry = "DELETE FROM dbo.Link_Web_Data where LWD_ID = @id";

            var command = cnxObject.GetCommand(strQry);

            cnxObject.AddIntParameter(command, "@id", id);

            return cnxObject.ExecDbCommandNonQuery(command);
        }
        #endregion

        #region Use case specific access

        public static bool ActionHasBeenExecuted(LinkWDataAction action, int actionId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                // The query is built by concatenation: the action is matched by its enum name from
                // ToString, not ToStringValue as in GetByFilter, and actionId is compared with
                // LWD_ID.
                string strReq = "select  LWD_DATE from dbo.Link_Web_Data" + Environment.NewLine;

                strReq += "WHERE LWD_ACTION = '" + action.ToString() + "'" + Environment.NewLine;

                strReq += "AND LWD_ID = " + actionId.ToString();

                // ExecuteScalar returns null only when no row matches, so any matching row counts
                // as executed, even one whose LWD_DATE is NULL and comes back as DBNull.Value; any
                // exception reports false.
                return cnxObject.GetCommand(strReq).ExecuteScalar() != null;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
