using System;
using System.Data;
using NormeLin.Base.Link_Web_Data;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class LinkWebDataTests
    {
        [Fact]
        public void Sent_and_received_texts_read_back_as_written()
        {
            var dt = new DataTable("Link_Web_Data");
            dt.Columns.Add("LWD_SEND", typeof(byte[]));
            dt.Columns.Add("LWD_RESPONSE", typeof(byte[]));
            dt.Rows.Add(DBNull.Value, DBNull.Value);
            var row = new Link_Web_Data_Row(dt.Rows[0]);

            row.LWD_SEND = "{\"order\":12}";
            row.LWD_RESPONSE = "accepted";

            Assert.Equal("{\"order\":12}", row.LWD_SEND);
            Assert.Equal("accepted", row.LWD_RESPONSE);
        }
    }
}
