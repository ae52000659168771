using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Services.Base;
using ZalneBex;
using ZalneBex.IO;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class InventoryService : ServiceBase, IInventoryService
    {
        /// <summary>
        /// Sets the error message in the import dto .<br />
        /// Param errorFieldTradKey : Indicates the Field concerned by the Error , traducted.<br />
        /// Use those strings for the errors concerning non-existing object : "Profile" "Material" "Company" 
        /// "Treatment" "Product". <br />
        /// Param errorValue : For example the material name that cannot be match with database.
        /// Param dataStatus : the status of the current data Status
        /// </summary>
        private void SetError(InventoryDto inventoryDto, string errorFieldTradKey = null, string errorValue = null, FileStreamHelper.ImportedDataStatus dataStatus = FileStreamHelper.ImportedDataStatus.DatabaseSave, ConvertInventoryFileVars vars = null, ConvertInventoryFileParams param = null)
        {
            // Both vars and param are dereferenced here and below, so neither may be null even
            // though they default to null.
            if (errorFieldTradKey != null)
            {
                var fieldStr = GetTranslatedKey(tradService, param.translatedKeys, errorFieldTradKey, vars.langNumber);
                // An empty or null value adds nothing, leaving only the field name.
                var valueStr = string.IsNullOrEmpty(errorValue) == false ? $" : {errorValue}" : "";
                // The first error of a row opens the message with the translated row label,
                // formatted with the import row number; later errors are appended to it, so one
                // message can list several faulty fields.
                if (inventoryDto.ErrorMessage == null)
                    inventoryDto.ErrorMessage = $"{string.Format(GetTranslatedKey(tradService, param.translatedKeys, ApplicationResources.ShortLineUpper, vars.langNumber), inventoryDto.ImportRowNumber)} :  {fieldStr}{valueStr}";
                else
                    inventoryDto.ErrorMessage = $"{inventoryDto.ErrorMessage}  {fieldStr}{valueStr}";
            }
            // The row is filed under its status even when no error text is given, so a row can be
            // recorded with no message. A row is listed at most once per status, but the same row
            // can still sit under several statuses.
            if (param.processedInventories.TryGetValue(dataStatus, out List<InventoryDto> inventories))
            {
                if (!inventories.Contains(inventoryDto))
                    inventories.Add(inventoryDto);
            }
            else
            {
                // The first row filed under a status creates that status's list.
                inventories = new List<InventoryDto>() { inventoryDto };
                param.processedInventories.Add(dataStatus, inventories);
            }
        }
    }
}
