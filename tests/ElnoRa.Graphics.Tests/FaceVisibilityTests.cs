using System.IO;
using System.Text;
using System.Xml;
using ElnoRa.Graphics.Options;
using ValvoNia.Cad.Cam3D;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class FaceVisibilityTests
    {
        [Fact]
        public void Faces_written_by_WriteXml_are_read_back_by_ReadXml()
        {
            var source = new FaceVisibility(true);
            source.SetVisible(PartPlane.TopFlange, false);

            var text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("Options");
                source.WriteXml(writer);
                writer.WriteEndElement();
            }

            var read = new FaceVisibility();
            using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                reader.MoveToContent();
                reader.Read();
                read.ReadXml(reader);
            }

            Assert.Equal(6, read.VisibleFaces.Count);
            Assert.False(read.VisibleFaces[PartPlane.TopFlange]);
            Assert.True(read.VisibleFaces[PartPlane.FrontWeb]);
        }
    }
}
