/*
 * Reports a failed FabTrol login or logout with a numeric code and a description; Message and
 * MessageTitle are fixed translated texts, and MessageDetail puts the message, code and
 * description on separate lines.
 */
using ValvoNia.Base;
using ValvoNia.Base.Exceptions;

namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI
{
    public class FabTrolLoginException : BaseException
    {
        #region Implemented Override
        public override string MessageDetail
        {
            get
            {
                return $"{Traduction.TradWord(636)}\n{Traduction.TradWord(957)} : {_errorCode}\n{Traduction.TradWord(958)} : {_errorDescription}";
            }
        }
        public override string Message { get { return Traduction.TradWord(636); } }
        public override string MessageTitle { get { return Traduction.TradWord(959); } }
        public override ExceptionType Type { get { return ExceptionType.Error; } }
        #endregion
        /// <summary>
        /// The constructor always overwrites this -1; FabTrolInstance passes the config's code,
        /// -1000 for a repeated login, or -2000 for a logout without a login.
        /// </summary>
        private int _errorCode = -1;
        public int ErrorCode { get { return _errorCode; } }

        private string _errorDescription = string.Empty;

        public string ErrorDescription
        {
            get
            {
                return _errorDescription;
            }
        }

        /// <summary>
        /// Only stores the code and description; the base message comes from the Message override,
        /// not from these arguments.
        /// </summary>
        public FabTrolLoginException(int errorCode, string errorDescription)
        {
            this._errorCode = errorCode;
            this._errorDescription = errorDescription;
        }
    }
}
