using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class TrackingService
    {
        /// <summary>
        /// The locals that UpdateNestingStockHeatNumbers shares with its caller (a compiler state
        /// type of another version that no piece declares; SaveTrackingHeats hands them over).
        /// </summary>
        private struct ei
        {
            public IHeatManager heatManager;
            public HashSet<int> trackingIds;
            public List<ITrackingDto> trackings;
        }
            /// <summary>
        /// Another version's hook after a certificate is saved again (.CreateCertificate): this version's routine for a certificate
        /// change takes the same two states.
        /// </summary>
        private void OnCertificateUpdated(ICertificateDto existingCertificate, ICertificate certificateUpdated)
            => UpdateNestingStockOnCertificateChange(existingCertificate, Mappers.Stock.TrackingMapper.ToDto.Certificate(certificateUpdated));

        // The analysis plans of a certificate (.CreateCertificate), another version's; neither the routines nor their tables came with
        // the commit.
        private void CreateAnalysisPlans(ICertificateDto certificateDto)
            => throw new NotSupportedException("TrackingService.CreateAnalysisPlans: its body did not come with the commit");

        private void DeleteAnalysisPlans(HashSet<int> crtIds)
            => throw new NotSupportedException("TrackingService.DeleteAnalysisPlans: its body did not come with the commit");

        /// <summary>
        /// The parameters that are loaded before they are read: LoadParameters takes the configuration's property names.
        /// </summary>
        private static class ComSetting
        {
            internal const string CsnValuationEnabled = nameof(Objects.Base.ICompanyConfiguration.ValuationEnabled);
            internal const string CsnValuationType = nameof(Objects.Base.ICompanyConfiguration.ValuationType);
        }

        private static class ParameterCode
        {
            internal const string TrackingAutoNumberPattern = nameof(Objects.Base.ICompanyConfiguration.TrackingAutoNumberPattern);
            internal const string TrackingAutoNumberPrefix = nameof(Objects.Base.ICompanyConfiguration.TrackingAutoNumberPrefix);
            internal const string TrackingAutoNumberSeparator = nameof(Objects.Base.ICompanyConfiguration.TrackingAutoNumberSeparator);
        }

        /// <summary>
        /// The messages of the tracking checks; they did not come with the commit: each its own name in words (chosen), the
        /// item name that the checks of PrepareTrackings put in their messages named as BookingService names its bookings
        /// "Booking".
        /// </summary>
        private static class ErrMsg
        {
            internal static string GL_ErrMsg_Dorrevik_StockCreaInvSeed_21004 => "Tracking";
            internal static string GL_ErrMsg_Dorlafen_BadParameters_21327 => "Bad parameters";
            internal static string GL_ErrMsg_Dorrevik_StockCreaTyp_21092 => "Tracking {0} not found";
            internal static string GL_ErrMsg_Dorrevik_TrackingMis_20969 => "The tracking is missing";
            internal static string GL_ErrMsg_Dorrevik_StockNotAllowProceedPrice_20747 => "The price of tracking {0} cannot be changed";
        }

        /// <summary>
        /// The texts of the heat lines (.SaveTrackingHeats); they did not come with the commit: each its own name in words (chosen).
        /// </summary>
        private static class TranslationResourceService
        {
            internal static class CurrentLibraryTranslations
            {
                internal static string TrackingLinesCantBeUpdated => "The tracking line {0} cannot be updated: it does not exist";
            }
        }

        /// <summary>
        /// Texts of another version; they did not come with the commit: each its own name in words (chosen).
        /// </summary>
        private static class resxAnalysis
        {
            internal static string CertificateDoNotExistsInDatabase => "Certificate {0} does not exist in the database";
            internal static string AssignCertificateToOrder => "The certificate's supplier {0} is not the order's supplier {1}";
        }

        /// <summary>
        /// Texts of another version; they did not come with the commit: each its own name in words (chosen).
        /// </summary>
        private static class resxCommon
        {
            internal static string ErrorTrackingCantBeNull => "The tracking cannot be null";
        }

        /// <summary>
        /// The translation keys of another version; their values did not come with the commit: reading one throws.
        /// </summary>
        private static class ObjectMultilanguageConstants
        {
            internal static string TRAD_KEY_SCRAP_OUTPUT_REINTEGRATION => throw new NotSupportedException("ObjectMultilanguageConstants.TRAD_KEY_SCRAP_OUTPUT_REINTEGRATION: its text did not come with the commit");
        }
    }

    /// <summary>
    /// The exception that GetNewTrackingNumber throws for a tracking number setting that cannot be used.
    /// </summary>
    internal class SpInvalidArgumentException : ArgumentException
    {
        public SpInvalidArgumentException(string message) : base(message)
        {
        }
    }

    internal static class TrackingNumberExtensions
    {
        private const string Base36Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// The number written in base 36 (digits, then A to Z), as the tracking labels print a tracking id.
        /// </summary>
        internal static string ToBase36(this long value)
        {
            if (value == 0)
            {
                return "0";
            }
            bool negative = value < 0;
            ulong rest = negative ? (ulong)(-(value + 1)) + 1 : (ulong)value;
            var digits = new System.Text.StringBuilder();
            while (rest > 0)
            {
                digits.Insert(0, Base36Digits[(int)(rest % 36)]);
                rest /= 36;
            }
            return negative ? "-" + digits : digits.ToString();
        }
    }
}
