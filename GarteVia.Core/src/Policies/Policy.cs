/*
 * Holds a policy name, which defaults to an empty string when the parameterless constructor is
 * used.
 */
using Microsoft.AspNetCore.Authorization;

namespace GarteVia.Core.Policies
{
    public sealed class Policy
    {
        public string Name { get; private set; }

        public Policy()
        {
            Name = string.Empty;
        }

        public Policy(string name) : this()
        {
            Name = name;
        }
    }
}
