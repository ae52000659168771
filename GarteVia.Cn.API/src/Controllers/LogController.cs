/*
 * Exposes three authorized GET endpoints that switch the shared Log's in-memory capture on and off
 * and return what it has collected.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Http;
using Dto=ZalneBex;
using Logic = Jalvavel.Logic;
using Log = ValvoNia.Base.Log;
using ValvoNia.Base.Enums;
using Swashbuckle.Swagger.Annotations;

namespace GarteVia.Cn.API.Controllers
{
    /// <summary>
    /// Works with logging.
    /// </summary>
    [RoutePrefix(prefix:"api/sp/backend/log")]
    public class LogController : ApiController
    {
        /// <summary>
        /// Starts capturing log output into memory.
        /// </summary>
        /// <returns>Ok, or error</returns>
        [Route("startcapture")]
        [HttpGet]
        [Authorize]
        public IHttpActionResult StartCaptureLog()
        {
            Log.EnableMemoryLog();
            return Ok();
        }
        
        /// <summary>
        /// Stops capturing log output into memory.
        /// </summary>
        /// <returns></returns>
        [Route("stopcapture")]
        [HttpGet]
        [Authorize]
        public IHttpActionResult StopCaptureLog()
        {
            Log.DisableMemoryLog();
            return Ok();
        }

        /// <summary>
        /// Returns the captured lines as one string; a null result from RetrieveMemoryLog is
        /// answered with the text Log is disabled.
        /// </summary>
        [Route("getcapture")]
        [HttpGet]
        [Authorize]
        public IHttpActionResult GetCapturedLog()
        {
            if (Log.RetrieveMemoryLog() != null)
            {
                // Each captured entry becomes one line of the reply; an empty capture yields an
                // empty string.
                return Ok(string.Join(Environment.NewLine, Log.RetrieveMemoryLog()));
            }
            return Ok("Log is disabled.");
        }
    }
}
