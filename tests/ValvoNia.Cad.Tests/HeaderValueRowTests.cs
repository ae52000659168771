using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ValvoNia.Cad.Autocad;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // A header row of the DXF import options, as a bound grid holds it.
    public class HeaderValueRowTests
    {
        private void OnRowChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        [Fact]
        public void BoundRow_SerializesWithoutItsListener()
        {
            var row = new HeaderValueRow(1, "Name", "part");
            row.PropertyChanged += OnRowChanged;

            var formatter = new BinaryFormatter();
            using var stream = new MemoryStream();
            formatter.Serialize(stream, row);
            stream.Position = 0;
            var copy = (HeaderValueRow)formatter.Deserialize(stream);

            Assert.Equal("part", copy.Value);
            Assert.Equal("Name", copy.Header);
        }
    }
}
