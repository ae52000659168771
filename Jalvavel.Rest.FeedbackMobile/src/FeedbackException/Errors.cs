/*
 * Holds the message keys for the business errors of the feedback mobile service, plus two
 * extension checks that turn a missing or empty data result into an error carrying the NO_ENTRIES
 * key. Either check, run on a result before its rows are read, stops the flow with a
 * SpFeedbackMobileBusinessException instead of letting an empty result pass on.
 */
using System.Collections.Generic;
using System.Web;
using ValvoNia.Base.Extensions;
using NormeLin;

namespace Jalvavel.Rest.FeedbackMobile.FeedbackException
{
    /// <summary>
    /// Keys use a prefix per group: Fbk for the core messages, Fbm for the mobile and time tracking
    /// ones. The fields are static but not readonly, so assigning one anywhere changes the key for
    /// every later use.
    /// </summary>
    public static class ERROR_CSTS
    {
        /// <summary>
        /// PERSONALIZZATI di CORE
        /// </summary>
        public static string NO_ENTRIES = "Fbk.NoData";
        public static string NO_EMPLOYEE = "Fbk.NoEmployeeData";
        public static string EXISTING_TRACKING = "Fbk.ExistingTracking";
        public static string TRACKING_FOUND_QTY_1 = "Fbk.TrackingFoundQty1";
        public static string TRACKING_FOUND_QTY_N = "Fbk.TrackingFoundQtyN";
        public static string NO_TRACKING_FOUND = "Fbk.NoTrackingFound";
        public static string QTY_HAS_CHANGED = "Fbk.QuantityChanged";
        public static string NO_PROCESSING_FOUND = "Fbk.NoProcessings";
        //FeedbackMobile Error
        public static string AUTHENTICATION_ERROR = "Fbm.WrongUserCredential";
        public static string TOKEN_ERROR = "Fbm.WrongToken";
        public static string TOKEN_EXPIRED = "Fbm.TokenExpired";
        public static string NO_LICENCE = "Fbm.NoLicence";
        public static string NO_AVAILABLE_LEASE = "Fbm.NoAvailableLease";
        public static string MISSING_ENTRIES = "Fbm.MissingData";
        public static string NO_FBK_RIGHT = "Fbm.WrongUserAccess";
        public static string DUPLICATE_NAME = "Fbm.DuplicateName";
        public static string NO_WORKSTATION = "Fbm.NoWorkstationFound";
        //TimeTracking
        public static string CANNOT_INCREASE_QUANTITY = "Fbm.CannotIncreaseQuantity";
        public static string CANNOT_DECREASE_QUANTITY = "Fbm.CannotDecreaseQuantity";
        public static string NO_MORE_LICENCE_AVAILABLE = "Fbm.NoMoreLicenceAvailable";
        public static string FILESTREAM_NOT_MIGRATED = "Fbm.FileStreamStatus";
        public static string EDMFOLDER_NOT_CONFIGURED = "Fbm.EdmFolderStatus";
    }

    public static class SP_TableExtension
    {
        public static void CheckTableDatas(this SOLVEVAN_Table spTable)
        {
            // The tests short-circuit in order, so GetTable is called only on a non-null table and
            // Rows is read only once GetTable has returned a table; a table with at least one row
            // returns without effect.
            if (spTable == null ||
                spTable.GetTable() == null ||
                spTable.GetTable().Rows.Count == 0)
            {
                throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_ENTRIES);
            }
        }
        /// <summary>
        /// Accepts any non-generic ICollection, such as an array or a List&lt;T&gt;.
        /// </summary>
        public static void CheckData(this System.Collections.ICollection collection)
        {
            // A null collection or a Count of zero throws; one or more items lets the call return
            // silently.
            if (collection == null || collection == null || collection.Count == 0)
            {
                throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_ENTRIES);
            }
        }
    }
}
