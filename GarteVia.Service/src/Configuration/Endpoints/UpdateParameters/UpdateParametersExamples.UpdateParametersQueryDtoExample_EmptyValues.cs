using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;

namespace GarteVia.Service.Configuration.Endpoints.UpdateParameters;

public partial class UpdateParametersExamples
{
    public class UpdateParametersQueryDtoExample_EmptyValues : OpenApiExample
    {
        public UpdateParametersQueryDtoExample_EmptyValues()
        {
            Value = new OpenApiObject
            {
                ["host"] = new OpenApiString(String.Empty),
                ["port"] = new OpenApiString(String.Empty),
                ["apiKey"] = new OpenApiString(String.Empty),
                ["username"] = new OpenApiString(String.Empty),
                ["password"] = new OpenApiString(String.Empty)
            };
            Summary = "Empty values";
            Description = "Parameters with every value empty";
        }
    }
}
