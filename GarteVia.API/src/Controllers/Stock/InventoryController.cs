/*
 * Exposes inventory operations as Web API actions under the stock backend route, each passing its
 * request data to the injected inventory service and turning the result into an HTTP response.
 * Every action first logs the caller's Subject and Role from the injected contributor, then makes
 * one service call. Reads and saves turn a null service result into 404 with the NotFound error
 * code text, while create, update and decrement actions return 200 even for a null result. Most
 * writes catch every exception and hand it to ExceptionContent with 500 as the status. The read,
 * offline-data and scan actions catch nothing here.
 */
using GarteVia.API.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Base;
using ZalneBex.Documents;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;

namespace GarteVia.API.Controllers.Stock
{
  /// <summary>
  /// Each Route attribute below is relative to this prefix, so "inventories" resolves to
  /// api/sp/backend/stock/inventories.
  /// </summary>
  [RoutePrefix("api/sp/backend/stock")]
  public class InventoryController : BackendApiController
  {
    private IDbParams dbParams;
    /// <summary>
    /// The contributor is read only to put its Subject and Role into the log line at the top of
    /// each action.
    /// </summary>
    private IContributor contributor;
    /// <summary>
    /// Every action's work is done by this service. The controller only reshapes arguments and maps
    /// the return value to a status code.
    /// </summary>
    private IInventoryService inventoryService;

    /// <summary>
    /// The dependencies are injected and stored without checks, and every action uses the stored
    /// references.
    /// </summary>
    public InventoryController
    (
      IDbParams dbParams,
      IContributor contributor,
      IInventoryService inventoryService
    )
    {
      this.dbParams = dbParams;
      this.contributor = contributor;
      this.inventoryService = inventoryService;
    }

