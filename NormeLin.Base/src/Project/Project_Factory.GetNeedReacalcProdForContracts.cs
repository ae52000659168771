/*
 * Runs a predefined SQL query on the main connection with the given contract IDs bound as one list
 * parameter, and returns the PRODUCTION_ID of each result row as an int array.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Types;
using NormeLin.Base.Project.Cls;
using NormeLin.Base.WorkFlow;
using ZalneBex.Enums.Project;
using Jalvavel.Processes.Base.Employee.Sql;
using Jalvavel.Processes.Base.Project.Sql;

namespace NormeLin.Base.Project
{
    public static partial class Project_Factory
    {
        public static int[] GetNeedReacalcProdForContracts(IEnumerable<int> cntIdList)
        {
            string sql = Consts.GET_NEED_RECALC_PROD_FOR_CONTRACTS;

            System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(sql);
            // The whole ID list goes into a single parameter named by Consts.CNT_S_IDS, so the
            // query text must use that name.
            ConnexionManager.PlmMain.AddIntListParameter(command, Consts.CNT_S_IDS, cntIdList);

            // Rows are kept in reader order with duplicates, and an empty result gives an empty
            // array.
            List<int> idList = new List<int>();
            using (System.Data.Common.DbDataReader reader = ConnexionManager.PlmMain.GetReader(command))
            {
                while (reader.Read()) idList.Add(reader["PRODUCTION_ID"].ToInt32(0));
                reader.Close();
            }

            return idList.ToArray();
        }
    }
}
