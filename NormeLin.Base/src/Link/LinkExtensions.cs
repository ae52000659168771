/*
 * Two extension helpers: one reads a link row's user id as a boxed int or DBNull.Value, and the
 * other reports a feature's validity, treating a missing feature as passing.
 */
using VelviLor;
using System;

using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Link
{
    public static class LinkExtensions
    {
        /// <summary>
        /// Returns DBNull.Value for a null row or a null or DBNull USR_ID, and otherwise the id
        /// converted to an int.
        /// </summary>
        public static object GetUserId(this Link_Row linkRow)
        {
            object
                userId = DBNull.Value;
            if (linkRow != null)
            {
                if (!CompareFunctions.NullOrDbNull(linkRow.USR_ID))
                {
                    userId = linkRow.USR_ID.ToInt32();
                }
            }
            return userId;
        }

        /// <summary>
        /// A null feature gives true with no check, and otherwise IsValid alone decides the result.
        /// </summary>
        public static bool CheckFeedbackDataExportLicense(this FeatureInfo softProtect)
        {
            // Is necessary to check the licences only if softProtect not null
            if (softProtect != null)
            {
                return softProtect != null && softProtect.IsValid;
            }
            else
            {
                return true;
            }
        }
    }
}
