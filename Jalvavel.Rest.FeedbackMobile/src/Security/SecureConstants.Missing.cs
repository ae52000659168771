using System;

// The request constants the session check (SessionManagerAttribute) and the feedback and workstation checks
// (FbkAuthorizeAttribute, SwsAuthorizeAttribute) read from a namespace that no part holds. Only the HTTP verb
// shows its value; the header, route segments, parameter key and security key are given nowhere, so reading
// one throws and the check that reads it refuses the request.
namespace ValvoNia.Plm.Secure.Constants
{
    internal static class HttpVerbs
    {
        public const string POST = "POST";
    }

    internal static class HEADER_CSTS
    {
        public static string EMP_TOKEN => throw new NotSupportedException("HEADER_CSTS.EMP_TOKEN: no part gives the employee token header.");
    }

    internal static class URI_FORMAT
    {
        internal static class EMPLOYEE
        {
            public static string CHECKLOGIN => throw new NotSupportedException("URI_FORMAT.EMPLOYEE.CHECKLOGIN: no part gives this route segment.");
        }

        internal static class SESSION
        {
            public static string SIGNOUT => throw new NotSupportedException("URI_FORMAT.SESSION.SIGNOUT: no part gives this route segment.");
        }

        internal static class DATA
        {
            public static string SIGNOUTOFFLINE => throw new NotSupportedException("URI_FORMAT.DATA.SIGNOUTOFFLINE: no part gives this route segment.");
        }
    }

    internal static class FEEDBACKMOBILE_PARAM
    {
        public static string TOKEN_PERIOD => throw new NotSupportedException("FEEDBACKMOBILE_PARAM.TOKEN_PERIOD: no part gives this parameter key.");
    }
}

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    internal static class RestCSTS
    {
        public static string SWS_SECURITY_KEY => throw new NotSupportedException("RestCSTS.SWS_SECURITY_KEY: no part gives this key.");
    }
}
