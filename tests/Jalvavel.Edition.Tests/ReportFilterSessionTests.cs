using System;
using CrystalDecisions.CrystalReports.Engine;
using Jalvavel.Edition;
using Jalvavel.Edition.Cr0;
using Xunit;

namespace Jalvavel.Edition.Tests
{
    // The report-table loader fills the session tables a report reads; SetFilterSession then limits the report to the
    // session's rows, one test per table it holds.
    public class ReportFilterSessionTests
    {
        private static ReportDocument ReportWith(params string[] tables)
        {
            var document = new ReportDocument();
            foreach (string table in tables)
                document.Database.Tables.Add(new Table { Name = table });
            return document;
        }

        [Fact]
        public void SessionTest_IsAppendedToTheFormula_AndATableCheckedAgainstTheContextIsSkippedWithoutItsParameter()
        {
            var session = Guid.NewGuid();
            var document = ReportWith(NormeLin.Edition.ProductionEntityNestdetTableDes.TableName, NormeLin.Edition.ReportPartMonitorDes.TableName);
            document.RecordSelectionFormula = "{PART.PCE_QTY} > 0";

            document.SetFilterSession(session, new ReportContext());

            Assert.Equal("({PART.PCE_QTY} > 0) AND {PROD_MONITORING_PART.GUID} = '" + session + "'", document.RecordSelectionFormula);
        }

        [Fact]
        public void EveryTableOfTheReport_GetsItsSessionTest_JoinedByAnd()
        {
            var session = Guid.NewGuid();
            var document = ReportWith(NormeLin.Edition.ReportPartMonitorDes.TableName, NormeLin.Edition.ProductionEntityNestdetTableDes.TableName);
            var context = new ReportContext();
            context.AddParam(NormeLin.Edition.ProductionEntityNestdetTableDes.CallingContextParamChecking, ReportParamType.Integer);

            document.SetFilterSession(session, context);

            Assert.Equal("{PRODUCTION_ENTITY_NESTDET.GUID} = '" + session + "' AND {PROD_MONITORING_PART.GUID} = '" + session + "'", document.RecordSelectionFormula);
        }

        [Fact]
        public void TheSessionGuid_IsGivenAsAQuotedString_InTheThirdRuntimesSessionTest()
        {
            var session = Guid.NewGuid();
            var document = ReportWith(NormeLin.Edition.ReportPartMonitorDes.TableName);

            Cr2.ReportDocumentExtender.SetFilterSession(document, session, new ReportContext());

            Assert.Equal("{PROD_MONITORING_PART.GUID}= GuidToString('" + session + "')", document.RecordSelectionFormula);
        }
    }
}
