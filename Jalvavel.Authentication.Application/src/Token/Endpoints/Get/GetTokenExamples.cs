/*
 * Registers three request examples for the token endpoint when constructed: default values,
 * logging in as a user, and an invalid user name.
 */
using Microsoft.OpenApi.Models;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Get;
using GarteVia.Core.Endpoints;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Get;

public partial class GetTokenExamples : EndpointExamples<GetTokenEndpoint>
{
    public GetTokenExamples(GetTokenEndpoint endpoint) : base(endpoint)
    {
        AddRange([
            new GetTokenQueryDtoExample_DefaultValues(),
            new GetTokenQueryDtoExample_LoginAsUser(),
            new GetTokenQueryDtoExample_InvalidUserName()
        ]);
    }
}
