/*
 * Holds the application entries whose API keys the handler accepts. The list starts empty, so no
 * key validates until it is set.
 */
using Microsoft.AspNetCore.Authentication;
using GarteVia.Core.Settings;
using System.Collections.Generic;
namespace GarteVia.Core.Authentication;

public class ApiKeyAuthenticationOptions : AuthenticationSchemeOptions
{
    private List<ApplicationSettings> _applications = new();

    public List<ApplicationSettings> Applications
    {
        get => _applications;
        set => _applications = value;
    }
}
