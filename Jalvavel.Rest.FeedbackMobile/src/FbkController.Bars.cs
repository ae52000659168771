/*
 * Exposes bar and bundle feedback data as six Web API actions on the partial FbkController: four
 * GETs that return either a list for a company, employee and workstation or a single item chosen
 * by pcsId, and two PUTs that save. Each action builds a new FeedbackMobileService from the
 * controller's AuthToken, makes one service call, and wraps the outcome in a JsonResult carrying
 * status, message and data. A SpFeedbackMobileBusinessException becomes a Fail status with its
 * message and no log entry. Any other exception is logged with the request ids and returned as
 * Error. Service exceptions are caught inside each action, so callers must read status rather than
 * rely on HTTP error codes.
 */
using ValvoNia.Base;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Json;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Security;
using Jalvavel.Rest.FeedbackMobile.Service;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using ValvoNia.Base.Enums;


namespace Jalvavel.Rest.FeedbackMobile
{
	public partial class FbkController : ApiController
	{
		/// <summary>
		/// GET returning the list GetBars yields for the given company, employee and workstation.
		/// On success the message is the empty constant and data holds the list. On either failure
		/// path data is null.
		/// </summary>
		[HttpGet]
		[SwaggerOperation("Bars", Tags = new string[]
		{
			"Feedback Service"
		})]
		public JsonResult<List<Bar>> Bars(int cpyId, int empId, int wsId)
		{
			JsonResult<List<Bar>> jsonResult = new JsonResult<List<Bar>>();
			try
			{
				// The service takes empId before cpyId, the reverse of this action's parameter
				// order. Swapping them while editing would quietly query another employee or
				// company.
				List<Bar> bars = new FeedbackMobileService(AuthToken).GetBars(empId, cpyId, wsId);
				jsonResult.message = Constants.c.cEMPTY;
				jsonResult.data = bars;
				jsonResult.status = JsonResult<List<Bar>>.Status.Success.ToString();
			}
			catch (SpFeedbackMobileBusinessException ex)
			{
				// Fail marks a business rule failure. Its message goes to the client without being
				// logged, unlike the general catch below.
				jsonResult.status = JsonResult<List<Bar>>.Status.Fail.ToString();
				jsonResult.message = ex.Message;
				jsonResult.data = null;
			}
			catch (Exception ex2)
			{
				// The log entry puts a label constant before each id and appends the exception
				// text, so a failing request can be traced afterwards. The same exception text is
				// also returned to the client.
				Log.WriteLog(LogEventType.Error, Constants.c.cUSER + cpyId.ToString() + Constants.c.cEMPLOYEE + empId.ToString() + Constants.c.cWORKSTATION + wsId.ToString() + ex2.Message);
				jsonResult.status = JsonResult<List<Bar>>.Status.Error.ToString();
				jsonResult.message = ex2.Message;
				jsonResult.data = null;
			}
			return jsonResult;
		}

		/// <summary>
		/// GET for one bar, selected by pcsId on top of the company, employee and workstation ids.
		/// </summary>
		[HttpGet]
		[SwaggerOperation("Bar", Tags = new string[]
		{
			"Feedback Service"
		})]
		public JsonResult<Bar> Bar(int cpyId, int empId, int wsId, int pcsId)
		{
			JsonResult<Bar> jsonResult = new JsonResult<Bar>();
			try
			{
				Bar bar = new FeedbackMobileService(AuthToken).GetBar(empId, cpyId, wsId, pcsId);
				jsonResult.message = Constants.c.cEMPTY;
				jsonResult.data = bar;
				jsonResult.status = JsonResult<Bar>.Status.Success.ToString();
			}
			catch (SpFeedbackMobileBusinessException ex)
			{
				jsonResult.message = ex.Message;
				jsonResult.data = null;
				jsonResult.status = JsonResult<Bar>.Status.Fail.ToString();
			}
			catch (Exception ex2)
			{
				// Unlike the list actions, this log line also includes pcsId, so failures for
				// different single items can be told apart.
				Log.WriteLog(LogEventType.Error, Constants.c.cUSER + cpyId.ToString() + Constants.c.cEMPLOYEE + empId.ToString() + Constants.c.cWORKSTATION + wsId.ToString() + Constants.c.cMANUFACTORINGORDERID + pcsId.ToString() + ex2.Message);
				jsonResult.message = ex2.Message;
				jsonResult.data = null;
				jsonResult.status = JsonResult<Bar>.Status.Error.ToString();
			}
			return jsonResult;
		}

