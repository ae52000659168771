using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using ValvoNia.Base;

namespace GarteVia.API.Controllers
{
    /// <summary>
    /// All three routes are authorized GETs that call static Log methods, so capture is turned on,
    /// turned off and read through this one class.
    /// </summary>
    [RoutePrefix("api/sp/backend/log")]
    public class LogController : ApiController
    {
        [Route("startcapture")]
        [HttpGet]
        [Authorize]
        public IHttpActionResult StartCaptureLog()
        {
            Log.EnableMemoryLog();
            return Ok();
        }

        [Route("stopcapture")]
        [HttpGet]
        [Authorize]
        public IHttpActionResult StopCaptureLog()
        {
            Log.DisableMemoryLog();
            return Ok();
        }

        [Route("getcapture")]
        [HttpGet]
        [Authorize]
        public IHttpActionResult GetCapturedLog()
        {
            // A null result is taken to mean capture is not enabled, so a hint message is returned
            // instead.
            if (Log.RetrieveMemoryLog() != null)
            {
                // Joins the captured entries with the platform newline into one string, e.g.
                // entries "a" and "b" give "a\r\nb" on Windows.
                return Ok(String.Join(Environment.NewLine, Log.RetrieveMemoryLog()));
            }
            return Ok("Enable get captured log first");
        }
    }
}
