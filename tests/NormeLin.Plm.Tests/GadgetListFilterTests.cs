using NormeLin.Plm.Analysis.Filters;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class GadgetListFilterTests
    {
        // An empty id list is stored as an empty string; read back, it is still empty, so the
        // gadget stays unfiltered.
        [Fact]
        public void An_empty_id_list_reads_back_empty()
        {
            var stored = new GadgetIdListFilter();
            var read = new GadgetIdListFilter();

            read.DeserialiseValue(stored.SerializeValue());

            Assert.Empty(read);
            Assert.Equal(string.Empty, read.GetFilterString());
        }

        [Fact]
        public void An_empty_text_list_reads_back_empty()
        {
            var stored = new GadgetStringListFilter();
            var read = new GadgetStringListFilter();

            read.DeserialiseValue(stored.SerializeValue());

            Assert.Empty(read);
            Assert.Equal(string.Empty, read.GetFilterString());
        }
    }
}
