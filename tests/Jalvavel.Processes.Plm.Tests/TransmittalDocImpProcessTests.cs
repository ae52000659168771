using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Processes.Plm.Blueprints;
using SmartXLS;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class TransmittalDocImpProcessTests
    {
        // An answered transmittal workbook, written through the SmartXLS stand-in: the id, the comment and a table of
        // (action id, outcome, comment) rows, found through the defined names the import reads.
        private static MemoryStream AnsweredWorkbook(bool withModelName, params object[][] actions)
        {
            var ms = new MemoryStream();
            using (var wb = new WorkBook())
            {
                wb.setNumber(0, 1, 12);
                wb.setText(1, 1, "seen");
                for (int i = 0; i < actions.Length; i++)
                {
                    wb.setNumber(4 + i, 0, (int)actions[i][0]);
                    wb.setText(4 + i, 1, (string)actions[i][1]);
                    wb.setText(4 + i, 2, (string)actions[i][2]);
                }
                wb.setText(0, 5, "OK");
                wb.setText(1, 5, "KO");
                wb.setDefinedName("NameNumber", "Sheet1!$B$1");
                wb.setDefinedName("NameCommentary", "Sheet1!$B$2");
                wb.setDefinedName("NameTableAction", "Sheet1!$A$5:$C$" + (4 + actions.Length));
                wb.setDefinedName("NameActionList", "Sheet1!$E$1:$E$2");
                if (withModelName)
                    wb.setDefinedName("NameActionListModel", "Sheet1!$F$1:$F$2");
                wb.writeXLSX(ms);
            }
            ms.Position = 0;
            return ms;
        }

        private static List<LogEventArgs> Import(Stream content)
        {
            var logs = new List<LogEventArgs>();
            var process = new TransmittalDocImpProcess(true, false);
            process.Log += (sender, e) => logs.Add(e);
            process.Run(new TransmittalImportArgs(new[] { new TransmittalDoc { DocType = TransmittalDocType.Excel, FileName = "t.xlsx", Content = content } }));
            return logs;
        }

        [Fact]
        public void Workbook_without_a_known_outcome_is_read_and_applies_nothing()
        {
            var logs = Import(AnsweredWorkbook(true, new object[] { 101, "", "none" }, new object[] { 102, "maybe", "later" }));

            Assert.DoesNotContain(logs, l => l.Type == LogEventType.Error);
            Assert.Contains(logs, l => l.Type == LogEventType.Warning && l.Message.ToUpperInvariant().Contains("XLS_TRANS_IMPORT_NO_ACTIONS"));
        }

        [Fact]
        public void Workbook_missing_a_defined_name_is_reported_by_that_name()
        {
            var logs = Import(AnsweredWorkbook(false, new object[] { 101, "OK", "fine" }));

            Assert.Contains(logs, l => l.Type == LogEventType.Error);
            Assert.Contains(logs, l => l.Exception?.Message == "XLS_Trans_Import_Error_Get_Name_Space: NameActionListModel");
        }

        [Fact]
        public void Workbook_that_cannot_be_read_gives_a_result_with_an_error()
        {
            var process = new TransmittalDocImpProcess(true, false);
            var results = process.Run(new TransmittalImportArgs(new[] { new TransmittalDoc { DocType = TransmittalDocType.Excel, FileName = "t.xlsx", Content = AnsweredWorkbook(false, new object[] { 101, "OK", "fine" }) } }));

            var result = Assert.Single(results);
            Assert.False(string.IsNullOrEmpty(result.Error));
        }
    }
}
