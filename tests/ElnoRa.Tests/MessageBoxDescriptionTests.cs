using System;
using System.Collections.Generic;
using Jalvavel.Processes.Base.BackendService;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Enums;
using ZalneBex.Exceptions;
using Xunit;

namespace ElnoRa.Tests
{
    public class MessageBoxDescriptionTests
    {
        private static readonly IReadOnlyDictionary<string, IEnumerable<string>> NoHeaders = new Dictionary<string, IEnumerable<string>>();

        [Fact]
        public void A_refused_api_call_shows_the_server_message_under_its_title_and_the_stack_under_the_detail()
        {
            var response = new ErrorResponse { ErrorCode = ErrorCode.Forbidden, Message = "stock locked", DetailedMessage = "row 4", StackTrace = "at Stock.Save" };
            var exception = new ApiException<ErrorResponse>("save", 403, "{}", NoHeaders, response, null);

            MessageBoxDescriptionItem item = Assert.Single(MessageBoxDescriptionItem.FromException(exception));

            string title = Traduction.TradWord("Vous n'etes pas autorisé a executer cette action!");
            Assert.Equal(title, item.Title);
            Assert.Equal(title + Environment.NewLine + "STOCK LOCKED", item.Message);
            Assert.Equal("row 4" + Environment.NewLine + Environment.NewLine + "STACK TRACE" + Environment.NewLine + "at Stock.Save", item.Details);
            Assert.Equal(SP_Message_Image.Error, item.Image);
        }

        [Fact]
        public void An_aggregate_gives_one_item_per_inner_error_and_a_text_answer_is_added_to_the_message()
        {
            var apiError = new ApiException<string>("load", 500, "out of stock", NoHeaders, "out of stock", new TimeoutException("slow"));
            var other = new InvalidOperationException("outer", new ArgumentException("middle", new FormatException("inner")));

            MessageBoxDescriptionItem[] items = MessageBoxDescriptionItem.FromException(new AggregateException(apiError, new AggregateException(other)));

            Assert.Equal(2, items.Length);
            Assert.Equal(apiError.Message + "\r\nMessage : OUT OF STOCK", items[0].Message);
            Assert.Equal("slow", items[0].Details);
            Assert.Equal("middle" + Environment.NewLine + "inner", items[1].Details);
            Assert.Equal(SP_Message_Image.Warning, items[1].Image);
        }
    }
}
