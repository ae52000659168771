/*
 * Swashbuckle operation filter that marks four POST operations, matched case-insensitively by
 * operation id, as returning application/octet-stream with a file schema on the 200 response, so
 * Swagger UI offers the result as a download.
 */
using Swashbuckle.Swagger;
using System;
using System.Web.Http.Description;

namespace GarteVia.API.Helper
{
    public class FileDownloadOperationFilter : IOperationFilter
    {
        #region IOperationFilter

        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            if (operation.operationId.ToLower() == "api_documentupload_post" || operation.operationId.ToLower() == "api_documentuploadztest_post"  ||
                operation.operationId.ToLower() == "api_questionupdatemultipledownloaddocument_post" || operation.operationId.ToLower() == "api_questionupdatedownloaddocument_post")
            {
                operation.produces = new String[] { "application/octet-stream" };

                // The 200 response must already be registered, since the dictionary indexer throws
                // for a missing key.
                operation.responses[200.ToString()].schema = new Schema
                {
                    type = "file",
                    description = "Application File"
                };
            }
        }

        #endregion
    }
}
