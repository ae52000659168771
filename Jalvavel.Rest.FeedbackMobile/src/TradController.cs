/*
 * Exposes translation data over HTTP. A GET returns a Trad for a culture wrapped in a JsonResult,
 * and a POST passes key/value pairs to the same TradMobileService. Each controller instance builds
 * its own service, and the GET turns exceptions into status values instead of throwing.
 */
using Jalvavel.Rest.TradMobile.Service;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Service;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Swashbuckle.Swagger.Annotations;


namespace Jalvavel.Rest.FeedbackMobile {
    public class TradController : ApiController {

        private TradMobileService tradMobileService;
        
        public TradController() { tradMobileService = new TradMobileService(); }


        [HttpGet]
        [SwaggerOperation("Trad", Tags = new String[] { "Translation" })]
        public JsonResult<Trad> TradCul(string culture)
        {
            JsonResult<Trad> jsonResult = new JsonResult<Trad>();
            try
            {
                
                //Téléchargée la traduction
                var trad = tradMobileService.GetTrad(culture);
                jsonResult.data = trad;
                jsonResult.message = "";
                jsonResult.status = JsonResult<Trad>.Status.Success.ToString();
            }
            catch (SpFeedbackMobileBusinessException ex)
            {
                // Business exceptions count as Fail, and their message goes back to the caller
                // without being logged.
                jsonResult.status = JsonResult<Trad>.Status.Fail.ToString();
                jsonResult.data = null;
                jsonResult.message = ex.Message;
            }
            catch (Exception ex)
            {
                // Any other exception is logged with the culture and reported as Error, and the
                // result is still returned rather than an HTTP failure.
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Téléchargement de la traduction " + culture + ex.Message, "", "");
                jsonResult.data = null;
                jsonResult.message = ex.Message;
                jsonResult.status = JsonResult<Trad>.Status.Error.ToString();
            }
            return jsonResult;
        }


        [HttpPost]
        [SwaggerOperation("AddKeyWords", Tags = new String[] { "Translation" })]
        public void AddKeyWords(Dictionary<string,string> keyValues) {
            // Nothing is returned and no exception is caught here, so a service failure propagates
            // out of the action.
            tradMobileService.AddKeyWords(keyValues);
        }


    }


}
