/*
 * Serves workshop display configurations and their images under api/sp/backend/workshopdisplay
 * through the injected workshop display service. The config endpoint chooses between a lookup by a
 * single id and a lookup by company, and answers 404 when nothing comes back. The image endpoint
 * receives raw bytes and a media type string from the service. It writes them as the response body
 * through the nested ImageFormatter, which is created per request for that media type and only
 * writes byte arrays.
 */
using Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.WorkshopDisplay;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Enums;
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using ZalneBex.WorkshopDisplay;
using System.Collections.Generic;
using ZalneBex;
using System.IO;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using MediaTypeHeaderValue = System.Net.Http.Headers.MediaTypeHeaderValue;
using ZalneBex.Enums.WorkshopDisplay;


namespace GarteVia.API.Controllers.WorkshopDisplay
{
    // Inside the namespace, so that the alias wins over the namespace GarteVia.API.Swagger.
    using Swagger = Swashbuckle.Swagger.Annotations.SwaggerResponseAttribute;
    /// <summary>
    /// Provides workshop display functions.
    /// </summary>
    [RoutePrefix("api/sp/backend/workshopdisplay")]
    public class WorkshopDisplayController : ApiController
    {
        private IDbParams dbParams;
        /// <summary>
        /// Supplies the Subject and Role written into the trace log entries.
        /// </summary>
        private IContributor contributor;

        // Injected services
        private IWorkshopDisplayService workshopDisplayService;

        /// <summary>
        /// Instantiates the controller with dependency injection.
        /// </summary>
        public WorkshopDisplayController(IDbParams dbParams, IContributor contributor, IWorkshopDisplayService workshopDisplayService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.workshopDisplayService = workshopDisplayService;
        }

        /// <summary>
        /// Gets a list of all workshop display configurations, or
        /// gets a list of workshop display configurations that match a given workshop display id.
        /// </summary>
        [HttpGet]
        [Route("configs")]
        [Authorize]
        [Swagger(HttpStatusCode.OK, null, typeof(IEnumerable<WorkshopDisplayDto>))]
        [Swagger(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetConfigList(int companyId = -1, int id = -1, WorkshopDisplayExpandMode workshopDisplayExpandMode = WorkshopDisplayExpandMode.All)
        {
            List<IWorkshopDisplayDto> configs;

            Log.WriteLog(LogEventType.TRACE, "GET request made by '" + contributor.Subject + "'  '" + contributor.Role + "' to retrieve all workshop display configurations", GetType().Name);

            // A positive id takes precedence over companyId: id=5 with companyId=2 returns only
            // the config with id 5, looked up through a one-element set. An id of 0 or below,
            // including the default -1, falls back to the company lookup with companyId passed
            // unchanged.
            if (id > 0)
                configs = workshopDisplayService.GetByIds(new HashSet<int>{ id}, workshopDisplayExpandMode);
            else
                configs = workshopDisplayService.GetByCompanyId(companyId, workshopDisplayExpandMode);

            // Null and an empty list both lead to 404.
            if (configs != null && configs.Count > 0)
                return Ok(configs);

            return Content(HttpStatusCode.NotFound, Traduction.TradWord(ErrorCode.NotFound.ToString()));
        }

        /// <summary>
        /// Streams an image in a json object to the caller.
        /// </summary>
        [HttpGet]
        [Route("image")]
        [Authorize]
        [Swagger(HttpStatusCode.OK, null, typeof(Object))]
        [Swagger(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetImage(int id, string imageKey)
        {
            Log.WriteLog(LogEventType.TRACE, "GET request made by '" + contributor.Subject + "'  '" + contributor.Role + "' to retrieve workshop display image", GetType().Name);

            // The service returns a tuple of image bytes and media type string; only the type
            // decides between 404 and 200.
            var (bytes, imagetype) = workshopDisplayService.GetImage(id, imageKey);

            if (imagetype == null)
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

            // Passing an explicit formatter and header skips content negotiation, so the bytes are
            // written by ImageFormatter and Content-Type is set to the image's own media type. A
            // type string that is not a valid media type makes the MediaTypeHeaderValue
            // constructor throw.
            return Content(
                HttpStatusCode.OK,
                bytes,
                new ImageFormatter(imagetype),
                new MediaTypeHeaderValue(imagetype));
        }

        /// <summary>
        /// Write-only formatter that copies a byte array to the response stream with no
        /// serialization step.
        /// </summary>
        public class ImageFormatter : MediaTypeFormatter
        {
            public ImageFormatter(string format)
            {
                // Registers only the media type it was created with, matching the Content-Type set
                // by GetImage.
                this.SupportedMediaTypes.Add(new MediaTypeHeaderValue(format));
            }

            public override bool CanWriteType(Type type)
            {
                // Accepts every type; WriteToStreamAsync still expects the value to be a byte
                // array.
                return true;
            }

            public override bool CanReadType(Type type)
            {
                // Reading is refused, so this formatter is never used to bind request bodies.
                return false;
            }

            public override async Task WriteToStreamAsync(Type type, object value, Stream writeStream, HttpContent content, System.Net.TransportContext transportContext)
            {
                // A direct cast, so a value that is not a byte array throws InvalidCastException.
                byte[] b = (byte[])value;
                // Writes the whole array from offset 0 in a single asynchronous call.
                await writeStream.WriteAsync(b, 0, b.Length);
            }
        }
    }
}
