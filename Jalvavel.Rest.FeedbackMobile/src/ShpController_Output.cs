/*
 * Exposes shipping lookups to the mobile client as Web API actions. Each action builds a shipping
 * service from the controller's auth token, forwards its query values to one service method and
 * wraps the returned list in a JsonResult envelope. Every action takes the same path. On success
 * the list goes into data, with an empty message and a Success status. A
 * SpFeedbackMobileBusinessException yields Fail with its message, and any other exception is
 * logged and yields Error. The actions share no state beyond the AuthToken member of the partial
 * class, so they can be called in any order.
 */
namespace Jalvavel.Rest.FeedbackMobile
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Web.Http;
    using Jalvavel.Rest.FeedbackMobile.Json;
    using Jalvavel.Rest.FeedbackMobile.Model;
    using Jalvavel.Rest.FeedbackMobile.FeedbackException;
    using Swashbuckle.Swagger.Annotations;
	using Jalvavel.Rest.FeedbackMobile.Service;
    using Jalvavel.Rest.FeedbackMobile.Security;
	using ValvoNia.Base.Enums;
	using Jalvavel.Rest.FeedbackMobile.Model.Shipping;
    
	/// <summary>
	/// Jalvavel Shipping Service
	/// </summary>
	public partial class ShpController : ApiController
	{       
		/// <summary>
		/// The /GetAvailableShipmentCompositionByShpIdCom service returns the available project shipment.
		/// HTTP Method: GET
		/// Request URI :  http://{host}:{port}/FeedbackMobileService/Shp/GetAvailableShipmentCompositionByShpIdCom?shpId={shpId}&comId={comId}
		/// </summary>
		/// <param name="empId">Operator id.</param>
		/// <param name="shpId">Shipment Id.</param>
		/// <param name="comId">Company Id.</param>
		/// <returns>Project shipment</returns>
		[HttpGet]
		[SwaggerOperation("GetAvailableShipmentCompositionByShpIdComId", Tags = new[] { "Shipping Service" })]
		public JsonResult <List<ShipmentDetail>> GetAvailableShipmentCompositionByComIdFilteredByShpId(int empId, int? shpId, int comId)
		{
			// The envelope is created before the try so that the success branch and both catch
			// blocks fill and return the same object instead of letting an exception escape to the
			// Web API pipeline.
			JsonResult <List<ShipmentDetail>> jsonResult = new JsonResult <List<ShipmentDetail>>();
			List<Model.Shipping.ShipmentDetail> availableShipmentDetail = null;
			try
			{
				// A new service instance is built on every call and given this.AuthToken, which is
				// declared in another part of this partial class, so each lookup runs under the
				// token of the current request.
				Jalvavel.Rest.FeedbackMobile.Service.ShippingMobileService mserv = new Service.ShippingMobileService(this.AuthToken);
				// shpId is nullable and is passed through unchanged, so a request that omits shpId
				// reaches the service with null; how that case narrows the result is decided
				// inside the service.
				availableShipmentDetail = mserv.GetAvailableShipmentCompositionByComIdFilteredByShpId(shpId, comId);
				// On success the message is an empty string rather than null, so it always holds a
				// string when the call succeeds.
				jsonResult.message = "";
				jsonResult.status = JsonResult <List<ShipmentDetail>>.Status.Success.ToString();
				jsonResult.data = availableShipmentDetail;
			}
			catch (SpFeedbackMobileBusinessException bizEx)
			{
				// Business exceptions map to Fail and are not logged; their message goes back to
				// the client as is, and data is set to null explicitly rather than left at its
				// initial value.
				jsonResult.status = JsonResult <List<ShipmentDetail>>.Status.Fail.ToString();
				jsonResult.message = bizEx.Message;
				jsonResult.data = null;
			}
			catch (Exception ex)
			{
				// Only unexpected exceptions are written to the log, with the query values in the
				// text. This clause catches Exception, so it must stay after the
				// business-exception clause; putting it first would make that clause unreachable,
				// which the C# compiler rejects.
				ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetAvailableShipmentCompositionByShpIdCom error with params : shpId " + shpId + " comId " + comId + ex.Message, "", "");
				jsonResult.message = ex.Message;
				jsonResult.status = JsonResult <List<ShipmentDetail>>.Status.Error.ToString();
				jsonResult.data = null;
			}
			// The single return means failures are reported through the status field of a normal
			// result rather than as an HTTP error, for example Error with the exception text in
			// message.
			return jsonResult;
		}
		
		/// <summary>
		/// The /GetAvailableCarriageComposition service returns the available project shipment.
		/// HTTP Method: GET
		/// Request URI :  http://{host}:{port}/FeedbackMobileService/Shp/GetAvailableCarriageComposition?cpyId={cpyId}
		/// </summary>
		/// <param name="empId">Operator id.</param>
		/// <param name="cpyId">Company Id.</param>
		/// <returns>Project shipment</returns>
		[HttpGet]
		[SwaggerOperation("GetAvailableCarriageComposition", Tags = new[] { "Shipping Service" })]
		public JsonResult <List<Shipment>> GetAvailableCarriageComposition(int empId, int cpyId)
		{
			JsonResult <List<Shipment>> jsonResult = new JsonResult <List<Shipment>>();
			List<Model.Shipping.Shipment> availableShipmentDetail = null;
			try
			{
				Jalvavel.Rest.FeedbackMobile.Service.ShippingMobileService mserv = new Service.ShippingMobileService(this.AuthToken);
				// Only cpyId is forwarded, and the result is a list of Shipment rather than
				// ShipmentDetail, so this action and the previous one return differently shaped
				// data under the same envelope.
				availableShipmentDetail = mserv.GetAvailableCarriageComposition(cpyId);
				jsonResult.message = "";
				jsonResult.status = JsonResult <List<Shipment>>.Status.Success.ToString();
				jsonResult.data = availableShipmentDetail;
			}
			catch (SpFeedbackMobileBusinessException bizEx)
			{
				jsonResult.status = JsonResult <List<Shipment>>.Status.Fail.ToString();
				jsonResult.message = bizEx.Message;
				jsonResult.data = null;
			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetAvailableCarriageComposition error with params : cpyId " + cpyId + ex.Message, "", "");
				jsonResult.message = ex.Message;
				jsonResult.status = JsonResult <List<Shipment>>.Status.Error.ToString();
				jsonResult.data = null;
			}
			return jsonResult;
		}

		/// <summary>
		/// The /GetProjects service returns the available projects.
		/// HTTP Method: GET
		/// Request URI :  http://{host}:{port}/FeedbackMobileService/Shp/GetProjects?cpyId={cpyId}
		/// </summary>
		/// <param name="empId">Operator id.</param>
		/// <param name="cpyId">Company Id.</param>
		/// <returns>Projects</returns>
		[HttpGet]
		[SwaggerOperation("GetProjects", Tags = new[] { "Shipping Service" })]
		public JsonResult <List<Project>> GetProjects(int empId, int cpyId)
		{
			JsonResult <List<Project>> jsonResult = new JsonResult <List<Project>>();
			List<Model.Project> projs = null;
			try
			{
				Jalvavel.Rest.FeedbackMobile.Service.ShippingMobileService mserv = new Service.ShippingMobileService(this.AuthToken);
				// Projects come from the same shipping service class as the shipment lookups,
				// selected by cpyId.
				projs = mserv.GetProjects(cpyId);
				jsonResult.message = "";
				jsonResult.status = JsonResult <List<Project>>.Status.Success.ToString();
				jsonResult.data = projs;
			}
			catch (SpFeedbackMobileBusinessException bizEx)
			{
				jsonResult.status = JsonResult <List<Project>>.Status.Fail.ToString();
				jsonResult.message = bizEx.Message;
				jsonResult.data = null;
			}
			catch (Exception ex)
			{
				// The value logged after the OrgUnits label is cpyId.
				ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetProjects error with params : empId " + empId + ",OrgUnits :" + cpyId + ex.Message, "", "");
				jsonResult.message = ex.Message;
				jsonResult.status = JsonResult <List<Project>>.Status.Error.ToString();
				jsonResult.data = null;
			}
			return jsonResult;
		}

		/// <summary>
		/// The /GetSousTraitant service returns the available company.
		/// HTTP Method: PUT
		/// Request URI :  http://{host}:{port}/FeedbackMobileService/shp/GetSousTraitant?cpyId={cpyId}
		/// </summary>
		/// <param name="empId">Operator id.</param>
		/// <param name="cpyId">Company Id.</param>
		/// <returns>N order</returns>
		[HttpPut]
		[SwaggerOperation("GetSousTraitant", Tags = new[] { "Shipping Service" })]
		public JsonResult <List<Site>> GetSousTraitant(int empId, int cpyId)
		{
			JsonResult <List<Site>> jsonResult = new JsonResult <List<Site>>();
			List<Model.Shipping.Site> sites = null;
			try
			{
				Jalvavel.Rest.FeedbackMobile.Service.ShippingMobileService mserv = new Service.ShippingMobileService(this.AuthToken);
				// The sites for the company in cpyId are returned as Site items. Because the
				// action is marked HttpPut, only PUT requests to this URI are routed here.
				sites = mserv.GetSousTraitant(cpyId);
				jsonResult.message = "";
				jsonResult.status = JsonResult <List<Site>>.Status.Success.ToString();
				jsonResult.data = sites;
			}
			catch (SpFeedbackMobileBusinessException bizEx)
			{
				jsonResult.status = JsonResult <List<Site>>.Status.Fail.ToString();
				jsonResult.message = bizEx.Message;
				jsonResult.data = null;
			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetSousTraitant error with params : empId " + empId + ",cpyId :" + cpyId + ex.Message, "", "");
				jsonResult.message = ex.Message;
				jsonResult.status = JsonResult <List<Site>>.Status.Error.ToString();
				jsonResult.data = null;
			}
			return jsonResult;
		}

		/// <summary>
		/// The /GetFabJobs service returns the available fabjob.
		/// HTTP Method: PUT
		/// Request URI :  http://{host}:{port}/FeedbackMobileService/Shp/GetFabJobs?empId={empId}
		/// </summary>
		/// <param name="empId">Operator id.</param>
		/// <param name="cpyId">Company Id.</param>
		/// <returns>N order</returns>
		[HttpPut]
		[SwaggerOperation("GetFabJobs", Tags = new[] { "Shipping Service" })]
		public JsonResult <List<Fabjob>> GetFabJobs(int empId, int cpyId)
		{
			JsonResult <List<Fabjob>> jsonResult = new JsonResult <List<Fabjob>>();
			List<Model.Fabjob> fabjobs = null;
			try
			{
				Jalvavel.Rest.FeedbackMobile.Service.ShippingMobileService mserv = new Service.ShippingMobileService(this.AuthToken);
				// This action has the same PUT binding as GetSousTraitant, and the fab job list is
				// looked up by cpyId alone.
				fabjobs = mserv.GetFabJobs(cpyId);
				jsonResult.message = "";
				jsonResult.status = JsonResult <List<Project>>.Status.Success.ToString();
				jsonResult.data = fabjobs;
			}
			catch (SpFeedbackMobileBusinessException bizEx)
			{
				jsonResult.status = JsonResult <List<Project>>.Status.Fail.ToString();
				jsonResult.message = bizEx.Message;
				jsonResult.data = null;
			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetFabJobs error with params : empId " + empId + ",cpyId :" + cpyId + ex.Message, "", "");
				jsonResult.message = ex.Message;
				jsonResult.status = JsonResult <List<Project>>.Status.Error.ToString();
				jsonResult.data = null;
			}
			return jsonResult;
		}

		/// <summary>
		/// The /GetShipmentStatus service returns the available status for a project.
		/// HTTP Method: GET
		/// Request URI :  http://{host}:{port}/FeedbackMobileService/Shp/GetShipmentStatus?shipmentId={shipmentId}
		/// </summary>
		/// <param name="empId">Operator id.</param>
		/// <param name="shipmentId">Shipment Id.</param>
		/// <returns>N order</returns>
		[HttpGet]
		[SwaggerOperation("GetShipmentStatus", Tags = new[] { "Shipping Service" })]
		public JsonResult <List<ShipmentStatus>> GetShipmentStatus(int empId, int shipmentId)
		{
			JsonResult <List<ShipmentStatus>> jsonResult = new JsonResult <List<ShipmentStatus>>();
			List<Model.Shipping.ShipmentStatus> shipmentstatus = null;
			try
			{
				Jalvavel.Rest.FeedbackMobile.Service.ShippingMobileService mserv = new Service.ShippingMobileService(this.AuthToken);
				// Unlike the shpId filter in the first action, shipmentId is a non-nullable int,
				// so the service always receives a value here.
				shipmentstatus = mserv.GetShipmentStatus(shipmentId);
				jsonResult.message = "";
				jsonResult.status = JsonResult <List<ShipmentStatus>>.Status.Success.ToString();
				jsonResult.data = shipmentstatus;
			}
			catch (SpFeedbackMobileBusinessException bizEx)
			{
				jsonResult.status = JsonResult <List<ShipmentStatus>>.Status.Fail.ToString();
				jsonResult.message = bizEx.Message;
				jsonResult.data = null;
			}
			catch (Exception ex)
			{
				// The log text includes both empId and shipmentId, so an unexpected failure can be
				// traced to the operator and the shipment in the request.
				ValvoNia.Base.Log.WriteLog(LogEventType.Error, "GetShipmentStatus error with params : empId " + empId + ",shipmentId :" + shipmentId + ex.Message, "", "");
				jsonResult.message = ex.Message;
				jsonResult.status = JsonResult <List<ShipmentStatus>>.Status.Error.ToString();
				jsonResult.data = null;
			}
			// As in the other actions, the caller must read status to tell Success, Fail and Error
			// apart, because data is null in both failure cases.
			return jsonResult;
		}
	}
}
