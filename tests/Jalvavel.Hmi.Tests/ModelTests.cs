using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Hmi.Models;
using Langue = ValvoNia.Base.Enums.Langue;
using Xunit;

namespace Jalvavel.Hmi.Tests
{
    public class ModelTests
    {
        [Fact]
        public void A_machine_text_key_gives_its_kind_number_parameter_and_line()
        {
            var text = new MachineTranslation(new Translation("R_MESSAGE_12_3.Cause.2.", "Door open"), Langue.ANGLAIS);

            Assert.Null(text.Error);
            Assert.Equal(MachineTranslationType.Alarm, text.Type);
            Assert.Equal(12, text.Number);
            Assert.Equal(3, text.Parameter);
            Assert.Equal(MachineTranslationLineType.CauseX + 1, text.LineType);
            Assert.Equal("Door open", text.Value);
        }

        [Fact]
        public void Objects_sent_to_the_machine_name_their_type_and_leave_unset_values_out()
        {
            var piece = new PieceObject { Part = "P1" };
            piece.AddOperation(Operation.NewHole(OperationSide.A, 22, 50, 40, ToolType.DRILL_32));
            var collection = new ObjectsListCollection { new PieceObjectsList { Objects = new System.Collections.Generic.List<PieceObject> { piece } } };

            string json = collection.Serialize();

            Assert.Contains("\"Type\":\"PieceObject\"", json);
            Assert.Contains("\"ProfileType\":0", json);
            Assert.Contains("\"Diameter\":22.0", json);
            Assert.DoesNotContain("PreHoleDiameter", json);
            Assert.DoesNotContain("NaN", json);
        }

        [Fact]
        public void A_square_cut_angle_is_sent_as_zero_and_an_unset_angle_is_left_out()
        {
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(new PieceAttributes { WebInitialAngle = 0 });

            Assert.Contains("\"WebInitialAngle\":0.0", json);
            Assert.DoesNotContain("WebFinalAngle", json);
        }
    }
}
