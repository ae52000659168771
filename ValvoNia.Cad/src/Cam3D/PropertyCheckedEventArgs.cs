/*
 * Event data describing the result of checking one property: its name, the value checked, an error
 * type and an error message, all read-only once constructed. A default instance has an empty name,
 * a null value, CheckingErrorType.None and an empty message. The richer constructors chain down to
 * the parameterless one, so any field they don't set keeps these defaults.
 */
using System;

namespace ValvoNia.Cad.Cam3D
{
    public class PropertyCheckedEventArgs : EventArgs
    {
        #region CONSTRUCTORS

        public PropertyCheckedEventArgs()
        {
            propertyName = string.Empty;
            value = null;
            errorType = CheckingErrorType.None;
            erroMessage = string.Empty;
        }

        public PropertyCheckedEventArgs(string propertyName, object value = null) : this()
        {
            this.propertyName = propertyName;
            this.value = value;
        }

        /// <summary>
        /// Chains through the two-argument constructor, so the defaults, then the name and value,
        /// are set before the message. The error type is Error when only a name and message are
        /// passed.
        /// </summary>
        public PropertyCheckedEventArgs(string propertyName, string errorMessage, CheckingErrorType errorType = CheckingErrorType.Error, object value = null) : this(propertyName, value)
        {
            this.propertyName = propertyName;
            this.value = value;
            this.erroMessage = errorMessage;
            this.errorType = errorType;
        }

        #endregion

        #region PROPERTIES

        public string PropertyName
        {
            get { return propertyName; }
        }
        public object Value
        {
            get { return value; }
        }
        public CheckingErrorType ErrorType
        {
            get { return errorType; }
        }
        public string ErrorMessage
        {
            get { return erroMessage; }
        }

        #endregion

        #region FIELDS

        /// <summary>
        /// These initializers match the defaults that the parameterless constructor assigns.
        /// </summary>
        private string propertyName = string.Empty;

        private object value = null;

        private CheckingErrorType errorType = CheckingErrorType.None;

        private string erroMessage = string.Empty;

        #endregion
    }
}
