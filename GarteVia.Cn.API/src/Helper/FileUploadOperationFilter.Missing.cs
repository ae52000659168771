// This version holds no FileUploadOperationFilter (its callers name it in GarteVia.Cn.API.Helper); this is its sibling version's (GarteVia.API/src/Helper/FileUploadOperationFilter.cs) in this namespace.
using Swashbuckle.Swagger;
using System;
using System.Linq;
using System.Web.Http.Description;

namespace GarteVia.Cn.API.Helper
{
    public class FileUploadOperationFilter : IOperationFilter
    {
        public static string FileToUploadParameterName = "file";
        public static string DtoParameterName = "dto";

        #region IOperationFilter

        /// <summary>
        /// Replaces generated parameters with multipart form fields for the listed upload
        /// operations.
        /// </summary>
        public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
        {
            string fileToUploadDescription = null;
            string dtoDescription = null;
            bool addDto = false;

            // These checks are not exclusive, so a later match would overwrite an earlier
            // description.
            if (operation.operationId.ToLower() == "api_documentupload_post")
                fileToUploadDescription = "Docucment to upload";

            if (operation.operationId.ToLower() == "api_documentdelete_post")
                fileToUploadDescription = "Docucment to delete";

            if (operation.operationId.ToLower() == "api_questionimportattachment_post")
                fileToUploadDescription = "Docucment to delete";

            if (operation.operationId.ToLower() == "api_collaborativeresultsupload_post")
            {
                fileToUploadDescription = "Docucment to delete";

                dtoDescription = "Parameters";
                addDto = true;
            }

            // Operations that match no name are left unchanged.
            if (fileToUploadDescription == null) return;

            // Always called with addFileToUpload true, so the early return inside never fires from
            // here.
            AddFileParameters(addFileToUpload: true, fileToUploadDescriptionValue: fileToUploadDescription, addDtoValue: addDto, dtoDescriptionValue: dtoDescription);

            void AddFileParameters(bool addFileToUpload = false, string fileToUploadDescriptionValue = null, bool addDtoValue = false, string dtoDescriptionValue = null)
            {
                if (!addFileToUpload && !addDtoValue) return;

                // Existing parameters with the same names are removed first so the form fields are
                // not listed twice.
                if (operation.parameters != null && operation.parameters.Count > 0)
                {
                    if (addFileToUpload)
                    {
                        var fileParameter = operation.parameters.FirstOrDefault(prm => prm.name == FileToUploadParameterName);
                        if (fileParameter != null)
                            operation.parameters.Remove(fileParameter);
                    }

                    if (addDtoValue)
                    {
                        var dtoParameter = operation.parameters.FirstOrDefault(prm => prm.name == DtoParameterName);
                        if (dtoParameter != null)
                            operation.parameters.Remove(dtoParameter);
                    }
                }
                else
                    operation.parameters = new System.Collections.Generic.List<Parameter>();

                if (addFileToUpload)
                    operation.parameters.Add(new Parameter
                    {
                        name = FileToUploadParameterName,
                        @in = "formData",
                        description = fileToUploadDescriptionValue,
                        required = true,
                        type = "file"
                    });
                if (addDtoValue)
                    operation.parameters.Add(new Parameter
                    {
                        name = DtoParameterName,
                        @in = "formData",
                        description = dtoDescriptionValue,
                        required = true,
                        type = "JsonModel"
                    });

                // Assumes consumes is not null; adding again on repeated runs would give duplicate
                // entries.
                operation.consumes.Add("multipart/form-data");
            }
        }

        #endregion
    }
}
