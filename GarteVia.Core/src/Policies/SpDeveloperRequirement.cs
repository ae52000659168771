/*
 * Immutable requirement carrying the company and department that SpDeveloperAuthorizationHandler
 * compares against the user's claims; both values are fixed at construction in read-only backing
 * fields.
 */
using Microsoft.AspNetCore.Authorization;

namespace GarteVia.Core.Policies
{
    public sealed class SpDeveloperRequirement : IAuthorizationRequirement
    {
        private readonly string _company;

        private readonly string _department;

        public string Company { get => _company; }

        public string Department { get => _department; }

        public SpDeveloperRequirement(string company, string department)
        {
            _company = company;
            _department = department;
        }
    }
}
