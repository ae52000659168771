/*
 * Defines the findings the BeltaZo date check records, each a BaseException built with a
 * translated message and a severity. Invalid, expired and soon-expiring support files are Warning,
 * which the checker logs at Error level; an unknown module and a missing support file are
 * Information, logged at Trace. The messages embed the package name, the base folder or the
 * remaining day count.
 */
namespace Jalvavel.Processes.Plm.DataChecker.BeltaZo
{
    using ValvoNia.Base.Exceptions;
    using static ValvoNia.Base.Traduction;
    using ValvoNia.Base;

    public class InvalidSupportFileException : BaseException
    {
        public InvalidSupportFileException()
            : base(TradWord("Support file is not valid."), ExceptionType.Warning)
        {
        }
    }

    public class ExpiredLicenseException : BaseException
    {
        public ExpiredLicenseException()
        : base(TradWord("Support file is expired."), ExceptionType.Warning)
        {
        }
    }

    public class UnknownModuleException : BaseException
    {
        public UnknownModuleException()
        : base(string.Format("{1} '{0}' ", TradWord("Unknown module"), Variables.PackageName), ExceptionType.Information)
        {
        }
    }

    public class SupportFileNotFoundException : BaseException
    {
        public SupportFileNotFoundException()
        : base(string.Format("{0} '{1}'", TradWord("Support file not found in"), ValvoNia.Base.Param.sBaseFolder), ExceptionType.Information)
        {
        }
    }

    public class WarningEndDateException : BaseException
    {
        /// <summary>
        /// remainingDays arrives truncated to whole days, so 0 means the end date is today.
        /// </summary>
        public WarningEndDateException(int remainingDays)
        : base(string.Format("{0} {1} {2}", TradWord("Your BeltaZoming support file will soon reach its expiration date in"), remainingDays, TradWord("days")), ExceptionType.Warning)
        {
        }
    }
}
