using NormeLin.Base.Section;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class SectionColumnsTests
    {
        [Fact]
        public void A_section_table_has_the_user_columns_its_field_names_give()
        {
            var table = new Section_Table();

            Assert.Contains(Section_Table.Description.Fields.USR_IDC, table.BradavanStdColumns);
            Assert.Contains(Section_Table.Description.Fields.USR_IDM, table.BradavanStdColumns);
        }
    }
}
