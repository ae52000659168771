using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class PartRetPickerTests
    {
        [Fact]
        public void A_bound_state_moves_the_picker_unless_a_listener_cancels()
        {
            var picker = new PartRetPicker();
            picker.StringState = ((int)PartRetState.Rotation).ToString();
            Assert.Equal(PartRetState.Rotation, picker.State);

            picker.StateChanging += (s, e) => e.Cancel = e.NewState == PartRetState.SymetrieX;
            picker.State = PartRetState.SymetrieX;
            Assert.Equal(PartRetState.Rotation, picker.State);

            // Blank text stands for the normal orientation.
            picker.StringState = " ";
            Assert.Equal(PartRetState.Normal, picker.State);
        }
    }
}
