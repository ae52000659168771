using System.Data;
using NormeLin.Plm.Part;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    // The company weight setting picks which stored part weight is used (Part_Base_Row.GetWeightAccordingWithSetup).
    public class PartBaseRowWeightTests
    {
        [Fact]
        public void The_custom_setting_reads_the_custom_weight_and_the_settings_choice_the_calculated_one()
        {
            var table = new DataTable("PART");
            table.Columns.Add("PCE_PDS", typeof(double));
            table.Columns.Add("PCE_PDS_CUST", typeof(double));
            var row = new Part_Row(table.Rows.Add(12.5, 40.0));

            WeightType saved = ValvoNia.Base.Param.CpyWeightType;
            try
            {
                ValvoNia.Base.Param.CpyWeightType = WeightType.FromCustom;
                Assert.Equal(40.0, row.GetWeightAccordingWithSetup());
                ValvoNia.Base.Param.CpyWeightType = WeightType.FromSettings;
                Assert.Equal(12.5, row.GetWeightAccordingWithSetup());
            }
            finally
            {
                ValvoNia.Base.Param.CpyWeightType = saved;
            }
        }
    }
}
