using System.Collections.Generic;
using Jalvavel.Cad.Lib.Metadata;
using Xunit;

namespace CadLibTests
{
    public class MetadataTests
    {
        private static MetadataSet Set(string name, params MetadataItem[] items) => new MetadataSet(name) { Items = new List<MetadataItem>(items) };

        [Fact]
        public void AddKeepsTheFirstSetOfAName_AndFlattensKeysAsSetAndKey()
        {
            Metadata metadata = new Metadata();
            metadata.Add(Set("Doc", new MetadataItem("Title", "A"), new MetadataItem("Author", null)));
            metadata.Add(Set("Doc", new MetadataItem("Title", "B")));
            metadata.Add(Set("", new MetadataItem("X", 1)));

            Assert.Equal(new[] { "Doc" }, metadata.SetNames);
            Assert.Equal("A", metadata.AsDictionary["Doc::Title"]);
            Assert.Equal(string.Empty, metadata.AsDictionary["Doc::Author"]);
            Assert.Equal("Doc::Title:A", metadata.Dump().Split('\n')[0].TrimEnd('\r'));
        }

        [Fact]
        public void CopyClonesTheSets_SoTheCopyIsEditedApart()
        {
            Metadata metadata = new Metadata();
            metadata.Add(Set("Doc", new MetadataItem("Title", "A")));

            Metadata copy = new Metadata(metadata);
            copy.Sets[0].Items[0].Value = "B";
            copy.Remove("Doc");

            Assert.Equal("A", metadata.AsDictionary["Doc::Title"]);
            Assert.False(copy.Contains("Doc"));
            Assert.True(metadata.Contains("Doc"));
        }

        [Fact]
        public void MetadataAreEqualOnlyWithTheSameSetsAndValues_AndEqualOnesAreFoundInAHashSet()
        {
            Metadata metadata = new Metadata();
            metadata.Add(Set("Doc", new MetadataItem("Title", "A")));
            Metadata otherValue = new Metadata();
            otherValue.Add(Set("Doc", new MetadataItem("Title", "B")));
            Metadata otherName = new Metadata();
            otherName.Add(Set("Part", new MetadataItem("Title", "A")));

            Assert.False(metadata == otherValue);
            Assert.False(metadata.Equals(otherName));
            Assert.Contains(new Metadata(metadata), new HashSet<Metadata> { metadata });
            Assert.Contains(new MetadataItem("Title", "A"), new HashSet<MetadataItem> { new MetadataItem("Title", "A") });
        }
    }
}
