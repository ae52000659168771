using GarteVia.API.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Documents;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace GarteVia.API.Controllers.Stock
{
    /// <summary>
    /// Every route below sits under this prefix. Renaming it changes the public URL of every
    /// endpoint in the controller.
    /// </summary>
    [RoutePrefix("api/sp/backend/stock")]
    public class PriceEnquiryController : BackendApiController
    {
        private IDbParams dbParams;
        private IPriceEnquiryService priceEnquiryService;
        private IContributor contributor;

        /// <summary>
        /// The contributor supplies Subject and Role for the debug log line each action writes. All
        /// data work goes through priceEnquiryService.
        /// </summary>
        public PriceEnquiryController(IDbParams dbParams, IContributor contributor, IPriceEnquiryService priceEnquiryService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.priceEnquiryService = priceEnquiryService;
        }

        #region Price Enquiry

        /// <summary>
        /// gibt eine Liste von Preisanfragen des Unternehmens zurück
        /// </summary>
        /// <param name="companyId">ID des ausstellenden Unternehmens</param>
        /// <param name="contractId">ID des Vertrags, auf den die Preisanfrage als Standard bezogen wird</param>
        /// <param name="projectId">ID des Projekts, auf den die Preisanfrage als Standard bezogen wird</param>
        /// <param name="priceEnquiryStatusFilter">Filter für den Status der Preisanfragedetails</param>
        /// <param name="priceEnquiryProductionChangeFilter">Filter für den Produktionsunterbrechungsstatus der Preisanfragedetails</param>
        /// <param name="priceEnquiryExpandMode">angibt, ob die Preisanfragedetails und die Antworten mit geladen werden sollen</param>
        /// <param name="priceEnquiryDetailExpandMode">angibt, ob die Antworten mit geladen werden sollen</param>
        /// <param name="priceResponseExpandMode">angibt, ob die Antworten mit geladen werden sollen</param>
        /// <returns>IHttpActionResult (List von PriceEnquiryDto)</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiries")]
        [HttpGet][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<PriceEnquiryDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetPriceEnquiries(int companyId = -1, int contractId = -1, int projectId = -1,
                PriceEnquiryStatusFilter priceEnquiryStatusFilter = PriceEnquiryStatusFilter.All,
                PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter = PriceEnquiryProductionChangeFilter.All,
                PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None,
                PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode = PriceEnquiryDetailExpandMode.None,
                PriceResponseExpandMode priceResponseExpandMode = PriceResponseExpandMode.None)
        {
            Log.WriteLog(LogEventType.Debug, $"GetAllPriceEnquiries für contractId: {companyId}, contractId: {contractId}, projectId: {projectId}, enquiryFilter: {priceEnquiryStatusFilter} by "
                    + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            var priceEnquiries = priceEnquiryService.GetPriceEnquiries(companyId, contractId, projectId, priceEnquiryStatusFilter,
                    priceEnquiryProductionChangeFilter, priceEnquiryExpandMode, priceEnquiryDetailExpandMode, priceResponseExpandMode);
            // A null result and an empty list both map to 404 with the NotFound code as plain
            // text. Clients cannot tell "no enquiries" from "nothing matched the filters".
            if ((priceEnquiries != null) && (priceEnquiries.Count > 0))
            {
                return Ok(priceEnquiries);
            }
            else
            {
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
        }
        /// <summary>
        /// Speichert die angegebene Liste von Preisanfragen und gibt die gespeicherten Preisanfragen als Result zurück
        /// </summary>
        /// <param name="priceEnquiries">Liste von geänderten Preisanfragen zur Speicherung</param>
        /// <param name="saveSuppliers">angibt, ob die Lieferanten der Anfrage gespeichert werden sollen</param>
        /// <returns>IHttpActionResult PriceEnquiryDto der gespeicherten Preisanfragen</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiries/save")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<PriceEnquiryDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult SavePriceEnquiriesWithSuppliers([FromBody] List<PriceEnquirySaveDto> priceEnquiries, bool saveSuppliers = false)
        {
            Log.WriteLog(LogEventType.Debug, $"Save von SavePriceEnquiries by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            try
            {
                // The controller always passes false as the second flag; only saveSuppliers comes
                // from the caller. A missing body stays null through the ?. conversion, so the
                // service decides what an absent list means.
                var priceEnquiry = priceEnquiryService.SavePriceEnquiriesWithSuppliers(priceEnquiries?.ToList<IPriceEnquirySaveDto>(), false, saveSuppliers);

                // Any save that yields no enquiries is reported as 404, not as a failed save.
                // Exceptions from the service, such as conflicts, all leave through the catch as
                // 500.
                if ((priceEnquiry != null) && (priceEnquiry.Count > 0))
                {
                    return Ok(priceEnquiry);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }
        /// <summary>
        /// Löscht die Preisanfragen mit der angegebenen PriceEnquiryId, sowie auch alle angelegten Preisanfragedetails aber auch die eventuell swchon angelegten Antworten des Unternehmens
        /// und gibt die Anzahl der gelöschten Preisanfragen als Result zurück
        /// </summary>
        /// <param name="priceEnquiryIds">zu löschende Preisanfragen-IDs</param>
        /// <returns>IHttpActionResult: die Anzahl der gelöschten Preisanfragen-IDs</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiries/delete")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, false, false, true)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(int))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult DeletePriceEnquiryByIds([FromBody] IEnumerable<int> priceEnquiryIds)
        {
            Log.WriteLog(LogEventType.Debug, $"Delete von DeletePriceEnquiry by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            try
            {
                // ToHashSet drops repeated IDs before the call. Sending [5, 5] asks for one
                // deletion, so the returned count can be lower than the number of IDs sent.
                var deletedPriceEnquiryAmount = priceEnquiryService.DeletePriceEnquiryByIds(priceEnquiryIds?.ToHashSet());

                // A count of zero means none of the IDs matched and gives 404. Partial success
                // returns 200 with the smaller count.
                if (deletedPriceEnquiryAmount > 0)
                {
                    return Ok(deletedPriceEnquiryAmount);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }
        /// <summary>
        /// gibt eine Liste von ausgwählten Preisanfragen als Results zurück
        /// </summary>
        /// <param name="priceEnquiryIds">Liste der Preisanfrage-IDs nach dem die Anfrage gefiltert werden soll</param>
        /// <param name="priceEnquiryExpandMode">angibt, ob die Preisanfragedetails und die Antworten mit geladen werden sollen</param>
        /// <param name="priceEnquiryDetailExpandMode">angibt, ob die Antworten mit geladen werden sollen</param>
        /// <param name="priceResponseExpandMode">angibt, ob die Antworten mit geladen werden sollen</param>
        /// <returns>IHttpActionResult PriceEnquiryDto</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiriesid")]
        [HttpPatch][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<PriceEnquiryDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetPriceEnquiryByIds([FromBody] List<int> priceEnquiryIds, 
                PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None,
                PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode = PriceEnquiryDetailExpandMode.None,
                PriceResponseExpandMode priceResponseExpandMode = PriceResponseExpandMode.None)
        {
            Log.WriteLog(LogEventType.Debug, $"GetPriceEnquiryByIds by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            // This read takes its ID list in the body, which is why it uses PATCH rather than GET.
            // Duplicate IDs are merged by ToHashSet and a null body stays null.
            var priceEnquiry = priceEnquiryService.GetPriceEnquiriesByIds(priceEnquiryIds?.ToHashSet(), priceEnquiryExpandMode,
                    priceEnquiryDetailExpandMode, priceResponseExpandMode);

            // Empty and null results both give 404. One or more found enquiries give 200 even if
            // some requested IDs were not found.
            if ((priceEnquiry != null) && (priceEnquiry.Any() == true))
            {
                return Ok(priceEnquiry);
            }
            else
            {
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
        }
        /// <summary>
        /// gibt eine Preisanfrage als Result zurück
        /// </summary>
        /// <param name="companyId">Unternehmens-ID</param>
        /// <param name="number">Preisanfragenummer nach dem die Anfrage gefiltert werden soll</param>
        /// <param name="priceEnquiryExpandMode">angibt, ob die Preisanfragedetails und die Antworten mit geladen werden sollen</param>
        /// <param name="priceEnquiryDetailExpandMode">angibt, ob die Antworten mit geladen werden sollen</param>
        /// <param name="priceResponseExpandMode">angibt, ob die Antworten mit geladen werden sollen</param>
        /// <returns>IHttpActionResult PriceEnquiryDto</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquirynumber")]
        [HttpGet][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(PriceEnquiryDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetPriceEnquiryByNumber(int companyId, string number, 
                PriceEnquiryExpandMode priceEnquiryExpandMode = PriceEnquiryExpandMode.None,
                PriceEnquiryDetailExpandMode priceEnquiryDetailExpandMode = PriceEnquiryDetailExpandMode.None,
                PriceResponseExpandMode priceResponseExpandMode = PriceResponseExpandMode.None)
        {
            Log.WriteLog(LogEventType.Debug, $"GetPriceEnquiryByNumber by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            // The lookup is scoped to companyId, so the same number under another company is not
            // returned.
            var priceEnquiry = priceEnquiryService.GetPriceEnquiryByNumber(companyId, number, priceEnquiryExpandMode,
                    priceEnquiryDetailExpandMode, priceResponseExpandMode);

            if (priceEnquiry != null)
            {
                return Ok(priceEnquiry);
            }
            else
            {
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
        }

        /// <summary>
        /// erstellt das Pdf einer Preisanfrage und gibt eine DownloadResult zurück
        /// </summary>
        /// <param name="priceEnquiryId">ID der gefragten Preisanfrage</param>
        /// <param name="languageNumber">Nummer der zu verwendende Sprache</param>
        /// <returns>DownloadResult mit dem Pdf der Preisanfrage</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiry/export")]
        [HttpGet][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(DocumentDownloadResult))]
        [SwaggerResponse(HttpStatusCode.NoContent, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult ExportPriceEnquiryData(int priceEnquiryId, int languageNumber)
        {
            Log.WriteLog(LogEventType.Debug, $"ExportPriceEnquiryData für priceEnquiryId: {priceEnquiryId}, languageNumber: {languageNumber} by {contributor.Subject} ({contributor.Role})", GetType().Name);
            try
            {
                // Both parts of the tuple must be non-null to produce a download. A stream without
                // a file name, or the reverse, gives 204.
                var (exportWordStream, downloadFileName) = priceEnquiryService.ExportPriceEnquiry(priceEnquiryId, languageNumber);
                if ((exportWordStream != null) && (downloadFileName != null))
                {
                    // The content is copied via ToArray into a fresh MemoryStream. The download
                    // starts at the first byte whatever position the service's stream was left at.
                    return new DocumentDownloadResult(new MemoryStream(exportWordStream.ToArray()), Request, downloadFileName);
                }
                else
                {
                    // An export that produces nothing is 204 with an empty body, not 404 as in the
                    // lookups above.
                    return Content(HttpStatusCode.NoContent, "");
                }
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }
        /// <summary>
        /// setzt den Status der Preisanfragen
        /// </summary>
        /// <param name="priceEnquiryIds">Liste der Preisanfragen-IDs nach dem die Anfragen gefiltert werden sollen</param>
        /// <param name="priceEnquiryStatus">Preisabfragestatus</param>
        /// <returns>IHttpActionResult list of PriceEnquiryDto</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiry/updatestatus")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, false, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<PriceEnquiryDto>))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult UpdatePriceEnquiryStatus([FromBody] List<int> priceEnquiryIds, 
                PriceEnquiryStatusValue priceEnquiryStatus)
        {
            Log.WriteLog(LogEventType.Debug, $"UpdatePriceEnquiryStatus by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            // Starts as null so the value is defined after the try block.
            List<IPriceEnquiryDto> priceEnquiry = null;

            try
            {
                // Duplicate IDs are merged before the status is set, so each enquiry is updated
                // once per call.
                priceEnquiry = priceEnquiryService.UpdatePriceEnquiryStatus(priceEnquiryIds?.ToHashSet(), priceEnquiryStatus);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }

            // There is no not-found branch here. Whatever the service returns, including null or
            // an empty list, is sent back with 200.
            return Ok(priceEnquiry);
        }

        /// <summary>
        /// Kopiert die angegebene Preisanfrage, speichert diese in der Datenbank unter einer neuen Nummer und gibt die gespeicherte Preisanfrage als Result zurück
        /// </summary>
        /// <param name="id">zu kopierenden Preisanfrage ID</param>
        /// <param name="newNumber">optional angegebene neue Nummer. Wird sie nicht mitgegeben, wird die Nummer der zu kopierenden Angebotsanfrage als Nummer genommen.</param>
        /// <param name="supplierIds">optional angegebene Liste von gewünschten Lieferanten-IDs - sollen im kopierten Angebot Lieferanten gesetzt werden?
        /// Wenn hier eine Liste und in der ersten Antwort des Angebotes eine vom Inhalt abweichende Anzahl an Lieferanten-IDs stehen, wird es einen Fehler geben.
        /// Wenn eine leere Liste angegeben wird, werden alle Lieferanten-IDs aus der ersten Antwort entfernt.</param>
        /// <returns>IHttpActionResult PriceEnquiryDto</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiry/duplicate")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(PriceEnquiryDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        public IHttpActionResult DuplicatePriceEnquiry(int id, string newNumber = null, [FromUri] List<int> supplierIds = null)
        {
            // Only the ID and new number are logged; the supplier list is not.
            Log.WriteLog(LogEventType.Debug, $"DuplicatePriceEnquiry für Id: {id}, newNumber: {newNumber} by {contributor.Subject} ({contributor.Role})", GetType().Name);

            try
            {
                // Null and empty supplier lists are passed on as different values. Null becomes
                // null and means "not given"; an empty list becomes an empty set, which the
                // service treats as "remove all supplier IDs from the first answer". A list whose
                // count differs from the first answer's suppliers makes the service fail, which
                // surfaces as 500.
                var duplicatedPriceEnquiry = priceEnquiryService.DuplicatePriceEnquiry(id, newNumber, supplierIds?.ToHashSet());
                // A null copy, for example when the source ID does not exist, gives 404.
                if (duplicatedPriceEnquiry != null)
                {
                    return Ok(duplicatedPriceEnquiry);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        #region UC-DORREVIK-014 - Preisanfrage erfassen

        /// <summary>
        /// gibt eine zu bearbeitende Produktionsunterbrechung als Detail der Preisanfragen und deren Preisanfragedetails zurück
        /// </summary>
        /// <param name="penId">ID der PriceEnquiry, zu der die Details gewünscht sind</param>
        /// <param name="pendId">ID des PriceEnquiryDetail, zu der die Preisanfrage gewünscht ist</param>
        /// <returns>IHttpActionResult PriceEnquiryToProcessProductionChangeDto</returns>
        /// <remarks>UC-DORREVIK-014</remarks>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiry/gettoprocessproductionchange")]
        [HttpGet][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(PriceEnquiryToProcessProductionChangeDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult GetPriceEnquiryDetailToProcessProductionChange(int? penId = null, int? pendId = null)
        {
            // Either penId or pendId may be left out. Both are optional and passed on as null.
            Log.WriteLog(LogEventType.Debug, $"GetPriceEnquiryDetailToProcessProductionChange für penId: {penId}, pendId: {pendId} by {contributor.Subject} ({contributor.Role})", GetType().Name);

            try
            {
                // The service returns a tuple; see the check below for which part is used.
                var result = priceEnquiryService.GetPriceEnquiryDetailToProcessProductionChange(penId, pendId);

                // Only Item1 of the service tuple is read or returned. A null Item1, null Details
                // or empty Details all give 404. A null tuple result would throw and leave as a
                // 500 through the catch.
                if (((result.Item1?.Details == null) ||
                        (result.Item1?.Details.Any() == false)))
                {
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }
                else
                {
                    return Ok(result.Item1);
                }
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }
        /// <summary>
        /// aktualisiert die Signalwerte für Umstellungen über die Produktionsunterbrechung
        /// </summary>
        /// <param name="penId">ID der PriceEnquiry, zu der die Details gewünscht sind. nur beim Prozess aller PriceEnquiryDetails mitgeben</param>
        /// <param name="pendId">ID des PriceEnquiryDetail, zu der die Preisanfrage gewünscht ist</param>
        /// <param name="pendToProcessList">Liste mit Produktionsumstellungsdtaen zum abarbeiten</param>
        /// <returns>IHttpActionResult bool</returns>
        /// <remarks>UC-DORREVIK-014</remarks>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiry/processproductionchange")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, false, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(bool))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult ProcessProductionChangeForPriceEnquiry([FromBody] List<ProcessProductionChangeDto> pendToProcessList, int? penId = null, int? pendId = null)
        {
            Log.WriteLog(LogEventType.Debug, $"ProcessProductionChangeForPriceEnquiry für penId: {penId}, pendId: {pendId} by {contributor.Subject} ({contributor.Role})", GetType().Name);

            try
            {
                // penId is meant to be given only when all details of the enquiry are processed.
                // pendId targets a single detail. A null list body is passed on unchanged.
                priceEnquiryService.ProcessProductionChangeForPriceEnquiry(penId, pendId, 
                        pendToProcessList?.ToList<IProcessProductionChangeDto>());
                // Success is always reported as true. Any failure inside the service arrives as an
                // exception and becomes 500 instead of false.
                return Ok(true);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        #endregion UC-DORREVIK-014

        #endregion Price Enquiry

        #region Price Enquiry Detail

        /// <summary>
        /// erstellt eine oder mehrere Preisanfragedetails anhand einer gegebenen Anfragepositions-Dto und PriceEnquiryId und gibt die Anfragepositions-DTO als Result zurück.
        /// Wichtig: es ist dazu nicht notwendig die zugehörigen BedarfsIds wenn das StructureId von der Anfrage aus genutzt wird.
        /// Die Datenbankobjekte werden beim Speichern enstsprechend angelegt
        /// </summary>
        /// <param name="saveDto">Preisanfrage mit geänderten Preisanfragedetails zur Speicherung</param>
        /// <param name="saveSuppliers">angibt, ob die Lieferanten der Anfrage gespeichert werden sollen</param>
        /// <returns>IHttpActionResult Preisanfragedetails-DTOs</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiries/savepriceenquiryanddetails")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(PriceEnquiryDto))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult SavePriceEnquiryAndDetails([FromBody] PriceEnquiryAndDetailsSaveDto saveDto, bool saveSuppliers = false)
        {
            Log.WriteLog(LogEventType.Debug, $"Save von SavePriceEnquiryAndDetails by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            try
            {
                // The controller always passes false as the second flag here too; only
                // saveSuppliers is caller-controlled. A null saved result gives 404.
                var priceEnquiry = priceEnquiryService.SavePriceEnquiryAndDetails(saveDto, false, saveSuppliers);

                if (priceEnquiry != null)
                {
                    return Ok(priceEnquiry);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }
        /// <summary>
        /// Speichert die angegebene Liste von Preisanfragedetails und gibt die gespeicherten Preisanfragedetails als Result zurück
        /// </summary>
        /// <param name="details">Liste von geänderten Preisanfragedetails zur Speicherung</param>
        /// <param name="deleteNotInList">angeben, ob nicht in der Liste angebene PriceEnquiryDetails, die zu den beiden angegebenen Filtern passen, gelöscht werden sollen</param>
        /// <param name="priceEnquiryToEmptyIdList">angegeben, ob in den Anfragen die angegebene POSID zu leeren ist</param>
        /// <returns>IHttpActionResult Preisanfragedetails-DTOs</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquirydetails/save")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<PriceEnquiryDetailDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult SavePriceEnquiryDetails([FromBody] List<PriceEnquiryDetailSaveDto> details, bool deleteNotInList, [FromUri] List<int> priceEnquiryToEmptyIdList = null)
        {
            Log.WriteLog(LogEventType.Debug, $"Save von SavePriceEnquiryDetails by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            try
            {
                // A null priceEnquiryToEmptyIdList stays null, and duplicate IDs in it are merged.
                // With deleteNotInList set, details that match the filters but are absent from the
                // list are removed by the service.
                var priceEnquiryDetails = priceEnquiryService.SavePriceEnquiryDetails(details?.ToList<IPriceEnquiryDetailSaveDto>(), deleteNotInList, priceEnquiryToEmptyIdList?.ToHashSet());

                // An empty but non-null result still returns 200. Only null gives 404.
                if (priceEnquiryDetails != null)
                {
                    return Ok(priceEnquiryDetails);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Importiert die angegebenen PurchaseRequestDetails direkt in die angegebene PriceEnquiry als PriceEnquiryDetails.
        /// Es wird nichts gespeichert.
        /// </summary>
        /// <param name="priceEnquiryId">PriceEnquiryId in die importiert werden soll</param>
        /// <param name="purchaseRequestDetailIds">Liste von PurchaseRequestDetail-Ids, die importiert werden sollen</param>
        /// <param name="employeeId">EmployeeId des Nutzers, der den Import ausführt</param>
        /// <returns>IHttpActionResult von ImportPriceEnquiryDetailsResponse</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquirydetails/frompr")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(ImportPriceEnquiryDetailsResponse))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult ImportPriceEnquiryDetailsFromPurchaseRequestDetails(int priceEnquiryId, [FromBody] IEnumerable<int> purchaseRequestDetailIds, int? employeeId = null)
        {
            // employeeId is optional and logged as empty when missing.
            Log.WriteLog(LogEventType.Debug, $"Save von ImportPriceEnquiryDetailsFromPurchaseRequestDetails (priceEnquiryId: {priceEnquiryId}, employeeId: {employeeId}) by {contributor.Subject} ({contributor.Role})", GetType().Name);
            try
            {
                // Nothing is stored by this import; the result only shows the details as they
                // would be added. Duplicate request-detail IDs are merged before the call.
                var result = priceEnquiryService.ImportPriceEnquiryDetailsFromPurchaseRequestDetails(priceEnquiryId, employeeId,
                        purchaseRequestDetailIds?.ToHashSet());

                if (result != null)
                {
                    return Ok(result);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        #endregion Price Enquiry Detail

        #region Preisanfragenlieferanten

        /// <summary>
        /// gibt ne Liste von Preisanfragelieferanten als Result zurück
        /// </summary>
        /// <param name="companyId">Unternehmensid</param>
        /// <param name="priceEnquiryId">Preisanfrage ID nach dem die Lieferanten gefiltert werden sollen</param>
        /// <returns>IHttpActionResult List PriceEnquirySupplierDto</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquirysuppliers/all")]
        [HttpGet][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<PriceEnquirySupplierDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetAllSuppliersForPriceEnquiry(int companyId, int priceEnquiryId)
        {
            // Both IDs are required query values, with no defaults as in the enquiry list.
            Log.WriteLog(LogEventType.Debug, $"GetAllSupplierForPriceEnquiry für  Unternehmen: {companyId}, Preisanfrage-Id: {priceEnquiryId} by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            var priceEnquiry = priceEnquiryService.GetAllSuppliersForPriceEnquiry(companyId, priceEnquiryId);

            // An enquiry with no suppliers gives 404, not an empty list.
            if ((priceEnquiry != null) && (priceEnquiry.Count > 0))
            {
                return Ok(priceEnquiry);
            }
            else
            {
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
        }

        /// <summary>
        /// gibt ne Liste von Preisanfragelieferanten als Result zurück
        /// </summary>
        /// <param name="priceEnquiryIds">Liste der Preisanfrage-IDs nach dem die Lieferanten gefiltert werden sollen</param>
        /// <param name="withSupplierName">Ob der Name des Lieferanten mitgeladen werden möchte</param>
        /// <returns>IHttpActionResult List PriceEnquirySupplierDto</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceenquiries/suppliers")]
        [HttpPatch][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, true, false, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<PriceEnquirySupplierDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        public IHttpActionResult GetSuppliersForPriceEnquiries([FromBody] IEnumerable<int> priceEnquiryIds, bool withSupplierName)
        {
            // PATCH is used because the enquiry IDs come in the body of this read.
            Log.WriteLog(LogEventType.Debug, $"GetAllSupplierForPriceEnquiry für die Preisanfragen" +
                $" by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);
            // Repeated enquiry IDs are merged before the service call. A null body stays null.
            var priceEnquirySuppliers = priceEnquiryService.GetSuppliersForPriceEnquiries(priceEnquiryIds?.ToHashSet(), withSupplierName);

            if ((priceEnquirySuppliers != null) && (priceEnquirySuppliers.Count > 0))
            {
                return Ok(priceEnquirySuppliers);
            }
            else
            {
                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
        }

        #endregion Preisanfragenlieferanten

        #region Price Response

        /// <summary>
        /// Speichert die angegebene Liste von Preisantworten und gibt die gespeicherte Preisantwortdetails als Result zurück
        /// </summary>
        /// <param name="responses">Liste von geänderten Preisantwortdetails zur Speicherung</param>
        /// <param name="allowDelete">gibt an, ob Antworten evtl. gelöscht werden dürfen</param>
        /// <returns>IHttpActionResult Preisantwortdetails-Dto</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceresponses/save")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceResponse, false, true, true, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(IEnumerable<PriceResponseDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult SavePriceResponsesForEnquiry([FromBody] List<PriceResponseDto> responses, bool allowDelete = true)
        {
            // This is the only action that writes its log line inside the try block.
            try
            {
                Log.WriteLog(LogEventType.Debug, $"Save von SavePriceResponses by " + contributor.Subject + " (" + contributor.Role + ")", GetType().Name);

                // allowDelete defaults to true, so omitting it lets the service delete answers.
                // Pass false to only add or update.
                var priceResponses = priceEnquiryService.SavePriceResponsesForEnquiry(responses?.ToList<IPriceResponseDto>(), allowDelete);

                // An empty non-null list still returns 200. Only null gives 404.
                if (priceResponses != null)
                {
                    return Ok(priceResponses);
                }
                else
                {
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
                }
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }
        /// <summary>
        /// importiert eine Excel zu PriceResponses und gibt die gespeicherte Antwortdetails als PriceResponseImportResultDto
        /// </summary>
        /// <param name="priceEnquiryId">ID der gefragten Preisanfrage</param>
        /// <param name="supplierId">ID des gefragten Lieferanten</param>
        /// <param name="languageNumber">Nummer des gefragten Exportlayouts</param>
        /// <param name="displayUnitSystem">id des anzuzeigenden Einheiten - Systems</param>
        /// <remarks>file muss in content mitgegeben werden</remarks>
        /// <returns>IHttpActionResult PriceResponseImportResultDto</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceresponses/import")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceResponse, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(List<PriceResponseImportResultDto>))]
        [SwaggerResponse(HttpStatusCode.NoContent, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.UnsupportedMediaType)]
        public IHttpActionResult ImportPriceResponses(int priceEnquiryId, int supplierId, int languageNumber, Unite displayUnitSystem)
        {
            // displayUnitSystem selects the unit system for the imported values. languageNumber
            // selects the export layout the spreadsheet is read against.
            Log.WriteLog(LogEventType.Debug, $"ImportPriceResponses für priceEnquiryId: {priceEnquiryId}, supplierId: {supplierId}, languageNumber: {languageNumber} by {contributor.Subject} ({contributor.Role})", GetType().Name);

            try
            {
                // The file name and stream come from the request content, not from parameters. A
                // missing or unreadable file raises here and is returned as 500 by the catch.
                var (fileName, stream) = GetFileFromRequestContent();
                var list = priceEnquiryService.ImportPriceResponses(priceEnquiryId, supplierId, fileName, stream, languageNumber, displayUnitSystem);
                // Whatever the import returns is sent with 200, including an empty list.
                return Ok(list);
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Erstellt Aufträge aus den übergebenen Preisanfragen-Lieferanten basierend auf den jeweils ausgewählten Preisantworten
        /// </summary>
        /// <param name="priceEnquirySupplierList">Preisanfrag-Lieferanten-Liste, aus denen Aufträge erstellt werden sollen</param>
        /// <returns>IHttpActionResult</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceresponses/createorder")]
        [HttpPost][Authorize]
        [ContributorAuthorize(ModuleFunctionKeys.PriceEnquiries, false, true, false, false)]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.NoContent, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        [SwaggerResponse(HttpStatusCode.Conflict, Type = typeof(ErrorResponse))]
        public IHttpActionResult CreateOrdersFromPriceResponses([FromBody] List<PriceEnquirySupplierDto> priceEnquirySupplierList)
        {
            Log.WriteLog(LogEventType.Debug, $"CreateOrdersFromPriceResponses für by {contributor.Subject} ({contributor.Role})", GetType().Name);

            try
            {
                // The whole list is handed over in one call. The service chooses the selected
                // answers per supplier, and a failure for any entry ends the request as 500.
                priceEnquiryService.CreateOrdersFromPriceResponses(priceEnquirySupplierList?.ToList<IPriceEnquirySupplierDto>());
                // The body is the fixed text "created" and carries no order data. Callers must
                // reload to see the new orders.
                return Ok("created");
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }
        /// <summary>
        /// aktualisiert die Signalwerte der selektierten Preisdetails
        /// </summary>
        /// <param name="priceResponseAutoSelection">Dto mit den Daten für die automatische Preisdetails-Auswahl</param>
        /// <returns>IHttpActionResult bool</returns>
        /// <GroupedApiResponse tags="Stock" />
        [Route("priceresponses/autoselect")]
        [ContributorAuthorize(ModuleFunctionKeys.PriceResponse, false, false, true, false)]
        [HttpPost][Authorize]
        [SwaggerResponse(HttpStatusCode.OK, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.NoContent, Type = typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, Type = typeof(ErrorResponse))]
        public IHttpActionResult AutoSelectPriceResponses([FromBody] PriceResponseAutoSelectionDto priceResponseAutoSelection)
        {
            Log.WriteLog(LogEventType.Debug, $"AutoSelectPriceResponses für by {contributor.Subject} ({contributor.Role})", GetType().Name);

            try
            {
                // The service updates which answers are selected. No selection result is returned
                // to the caller.
                priceEnquiryService.AutoSelectPriceResponses(priceResponseAutoSelection);
                // The fixed text is returned on every successful run, including runs where nothing
                // changed.
                return Ok("SelectedPriceResponses updated");
            }
            catch (Exception e)
            {
                return ExceptionContent(e, HttpStatusCode.InternalServerError);
            }
        }

        #endregion Price Response
    }
}
