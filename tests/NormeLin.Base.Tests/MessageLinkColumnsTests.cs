using System.Collections.Generic;
using System.Linq;
using NormeLin.Base.Messagerie;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class MessageLinkColumnsTests
    {
        // The insert of a row lists the key columns, then the other columns.
        private static List<string> InsertColumns(List<string> keys, List<string> columns)
        {
            return keys.Concat(columns).ToList();
        }

        [Fact]
        public void A_conversation_endpoint_link_writes_each_of_its_columns_once()
        {
            var table = new MessageConversationEndpoint_Table();

            Assert.Equal(new[] { "MCN_ID", "MEP_ID", "MGP_ID" },
                InsertColumns(table.BradavanKeyColumns, table.BradavanColumns).OrderBy(c => c));
        }

        [Fact]
        public void A_message_route_writes_each_of_its_columns_once()
        {
            var table = new MessageRoute_Table();

            Assert.Equal(new[] { "MEP_ID", "MRE_DATE", "MSG_ID" },
                InsertColumns(table.BradavanKeyColumns, table.BradavanColumns).OrderBy(c => c));
        }
    }
}
