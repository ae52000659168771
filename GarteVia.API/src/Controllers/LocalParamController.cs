/*
 * Exposes one injected ILocalParams object over HTTP: GET returns it as is, and PATCH applies the
 * posted LocalParams to that same object, saves it, and returns it, or returns 500 when Save
 * reports false.
 */
using Autofac.Features.Metadata;
using Swashbuckle.Swagger.Annotations;
using Jalvavel.Logic.Objects;
using System;
using System.Net;
using System.Web.Http;
using System.Web.Http.Results;

namespace GarteVia.API.Controllers {
	[RoutePrefix("api/sp/backend/localparams")]
	[AllowAnonymous]
	public class LocalParamController : ApiController {
		private ILocalParams localParams;
		public LocalParamController(ILocalParams rootParams) {
			localParams = rootParams;
		}
		[Route(""), HttpGet]
		[SwaggerResponse(HttpStatusCode.OK, null, typeof(LocalParams))]
		public IHttpActionResult Get() {
			return Ok(localParams);
		}

		[Route("change"), HttpPatch]
		[SwaggerResponse(HttpStatusCode.OK, null, typeof(LocalParams))]
		[SwaggerResponse(HttpStatusCode.InternalServerError)]
		public IHttpActionResult Patch([FromBody] LocalParams newValues) {
			var headers = ControllerContext.Request.Headers;
			// CopyTo runs before Save, so whatever it writes into the injected instance is what
			// gets saved and then returned.
			newValues.CopyTo(localParams);
			if(localParams.Save()) {
				return Ok(localParams);
			}
			else {
				return InternalServerError();
			}
		}

	}
}
