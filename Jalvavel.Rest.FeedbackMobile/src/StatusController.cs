/*
 * Answers GET requests with a fixed success result, letting callers check that the service is up.
 */
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using Swashbuckle.Swagger.Annotations;

namespace Jalvavel.Rest.FeedbackMobile {
    public class StatusController : ApiController {
        [HttpGet]
        [SwaggerOperation("Ping", Tags = new string[] { "Technical" } )]
        public JsonResult<string> Ping() {
            // data stays null and the message text is constant, so only status carries the answer.
            return new JsonResult<string> {
                status = JsonResult<string>.Status.Success.ToString(),
                data = null,
                message = "Feedback rest service running on "
            };
        }
    }
}
