using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Get;

public partial class GetTokenExamples
{
    /// <summary>
    /// A query with every field left at its default: no user, no password, no session.
    /// </summary>
    public class GetTokenQueryDtoExample_DefaultValues : OpenApiExample
    {
        public GetTokenQueryDtoExample_DefaultValues()
        {
            Summary = "Default values";
            Description = "Every field left empty";
            Value = new OpenApiObject
            {
                ["userName"] = new OpenApiString(string.Empty),
                ["userPassword"] = new OpenApiString(string.Empty),
                ["sessionId"] = new OpenApiString(string.Empty)
            };
        }
    }

    /// <summary>
    /// A query that signs a user in with a name and a password and no session yet.
    /// </summary>
    public class GetTokenQueryDtoExample_LoginAsUser : OpenApiExample
    {
        public GetTokenQueryDtoExample_LoginAsUser()
        {
            Summary = "Login as user";
            Description = "A user name with its password";
            Value = new OpenApiObject
            {
                ["userName"] = new OpenApiString("user"),
                ["userPassword"] = new OpenApiString("password"),
                ["sessionId"] = new OpenApiString(string.Empty)
            };
        }
    }

    /// <summary>
    /// A query whose user name is not known, which the login refuses.
    /// </summary>
    public class GetTokenQueryDtoExample_InvalidUserName : OpenApiExample
    {
        public GetTokenQueryDtoExample_InvalidUserName()
        {
            Summary = "Invalid user name";
            Description = "A user name that is not known";
            Value = new OpenApiObject
            {
                ["userName"] = new OpenApiString("unknown"),
                ["userPassword"] = new OpenApiString("password"),
                ["sessionId"] = new OpenApiString(string.Empty)
            };
        }
    }
}
