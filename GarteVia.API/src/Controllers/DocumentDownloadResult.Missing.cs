using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace GarteVia.API.Controllers
{
    /// <summary>
    /// The answer of the download routes (documents, price enquiry and inventory exports): the file's bytes as the body,
    /// sent as an attachment under its name; no piece of this version holds it.
    /// </summary>
    public class DocumentDownloadResult : IHttpActionResult
    {
        private readonly Stream content;
        private readonly HttpRequestMessage request;
        private readonly string fileName;

        public DocumentDownloadResult(Stream content, HttpRequestMessage request, string fileName)
        {
            this.content = content;
            this.request = request;
            this.fileName = fileName;
        }

        public Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken)
        {
            var response = request.CreateResponse(HttpStatusCode.OK);
            response.Content = new StreamContent(content);
            response.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = fileName };
            return Task.FromResult(response);
        }
    }
}
