/*
 * Each action writes one trace log line naming the caller's Subject and Role, passes its query or
 * body values to IBaseInfoService, and turns the result into an HTTP reply. A list result answers
 * 200 when it holds at least one item and 404 when it is null or empty. Delete actions answer with
 * the int the service returns. Only GetCompanies reads dbParams, using it to stand in for a
 * missing user filter. SaveStorages and HasToolingForMachining never answer 404, and GetWeekInfos
 * also catches service exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;
using ValvoNia.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Exceptions;
using Swashbuckle.Swagger.Annotations;

namespace GarteVia.API.Controllers
{
    /// <summary>
    /// Serves the shared reference data under one route prefix. Every action carries Authorize, so
    /// only signed-in callers reach it. The read actions answer 404 with the ErrorCode.NotFound name
    /// when nothing comes back. The save and delete actions turn any exception into a 500 through
    /// ExceptionContent.
    /// </summary>
    [RoutePrefix("api/sp/backend/baseinfos")]
    public class BaseInfosController : BackendApiController
    {
        /// <summary>
        /// Read only by GetCompanies, which takes its UserId as the fallback user when neither
        /// userId nor employeeId is positive.
        /// </summary>
        IDbParams dbParams;
        /// <summary>
        /// Used only to put the caller's Subject and Role into each trace log line; no action
        /// filters data or checks access with it.
        /// </summary>
        IContributor contributor;
        /// <summary>
        /// Backing service for every action. All reads, saves and deletes go through it, and the
        /// controller adds only logging and mapping to HTTP status codes.
        /// </summary>
        IBaseInfoService baseInfoService;

        /// <summary>
        /// Stores the three dependencies; the service arrives as baseService and is kept in
        /// baseInfoService. There is no null check, so a null argument only shows up as a
        /// NullReferenceException when an action first uses that field.
        /// </summary>
        public BaseInfosController(IDbParams dbParams, IContributor contributor, IBaseInfoService baseService)
        {
            this.dbParams = dbParams;
            this.contributor = contributor;
            this.baseInfoService = baseService;
        }

        #region Company
        /// <summary>
        /// Picks one lookup from two optional filters, where any value of zero or less counts as
        /// absent. userId wins when both are positive: userId=3 with employeeId=5 gives the user's
        /// companies. userId=-1 with employeeId=5 runs the employee lookup instead.
        /// </summary>
        [Route("companies"), HttpGet, Authorize]
        [SwaggerResponse( HttpStatusCode.OK, null, typeof(IEnumerable<CompanyDto>) )]
        [SwaggerResponse( HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetCompanies(int userId = -1, int employeeId = -1)
        {
            // Logged before any argument is examined, so the trace line appears even for calls
            // that end in 404.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetCompanies called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            List<ICompanyDto> companies;

            // Runs only when both filters are absent. A single positive employeeId skips it, so
            // the session user never replaces an explicit employee lookup.
            if (userId <= 0 && employeeId <= 0)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetCompanies called WITHOUT arguments, using UserId '{dbParams.UserId}'", this.GetType().Name);
                // Overwrites the parameter itself, so the branch below treats the session user id
                // as if the caller had passed it.
                userId = dbParams.UserId;
            }

            // If dbParams.UserId is itself zero or negative, neither branch matches. companies
            // stays null and the call ends in 404 without reaching the service.
            if (userId > 0)
            { companies = baseInfoService.GetUserCompanies(userId); }
            else if (employeeId > 0)
            { companies = baseInfoService.GetEmployeeCompanies(employeeId); }
            else
            { companies = null; }

            // Tests for null before Count, so a null result and an empty list both fall through to
            // the same 404 reply.
            if (companies != null && companies.Count > 0)
            { return Ok(companies); }

            // The 404 body is the name of the ErrorCode.NotFound value as a plain string, not an
            // ErrorResponse. Clients that check the status code depend on this shape.
            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        #endregion

        #region Contacts
        /// <summary>
        /// supplierId defaults to -1 and is forwarded unchanged, so the service alone decides what
        /// an absent supplier means.
        /// </summary>
        [Route("contacts"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<ContactDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetContacts(int supplierId = -1)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetContacts called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            List<IContactDto> contacts = null;

            // There is no try here or in the other plain read actions. A service exception
            // therefore leaves the action without passing through ExceptionContent.
            var loadedContacts = baseInfoService.GetContacts(supplierId);

            // Copies the service result into a List so Count can be tested. A null result stays
            // null and leads to 404.
            contacts = (loadedContacts != null) ? loadedContacts.ToList() : null;

            if (contacts != null && contacts.Count > 0)
            { return Ok(contacts); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        #endregion

        #region Profiles
        /// <summary>
        /// Takes no filter and returns the whole profile set that GetProfiles yields, copied to a
        /// List first.
        /// </summary>
        [Route("profiles"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<ProfileDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetProfiles()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetProfiles called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            List<IProfileDto> profiles = null;

            var loadedProfiles = baseInfoService.GetProfiles();

            profiles = (loadedProfiles != null) ? loadedProfiles.ToList() : null;

            if (profiles != null && profiles.Count > 0)
            { return Ok(profiles); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Same flow as GetProfiles but backed by GetProfilesOfDefaultStockUnit. Its route is a
        /// separate sub-path of profiles, so it is reached only through that path.
        /// </summary>
        [Route("profiles/defaultstockunit"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<ProfileDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetProfilesOfDefaultStockUnit()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetProfilesOfDefaultStockUnit called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            List<IProfileDto> profiles = null;

            var loadedProfiles = baseInfoService.GetProfilesOfDefaultStockUnit();

            profiles = (loadedProfiles != null) ? loadedProfiles.ToList() : null;

            if (profiles != null && profiles.Count > 0)
            { return Ok(profiles); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// unitId has no default value, so a request without it doesn't bind to this action. The
        /// service result is tested with Count directly, without copying it to a new List.
        /// </summary>
        [Route("profiles/forunit"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<ProfileDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetProfilesForUnit(int unitId)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetProfilesForUnit called perCompany Id: '{unitId}' by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            var profiles = baseInfoService.GetProfilesForUnit(unitId);

            if (profiles != null && profiles.Count > 0)
            { return Ok(profiles); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        #endregion

        #region Material

        /// <summary>
        /// Both arguments have defaults, MaterialExpandMode.None and -1, so a bare GET is valid.
        /// They are forwarded unchanged, and the service result is checked with Count without a
        /// copy.
        /// </summary>
        [Route("materials"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<MaterialDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetMaterials(MaterialExpandMode materialExpandMode = MaterialExpandMode.None, int companyId = -1)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetMaterials materialExpandMode '{materialExpandMode}', for company id '{companyId}' called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            var materials = baseInfoService.GetMaterials(materialExpandMode, companyId);

            if (materials != null && materials.Count > 0)
            { return Ok(materials); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// A save whose service result is null or empty answers 404, not 200 with an empty list.
        /// Callers can't tell "saved nothing" from "nothing found" by status alone.
        /// </summary>
        [Route("materials/save"), HttpPost, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<MaterialDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveMaterials([FromBody] List<MaterialSaveDto> materialToSaveList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.SaveMaterials called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                List<IMaterialDto> savedMaterials = null;

                // ToList<IMaterialSaveDto> builds a new list typed to the interface the service
                // takes. A missing body binds to null, and ?. passes that null straight to the
                // service.
                savedMaterials = baseInfoService.SaveMaterials(materialToSaveList?.ToList<IMaterialSaveDto>());

                if (savedMaterials != null && savedMaterials.Count > 0)
                { return Ok(savedMaterials); }

                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Shares the materials route with GetMaterials and is picked by the DELETE verb. The ids
        /// come from the request body, and the 200 body is the service's count, which can be zero.
        /// </summary>
        [Route("materials"), HttpDelete, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(Int32))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteMaterials([FromBody] List<int> materialIdToDeleteList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.DeleteMaterials called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                // ToHashSet drops repeated ids, so [4, 4, 9] reaches the service as {4, 9}. A null
                // body stays null through ?..
                int nbDeletedLine = baseInfoService.DeleteMaterials(materialIdToDeleteList?.ToHashSet());

                return Ok(nbDeletedLine);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Material type

        /// <summary>
        /// Same flow as GetMaterials. The defaults MaterialTypeExpandMode.None and -1 are
        /// forwarded, and a null or empty result gives 404.
        /// </summary>
        [Route("materialtypes"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<MaterialTypeDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetMaterialTypes(MaterialTypeExpandMode materialTypeExpandMode = MaterialTypeExpandMode.None, int companyId = -1)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetMaterialTypes called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            var materialTypes = baseInfoService.GetMaterialTypes(materialTypeExpandMode, companyId);

            if (materialTypes != null && materialTypes.Count > 0)
            { return Ok(materialTypes); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Same contract as SaveMaterials: the body list is retyped to IMaterialTypeSaveDto, and an
        /// empty or null service result answers 404.
        /// </summary>
        [Route("materialtypes/save"), HttpPost, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<MaterialTypeDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveMaterialTypes([FromBody] List<MaterialTypeSaveDto> materialTypeToSaveList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.SaveMaterialTypes called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                List<IMaterialTypeDto> savedMaterialTypes = null;

                savedMaterialTypes = baseInfoService.SaveMaterialTypes(materialTypeToSaveList?.ToList<IMaterialTypeSaveDto>());

                if (savedMaterialTypes != null && savedMaterialTypes.Count > 0)
                { return Ok(savedMaterialTypes); }

                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Shares the materialtypes path with GetMaterialTypes and is told apart by DELETE. Body
        /// ids are deduplicated before the call, and the service's count is returned even when it
        /// is zero.
        /// </summary>
        [Route("materialtypes"), HttpDelete, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(Int32))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteMaterialTypes([FromBody] List<int> materialTypeIdToDeleteList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.DeleteMaterialTypes called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                int nbDeletedLine = baseInfoService.DeleteMaterialTypes(materialTypeIdToDeleteList?.ToHashSet());

                return Ok(nbDeletedLine);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Materialcode
        /// <summary>
        /// companyId defaults to -1 and goes to GetMaterialCodeByCompanyId unchanged. Unlike
        /// materials and material types, this route takes no expand mode.
        /// </summary>
        [Route("materialcodes"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<MaterialCodeDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetMaterialCodes(int companyId = -1)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetMaterialCodes for company id '{companyId}' called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            var materialCodes = baseInfoService.GetMaterialCodeByCompanyId(companyId);

            if (materialCodes != null && materialCodes.Count > 0)
            { return Ok(materialCodes); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        #endregion

        #region Location
        /// <summary>
        /// Takes three optional filters, each -1 when absent. Only storageId is reshaped, because
        /// the service takes a set of storage ids rather than a single one.
        /// </summary>
        [Route("locations"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<LocationDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetLocations(int companyId = -1, int storageId = -1, int locationId = -1)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetLocations called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            List<ILocationDto> locations = null;
            HashSet<int> storageIds = null;
            // storageId=7 sends {7}. storageId=0 or -1 sends null rather than an empty set.
            // companyId and locationId pass through with no such check.
            if (storageId > 0)
            { storageIds = new HashSet<int>() {storageId}; }

            var loadedLocations = baseInfoService.GetLocations(companyId, storageIds, locationId);

            locations = (loadedLocations != null) ? loadedLocations.ToList() : null;

            if (locations != null && locations.Count > 0)
            { return Ok(locations); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// companyId has no default, so it must be in the query. The result is a list and is sent
        /// whole, so more than one location can come back.
        /// </summary>
        [Route("defaultlocation"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<LocationDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetDefaultLocationForCompany(int companyId)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetDefaultLocationForCompany called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            List<ILocationDto> locations = null;

            var loadedLocations = baseInfoService.GetDefaultLocationForCompany(companyId);

            locations = (loadedLocations != null) ? loadedLocations.ToList() : null;

            if (locations != null && locations.Count > 0)
            { return Ok(locations); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Sits among the location actions but deletes storages. It shares the storages path with
        /// GetStorages and is selected by DELETE.
        /// </summary>
        [Route("storages"), HttpDelete, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(Int32))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteStorages([FromBody] List<int> storageIdToDeleteList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.DeleteStorages called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                int nbDeletedLine = baseInfoService.DeleteStorages(storageIdToDeleteList?.ToHashSet());

                return Ok(nbDeletedLine);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// DELETE on the locations path, while GET on the same path runs GetLocations. Ids are
        /// deduplicated with ToHashSet, and the service's count is returned as is.
        /// </summary>
        [Route("locations"), HttpDelete, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(Int32))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteLocations([FromBody] List<int> locationIdToDeleteList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.DeleteLocations called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                int nbDeletedLine = baseInfoService.DeleteLocations(locationIdToDeleteList?.ToHashSet());

                return Ok(nbDeletedLine);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Storage

        /// <summary>
        /// companyId comes first here, while materials and treatments take the expand mode first.
        /// Query values bind by name, so the order matters only to direct callers.
        /// </summary>
        [Route("storages"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StorageDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetStorages(int companyId = -1, StorageExpandMode storageExpandMode = StorageExpandMode.None)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetStorages for company id '{companyId}' called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            List<IStorageDto> storages = null;

            var loadedStorages = baseInfoService.GetStorages(companyId, storageExpandMode);

            storages = (loadedStorages != null) ? loadedStorages.ToList() : null;

            if (storages != null && storages.Count > 0)
            { return Ok(storages); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Unlike the other save actions this one never answers 404. A null service result becomes
        /// an empty list, so a 200 with [] means nothing came back. The body is passed to the
        /// service as received.
        /// </summary>
        [Route("storages/save"), HttpPost, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<StorageDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveStorages([FromBody] List<StorageDto> storages)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.SaveStorages called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                var updatedStorages = baseInfoService.SaveStorages(storages);
                return Ok(updatedStorages ?? new List<IStorageDto>());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }


        #endregion


        #region Treatment

        /// <summary>
        /// Defaults TreatmentExpandMode.None and -1 are forwarded. The result is copied to a List
        /// before the emptiness check.
        /// </summary>
        [Route("treatments"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<TreatmentDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetTreatments(TreatmentExpandMode treatmentExpandMode = TreatmentExpandMode.None, int companyId = -1)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetTreatments called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            List<ITreatmentDto> treatments = null;

            var loadedTreatments = baseInfoService.GetTreatments(treatmentExpandMode,companyId);

            treatments = (loadedTreatments != null) ? loadedTreatments.ToList() : null;

            if (treatments != null && treatments.Count > 0)
            { return Ok(treatments); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        /// <summary>
        /// Retypes the body list to ITreatmentSaveDto before the call. A null or empty service
        /// result answers 404 rather than 200.
        /// </summary>
        [Route("treatments/save"), HttpPost, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<TreatmentDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveTreatments([FromBody] List<TreatmentSaveDto> treatmentToSaveList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.SaveTreatments called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                List<ITreatmentDto> savedTreatments = null;

                savedTreatments = baseInfoService.SaveTreatments(treatmentToSaveList?.ToList<ITreatmentSaveDto>());

                if (savedTreatments != null && savedTreatments.Count > 0)
                { return Ok(savedTreatments); }

                return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Body ids are deduplicated with ToHashSet, and a null body passes null to the service.
        /// The returned count can be zero.
        /// </summary>
        [Route("treatments"), HttpDelete, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(Int32))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteTreatments([FromBody] List<int> treatmentIdToDeleteList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.DeleteTreatments called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                int nbDeletedLine = baseInfoService.DeleteTreatments(treatmentIdToDeleteList?.ToHashSet());

                return Ok(nbDeletedLine);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Units
        /// <summary>
        /// Takes no filter. Which units count as active is decided entirely by GetActiveUnits in
        /// the service.
        /// </summary>
        [Route("units"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<UnitDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetActiveUnits()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetActiveUnits called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            List<IUnitDto> units = null;

            var loadedUnits = baseInfoService.GetActiveUnits();

            units = (loadedUnits != null) ? loadedUnits.ToList() : null;

            if (units != null && units.Count > 0)
            { return Ok(units); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        #endregion

        #region Users
        /// <summary>
        /// Takes no filter and returns every user the service yields, copied to a List. An empty
        /// result is reported as 404.
        /// </summary>
        [Route("users"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<UserDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetUsers()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetUsers called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            List<IUserDto> users = null;

            var loadedUsers = baseInfoService.GetUsers();

            users = (loadedUsers != null) ? loadedUsers.ToList() : null;

            if (users != null && users.Count > 0)
            { return Ok(users); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }
        #endregion

        #region Enums
        /// <summary>
        /// This read is routed as PATCH so the id list can travel in the body; a GET request
        /// doesn't reach it. Duplicate ids collapse in ToHashSet, and a null body passes null on.
        /// </summary>
        [Route("enumvalues"), HttpPatch, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<EnumValueDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetEnumValuesByEnumIds([FromBody] List<int> enumIds)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetEnumValuesByEnumIds called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            List<EnumValueDto> enums = null;

            var loadedEnums = baseInfoService.GetEnumValuesByEnumIds(enumIds?.ToHashSet());

            // Each item is cast with as, so an item that isn't an EnumValueDto becomes a null
            // entry instead of throwing. Such entries still count toward the non-empty check.
            enums = loadedEnums != null ? loadedEnums.Select(x => x as EnumValueDto).ToList() : null;

            if (enums != null && enums.Count > 0)
            { return Ok(enums); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        #endregion

        #region Product

        /// <summary>
        /// Calls GetAllProducts with only the expand mode. This route has no company filter.
        /// </summary>
        [Route("products"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<ProductDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetProducts(ProductExpandMode productExpandMode = ProductExpandMode.None)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetProducts called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);

            var products = baseInfoService.GetAllProducts(productExpandMode);

            if (products != null && products.Count > 0)
            { return Ok(products); }

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        }

        #endregion

        #region FunctionalFamily

        /// <summary>
        /// Takes no filters and returns the service's full list when it holds at least one entry.
        /// </summary>
        [Route("functionalfamily/all"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<FunctionalFamilyDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetFunctionalFamilies()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetFunctionalFamilies called by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);
            var functionalFamilies = baseInfoService.GetAllFunctionalFamily();
            if (functionalFamilies != null && functionalFamilies.Count > 0)
                return Ok(functionalFamilies);

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

        }

        #endregion

        #region Module

        /// <summary>
        /// Takes no filters. Count is tested on the service result directly, with no copy.
        /// </summary>
        [Route("modules"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<ModuleDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetModules()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetModules called by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);
            var modules = baseInfoService.GetAllModules();

            if (modules != null && modules.Count > 0)
                return Ok(modules);

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

        }

        #endregion

        #region Country
        /// <summary>
        /// Takes no filters. A null or empty country list answers 404.
        /// </summary>
        [Route("countries"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<CountryDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetCountries()
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetCountries called by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);
            var countries = baseInfoService.GetAllCountries();

            if (countries != null && countries.Count > 0)
                return Ok(countries);

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

        }

        /// <summary>
        /// Retypes the body to ICountrySaveDto and calls the service inside try. The result is held
        /// as IEnumerable and tested with Any, so null or empty gives 404.
        /// </summary>
        [Route("countries/save"), HttpPost, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<CountryDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SaveCountries([FromBody] List<CountrySaveDto> countryToSaveList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.SaveCountries called by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);

            try
            {

                IEnumerable<ICountryDto> savedCountries = null;

                savedCountries = baseInfoService.SaveCountries(countryToSaveList?.ToList<ICountrySaveDto>());
                if (savedCountries != null && savedCountries.Any())
                    return Ok(savedCountries); 
                else
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// The body binds straight to a HashSet&lt;int&gt;, so duplicate ids are dropped during
        /// binding and no ToHashSet call is needed.
        /// </summary>
        [Route("countries"), HttpDelete, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(Int32))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeleteCountries([FromBody] HashSet<int> countriesIds)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.DeleteCountries called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                int nbDeletedLine = baseInfoService.DeleteCountries(countriesIds);
                return Ok(nbDeletedLine);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Address
        /// <summary>
        /// Five optional filters: four ids default to -1 and scope defaults to AddressScope.None.
        /// All are forwarded in order, and the controller neither checks nor combines them.
        /// </summary>
        [Route("addresses"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<AddressDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetAddresses(int companyId = -1, int contractId = -1, int projectId = -1, int supplierId = -1, AddressScope scope = AddressScope.None)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetAddresses called by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);
            var addresses = baseInfoService.GetAddresses(companyId,   contractId,   projectId,   supplierId, scope);

            if (addresses != null && addresses.Any())
                return Ok(addresses);

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

        }
        #endregion

        #region Painting
        /// <summary>
        /// Defaults PaintingExpandMode.None and -1 are forwarded unchanged. The result is tested
        /// with Any rather than Count.
        /// </summary>
        [Route("paintings"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(IEnumerable<PaintingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetPaintings(PaintingExpandMode paintingExpandMode = PaintingExpandMode.None, int companyId = -1)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetPaintings called by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);
            var paintings = baseInfoService.GetPaintings(paintingExpandMode, companyId);

            if (paintings != null && paintings.Any())
                return Ok(paintings);

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

        }

        /// <summary>
        /// Same contract as SaveCountries: the body is retyped to IPaintingSaveDto, and a null or
        /// empty result answers 404 inside the try.
        /// </summary>
        [Route("paintings/save"), HttpPost, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<PaintingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult SavePaintings([FromBody] List<PaintingSaveDto> paintingToSaveList)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.SavePaintings called by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);

            try
            {

                IEnumerable<IPaintingDto> savedPaintings = null;

                savedPaintings = baseInfoService.SavePaintings(paintingToSaveList?.ToList<IPaintingSaveDto>());
                if (savedPaintings != null && savedPaintings.Any())
                    return Ok(savedPaintings);
                else
                    return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// The body binds to a HashSet&lt;int&gt; as in DeleteCountries. The set bound as
        /// countriesIds is what DeletePaintings receives.
        /// </summary>
        [Route("paintings"), HttpDelete, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(Int32))]
        [SwaggerResponse(HttpStatusCode.InternalServerError, null, typeof(ErrorResponse))]
        public IHttpActionResult DeletePaintings([FromBody] HashSet<int> countriesIds)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.DeletePaintings called by Subject:{contributor.Subject} Role:{contributor.Role}", this.GetType().Name);
            try
            {
                int nbDeletedLine = baseInfoService.DeletePaintings(countriesIds);
                return Ok(nbDeletedLine);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Tooling
        [Route("tooling/toolingformachining"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<ToolingDto>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetToolingForMachining(int companyId = -1, ValvoNia.Base.Enums.Usinage machining = ValvoNia.Base.Enums.Usinage.Aucun)
        {
            // Convert.ToInt32 logs machining as its numeric value rather than its enum name.
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetToolingForMachining  called for companyId : {companyId} machining : {Convert.ToInt32(machining)} by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);
            // companyId defaults to -1 and machining defaults to Usinage.Aucun. Both are forwarded
            // unchanged.
            var toolings = baseInfoService.GetToolingForMachining(companyId, machining);

            if (toolings != null && toolings.Any())
                return Ok(toolings);

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

        }
        /// <summary>
        /// Has a single return path that sends the service's bool with 200, so false is an ordinary
        /// 200 reply. There is no try, so a service exception leaves the action uncaught.
        /// </summary>
        [Route("tooling/hastoolingformachining"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(bool))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult HasToolingForMachining(int companyId = -1, ValvoNia.Base.Enums.Usinage machining = ValvoNia.Base.Enums.Usinage.Aucun)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.HasToolingForMachining  called for companyId : {companyId} machining : {Convert.ToInt32(machining)} by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);
            var result = baseInfoService.HasToolingForMachining(companyId, machining);

            return Ok(result);
        }

        #endregion

        #region WeekInfo
        /// <summary>
        /// startDate has no default and must be supplied. weeksCount defaults to 4 and is forwarded
        /// unchecked, so zero or negative values reach the service as given.
        /// </summary>
        [Route("weekinfos"), HttpGet, Authorize]
        [SwaggerResponse(HttpStatusCode.OK, null, typeof(List<WeekInfo>))]
        [SwaggerResponse(HttpStatusCode.NotFound, null, typeof(string))]
        public IHttpActionResult GetWeekInfos(DateTime startDate, int weeksCount = 4)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Trace, $"BaseInfosController.GetWeekInfos  called for startDate : {startDate} i : {weeksCount}  by Subject:{contributor.Subject} Role:{contributor.Role}", GetType().Name);
            IEnumerable<IWeekInfo> weeks = null;
            // Only the service call is inside try, and a failure there returns 500 through
            // ExceptionContent. The Any check and serialization run after the try.
            try
            {
                weeks = baseInfoService.GetWeekInfos(startDate, weeksCount);
            }
            catch (Exception ex)
            {
                return ExceptionContent(ex, HttpStatusCode.InternalServerError);
            }
            // A null or empty sequence gives 404, so a weeksCount that yields no weeks reads as
            // not found.
            if (weeks != null && weeks.Any())
                return Ok(weeks);

            return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());

        }
        #endregion
    }
}
