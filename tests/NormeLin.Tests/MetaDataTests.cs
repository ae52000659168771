using System.Collections.Generic;
using NormeLin.MetaData;
using Xunit;

namespace NormeLin.Tests
{
    public class MetaDataTests
    {
        private sealed class CachedRow : IMetaDataRow
        {
            private readonly MetaDataTableManager manager;
            public bool Disposed;

            public CachedRow(MetaDataTableManager manager) { this.manager = manager; }

            public void DisposeMetaData()
            {
                Disposed = true;
                manager.RemoveRow(this);
            }
        }

        [Fact]
        public void Free_rows_over_the_limit_give_up_their_metadata_oldest_first_and_locked_rows_stay()
        {
            var manager = new MetaDataTableManager { MaxCount = 2 };
            var locked = new CachedRow(manager);
            manager.AddRow(locked, MetaDataRowStatus.Locked);
            var rows = new List<CachedRow>();
            for (int i = 0; i < 3; i++)
            {
                var row = new CachedRow(manager);
                rows.Add(row);
                manager.AddRow(row, MetaDataRowStatus.Unlocked);
            }

            Assert.True(rows[0].Disposed);
            Assert.False(rows[1].Disposed);
            Assert.False(rows[2].Disposed);
            Assert.False(locked.Disposed);
            Assert.Equal(3, manager.GetRowsWithLoadedMetaData().Length);
        }
    }
}
