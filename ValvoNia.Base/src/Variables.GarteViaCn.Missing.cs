using System;

namespace ValvoNia.Base
{
    public static partial class Variables
    {
        // The session name GarteVia.Cn.API's OWIN logger (105's SpLogger) starts its file log under when hosted under IIS
        // (never in the self-hosted service); nothing shows its value, so it throws.
        public static string Core_Library => throw new NotSupportedException("Variables.Core_Library: nothing in the commit shows its value");
    }
}
