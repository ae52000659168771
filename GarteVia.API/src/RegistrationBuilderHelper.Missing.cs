// This version holds no PerCall (Startup names it); this is its sibling version's (GarteVia.Cn.API/src/RegistrationBuilderHelper.cs) in this namespace.
using System;
using Autofac;
using Autofac.Builder;

namespace GarteVia.API
{
    public static class RegistrationBuilderHelper
    {
        /// <summary>
        /// Scopes the registration to the matching lifetime scope tagged "__PerCall", so each call
        /// gets one shared instance, disposed when that scope ends.
        /// </summary>
        public static IRegistrationBuilder<TLimit, TActivatorData, TStyle>
            PerCall<TLimit, TActivatorData, TStyle>
            (
                this IRegistrationBuilder<TLimit, TActivatorData, TStyle> registration)
        {
            if (registration == null)
            {
                throw new ArgumentNullException("registration");
            }
            return registration.InstancePerRequest("__PerCall");
        }
    }
}
