using System;
using NormeLin.Base.Tools;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class PartWeightTests
    {
        [Fact]
        public void Bar_weight_falls_back_to_the_kilogram_field_and_the_group_by_lists_both()
        {
            WeightType saved = ValvoNia.Base.Param.CpyWeightType;
            try
            {
                ValvoNia.Base.Param.CpyWeightType = WeightType.BarWeight;
                string bar = WeightType.BarWeight.GetFieldName();
                string kg = WeightType.kg.GetFieldName();

                Assert.NotEqual(bar, kg);
                Assert.Equal($"COALESCE(PCE.{bar},PCE.{kg})", PartWeight.DbField("PCE"));
                Assert.Equal($"PART.{bar} , PART.{kg}", PartWeight.GroupByFields());
            }
            finally
            {
                ValvoNia.Base.Param.CpyWeightType = saved;
            }
        }

        [Fact]
        public void A_weight_type_without_its_own_field_reads_the_kilogram_field_and_a_table_is_required()
        {
            Assert.Equal(WeightType.kg.GetFieldName(), WeightType.Net.GetFieldName());
            Assert.Throws<ArgumentException>(() => PartWeight.DbField(""));
        }
    }
}
