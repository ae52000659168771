using System.ComponentModel;
using System.Data;
using Jalvavel.Processes.Plm.PartAction.Actions;
using NormeLin.Plm.Part;
using ValvoNia.Base.Collections;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class AutoMarkPartActionTests
    {
        // One part as the automatic nomenclature gives it (AutoMarkPartStat.GetFromDataRow, multi-control fields read).
        private static AutoMarkValues PartValues(string project, string assembly, string part)
        {
            var table = new DataTable();
            foreach (var column in new[] { "PCE_ID", "COM_STA", "BHASHCOD", "PCE_BRU", "PCE_SRC", "PCE_LEN", "PCE_NAM", "PCE_CMT1",
                "COM_SRC", "PCE_DES", "PCE_CMT3", "SWK_NAM", "PCE_APP", "PCE_CMT2", "COM_NAM", "ASS_CMT3", "TRT_NOM", "ASS_NAM",
                "ASS_ENC", "MAT_NAM", "DWG_DES", "ASS_TYP", "MAT_COD", "COM_DES", "DWG_NAM", "PNT_DES" })
                table.Columns.Add(column, typeof(object));
            DataRow row = table.NewRow();
            row["PCE_ID"] = 7;
            row["PCE_LEN"] = 1234.6;
            row["PCE_NAM"] = part;
            row["COM_NAM"] = project;
            row["ASS_NAM"] = assembly;
            table.Rows.Add(row);
            return AutoMarkValues.GetFromPartStat(AutoMarkPartStat.GetFromDataRow(row, true));
        }

        private static AutoMarkTypeOptions Options(params MarkNameType[] order)
        {
            var options = new AutoMarkTypeOptions { Separator = "-" };
            options.NameOrder = new BindingList<MarkNameType>(order);
            options.NameOrder2 = new BindingList<MarkNameType>(order);
            return options;
        }

        [Fact]
        public void GetMarkText_JoinsThePartsFieldsInOrderWithTheSeparator()
        {
            var text = Options(MarkNameType.Project, MarkNameType.Part, MarkNameType.PartLength)
                .GetMarkText(PartValues("P1", "AS1", "A12"));

            Assert.Equal(new[] { "P1-A12-1235" }, text);
        }

        [Fact]
        public void GetMarkText_SkipsABlankFieldWithoutDoublingTheSeparator()
        {
            var text = Options(MarkNameType.Project, MarkNameType.Assembly, MarkNameType.Part)
                .GetMarkText(PartValues("P1", "", "A12"));

            Assert.Equal("P1-A12", text[0]);
        }

        [Fact]
        public void GetMarkText_KeepsTheLastCharactersOfAFieldWithANegativeMaxSize()
        {
            var options = Options(MarkNameType.Project, MarkNameType.Part);
            options.NameMaxSize.Add(new SerializableKeyValuePair<MarkNameType, int>(MarkNameType.Project, -2));

            Assert.Equal("01-A12", options.GetMarkText(PartValues("PRJ001", "AS1", "A12"))[0]);
        }

        [Fact]
        public void GetMarkText_RefusesAPartWithoutProject()
        {
            Assert.Throws<System.ArgumentNullException>(() => Options(MarkNameType.Part).GetMarkText(PartValues("", "AS1", "A12")));
        }

        [Fact]
        public void ASeparatorChangeRaisesPreviewAndTheOwningPropertyName()
        {
            var options = new AutoMarkOptions();
            var raised = new System.Collections.Generic.List<string>();
            options.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            options.MasterPart.PropertyChanged += (sender, e) => raised.Add("MasterPart." + e.PropertyName);

            options.MasterPart.Separator = "-";

            Assert.Contains("MasterPart.Preview", raised);
            Assert.Contains("MasterPart", raised);
        }
    }
}
