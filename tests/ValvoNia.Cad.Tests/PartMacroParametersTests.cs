using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Macro parameters saved as XML (the form a macro's row keeps) and read back.
    /// </summary>
    public class PartMacroParametersTests
    {
        [Fact]
        public void SavedParameters_ReadBackWithTheirValues()
        {
            var saved = new PartMacro("X", PartMacroType.Coping);
            saved.Parameters["RR1_L"] = 100.5;
            saved.Parameters["RR1_A"] = 30;

            var read = new PartMacro("X", PartMacroType.Coping);
            read.SetParametersFromXml(saved.GetXmlFromParameters());

            Assert.Equal(2, read.Parameters.Count);
            Assert.Equal(100.5, read.Parameters["RR1_L"], 6);
            Assert.Equal(30, read.Parameters["RR1_A"], 6);
        }

        [Fact]
        public void ValueWrittenWithADecimalComma_ReadsAsTheSameNumber()
        {
            var read = new PartMacro("X", PartMacroType.Coping);
            read.SetParametersFromXml("<PartMacroParameters><Parameters><ParameterValue key=\"RR1_L\">100,5</ParameterValue></Parameters></PartMacroParameters>");

            Assert.Equal(100.5, read.Parameters["RR1_L"], 6);
        }
    }
}
