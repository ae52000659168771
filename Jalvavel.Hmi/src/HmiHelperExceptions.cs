/*
 * Defines two exception types for failures around the HMI helper, plus extension methods that turn
 * an OData comparison operator into its query keyword and an integer into a profile type display
 * text.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Net;

namespace Jalvavel.Hmi
{
    public class HmiHelperException : Exception
    {
        public HttpStatusCode? Status { get; private set; }

        public string Api { get; private set; }

        public HmiHelperException(HttpStatusCode? status, string api, string message) : base(message)
        {
            Status = status;
            Api = api;
        }
    }

    public class HmiHelperTechnicalException : Exception
    {
        /// <summary>
        /// Only the wrapped exception's message is kept, not the exception itself as
        /// InnerException, and a null argument fails when Message is read.
        /// </summary>
        public HmiHelperTechnicalException(Exception ex) : base(ex.Message) { }
    }

    public static class Extentions
    {
        public static string ToOpString(this HmiHelper.ODataOperator value)
        {
            switch (value)
            {
                case HmiHelper.ODataOperator.GreaterThan: return "gt";
                case HmiHelper.ODataOperator.GreaterOrEqual: return "ge";
                case HmiHelper.ODataOperator.LowerThan: return "lt";
                case HmiHelper.ODataOperator.LowerOrEqual: return "le";
                // Equal and any other unlisted operator value fall back to "eq".
                default: return "eq";
            }
        }

        public static string ToProfileTypeName(this int value)
        {
            // The integer is cast to ProfileTypeEnum with no range check, and GetTrad supplies the
            // text.
            return ((Models.ProfileTypeEnum)value).GetTrad();
        }
    }
}
