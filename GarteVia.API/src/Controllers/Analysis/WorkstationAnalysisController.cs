/*
 * Serves authorised HTTP endpoints under api/sp/backend/analysis/workstation that return
 * alarm-and-message summaries, grouped counts, time details and KPI figures for workstations. Each
 * endpoint works either per period, with an optional compare period, or per workstation, with an
 * optional compare workstation. Every action takes the same path: it refuses multipart content,
 * turns query or body values into one call on one of the two injected feedback services, and wraps
 * the result in an HTTP response. Alarm actions answer 404 when the service returns no items,
 * while the two KPI list actions return whatever the service gives with 200. Every exception,
 * including the multipart refusal, is handed to ExceptionContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using GarteVia.API.Controllers;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Analysis;
using ZalneBex.Analysis;
using ZalneBex.Enums;
using ZalneBex.Enums.Analysis;
using ZalneBex.Exceptions;
using Swashbuckle.Swagger.Annotations;

namespace GarteVia.API.Controllers.Analysis
{

    /// <summary>
    /// Attribute routing joins this prefix with each action's Route, so the first action answers
    /// GET api/sp/backend/analysis/workstation/alarms/summary/byperiod. Query-string values bind to
    /// action parameters by name, and a parameter falls back to its default when its value is
    /// absent.
    /// </summary>
    [RoutePrefix("api/sp/backend/analysis/workstation")]
    public class WorkstationAnalysisController : BackendApiController
    {
        private IDbParams dbParams;

        private IContributor contributor;

        /// <summary>
        /// Supplies every alarm-and-message result below; each alarm action makes exactly one call
        /// on it per request.
        /// </summary>
        private IFeedbackCslAlarmMessageService feedbackCslAlarmsMessagesService;

        /// <summary>
        /// Supplies the KPI lists and KPI data; only the four kpi routes use it.
        /// </summary>
        private IFeedbackCslKpiService feedbackCslKpiService;

        #region Constructors

        /// <summary>
        /// Keeps the injected dependencies in fields for the actions. Nothing is checked here, so a
        /// null service only shows up when an action calls it, as an exception that the action's
        /// catch hands to ExceptionContent.
        /// </summary>
        public WorkstationAnalysisController(IDbParams dbParams, IContributor contributor, IFeedbackCslAlarmMessageService feedbackCslAlarmMessagesService, IFeedbackCslKpiService feedbackCslKpiService) : base()
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.feedbackCslAlarmsMessagesService = feedbackCslAlarmMessagesService;
            this.feedbackCslKpiService = feedbackCslKpiService;
        }

        #endregion

        #region GET

        /// <summary>
        /// Returns alarms and messages summary for workstations
        /// </summary>
        /// <returns>Details of feedback received from equipment</returns>
        [Route("alarms/summary/byperiod")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<AlarmAndMessageSummaryDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetAlarmsAndMessagesSummary(int companyId = -1, int workstationId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int comparePeriodIndex = 0)
        {
            // Everything, including the media type check, runs inside the try, so any failure
            // becomes a response built by ExceptionContent instead of leaving the action.
            try
            {
                // IsMimeMultipartContent looks at the request's Content-Type, and a multipart body
                // is refused with 415. Because the throw is inside the try, the catch below also
                // receives this HttpResponseException, and the reply is whatever ExceptionContent
                // makes of it.
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IAlarmAndMessageSummaryDto> alarmsAndMessages = null;

                // ToAnalysisPeriod turns the period type, index and compare index into a sequence
                // of periods, which ToList materialises for the service. With no query values the
                // call is ToAnalysisPeriod(PeriodType.Hour, 0, 0), for companyId -1 and
                // workstationId -1. The service result is cast to
                // List<IAlarmAndMessageSummaryDto>. A result of any other type fails the cast with
                // InvalidCastException, which ends in the catch.
                alarmsAndMessages =(List<IAlarmAndMessageSummaryDto>)this.feedbackCslAlarmsMessagesService.GetAlarmAndMessageSummaries(companyId, workstationId, Jalvavel.Logic.Objects.Analysis.Helpers.PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex, comparePeriodIndex).ToList());

                // Both null and an empty list end as 404 with the NotFound code as text in the
                // body.
                if (alarmsAndMessages == null || alarmsAndMessages.Count() == 0)
                {
                    return this.Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }

                // Ok sends the list with status 200, serialised by the formatter that content
                // negotiation picks for the request.
                return this.Ok(alarmsAndMessages);
            } 
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns alarms and messages summary by workstation
        /// </summary>
        /// <returns>Details of feedback received from equipment</returns>
        [Route("alarms/summary/byworkstation")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<AlarmAndMessageSummaryDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetAlarmsAndMessagesSummaryByWorkstation(int companyId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int workstationId = -1, int compareWorkstationId = 0)
        {
            try
            {
                // The multipart check again comes before any service call, so a 415 case never
                // reaches the service.
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IAlarmAndMessageSummaryDto> alarmsAndMessages = null;

                // Unlike the by-period summary, this builds a single period with the two-argument
                // ToAnalysisPeriod and wraps it in a one-element list. The comparison comes from
                // compareWorkstationId instead of from a second period. The same cast to
                // List<IAlarmAndMessageSummaryDto> applies.
                alarmsAndMessages = (List<IAlarmAndMessageSummaryDto>) this.feedbackCslAlarmsMessagesService.GetAlarmAndMessageSummariesByWorkstation(companyId, new List<Jalvavel.Logic.Objects.Analysis.IAnalysisPeriod>() { Jalvavel.Logic.Objects.Analysis.Helpers.PeriodTypeHelper.ToAnalysisPeriod(periodType, periodIndex) }, workstationId, compareWorkstationId);

                if (alarmsAndMessages == null || alarmsAndMessages.Count() == 0)
                {
                    return this.Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }

                return this.Ok(alarmsAndMessages);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns alarms and messages summary grouped by type
        /// </summary>
        /// <returns>Details of feedback received from equipment</returns>
        [Route("alarms/countdetails/byperiod")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<GroupedAlarmAndMessageDetailsDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetAlarmsAndMessagesDetailsCountByPeriod(int companyId = -1, int workstationId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int comparePeriodIndex = 0)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IGroupedAlarmAndMessageDetailsDto> alarmsAndMessages = null;

                // Here the raw period type and indexes go straight to the service, which does its
                // own period handling. Its result is assigned to
                // List<IGroupedAlarmAndMessageDetailsDto> without a cast.
                alarmsAndMessages = this.feedbackCslAlarmsMessagesService.GetAlarmAndMessageDetailsCountByPeriod(companyId, workstationId, periodType, periodIndex, comparePeriodIndex);

                // Only Count is tested, so the service must return a list, possibly empty. An
                // empty list becomes 404 with the NotFound code as text, the same reply shape as
                // the summary actions.
                if (alarmsAndMessages.Count == 0)
                {
                    return this.Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }

                return this.Ok(alarmsAndMessages);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns alarms and messages summary by workstation grouped by type
        /// </summary>
        /// <returns>Details of feedback received from equipment</returns>
        [Route("alarms/countdetails/byworkstation")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<GroupedAlarmAndMessageDetailsDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetAlarmsAndMessagesDetailsCountByWorkstation(int companyId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int workstationId = -1, int compareWorkstationId = -1)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IGroupedAlarmAndMessageDetailsDto> alarmsAndMessages = null;

                // The service takes workstationId before the period values, which differs from the
                // order of this action's parameter list. Query binding is by name, so the order of
                // values in the URL does not matter. When the caller gives no compare station,
                // compareWorkstationId arrives as -1.
                alarmsAndMessages = this.feedbackCslAlarmsMessagesService.GetAlarmAndMessageDetailsCountByWorkstation(companyId, workstationId, periodType, periodIndex, compareWorkstationId);

                if (alarmsAndMessages.Count == 0)
                {
                    return this.Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }

                return this.Ok(alarmsAndMessages);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns alarms and messages summary grouped by time
        /// </summary>
        /// <returns>Details of feedback received from equipment</returns>
        [Route("alarms/timedetails/byperiod")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<GroupedAlarmAndMessageDetailsDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetAlarmsAndMessagesDetailsTimeByPeriod(int companyId = -1, int workstationId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int comparePeriodIndex = 0)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IGroupedAlarmAndMessageDetailsDto> alarmsAndMessages = null;

                // This is the time-grouped counterpart of the count-by-period call, with the same
                // argument order. Its result is returned as it comes, without regrouping here.
                alarmsAndMessages =
                     this.feedbackCslAlarmsMessagesService.GetAlarmAndMessageDetailsTimeByPeriod
                    
                    (companyId, workstationId, periodType, periodIndex, comparePeriodIndex);

                if (alarmsAndMessages.Count == 0)
                {
                    return this.Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }

                return this.Ok(alarmsAndMessages);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns alarms and messages summary of a specific workstation, grouped by time
        /// </summary>
        /// <returns>Details of feedback received from equipment</returns>
        [Route("alarms/timedetails/byworkstation")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<GroupedAlarmAndMessageDetailsDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetAlarmsAndMessagesDetailsTimeByWorkstation(int companyId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int workstationId = -1, int compareWorkstationId = -1)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IGroupedAlarmAndMessageDetailsDto> alarmsAndMessages = null;

                // Same contract as the time-by-period action, but the second dimension is a
                // compare workstation rather than a compare period. The argument order again puts
                // workstationId before the period values.
                alarmsAndMessages = this.feedbackCslAlarmsMessagesService.GetAlarmAndMessageDetailsTimeByWorkstation(companyId, workstationId, periodType, periodIndex, compareWorkstationId);

                if (alarmsAndMessages.Count == 0)
                {
                    return this.Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }

                return this.Ok(alarmsAndMessages);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns alarms and messages summary by period (including details of the compare period when needed)
        /// </summary>
        [Route("alarms/countdetails/fortype/byperiod")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<GroupedAlarmAndMessageDetailsDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetAlarmsAndMessagesDetailsCountForTypeByPeriod(int companyId = -1, int workstationId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int comparePeriodIndex = 0)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IGroupedAlarmAndMessageDetailsDto> alarmsAndMessages = null;

                // The fortype variant gets the same five values as the plain count-by-period call;
                // at this level it differs only in the service method chosen.
                alarmsAndMessages = this.feedbackCslAlarmsMessagesService.GetAlarmAndMessageDetailsCountForTypeByPeriod(companyId, workstationId, periodType, periodIndex, comparePeriodIndex);

                if (alarmsAndMessages.Count == 0)
                {
                    return this.Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }

                return this.Ok(alarmsAndMessages);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns alarms and messages summary by period (including details of the compare workstation when needed)
        /// </summary>
        [Route("alarms/countdetails/fortype/byworkstation")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<GroupedAlarmAndMessageDetailsDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetAlarmsAndMessagesDetailsCountForTypeByWorkstation(int companyId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int workstationId = -1, int compareWorkstationId = -1)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IGroupedAlarmAndMessageDetailsDto> alarmsAndMessages = null;

                // Mirrors the fortype by-period call, but passes compareWorkstationId in the last
                // position, where the by-period call passes comparePeriodIndex.
                alarmsAndMessages = this.feedbackCslAlarmsMessagesService.GetAlarmAndMessageDetailsCountForTypeByWorkstation(companyId, workstationId, periodType, periodIndex, compareWorkstationId);

                if (alarmsAndMessages.Count == 0)
                {
                    return this.Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }

                return this.Ok(alarmsAndMessages);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }


        /// <summary>
        /// Returns Kpi list by period, OEE includes A,P,Q components
        /// </summary>
        [Route("kpi/list/byperiod")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<KpiByPeriodDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetKpiListByPeriod(int companyId = -1, int workstationId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int comparePeriodIndex = 0)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IKpiByPeriodDto> kpis = null;

                // The KPI lists skip the empty check: a null or empty list is still sent with 200,
                // so a client must read an empty or null body as no data.
                kpis = this.feedbackCslKpiService.GetKpiListByPeriod(companyId, workstationId, periodType, periodIndex, comparePeriodIndex);

                return this.Ok(kpis);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns kpi list by workstation, OEE includes A,P,Q components
        /// </summary>
        [Route("kpi/list/byworkstation")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<KpiByWorkstationDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetKpiListByWorkstation(int companyId = -1, int workstationId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0, int compareWorkstationId = -1)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IKpiByWorkstationDto> kpis = null;

                // compareWorkstationId defaults to -1 here, and workstationId comes before the
                // period values, as in the other by-workstation service calls.
                kpis = this.feedbackCslKpiService.GetKpiListByWorkstation(companyId, workstationId, periodType, periodIndex, compareWorkstationId);

                return this.Ok(kpis);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns kpi data (current and comparison (when indicated)), for the indicated period
        /// </summary>
        [Route("kpi/data/byperiod")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<KpiResponseDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetKpiDataByPeriod([FromBody] KpiRequestDto kpiRequestDto)
        {
            try
            {
                // kpiRequestDto is already bound from the request body before this line runs, so
                // this check decides only the reply, not whether the body was read.
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                IKpiResponseDto kpi = null;

                // A request without ComparePeriod sends -1 as the compare index, which
                // ToAnalysisPeriod receives as its third argument. With ComparePeriod.PeriodIndex
                // 2 it receives 2. Key and Key.Period are read without checks, so the body must
                // carry both, or the resulting exception goes to the catch.
                int comparePeriodIndex = kpiRequestDto.Key.ComparePeriod != null ? kpiRequestDto.Key.ComparePeriod.PeriodIndex : -1;
                var periods = Jalvavel.Logic.Objects.Analysis.Helpers.PeriodTypeHelper.ToAnalysisPeriod(kpiRequestDto.Key.Period.PeriodType, kpiRequestDto.Key.Period.PeriodIndex, comparePeriodIndex).ToList();
                // A second element, when the helper returns one, is taken as the compare period,
                // and a one-element result leaves comparePeriod null. For example, periods [p, c]
                // gives comparePeriod c, while [p] gives null.
                var comparePeriod = periods.Count() > 1 ? periods[1] : null;

                // The whole periods list, compare period included, is passed, and comparePeriod is
                // also passed on its own. The company id is fixed at -1.
                kpi = this.feedbackCslKpiService.GetKpiDataByPeriod(kpiRequestDto.Key.Type, -1, kpiRequestDto.Key.ItemId, periods, comparePeriod);
                    
                // The result goes back with 200 even when it is null, unlike the by-workstation
                // data action, which turns null into 404.
                return this.Ok(kpi);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        /// <summary>
        /// Returns kpi data for the indicate workstation
        /// </summary>
        [Route("kpi/data/byworkstation")]
        [HttpPatch]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<KpiResponseDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetKpiDataByWorkstation([FromBody] KpiRequestDto kpiRequestDto)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                IKpiResponseDto kpi = null;

                // The workstation comparison uses Key.CompareItemId (none: -1, as the routes' compareWorkstationId), while the period and its
                // index come from Key.Period; the company id is -1 as in the by-period data call.
                kpi = this.feedbackCslKpiService.GetKpiDataByWorkstation(kpiRequestDto.Key.Type, -1, kpiRequestDto.Key.ItemId, kpiRequestDto.Key.Period.PeriodType, kpiRequestDto.Key.Period.PeriodIndex, kpiRequestDto.Key.CompareItemId ?? -1);

                // A null result is the only 404 case here. NotFound() sends 404 with no body,
                // unlike the alarm actions that put the NotFound code as text in the body.
                if (kpi == null)
                {
                    return NotFound();
                }

                return this.Ok(kpi);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }


        /// <summary>
        /// Returns alarms and messages details list, group by type
        /// </summary>
        /// <returns>Details of feedback received from equipment</returns>
        [Route("alarms/list")]
        [HttpGet]
        [Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<AlarmAndMessageDetailsItemDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.BadRequest)]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult GetAlarmsAndMessagesDetails(int companyId = -1, int workstationId = -1, PeriodType periodType = PeriodType.Hour, int periodIndex = 0)
        {
            try
            {
                if (this.Request.Content.IsMimeMultipartContent()) throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);

                List<IAlarmAndMessageItemDetailsDto> alarmsAndMessages = null;

                // This list call takes a single period and no comparison, so it passes neither a
                // compare index nor a compare workstation.
                alarmsAndMessages = this.feedbackCslAlarmsMessagesService.GetAlarmsAndMessageDetailsItem(companyId, workstationId, periodType, periodIndex);

                // Null or empty ends in a 404 without a body, through NotFound(), rather than the
                // Content-with-text reply the other alarm actions send.
                if (alarmsAndMessages == null || alarmsAndMessages.Count() == 0)
                {
                    return NotFound();
                }

                return this.Ok(alarmsAndMessages);
            }
            catch (Exception ex)
            {
                return this.ExceptionContent(ex);
            }
        }

        #endregion
    }
}