    // GET: api/sp/backend/stock/inventories
    [Route("inventories")]
    [HttpGet]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkRead: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(IEnumerable<InventoryDto>))]
    [SwaggerResponse(statusCode: HttpStatusCode.NotFound, type: typeof(string))]
    public IHttpActionResult GetInventories
    (
      int companyId = -1,
      int inventoryId = -1,
      InventoryExpandMode inventoryExpandMode = InventoryExpandMode.None,
      StockArticleExpandMode stockArticleExpandMode = StockArticleExpandMode.None,
      ProductExpandMode productExpandMode = ProductExpandMode.None
    )
    {
      // Logs the raw query values, before the -1 defaults are turned into "no filter".
      Log.WriteLog(LogEventType.Information, string.Format("companyId = {0}, inventoryId = {1}, got contributor.Subject = {2}, contributor.Role = {3}",
        companyId, inventoryId, contributor.Subject, contributor.Role), GetType().Name);
      #region 配置参数
      // 验证配置参数
      int? _companyId = companyId <= 0 ? null as int? : companyId;
      // A companyId of zero or below becomes null, and so does inventoryId unless it is positive.
      // So inventoryId=7 gives the set {7}, while the default -1 or a 0 gives null. The service
      // then gets no id restriction and, with a null company, no company restriction either.
      HashSet<int> inventoryIds = null;
      if (inventoryId > 0)
        inventoryIds = new HashSet<int> { inventoryId };
      #endregion
      // 获取数据
      List<IInventoryDto> inventories = inventoryService
        .GetInventory(cpyId: _companyId, inventoryIds: inventoryIds, null, inventoryExpandMode, stockArticleExpandMode, productExpandMode);
      // 返回结果
      if (inventories == null)
        return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
      // An empty list is not null, so a query that matches nothing still returns 200 with an empty
      // array. Only a null from the service gives 404.
      return Ok(inventories);
    }

    // POST: api/sp/backend/stock/inventories/save
    [Route("inventories/save")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkCreate: true, checkModify: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(List<InventoryDto>))]
    [SwaggerResponse(statusCode: HttpStatusCode.NotFound, type: typeof(string))]
    [SwaggerResponse(statusCode: HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult SaveInventories
    (
      int companyId,
      [FromBody()] List<InventorySaveDto> inventorySaveDtoList,
      bool deleteNotInList,
      bool resetErrorMessage
    )
    {
      Log.WriteLog(LogEventType.Information, "got contributor.Subject = " + contributor.Subject + ", contributor.Role = " + contributor.Role, GetType().Name);
      // Everything after logging is inside the try, so any exception from the service reaches
      // ExceptionContent instead of leaving the action.
      try
      {
        // List<T> is not covariant, so the body is copied into a new List<IInventorySaveDto> to
        // match the service signature. A missing body is passed on as null. deleteNotInList and
        // resetErrorMessage come from the query string and go through unchanged, so their effect
        // is decided by the service.
        List<IInventoryDto> inventories = inventoryService.SaveInventories(
          companyId,
          inventorySaveDtoList == null ? null : inventorySaveDtoList.ToList<IInventorySaveDto>(),
          deleteNotInList,
          resetErrorMessage
        );
        // 返回结果
        if (inventories == null)
          return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        // Unlike create and update, save checks for null and sends it as 404.
        return Ok(inventories);
      }
      catch (Exception e)
      {
        // Every exception type is caught, including ones raised while converting the body list.
        return ExceptionContent(e, HttpStatusCode.InternalServerError);
      }
    }

    // POST: api/sp/backend/stock/inventories/create
    [Route("inventories/create")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkCreate: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(List<InventoryDto>))]
    [SwaggerResponse(statusCode: HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult CreateInventories
    (
      int companyId,
      [FromBody()] List<InventorySaveDto> inventories
    )
    {
      // The route name is put in this log text, which helps tell the create call apart from the
      // other actions that log the same contributor fields.
      Log.WriteLog(LogEventType.Information, "inventories/create got contributor.Subject = " + contributor.Subject + ", contributor.Role = " + contributor.Role, GetType().Name);
      // The variable is set to null before the try so it is definitely assigned when used after
      // the catch block.
      List<IInventoryDto> inventories1 = null;
      try
      {
        // InventoryExpandMode.None is fixed here, so the caller cannot ask for expanded data in
        // the created inventories.
        inventories1 = inventoryService.CreateInventories(
          companyId,
          inventories == null ? null : inventories.ToList<IInventorySaveDto>(),
          InventoryExpandMode.None
        );
      }
      catch (Exception e)
      {
        return ExceptionContent(e, HttpStatusCode.InternalServerError);
      }
      // There is no null check, so a null from the service is returned as 200 with an empty body,
      // not 404.
      return Ok(inventories1);
    }

    // POST: api/sp/backend/stock/plateOffcutInventories/create
    [Route("plateOffcutInventories/create")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkCreate: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(List<InventoryDto>))]
    [SwaggerResponse(statusCode: HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult CreatePlateOffcutInventories
    (
      int companyId,
      [FromBody()] List<PlateOffcutInventorySaveDto> plateOffcutInventories
    )
    {
      // Same logging as the other actions. Plate offcut creation has its own DTO type and its own
      // service method.
      Log.WriteLog(LogEventType.Information, "got contributor.Subject = " + contributor.Subject + ", contributor.Role = " + contributor.Role, GetType().Name);
      // Set to null before the try so it is definitely assigned for the return after the catch.
      List<IInventoryDto> inventories = null;
      try
      {
        // The body list of PlateOffcutInventorySaveDto is copied into a list of the interface
        // type. A null body is passed on as null, and expansion is fixed to None as in
        // CreateInventories.
        inventories = inventoryService.CreatePlateOffcutInventories(
          companyId,
          plateOffcutInventories == null ? null : plateOffcutInventories.ToList<IPlateOffcutInventorySaveDto>(),
          InventoryExpandMode.None
        );
      }
      catch (Exception e)
      {
        return ExceptionContent(e, HttpStatusCode.InternalServerError);
      }
      // A null result gives 200, in the same way as the other create action.
      return Ok(inventories);
    }

    // POST: api/sp/backend/stock/inventories/update
    [Route("inventories/update")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkModify: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(List<InventoryDto>))]
    [SwaggerResponse(statusCode: HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult UpdateInventories
    (
      int companyId,
      [FromBody()] List<InventorySaveDto> inventories
    )
    {
      // This action takes POST, though the log text is labelled "put".
      Log.WriteLog(LogEventType.Information, "put got contributor.Subject = " + contributor.Subject + ", contributor.Role = " + contributor.Role, GetType().Name);
      // Definitely assigned before the try, so the return after the catch compiles.
      List<IInventoryDto> inventories1 = null;
      try
      {
        // No expand mode is passed here. Which inventories to update, and how they relate to
        // companyId, is left to the service.
        inventories1 = inventoryService.UpdateInventories(
          companyId,
          inventories == null ? null : inventories.ToList<IInventorySaveDto>()
        );
      }
      catch (Exception e)
      {
        return ExceptionContent(e, HttpStatusCode.InternalServerError);
      }
      // A null from the service is returned with 200. Only exceptions produce another status here.
      return Ok(inventories1);
    }

    // DELETE: api/sp/backend/stock/inventories
    [Route("inventories")]
    [HttpDelete]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkDelete: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(int))]
    [SwaggerResponse(statusCode: HttpStatusCode.NotFound, type: typeof(string))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult DeleteInventories
    (
      [FromBody()] List<int> inventoryIds
    )
    {
      // Holds the int returned by the service. It stays 0 only if the catch returns first, and in
      // that case it is not used.
      int response_delete = 0;
      // The id list is read from the request body of this DELETE, not from the query string.
      Log.WriteLog(LogEventType.Information, "delete got contributor.Subject = " + contributor.Subject + ", contributor.Role = " + contributor.Role, GetType().Name);
      try
      {
        // The null-conditional operator passes a missing body on as null. Duplicate ids collapse
        // in the set, so [3, 3, 5] reaches the service as {3, 5}.
        response_delete = inventoryService.DeleteInventories(
          inventoryIds?.ToHashSet<int>()
        );
      }
      catch (Exception e)
      {
        return ExceptionContent(e, HttpStatusCode.InternalServerError);
      }
      // The HTTP status is chosen by DeleteResult from the returned number, not by this action.
      return DeleteResult(response_delete);
    }

    // Post: api/sp/backend/stock/inventoriesUpload?Unite={Unite}
    [Route("inventoriesUpload")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkCreate: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(ImportInventoryDetailsResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.NoContent, type: typeof(string))]
    [SwaggerResponse(statusCode: HttpStatusCode.UnsupportedMediaType)]
    public IHttpActionResult UploadInventories
    (
      int companyId,
      int langNumber,
      Unite unite
    )
    {
      // companyId, langNumber and unite come from the query string. The file itself comes from the
      // request content.
      Log.WriteLog(LogEventType.Information, "got contributor.Subject = " + contributor.Subject + ", contributor.Role = " + contributor.Role, GetType().Name);
      // The file is read from the request inside the try, so a failed read also goes to
      // ExceptionContent.
      try
      {
        (string filename, System.IO.Stream streamFile) = GetFileFromRequestContent();
        // The filename is passed along with the stream, so the service can use it when reading the
        // upload.
        IImportInventoryDetailsResponse importResult = inventoryService.UploadInventories(companyId, langNumber, filename, streamFile, unite);
        // A null import result gives 204 with an empty string.
        if (importResult != null)
          return Ok(importResult);
        else
          return Content(HttpStatusCode.NoContent, "");
      }
      catch (Exception e)
      {
        // Any exception from reading the file or from the import ends here.
        return ExceptionContent(e, HttpStatusCode.InternalServerError);
      }
    }

    // GET: api/sp/backend/stock/inventoriesDownload
    [Route("inventoriesDownload")]
    [HttpGet]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkCreate: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(DocumentDownloadResult))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.NoContent, type: typeof(string))]
    public IHttpActionResult DownloadInventories
    (
      int companyId,
      DateTime inventoryDate,
      int langNumber,
      bool withCombinationNotInStock,
      bool withProductsNotInStock
    )
    {
      // This GET returns a file built from inventory data as of inventoryDate. The two flags pass
      // through to the service unchanged.
      Log.WriteLog(LogEventType.Information, "got contributor.Subject = " + contributor.Subject + ", contributor.Role = " + contributor.Role, GetType().Name);
      // The service returns both a stream and a filename, and both are needed to build the
      // download.
      try
      {
        (System.IO.MemoryStream stream, string response_filename) = inventoryService.DownloadInventories(companyId, inventoryDate, langNumber, withCombinationNotInStock, withProductsNotInStock);
        // If either part is null, nothing is sent back and the response is 204 with an empty
        // string.
        if (stream != null && response_filename != null)
        {
          // ToArray copies the whole buffer whatever the current Position, so the new stream
          // starts at offset 0 and the download result reads it from the beginning.
          return new DocumentDownloadResult(new System.IO.MemoryStream(stream.ToArray()), Request, response_filename);
        }
        return Content(HttpStatusCode.NoContent, "");
      }
      catch (Exception e)
      {
        // Exceptions while building the file or copying the stream are caught here.
        return ExceptionContent(e, HttpStatusCode.InternalServerError);
      }
    }

    // Post: api/sp/backend/stock/inventory/process
    [Route("inventory/process")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkModify: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(IEnumerable<InventoryDto>))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.NotFound, type: typeof(string))]
    public IHttpActionResult ProcessInventory
    (
      int companyId,
      DateTime? inventoryDate = null,
      bool processAllProfileStock = false,
      bool processAllProductStock = false,
      // -> Optimizing Plates
      bool processAllPlateStock = false
    )
    {
      // The optional arguments default to a null date and three false flags, so a call with only
      // companyId gets these defaults. The service decides what a null date and the false flags
      // mean.
      Log.WriteLog(LogEventType.Information, string.Format("companyId = {0}, got contributor.Subject = {1}, contributor.Role = {2}", companyId, contributor.Subject, contributor.Role), GetType().Name, "");
      // The service call and both returns are inside the try, so only the service call can move
      // control to the catch.
      try
      {
        #region Logic
        // The three flags are passed in the order profile, product, plate. The service call uses
        // this order, so swapping two bools here would compile without error.
        var result = inventoryService
          .ProcessInventory(
            companyId,
            inventoryDate,
            processAllProfileStock,
            processAllProductStock,
            processAllPlateStock // -> Optimizing Plates
          );
        // A null result gives 404. Any other value, including an empty collection, gives 200.
        if (result == null) return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
        return Ok(result);
        #endregion
      }
      catch (Exception e)
      {
        // Any exception thrown during processing is returned through ExceptionContent with 500.
        return ExceptionContent(e, HttpStatusCode.InternalServerError);
      }
    }

    // GET: api/sp/backend/stock/inventory/offlinedata
    [Route("inventory/offlinedata")]
    [HttpGet]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkRead: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(IEnumerable<OfflineInventoryDataDto>))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult GetOfflineData
    (
      int companyId
    )
    {
      // This action has no try, so any exception from the service is not caught here.
      Log.WriteLog(LogEventType.Information, string.Format("companyId = {0}, got contributor.Subject = {1}, contributor.Role = {2}", companyId, contributor.Subject, contributor.Role), GetType().Name, "");
      #region Logic
      // Request
      IOfflineInventoryDataDto result = inventoryService
        .GetOfflineData(
          companyId
        );
      // Response
      if (result == null) return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
      // 404 is returned only when the service returns null.
      return Ok(result);
      #endregion
    }

    // POST: api/sp/backend/stock/inventory/scantrk/add
    [Route("inventory/scantrk/add")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkCreate: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(InventoryDto))]
    [SwaggerResponse(statusCode: HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult AddInventoryFromScan
    (
      [FromBody]
      TrackingBarcodeArgsDto trackingBarcodeArgs
    )
    {
      // The body is read for the log before anything else, so this action needs a non-null body.
      // This overload and the scanstm one share a method name and are told apart by their Route
      // and parameter type.
      Log.WriteLog(LogEventType.Information, 
        string.Format("trackingBarcodeArgs.TrackingId = {0}, ", trackingBarcodeArgs.TrackingId) +
        string.Format("trackingBarcodeArgs.LocationId = {0}, ", trackingBarcodeArgs.LocationId) +
        string.Format("trackingBarcodeArgs.PlateOffcutId = {0}, got contributor.Subject = {1}, contributor.Role = {2}"
          , trackingBarcodeArgs.PlateOffcutId, contributor.Subject, contributor.Role)
        , GetType().Name, ""
      );
      #region Logic
      // Request
      IInventoryDto result = inventoryService.AddInventoryFromScan(
        (ITrackingBarcodeArgsDto)trackingBarcodeArgs);
      // Response
      if (result == null) return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
      // Casting the DTO to ITrackingBarcodeArgsDto chooses the tracking-barcode overload of the
      // service method. A null result gives 404.
      return Ok(result);
      #endregion
    }

    // POST: api/sp/backend/stock/inventory/scanstm/add
    [Route("inventory/scanstm/add")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkCreate: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(InventoryDto))]
    [SwaggerResponse(statusCode: HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult AddInventoryFromScan
    (
      [FromBody]
      StockMovementBarcodeArgsDto stockMovementBarcodeArgs
    )
    {
      // The stock-movement body is logged field by field and then cast to
      // IStockMovementBarcodeArgsDto, which chooses the other service overload. The body must be
      // non-null because the log reads it first.
      Log.WriteLog(LogEventType.Information, 
        string.Format("stockMovementBarcodeArgs.StockMovementId = {0}, ", stockMovementBarcodeArgs.StockMovementId) +
        "stockMovementBarcodeArgs.TrackingNumber = " + stockMovementBarcodeArgs.TrackingNumber +
        "got contributor.Subject = " + contributor.Subject +
        ", contributor.Role = " + contributor.Role
        , GetType().Name, ""
      );
      #region Logic
      // Request
      IInventoryDto result = inventoryService.AddInventoryFromScan(
        (IStockMovementBarcodeArgsDto)stockMovementBarcodeArgs);
      // Response
      if (result == null) return Content(HttpStatusCode.NotFound, ErrorCode.NotFound.ToString());
      // As with the tracking scan, a null result gives 404 and any other value gives 200.
      return Ok(result);
      #endregion
    }

    // POST: api/sp/backend/stock/inventory/scantrk/decr
    [Route("inventory/scantrk/decr")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkModify: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(InventoryDto))]
    [SwaggerResponse(statusCode: HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult DecrementInventoryFromScan
    (
      [FromBody]
      TrackingBarcodeArgsDto trackingBarcodeArgs
    )
    {
      // Decrementing needs modify rights, where adding needs create rights. The body must be
      // present because it is logged before the service call.
      Log.WriteLog(LogEventType.Information,
        string.Format("trackingBarcodeArgs.TrackingId = {0}, ", trackingBarcodeArgs.TrackingId) +
        string.Format("trackingBarcodeArgs.LocationId = {0}, ", trackingBarcodeArgs.LocationId) +
        string.Format("trackingBarcodeArgs.PlateOffcutId = {0}, got contributor.Subject = {1}, contributor.Role = {2}"
          , trackingBarcodeArgs.PlateOffcutId, contributor.Subject, contributor.Role)
        , GetType().Name, ""
      );
      #region Logic
      // Request
      IInventoryDto result = inventoryService.DecrementInventoryFromScan(
        (ITrackingBarcodeArgsDto)trackingBarcodeArgs);
      // Response
      return Ok(result);
      #endregion
    }

    // POST: api/sp/backend/stock/inventory/scanstm/decr
    [Route("inventory/scanstm/decr")]
    [HttpPost]
    [Authorize]
    [ContributorAuthorize(moduleFunctionKey: ModuleFunctionKeys.Inventory, checkModify: true)]
    [SwaggerResponse(statusCode: HttpStatusCode.OK, type: typeof(InventoryDto))]
    [SwaggerResponse(statusCode: HttpStatusCode.Conflict, type: typeof(ErrorResponse))]
    [SwaggerResponse(statusCode: HttpStatusCode.InternalServerError, type: typeof(ErrorResponse))]
    public IHttpActionResult DecrementInventoryFromScan
    (
      [FromBody]
      StockMovementBarcodeArgsDto stockMovementBarcodeArgs
    )
    {
      // The stock-movement decrement has no null check, so it returns 200 whatever the service
      // gives back, null included. No exception is caught here.
      Log.WriteLog(LogEventType.Information,
        string.Format("stockMovementBarcodeArgs.StockMovementId = {0}, ", stockMovementBarcodeArgs.StockMovementId) +
        "stockMovementBarcodeArgs.TrackingNumber = " + stockMovementBarcodeArgs.TrackingNumber +
        "got contributor.Subject = " + contributor.Subject +
        ", contributor.Role = " + contributor.Role
        , GetType().Name, ""
      );
      #region Logic
      // Request
      IInventoryDto result = inventoryService.DecrementInventoryFromScan(
        (IStockMovementBarcodeArgsDto)stockMovementBarcodeArgs);
      // Response
      return Ok(result);
      #endregion
    }
  }
}
