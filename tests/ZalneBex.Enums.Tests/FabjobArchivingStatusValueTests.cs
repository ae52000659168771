using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Fabjob;
using Xunit;

namespace ZalneBex.Enums.Tests
{
    public class FabjobArchivingStatusValueTests
    {
        [Fact]
        public void A_stored_archived_status_reads_as_archived_and_an_archiving_one_as_archiving()
        {
            // The fabjob mapper reads MEF_DONE_ARCM this way.
            Assert.Equal(FabjobArchivingStatusValue.Archived, ((int)MefArchiveStatus.Archived).ToEnumType<FabjobArchivingStatusValue>());
            Assert.Equal(FabjobArchivingStatusValue.Archiving, ((int)MefArchiveStatus.Archiving).ToEnumType<FabjobArchivingStatusValue>());
        }
    }
}