		/// <summary>
		/// PUT that persists one bar taken from the request body. In this signature empId comes
		/// before cpyId, unlike the other actions, but the service call uses the same order as
		/// everywhere else.
		/// </summary>
		[HttpPut]
		[SwaggerOperation("SaveBar", Tags = new string[]
		{
			"Feedback Service"
		})]
		public JsonResult<string> SaveBar(int empId, int cpyId, int wsId, Bar bar)
		{
			JsonResult<string> jsonResult = new JsonResult<string>();
			try
			{
				new FeedbackMobileService(AuthToken).SaveBar(empId, cpyId, wsId, bar);
				jsonResult.message = Constants.c.cEMPTY;
				// A save returns no entity, so success is shown by the status plus the constant
				// cTRUE_TO_LOW as data. Failures leave data null.
				jsonResult.data = Constants.c.cTRUE_TO_LOW;
				jsonResult.status = JsonResult<Bar>.Status.Success.ToString();
			}
			catch (SpFeedbackMobileBusinessException ex)
			{
				jsonResult.message = ex.Message;
				jsonResult.data = null;
				jsonResult.status = JsonResult<string>.Status.Fail.ToString();
			}
			catch (Exception ex2)
			{
				Log.WriteLog(LogEventType.Error, Constants.c.cUSER + cpyId.ToString() + Constants.c.cEMPLOYEE + empId.ToString() + Constants.c.cWORKSTATION + wsId.ToString() + ex2.Message);
				jsonResult.message = ex2.Message;
				jsonResult.data = null;
				jsonResult.status = JsonResult<string>.Status.Error.ToString();
			}
			return jsonResult;
		}

		/// <summary>
		/// PUT that saves a whole Bars collection in a single service call. Results and errors are
		/// handled as in SaveBar.
		/// </summary>
		[HttpPut]
		[SwaggerOperation("SaveBars", Tags = new string[]
		{
			"Feedback Service"
		})]
		public JsonResult<string> SaveBars(int cpyId, int empId, int wsId, Bars bars)
		{
			JsonResult<string> jsonResult = new JsonResult<string>();
			try
			{
				new FeedbackMobileService(AuthToken).SaveBars(empId, cpyId, wsId, bars);
				jsonResult.message = Constants.c.cEMPTY;
				jsonResult.data = Constants.c.cTRUE_TO_LOW;
				jsonResult.status = JsonResult<string>.Status.Success.ToString();
			}
			catch (SpFeedbackMobileBusinessException ex)
			{
				jsonResult.message = ex.Message;
				jsonResult.data = null;
				jsonResult.status = JsonResult<string>.Status.Fail.ToString();
			}
			catch (Exception ex2)
			{
				Log.WriteLog(LogEventType.Error, Constants.c.cUSER + cpyId.ToString() + Constants.c.cEMPLOYEE + empId.ToString() + Constants.c.cWORKSTATION + wsId.ToString() + ex2.Message);
				jsonResult.message = ex2.Message;
				jsonResult.data = null;
				jsonResult.status = JsonResult<string>.Status.Error.ToString();
			}
			return jsonResult;
		}

		/// <summary>
		/// GET for the bundle list of a company, employee and workstation, wrapped the same way as
		/// Bars.
		/// </summary>
		[HttpGet]
		[SwaggerOperation("Bundles", Tags = new string[]
		{
			"Feedback Service"
		})]
		public JsonResult<List<Bundle>> Bundles(int cpyId, int empId, int wsId)
		{
			JsonResult<List<Bundle>> jsonResult = new JsonResult<List<Bundle>>();
			try
			{
				List<Bundle> bundles = new FeedbackMobileService(AuthToken).GetBundles(empId, cpyId, wsId);
				jsonResult.message = Constants.c.cEMPTY;
				jsonResult.data = bundles;
				jsonResult.status = JsonResult<string>.Status.Success.ToString();
			}
			catch (SpFeedbackMobileBusinessException ex)
			{
				jsonResult.data = null;
				jsonResult.message = ex.Message;
				jsonResult.status = JsonResult<string>.Status.Fail.ToString();
			}
			catch (Exception ex2)
			{
				Log.WriteLog(LogEventType.Error, Constants.c.cUSER + cpyId.ToString() + Constants.c.cEMPLOYEE + empId.ToString() + Constants.c.cWORKSTATION + wsId.ToString() + ex2.Message);
				jsonResult.message = ex2.Message;
				jsonResult.data = null;
				jsonResult.status = JsonResult<List<Bundle>>.Status.Error.ToString();
			}
			return jsonResult;

		}

		/// <summary>
		/// GET for one bundle by pcsId. As in Bar, the pcsId is written into the error log.
		/// </summary>
		[HttpGet]
		[SwaggerOperation("Bundle", Tags = new string[]
		{
			"Feedback Service"
		})]
		public JsonResult<Bundle> Bundle(int cpyId, int empId, int wsId, int pcsId)
		{
			JsonResult<Bundle> jsonResult = new JsonResult<Bundle>();
			try
			{
				Bundle bundle = new FeedbackMobileService(AuthToken).GetBundle(empId, cpyId, wsId, pcsId);
				jsonResult.message = Constants.c.cEMPTY;
				jsonResult.data = bundle;
				jsonResult.status = JsonResult<Bundle>.Status.Success.ToString();
			}
			catch (SpFeedbackMobileBusinessException ex)
			{
				jsonResult.message = ex.Message;
				jsonResult.data = null;
				jsonResult.status = JsonResult<string>.Status.Fail.ToString();
			}
			catch (Exception ex2)
			{
				Log.WriteLog(LogEventType.Error, Constants.c.cUSER + cpyId.ToString() + Constants.c.cEMPLOYEE + empId.ToString() + Constants.c.cWORKSTATION + wsId.ToString() + Constants.c.cMANUFACTORINGORDERID + pcsId.ToString() + ex2.Message);
				jsonResult.message = ex2.Message;
				jsonResult.data = null;
				jsonResult.status = JsonResult<string>.Status.Error.ToString();
			}
			return jsonResult;
		}

	}
}
