using ElnoRa.Data.Alridex.Cad;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class CadNomenclatureTests
    {
        [Fact]
        public void The_last_inputs_come_back_from_their_saved_form_and_a_bad_one_changes_nothing()
        {
            var saved = new LastInputSaving { LastContractInput = "C1", LastProjectInput = "P12", LastDrawingInput = "D3", LastAssemblyInput = "A7" }.GetConfiguration();

            var input = new LastInputSaving();
            input.LoadConfiguration(saved);
            Assert.Equal(("C1", "P12", "D3", "A7"), (input.LastContractInput, input.LastProjectInput, input.LastDrawingInput, input.LastAssemblyInput));

            input.LoadConfiguration("<not the saved form");
            Assert.Equal("P12", input.LastProjectInput);
        }
    }
}
