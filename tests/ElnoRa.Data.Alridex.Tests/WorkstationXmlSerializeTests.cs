using System.IO;
using System.Xml.Serialization;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class WorkstationXmlSerializeTests
    {
        [Fact]
        public void A_workstation_of_the_layout_is_written_to_xml_and_read_back_in_its_place()
        {
            var ws = new WorkstationXmlSerialize { Id = 7, X = 120, Y = 40, ShowOnLayout = true, ToolingItemExpand = true };
            var serializer = new XmlSerializer(typeof(WorkstationXmlSerialize));
            var writer = new StringWriter();
            serializer.Serialize(writer, ws);

            var read = (WorkstationXmlSerialize)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(7, read.Id);
            Assert.Equal(ws.XSerialized, read.XSerialized);
            Assert.Equal(ws.YSerialized, read.YSerialized);
            Assert.Equal(ws.X, read.X);
            Assert.True(read.ShowOnLayout);
            Assert.True(read.ToolingItemExpand);
        }

        [Fact]
        public void Cancelling_an_edit_puts_the_workstation_back_but_keeps_its_id()
        {
            var ws = new WorkstationXmlSerialize { Id = 3, X = 10, Y = 20 };
            ws.BeginEdit();
            ws.X = 300;
            ws.ShowOnLayout = true;
            ws.Id = 4;
            ws.CancelEdit();

            Assert.Equal(10, ws.X);
            Assert.Equal(20, ws.Y);
            Assert.False(ws.ShowOnLayout);
            Assert.Equal(4, ws.Id);
        }
    }
}
