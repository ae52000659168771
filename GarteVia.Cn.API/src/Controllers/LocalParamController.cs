/*
 * Exposes one injected local-parameters object over HTTP: GET returns it, and PATCH copies the
 * body onto it, saves it and returns it.
 */
using Logic = Jalvavel.Logic;
using Jalvavel.Logic.Objects;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace GarteVia.Cn.API.Controllers
{
    [RoutePrefix("api/sp/backend/localparams")]
    [AllowAnonymous]
    public class LocalParamController : ApiController
    {
        /// <summary>
        /// Both actions read and change this one instance from the constructor.
        /// </summary>
        private ILocalParams localParams;

        public LocalParamController(ILocalParams rootParams)
        {
            localParams = rootParams;
        }

        [Route("")]
        [HttpGet]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(Logic.Objects.LocalParams))]
        public IHttpActionResult Get()
        {
            return Ok(localParams);
        }

        [Route("change")]
        [HttpPatch]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(Logic.Objects.LocalParams))]
        [SwaggerResponse(HttpStatusCode.InternalServerError)]
        public IHttpActionResult Patch([FromBody] LocalParams newValues)
        {
            var header = ControllerContext.Request.Headers;
            // The values are copied in place before saving, so the held object keeps them even if
            // Save returns false.
            newValues.CopyTo(localParams);
            // True from Save gives 200 with the updated object; false gives 500.
            if (localParams.Save())
                return Ok(localParams);
            else
                return InternalServerError();
        }
    }
}
