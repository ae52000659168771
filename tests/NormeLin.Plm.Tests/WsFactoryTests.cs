using System.Collections.Generic;
using System.Text.RegularExpressions;
using NormeLin.Plm.Ws;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class WsFactoryTests
    {
        [Fact]
        public void The_workstation_query_keeps_bar_types_for_bars_plate_types_for_plates_and_all_for_other_kinds()
        {
            string bar = Ws_Factory.RequeteWorkstationForType(3, NestingType.Barre);
            string plate = Ws_Factory.RequeteWorkstationForType(3, NestingType.Tole);
            string other = Ws_Factory.RequeteWorkstationForType(3, NestingType.Provisoire);

            Assert.Contains("where WsWorkShopId = 3", bar);
            Assert.Contains("WsWsType = 131073", bar);
            Assert.DoesNotContain("WsWsType = 7", bar);
            Assert.Contains("WsWsType = 196615", plate);
            Assert.DoesNotContain("WsWsType", other);
        }

        [Fact]
        public void The_workstations_with_feedback_query_keeps_the_feedback_of_the_company_and_of_no_company()
        {
            string sql = Ws_Factory.QueryForWorstationsWithFeedback(5);

            Assert.Contains("WHERE f.PKID in (SELECT PKID", sql);
            Assert.Contains("WHERE (FKID_COMPANY = 5 OR FKID_COMPANY IS NULL))", sql);
        }

        [Fact]
        public void The_part_list_query_reads_back_a_column_of_its_temporary_table_and_runs_without_a_workstation_list()
        {
            string sql = Ws_Factory.RequeteWorkstationAndPartsForTypeAndPartList(3, NestingType.Nesting, new List<int> { 11, 12 }, new List<int>());

            string tempColumns = Regex.Match(sql, @"CREATE TABLE #PLM_WS_PART_LIST\(([^)]*)\)").Groups[1].Value;
            string readColumn = Regex.Match(sql, @"SELECT DISTINCT (\w+)[^;\n]*FROM #PLM_WS_PART_LIST;").Groups[1].Value;
            Assert.NotEmpty(readColumn);
            Assert.Contains(readColumn + " INT", tempColumns);
            Assert.DoesNotContain("in()", sql);
        }
    }
}
