using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using NormeLin.Base.Filter;
using Xunit;

namespace Jalvavel.Edition.Tests
{
    // The criteria of the report filter become the report's selection formula (MatchFilterInFilterString).
    public class ReportSelectionFormulaTests
    {
        private static ReportDocument ReportWithTable(string table, string field)
        {
            var document = new ReportDocument();
            var t = new Table { Name = table };
            t.Fields.Add(new DatabaseFieldDefinition { Name = field });
            document.Database.Tables.Add(t);
            return document;
        }

        private static ReportFilter FilterWith(FilterCriteria criteria)
        {
            var filter = (ReportFilter)FormatterServices.GetUninitializedObject(typeof(ReportFilter));
            filter.CriteriaList = new Dictionary<FilterDataType, FilterCriteria> { { criteria.Type, criteria } };
            return filter;
        }

        [Fact]
        public void TwoSelectedIds_MatchEitherId()
        {
            var criteria = new ReportFilterIdListCriteria(FilterDataType.Part, "PART{PCE_ID}") { Check = true };
            criteria.Values.Add(3);
            criteria.Values.Add(5);

            string formula = Cr0.ReportDocumentExtender.MatchFilterInFilterString(ReportWithTable("PART", "PCE_ID"), FilterWith(criteria), "");

            Assert.Equal("((PART.PCE_ID=3 OR PART.PCE_ID=5))", formula);
        }

        [Fact]
        public void APeriodFromAStartDate_GivesAFormulaWithoutALeadingAnd()
        {
            var criteria = new ReportFilterPeriodCriteria(FilterDataType.Period, "PART{PCE_DAT}") { Check = true, UseStartDate = true, StartDate = new DateTime(2024, 3, 5) };

            string formula = Cr1.ReportDocumentExtender.MatchFilterInFilterString(ReportWithTable("PART", "PCE_DAT"), FilterWith(criteria), "");

            Assert.Equal("(((PART.PCE_DAT >= DATE(2024,3,5,0,0,0))))", formula);
        }
    }
}
