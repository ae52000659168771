/*
 * Immutable requirement holding the single company value that SpUserAuthorizationHandler matches
 * against the user's company claim.
 */
using Microsoft.AspNetCore.Authorization;

namespace GarteVia.Core.Policies
{
    public sealed class SpUserRequirement : IAuthorizationRequirement
    {
        private readonly string _company;

        public string Company { get => _company; }

        public SpUserRequirement(string company)
        {
            _company = company;
        }
    }
}
