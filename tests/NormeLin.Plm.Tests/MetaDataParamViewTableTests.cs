using System;
using System.Linq;
using System.Reflection;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.MetaDataParamView;
using ValvoNia.Base;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class MetaDataParamViewTableTests
    {
        [Fact]
        public void Two_parameters_listed_before_their_shared_parent_are_both_attached_to_it()
        {
            Param.ProjectInfos =
                "<AdditionalInfos><Parameters>" +
                "<Parameter><Name>Width</Name><Type>double</Type><Value>10</Value><Parent>Frame</Parent></Parameter>" +
                "<Parameter><Name>Height</Name><Type>double</Type><Value>20</Value><Parent>Frame</Parent></Parameter>" +
                "<Parameter><Name>Frame</Name><Type>string</Type><Value>yes</Value></Parameter>" +
                "</Parameters><ParamEnums /></AdditionalInfos>";

            // The view is built for a row that has no stored metadata yet.
            var view = (MetaDataParamView_Table)Activator.CreateInstance(typeof(MetaDataParamView_Table), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { (MetaData_Table)null, "CONTRACT", "CTR_ID", 7 }, null);

            MetaDataParamView_Row frame = Assert.Single(view);
            Assert.Equal("Frame", frame.Nam);
            Assert.Equal(new[] { "Width", "Height" }, frame.SubParameter.Select(row => row.Nam));
        }
    }
}
