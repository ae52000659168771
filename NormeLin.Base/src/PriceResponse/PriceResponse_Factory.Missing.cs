using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NormeLin.Base.PriceResponse
{
    /// <summary>
    /// The loads of PriceResponse_Factory.GetAll.cs (another version, out of the build: its SQL is in resource strings and
    /// column items that no part holds), written in this version's SQL as GetByIds writes it: one id is compared to an
    /// int parameter, several go in the SQL Server id list. A null or empty set gives null, as does a failure (logged).
    /// </summary>
    public static partial class PriceResponse_Factory
    {
        /// <summary>The response of the given id (a table with no row when there is none).</summary>
        public static PriceResponse_Table GetById(int idPriceResponse, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable dt = null;
            System.Data.Common.DbCommand dbCmd = cnxObject.GetCommand("SELECT * FROM PRICE_RESPONSE WHERE PRR_ID = @prrId ");
            cnxObject.AddIntParameter(dbCmd, "@prrId", idPriceResponse);

            dbDataAdapterUsed = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);

            return new PriceResponse_Table(dt);
        }

        /// <summary>The responses given to the price enquiry lines of the ids.</summary>
        public static PriceResponse_Table GetByPriceEnquiryDetailIds(HashSet<int> pendIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            try
            {
                if (pendIds != null && pendIds.Any())
                {
                    SP_DataTable dt = null;
                    System.Data.Common.DbCommand dbCmd = GetByPriceEnquiryDetailIdsCommand("SELECT * FROM PRICE_RESPONSE ", pendIds, cnxObject);

                    dbDataAdapterUsed = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);

                    return new PriceResponse_Table(dt);
                }
            }
            catch (Exception e)
            {
                ValvoNia.Base.Log.WriteLog(e);
            }

            return null;
        }

        /// <summary>
        /// The ids, among those given, of the price enquiry lines that have at least one response: an empty set when
        /// none has.
        /// </summary>
        public static HashSet<int> GetHasResponsesByPriceEnquiryDetailIds(HashSet<int> pendIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            try
            {
                if (pendIds != null && pendIds.Any())
                {
                    SP_DataTable dt = null;
                    System.Data.Common.DbCommand dbCmd = GetByPriceEnquiryDetailIdsCommand("SELECT DISTINCT PEND_ID FROM PRICE_RESPONSE ", pendIds, cnxObject);

                    dbDataAdapterUsed = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);

                    HashSet<int> hasResponses = new HashSet<int>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        hasResponses.Add(dr.GetValue(PriceResponse_Table.Description.Fields.PEND_ID, 0));
                    }
                    return hasResponses;
                }
            }
            catch (Exception e)
            {
                ValvoNia.Base.Log.WriteLog(e);
            }

            return null;
        }

        /// <summary>The select filtered on the price enquiry line ids: one id as an int parameter, several as the id list.</summary>
        private static System.Data.Common.DbCommand GetByPriceEnquiryDetailIdsCommand(string select, HashSet<int> pendIds, ConnectionFlavorBase cnxObject)
        {
            int? pendId = (pendIds.Count == 1) ? pendIds.First() : (int?)null;

            string sql = select + (pendId != null ? "WHERE PEND_ID = @pendId " : "WHERE PEND_ID IN (#IdList[pendIds]) ");
            System.Data.Common.DbCommand dbCmd = cnxObject.GetCommand(sql);

            if (pendId != null)
                cnxObject.AddIntParameter(dbCmd, "@pendId", pendId.Value);
            else if (cnxObject is ConnectionMsSqlBase msSqlCnx)
                msSqlCnx.AddIdListParameter(dbCmd, new HashSet<int>(pendIds), "pendIds");
            else
                throw new ArgumentOutOfRangeException("cnxObject");

            return dbCmd;
        }
    }
}
