using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using Jalvavel.InterfaceService;
using Jalvavel.InterfaceService.MessageServiceRequest;
using Jalvavel.Processes;
using Jalvavel.RabbitMQ.Helper;
using Jalvavel.RabbitMQ.Model;
using Swashbuckle.Swagger;
using Xunit;

namespace Jalvavel.InterfaceService.Tests
{
    public class ServiceRequestTests
    {
        // A workstation's "transmissions came back" request: arguments of another command are refused with an error
        // reply; an empty piece list updates nothing and the reply keeps its default status.
        [Fact]
        public void ReturnTransmissionRefusesArgumentsOfAnotherCommand()
        {
            var handler = new ServiceRequestReturnTransmission();

            MessageCommandResult refused = handler.ProcessCommand(new MessageCommandArgs(), 7);
            Assert.Equal(MessageCommand.ReturnTransmission, refused.MessageCommand);
            Assert.Equal(MessageCommandStatus.Error, refused.Status);

            MessageCommandResult empty = handler.ProcessCommand(new MessageSendTransmission(), 7);
            Assert.Equal(MessageCommandStatus.Unknow, empty.Status);
            Assert.Null(empty.Result);
        }

        // A handling zone's "export this piece" request: arguments of another command are refused; a request whose
        // workstation cannot be read (no PLM database here) answers an error carrying the reason, and no export runs.
        [Fact]
        public void HandlingZoneRequestAnswersAnErrorWhenItCannotExport()
        {
            var handler = new ServiceRequestProcessHandlingZone();

            MessageCommandResult refused = handler.ProcessCommand(new MessageCommandArgs(), 7);
            Assert.Equal(MessageCommand.CommandProcessHandlingZone, refused.MessageCommand);
            Assert.Equal(MessageCommandStatus.Error, refused.Status);
            Assert.Null(refused.Result);

            var request = new MessageCommandProcessHandlingZone { Project = "P1", Drawing = "D1", Assembly = "A1", Piece = "1001" };
            MessageCommandResult failed = handler.ProcessCommand(request, 7);
            Assert.Equal(MessageCommandStatus.Error, failed.Status);
            Assert.False(string.IsNullOrEmpty(failed.Result as string));
        }

        public class UploadController : ApiController
        {
            [SwaggerConsumes("multipart/form-data")]
            public void Post() { }

            public void Put() { }
        }

        private static ApiDescription Describe(string action)
        {
            var controller = new HttpControllerDescriptor(new HttpConfiguration(), "Upload", typeof(UploadController));
            return new ApiDescription
            {
                ActionDescriptor = new ReflectedHttpActionDescriptor(controller, typeof(UploadController).GetMethod(action)),
            };
        }

        // The Swagger filter of the service's Web API: an action marked SwaggerConsumes lists only its own content
        // types; an unmarked action keeps the ones the document gave it.
        [Fact]
        public void ConsumesFilterListsTheActionsOwnContentTypes()
        {
            var marked = new Operation { consumes = new List<string> { "application/json", "text/json" } };
            new Consumes().Apply(marked, null, Describe("Post"));
            Assert.Equal(new[] { "multipart/form-data" }, marked.consumes);

            var unmarked = new Operation { consumes = new List<string> { "application/json" } };
            new Consumes().Apply(unmarked, null, Describe("Put"));
            Assert.Equal(new[] { "application/json" }, unmarked.consumes);
        }
    }
}
